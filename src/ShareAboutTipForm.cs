/*
 * A small borderless pop-up that shows one localized line of text and closes itself shortly after
 * it is shown. Callers can resize the form, and move, resize or replace the label, before calling
 * showTip. On every paint, OnPaint trims the window to a polygon with stepped corners. showTip
 * starts a 50 ms timer and records the start time, and OnTimerTick compares elapsed time against
 * that start to close the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class ShareAboutTipForm : Form
    {
        public ShareAboutTipForm()
        {
            InitializeComponent();
            // Replaces the designer's fixed label and title text with the strings for the current
            // language, so it must run after InitializeComponent has created tipText.
            ApplyResource();
        }

        public void setSize(Size s)
        {
            this.Size = s;
        }
        public void settipSize(Size s)
        {
            this.tipText.Size = s;
        }
        public void setText(String text)
        {
            this.tipText.Text = text;
        }
        public void setTextLocation(Point p)
        {
            this.tipText.Location = p;
        }
        public int getTextWidth()
        {
            return this.tipText.Width;
        }
        public int getTextHeight()
        {
            return this.tipText.Height;
        }
        /// <summary>
        /// The window shape follows the current Width and Height, so any change made through
        /// setSize is picked up on the next paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            List<Point> pointArr = new List<Point>();
            int W = this.Width;
            int H = this.Height;
            // 左边
            pointArr.Add(new Point(0, 5));
            pointArr.Add(new Point(1, 5));
            pointArr.Add(new Point(1, 3));
            pointArr.Add(new Point(2, 3));
            pointArr.Add(new Point(2, 2));
            pointArr.Add(new Point(3, 2));
            pointArr.Add(new Point(3, 1));
            pointArr.Add(new Point(5, 1));
            pointArr.Add(new Point(5, 0));
            // 上边
            pointArr.Add(new Point(W - 5, 0));

            // 右边
            pointArr.Add(new Point(W - 5, 1));
            pointArr.Add(new Point(W - 3, 1));
            pointArr.Add(new Point(W - 3, 2));
            pointArr.Add(new Point(W - 2, 2));
            pointArr.Add(new Point(W - 2, 3));
            pointArr.Add(new Point(W - 1, 3));
            pointArr.Add(new Point(W - 1, 5));
            pointArr.Add(new Point(W, 5));
            // 下边
            pointArr.Add(new Point(W, H - 5));
            pointArr.Add(new Point(W - 1, H - 5));
            pointArr.Add(new Point(W - 1, H - 3));
            pointArr.Add(new Point(W - 2, H - 3));
            pointArr.Add(new Point(W - 2, H - 2));
            pointArr.Add(new Point(W - 3, H - 2));
            pointArr.Add(new Point(W - 3, H - 1));
            pointArr.Add(new Point(W - 5, H - 1));
            pointArr.Add(new Point(W - 5, H));
            pointArr.Add(new Point(5, H));

            pointArr.Add(new Point(5, H - 1));
            pointArr.Add(new Point(3, H - 1));
            pointArr.Add(new Point(3, H - 2));
            pointArr.Add(new Point(2, H - 2));
            pointArr.Add(new Point(2, H - 3));
            pointArr.Add(new Point(1, H - 3));
            pointArr.Add(new Point(1, H - 5));
            pointArr.Add(new Point(0, H - 5));

            Point[] pointArray = pointArr.ToArray();

            // Pixels outside this polygon are neither drawn nor clickable. Assigning Region on
            // each paint replaces the previous shape.
            GraphicsPath buttonPath = new GraphicsPath();
            buttonPath.AddPolygon(pointArray);
            this.Region = new Region(buttonPath);
        }

        public void ApplyResource()
        {
            this.tipText.Text = LanguageResx.GetLanResx("CopyCilk");
            this.Text = LanguageResx.GetLanResx("promptMsf");
        }

        //显示自动关闭的 提示框
        public void showTip()
        {
            // The form is centred before Show so it first appears in its final place.
            this.CenterToParent();

            Show();
            this.TopMost = true;

            // showTip builds a new timer on every call, and each one is wired to OnTimerTick.
            m_showTimer = new System.Windows.Forms.Timer();
            m_showTimer.Enabled = true;
            m_showTimer.Interval = 50;
            m_showTimer.Tick += new EventHandler(this.OnTimerTick);   //设置定时器到时响应的函数

            // Ticks are handled only on the message loop, so the start time is set before the
            // first check can run.
            m_startTime = DateTime.Now;  //当前的系统时钟
        }


        public void OnTimerTick(object sender, EventArgs e)
        {
            // 判断是否超过界面显示的时间
            if (System.DateTime.Now.Subtract(this.m_startTime).Seconds > second)
            {
                // 超过之后，自动关闭界面
                this.Close();
                m_showTimer.Enabled = false;
            }
        }

    }
}
