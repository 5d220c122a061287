/*
 * Pairs a device image and its size with a checkbox whose label text comes from the device name,
 * then gives that checkbox a fixed colour scheme, size and layout. Both constructors create the
 * checkbox and end by calling InitDeviceCheckBox, so the styling is applied after any label text
 * is set.
 */
using System;
using System.Drawing;
using System.Management;

namespace SoldeMex
{
    public class DeviceItem
    {
        public delegate void ItemHandle(Object sender, EventArgs e);
        public event ItemHandle CheckHandle = null;

        public Rectangle m_rectDeciveItem;

        public Image m_deviceImage;
        public Size m_imageSize;
        public DorderixCheckBox m_deviceCheckBox;

        public DeviceItem()
        {
            m_rectDeciveItem = new Rectangle();

            m_deviceImage = null;

            // With no image given, the size defaults to 64 by 64.
            m_imageSize = new Size(64, 64);

            m_deviceCheckBox = new DorderixCheckBox();

            InitDeviceCheckBox();
        }


        public DeviceItem(Image image,string deviceName)
        {
            m_rectDeciveItem = new Rectangle();

            m_deviceImage = image;

            // The image's width and height are read directly, so a null image throws here.
            m_imageSize = new Size(image.Width,image.Height);

            m_deviceCheckBox = new DorderixCheckBox();
            m_deviceCheckBox.ForText = deviceName;

            // For example, "A/B/C" gives ForText "A", m_textNo "B" and m_textAct "C". "A/B" fills
            // only the first two. A name with no slash, or with more than two slashes, keeps the
            // whole name as ForText.
            string[] texts = deviceName.Split('/');
            if (texts.Length > 0)
            {
                if (texts.Length==3)
                {
                    m_deviceCheckBox.ForText = texts[0];
                    m_deviceCheckBox.m_textNo= texts[1];
                    m_deviceCheckBox.m_textAct = texts[2];
                }
                else if (texts.Length == 2)
                {
                    m_deviceCheckBox.ForText = texts[0];
                    m_deviceCheckBox.m_textNo = texts[1];
                }
            }
           

            InitDeviceCheckBox();
        }

        public void InitDeviceCheckBox()
        {
            m_deviceCheckBox.RectBackColor = Color.FromArgb(192, 255, 192);
            m_deviceCheckBox.RectBorderBackColor = Color.FromArgb(111, 176, 253);
            m_deviceCheckBox.RectBorderMouseDownBackColor = Color.FromArgb(111, 176, 253);
            m_deviceCheckBox.RectBorderMouseOverBackColor = Color.FromArgb(111, 176, 253);
            m_deviceCheckBox.TextBackColor = Color.FromArgb(75, 75, 75);
            m_deviceCheckBox.TextMouseDownColor = Color.FromArgb(111, 176, 253);
            m_deviceCheckBox.TextMouseOverColor = Color.FromArgb(88, 133, 248);
            m_deviceCheckBox.RectMouseDownBackColor = Color.FromArgb(192, 255, 192);
            m_deviceCheckBox.RectMouseOverBackColor = Color.FromArgb(128, 255, 128);
            m_deviceCheckBox.Size = new Size(120, 70);
            m_deviceCheckBox.TextRectRelation = DorderixCheckBox.TextAndRectRelation.RectAboveText;
            // Alpha 0 makes the control's own background fully transparent, while RectBackColor
            // keeps the same green opaque.
            m_deviceCheckBox.BackColor = Color.FromArgb(0,192, 255, 192);
        }
    }


}
