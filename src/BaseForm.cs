using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Base of the pages hosted inside MainForm. DpiX and DpiY are the screen resolution that the
    /// pages and dialogs scale their layout by (96 = 100 %).
    /// </summary>
    public class BaseForm : Form
    {
        private static int m_nDpiX = 0;
        private static int m_nDpiY = 0;

        public static int DpiX
        {
            get
            {
                if (m_nDpiX == 0)
                {
                    ReadDpi();
                }
                return m_nDpiX;
            }
        }

        public static int DpiY
        {
            get
            {
                if (m_nDpiY == 0)
                {
                    ReadDpi();
                }
                return m_nDpiY;
            }
        }

        private static void ReadDpi()
        {
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    m_nDpiX = (int)g.DpiX;
                    m_nDpiY = (int)g.DpiY;
                }
            }
            catch
            {
                m_nDpiX = 96;
                m_nDpiY = 96;
            }
        }
    }
}
