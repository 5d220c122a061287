/*
 * Draws a progress bar by hand: callers set a percentage with SetProgressStep, and a timer that is
 * enabled at creation repaints the control on each tick until the step goes above 100. Each paint
 * fills the completed width, draws a gray border and writes "n%" at the fill edge unless
 * HideProgressText is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixProgressBar : UserControl
    {
        private Timer refreshTimer;

        /// <summary>
        /// Percentage; drawn widths are m_nStep * Width / 100, so 50 on the 202 px default gives
        /// 101 px. The value is not clamped.
        /// </summary>
        private int m_nStep = 0;

        private bool hideProgressText = false;

        private IContainer components = null;

        [Category("隐藏进度文本")]
        public bool HideProgressText
        {
            get
            {
                return this.hideProgressText;
            }
            set
            {
                this.hideProgressText = value;
            }
        }

        public DorderixProgressBar()
        {
            // The control draws everything itself into a buffer to avoid flicker on timer
            // refreshes; ResizeRedraw is needed because every width depends on Width.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.InitializeComponent();
        }

        /// <summary>
        /// Does not repaint; the next timer tick picks up the new value.
        /// </summary>
        public void SetProgressStep(int nStep)
        {
            this.m_nStep = nStep;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            this.DrawProgressBar(e.Graphics);
            this.DrawProgressText(e.Graphics);
        }

        private void DrawProgressBar(Graphics graphics)
        {
            // With a background image, the image shows the completed part and white covers the
            // rest from the step's x to the right edge.
            if (this.BackgroundImage != null)
            {
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255)), this.m_nStep * this.Width / 100, 0, this.ClientRectangle.Width - this.m_nStep * this.Width / 100, this.ClientRectangle.Height);
                graphics.DrawRectangle(new Pen(Color.FromArgb(204, 206, 219)), 0, 0, this.Width - 1, this.Height - 1);
                return;
            }
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(97, 141, 252)), 0, 0, this.m_nStep * this.Width / 100, this.ClientRectangle.Height);
            graphics.DrawRectangle(new Pen(Color.FromArgb(204, 206, 219)), 0, 0, this.Width - 1, this.Height - 1);
        }

        private void DrawProgressText(Graphics graphics)
        {
            if (this.HideProgressText)
            {
                return;
            }
            Color foreColor = Color.FromArgb(0, 0, 0);
            string text = this.m_nStep.ToString() + "%";
            SizeF size = TextRenderer.MeasureText(text, this.Font);
            TextRenderer.DrawText(graphics, text, this.Font, new Point(this.m_nStep * this.Width / 100, this.Height / 2 - (int)size.Height / 2), foreColor);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // The timer keeps refreshing while the step is at most 100; once it is above 100 the
            // timer stops, and nothing shown restarts it.
            if (this.m_nStep <= 100)
            {
                this.Refresh();
                return;
            }
            this.refreshTimer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.refreshTimer = new Timer(this.components);
            this.SuspendLayout();
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Tick += new EventHandler(this.OnTimerTick);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Name = "DorderixProgressBar";
            this.Size = new Size(202, 18);
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
        }
    }
	
}
