// Stand-in for the third-party CNPOPSOFT LoadingCircle spinner control: draws rotating spokes on a timer; only the members the client calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CNPOPSOFT.Controls
{
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            IE7,
        }

        private Timer m_timer;
        private bool m_bActive;
        private Color m_color = Color.DarkGray;
        private int m_nInnerRadius = 8;
        private int m_nOuterRadius = 10;
        private int m_nSpokes = 10;
        private int m_nThickness = 4;
        private int m_nProgress;
        private StylePresets m_style = StylePresets.IE7;
        // The position given to SetLocation, before the scroll offsets are added.
        private Point m_pointBase;
        private Point m_pointOffset;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            m_timer = new Timer();
            m_timer.Interval = 80;
            m_timer.Tick += new EventHandler(OnTimerTick);
        }

        public bool Active
        {
            get { return m_bActive; }
            set { m_bActive = value; m_timer.Enabled = value && Visible; Invalidate(); }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; Invalidate(); }
        }

        public int InnerCircleRadius
        {
            get { return m_nInnerRadius; }
            set { m_nInnerRadius = value; Invalidate(); }
        }

        public int OuterCircleRadius
        {
            get { return m_nOuterRadius; }
            set { m_nOuterRadius = value; Invalidate(); }
        }

        public int NumberSpoke
        {
            get { return m_nSpokes; }
            set { m_nSpokes = Math.Max(1, value); Invalidate(); }
        }

        public int SpokeThickness
        {
            get { return m_nThickness; }
            set { m_nThickness = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>
        /// Milliseconds between two steps of the rotation.
        /// </summary>
        public int RotationSpeed
        {
            get { return m_timer.Interval; }
            set { if (value > 0) m_timer.Interval = value; }
        }

        public StylePresets StylePreset
        {
            get { return m_style; }
            set { m_style = value; }
        }

        public void SetCircleAppearance(int numberSpoke, int spokeThickness, int innerCircleRadius, int outerCircleRadius)
        {
            NumberSpoke = numberSpoke;
            SpokeThickness = spokeThickness;
            InnerCircleRadius = innerCircleRadius;
            OuterCircleRadius = outerCircleRadius;
        }

        /// <summary>
        /// Places the spinner at a point in the owner's unscrolled coordinates; the last offsets
        /// given to SetLocationOffSet are added.
        /// </summary>
        public void SetLocation(Point point)
        {
            m_pointBase = point;
            Location = new Point(m_pointBase.X + m_pointOffset.X, m_pointBase.Y + m_pointOffset.Y);
        }

        public void SetLocationOffSet(int hOffset, int vOffset)
        {
            m_pointOffset = new Point(hOffset, vOffset);
            Location = new Point(m_pointBase.X + hOffset, m_pointBase.Y + vOffset);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            m_timer.Enabled = m_bActive && Visible;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            m_nProgress = (m_nProgress + 1) % m_nSpokes;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            PointF center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < m_nSpokes; i++)
            {
                // The spoke at the current step is drawn fully opaque and the ones behind it fade.
                int nAge = (m_nProgress - i + m_nSpokes) % m_nSpokes;
                int nAlpha = m_bActive ? 255 - nAge * 200 / m_nSpokes : 120;
                double angle = Math.PI * 2 * i / m_nSpokes;
                PointF p1 = new PointF(center.X + (float)(m_nInnerRadius * Math.Cos(angle)), center.Y + (float)(m_nInnerRadius * Math.Sin(angle)));
                PointF p2 = new PointF(center.X + (float)(m_nOuterRadius * Math.Cos(angle)), center.Y + (float)(m_nOuterRadius * Math.Sin(angle)));
                using (Pen pen = new Pen(Color.FromArgb(nAlpha, m_color), m_nThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen, p1, p2);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
