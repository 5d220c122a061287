/*
 * Provides a video player's seek bar: a horizontal track with a blue played segment, a translucent
 * buffered segment and a draggable thumb button placed as a child control. Callers feed in
 * PlayerValue, Maxvalue and buffer progress, and OnPaint turns these into rectangles and positions
 * the thumb. During a drag, the thumb's position takes over instead, and PlayerValue is written
 * back only on release. Clicks on the track, nudges and drags on the thumb convert a pixel X into
 * a value and raise OnValueChanged. Pointer motion raises showtime with a time and point for a
 * preview, or disshow when it leaves the band. isMousein switches the track between a thin look
 * and one four times thicker, and videocanotPlay blocks all seeking input.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace SoldeMex
{
    /// <summary>
    /// 视频播放器进度条
    /// </summary>
    public class DorderixPlayerProgressBar : System.Windows.Forms.UserControl
    {
        //外面显示的矩形
        private Rectangle playBarRect = new Rectangle();
        //蓝色显示矩形
        private Rectangle playBarRectBlue = new Rectangle();
        //缓冲矩形
        private Rectangle bufferRect = new Rectangle();
        //临时
        private Rectangle tempPlayBarRect = new Rectangle();
        //圆角大小
        private int radius = 1;
        /// <summary>
        /// The thumb. Its Location.X becomes the played segment's width in OnPaint and is the pixel
        /// from which every seek value is computed.
        /// </summary>
        private DorderixPlayerButton dorderixPlayerButton1;
        private System.Windows.Forms.Timer RefreshTimer;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Furthest absolute buffered position (PlayerValue plus buffer) recorded by SetBufferStep.
        /// SetLastValue can also overwrite it.
        /// </summary>
        public double lastvalue = 0;

        public DorderixPlayerProgressBar()
        {
            InitializeComponent();
            isMousein = false;
            isMove = false;
            isMouseinProgress = false;
            // Paints off-screen, so the frequent Invalidate calls from value updates and mouse
            // moves redraw without flicker.
            this.DoubleBuffered = true;
        }
        /// <summary>
        /// 值改变触发的事件
        /// </summary>
        public event ValueChanged OnValueChanged;
        /// <summary>
        /// 显示时间节点
        /// </summary>
        public event ShowTimePoint showtime;

        /// <summary>
        /// Read only by RefreshTimer_Tick, which keeps refreshing while it is below Maxvalue.
        /// </summary>
        private int m_step = 0;
        /// <summary>
        /// 圆角大小
        /// </summary>
        [Category("圆角"), Description("圆角大小")]
        public int Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        /// <summary>
        /// 设置当前进度--会改变当前位置
        /// </summary>
        /// <param name="nStep">当前进度值</param>
        public void SetProgressStep(double nStep)
        {
            // Goes through the PlayerValue setter, which clamps and repaints; OnPaint then moves
            // the thumb unless a drag is active. No OnValueChanged is raised.
            PlayerValue = nStep;
        }
        /// <summary>
        /// 设置上一个最大进度条
        /// </summary>
        /// <param name="last"></param>
        public void SetLastValue(double last)
        {
            // Resetting this to 0 lets a shorter buffer show again, because SetBufferStep then
            // takes its else branch for any non-negative step.
            lastvalue = last;
        }
        

        /// <summary>
        /// 设置缓冲进度
        /// </summary>
        /// <param name="nStep">缓冲进度值</param>
        public void SetBufferStep(double nStep)
        {
            //计算上一个进度条是否超过当前缓冲过来的值
            if (PlayerValue + nStep < lastvalue)
            {
                if (lastvalue - PlayerValue < 0)
                {
                    buffervalue = 0;
                }
                else
                {
                    // Keeps the buffered end at lastvalue instead of letting it move back. With
                    // PlayerValue 20, lastvalue 60 and nStep 30, 50 < 60, so the buffer becomes
                    // 40. It writes the field directly, so no repaint is requested here.
                    buffervalue = (lastvalue - PlayerValue);
                }
            }
            else
            {
                // New furthest end: PlayerValue 20 and nStep 50 give lastvalue 70 and a buffer of
                // 50, which is repainted through BufferValue.
                lastvalue = PlayerValue + nStep;
                BufferValue = nStep;
            }
        }
        /// <summary>
        /// 设置最大值
        /// </summary>
        /// <param name="maxvalue">值</param>
        public void SetMaxValue(int maxvalue)
        {
            // Goes through Maxvalue, so a zero or negative value is stored as int.MaxValue.
            this.Maxvalue = maxvalue;
        }

        /// <summary>
        /// Passing true makes every seek and preview handler below ignore the mouse.
        /// </summary>
        public void setVideoState(bool state)
        {
            videocanotPlay = state;
        }

        #region 属性
        double value = 0;
        /// <summary>
        /// 设置值
        /// </summary>
        public double PlayerValue
        {

            get { return value; }
            set
            {
                // Only the upper bound is clamped. Negative values are stored as given, and
                // Invalidate moves the thumb on the next paint.
                if (value > Maxvalue)
                {
                    this.value = Maxvalue;
                }
                else
                {
                    this.value = value;
                }
                
                this.Invalidate();
            }
        }
        double buffervalue = 0;
        /// <summary>
        /// A length measured from the played position, not an absolute position; OnPaint draws it
        /// starting at the thumb's center.
        /// </summary>
        public double BufferValue
        {
            get { return buffervalue; }
            set
            {
                buffervalue = value;
                this.Invalidate();
            }
        }


        /// <summary>
        /// True from a press on the thumb's middle until release. While it is set, OnPaint neither
        /// repositions the thumb nor draws the buffer.
        /// </summary>
        private bool isMove = false;
        /// <summary>
        /// Selects the thick track (BarWidth*4 tall, Radius 4) or the thin one (BarWidth tall) in
        /// OnPaint.
        /// </summary>
        bool isMousein = false;
        bool isMouseinProgress = false;
        /// <summary>
        /// 播放器状态 true代表不能播放 false标识可以播放
        /// </summary>
        public bool videocanotPlay = false;
        double maxvalue = 100;

        /// <summary>
        ///  设置进度条最大值
        /// </summary>
        public double Maxvalue
        {
            get { return maxvalue; }
            set
            {
                // Replacing zero or negative with int.MaxValue keeps PlayerValue/Maxvalue finite;
                // the bar then reads as nearly empty for ordinary values.
                if (value <= 0)
                    maxvalue = int.MaxValue;
                else
                    maxvalue = value;
            }
        }
        /// <summary>
        /// Thin track height in pixels; hovering multiplies it by 4, so the default 2 becomes 8.
        /// </summary>
        int barWidth = 2;
        /// <summary>
        /// 进度条宽度
        /// </summary>
        public int BarWidth
        {
            get { return barWidth; }
            set { barWidth = value; }
        }
        #endregion
        /// <summary>
        /// 返回指定Rectangle边缘的路径.
        /// </summary>
        /// <param name="rec">Rectangle结构</param>
        /// <param name="radius">半径</param>
        /// <returns>返回指定Rectangle边缘的路径</returns>
        public GraphicsPath GetRoundRectPath(Rectangle rec, int radius)
        {
            // Each corner arc uses a radius-by-radius bounding square, so the visible curve radius
            // is half the argument: 4 gives 2 px corners. The arcs run clockwise from top-left,
            // and CloseFigure joins them with straight edges.
            GraphicsPath gp = new GraphicsPath();
            Rectangle rect = new Rectangle(rec.Location, new Size(radius, radius));
            gp.AddArc(rect, 180, 90);
            rect.X = rec.Right - radius;
            gp.AddArc(rect, 270, 90);
            rect.Y = rec.Bottom - radius;
            gp.AddArc(rect, 0, 90);
            rect.X = rec.Left;
            gp.AddArc(rect, 90, 90);
            gp.CloseFigure();

            return gp;
        }

        /// <summary>
        /// 绘制自己的控件，其他使用基类的函数
        /// </summary>
        /// <param name="e"></param>
        protected override void  OnPaint(PaintEventArgs e)
        {
            // With the designer sizes (control 345x60, thumb 60 wide, BarWidth 2), the track
            // starts at X 27 and is 345-60+4 = 289 wide. It sits at Y 26 and is 8 px tall when
            // hovered, or at Y 29 and 2 px tall otherwise. Buffer width uses integer math:
            // BufferValue 30 of 100 gives 30*289/100 = 86 px, with fractions dropped before
            // scaling.
            if(isMousein)
            {
                //进度条范围
                playBarRect = new Rectangle(dorderixPlayerButton1.Width / 2 - 3, this.Height / 2 - BarWidth*2, this.Width - (dorderixPlayerButton1.Width / 2) * 2 + 4, BarWidth*4);
                //缓冲进度条范围
                bufferRect = new Rectangle(dorderixPlayerButton1.Width / 2, this.Height / 2 - BarWidth*2, (int)BufferValue * playBarRect.Width / (int)Maxvalue, BarWidth*4);
                //用于反面进度条
                tempPlayBarRect=playBarRect;

                // Stays 4 after the pointer leaves, since the thin branch does not restore it.
                Radius = 4;
            }
            else
            {
                //进度条范围
                playBarRect = new Rectangle(dorderixPlayerButton1.Width / 2 - 3, this.Height / 2 - BarWidth / 2, this.Width - (dorderixPlayerButton1.Width/2)*2+4, BarWidth);
                //缓冲进度条范围
                bufferRect = new Rectangle(dorderixPlayerButton1.Width / 2, this.Height / 2 - BarWidth / 2, (int)BufferValue * playBarRect.Width / (int)Maxvalue, BarWidth);
                //用于反面进度条
                tempPlayBarRect=playBarRect;
            }

            

            

            Graphics p = e.Graphics;
            p.SmoothingMode = SmoothingMode.HighQuality;
            //播放输出的矩形
            GraphicsPath gp  = new GraphicsPath();
            //缓冲输出的矩形
            GraphicsPath gp2 = new GraphicsPath();

            // Background first, so the played and buffered segments paint over it. Its alpha is
            // 255*30/255 = 30.
            gp = GetRoundRectPath(playBarRect, Radius);

            //先画外面颜色
            p.FillPath(new SolidBrush(Color.FromArgb(255 * 30 / 255, 255, 255, 255)), gp);

            if(!isMove)
            {
                // Thumb X = PlayerValue/Maxvalue*(289-3): 50 of 100 gives 143. This is skipped
                // while dragging so the thumb stays where the mouse put it.
                dorderixPlayerButton1.Location = new Point(Convert.ToInt32(PlayerValue /Maxvalue* (playBarRect.Width-3)), dorderixPlayerButton1.Location.Y);
            }
            
            // The played segment starts at track X 27 and is as wide as the thumb's X, so with X
            // 143 it ends at 170, near the thumb's center at 173.
            tempPlayBarRect.Width = dorderixPlayerButton1.Location.X;
            // The buffer begins at the thumb's center, so it reads as lying ahead of the played
            // position.
            bufferRect.X = dorderixPlayerButton1.Location.X+dorderixPlayerButton1.Width/2;

            #region 缓冲始终保持在当前进度条右方
            // Clips the buffer so played plus buffered width fits the track: played 143 with
            // buffer 200 exceeds 289, so the buffer becomes 146.
            if (bufferRect.Width + tempPlayBarRect.Width < playBarRect.Width)
            {

            }
            else
            {
                bufferRect.Width = playBarRect.Width - tempPlayBarRect.Width;
            }
            #endregion
            
            gp = new GraphicsPath();
            gp2 = new GraphicsPath();

            gp = GetRoundRectPath(tempPlayBarRect, Radius);
            gp2 = GetRoundRectPath(bufferRect, Radius);

            // Opaque blue for the played part; the grey buffer is skipped during a drag, when its
            // start would lag the moving thumb.
            p.FillPath(new SolidBrush(Color.FromArgb(255 * 255 / 255, 0x29, 0xb4, 0xff)), gp);
            if (!isMove)
            {
                p.FillPath(new SolidBrush(Color.FromArgb(100, 219, 219, 219)), gp2);
            }
            
            // Runs after the custom drawing, so Paint subscribers draw on top.
            base.OnPaint(e);
        }

        /// <summary>
        /// 鼠标开始点击触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DorderixPlayerProgressBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (!videocanotPlay)
            {
                isMousein = true;
                // The Height field here holds the band's bottom edge (Y plus BarWidth*4), so the
                // e.Y test below is a bottom-edge check: 26 to 34 with the defaults.
                playBarRect = new Rectangle(dorderixPlayerButton1.Width / 2 - 3, this.Height / 2 - BarWidth * 4 / 2, this.Width - (dorderixPlayerButton1.Width / 2) * 2 + 4, BarWidth * 4 + (this.Height / 2 - BarWidth * 4 / 2));

                // With the defaults, X is accepted from -3 to 319.
                if (e.X >= playBarRect.X - dorderixPlayerButton1.Width / 2 & e.X <= playBarRect.Width + dorderixPlayerButton1.Width / 2 & e.Y >= playBarRect.Y & e.Y <= playBarRect.Height)
                {
                    // Centers the thumb on the click, clamped at 0 on the left. The value uses
                    // Width minus thumb width: a click at 172 gives X 142, and 142/285*100 ≈ 49.8.
                    dorderixPlayerButton1.Location = new Point(Math.Max(0, e.X - dorderixPlayerButton1.Width / 2), dorderixPlayerButton1.Location.Y);
                    PlayerValue = Maxvalue * ((float)dorderixPlayerButton1.Location.X / (float)(this.Width - dorderixPlayerButton1.Width));
                    if (OnValueChanged != null)
                    {
                        OnValueChanged(this, PlayerValue);
                    }
                }

                // isMousein is already set, so even a miss repaints with the thick track.
                this.Invalidate();
            }
        }

        private void DorderixPlayerProgressBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (!videocanotPlay)
            {
                playBarRect = new Rectangle(dorderixPlayerButton1.Width / 2 - 3, this.Height / 2 - BarWidth * 4 / 2, this.Width - (dorderixPlayerButton1.Width / 2) * 2 + 4, BarWidth * 4 + (this.Height / 2 - BarWidth * 4 / 2));
                Rectangle temp5 = tempPlayBarRect;

                // Unlike MouseDown, the X range here starts at the track's X (27).
                if (e.X >= playBarRect.X & e.X <= playBarRect.Width + dorderixPlayerButton1.Width / 2 - 3 & e.Y >= playBarRect.Y & e.Y <= playBarRect.Height)
                {
                    Point System = new Point(e.X - 40, 4);
                    // Hover time = Maxvalue*(e.X-27)/289: e.X 171 gives 144/289*100 ≈ 49.8, passed
                    // on as 49. The point places a preview 40 px left of the cursor at Y 4.
                    double SetTime = Maxvalue * ((float)(e.X - playBarRect.X) / (float)(this.Width - (dorderixPlayerButton1.Width / 2) * 2 + 4));

                    if (showtime != null)
                    {
                        showtime(this, (int)SetTime, System);
                    }
                }
                else
                {
                    // Outside the band, listeners get disshow so they can hide the preview; the
                    // original sender is forwarded.
                    if (disshow != null)
                    {
                        disshow(sender, e);
                    }
                }
            }
        }
        /// <summary>
        /// 按钮鼠标按下时，进度条跟鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dorderixPlayerButton1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!videocanotPlay)
            {
                // e is in the thumb's own coordinates. Only presses within 4 px of its vertical
                // center (26 to 34 for a 60 px thumb) act; other presses leave it in place.
                if (e.Button == MouseButtons.Left)
                {
                    //不在按钮范围之内
                    if (!(e.Y >= dorderixPlayerButton1.Height / 2 - 4 & e.Y <= dorderixPlayerButton1.Height / 2 + 4))
                    {
                        dorderixPlayerButton1.Location = new Point(dorderixPlayerButton1.Location.X, dorderixPlayerButton1.Location.Y);
                    }
                    else
                    {
                        // A press right of center (35 to 59) nudges right by e.X-26: e.X 40 moves
                        // it 14 px. The value divides by Width-60-3 = 282, so X 156 gives about
                        // 55.3.
                        if (e.X > dorderixPlayerButton1.Width / 2 + 4 & e.X < dorderixPlayerButton1.Width)
                        {
                            dorderixPlayerButton1.Location = new Point(dorderixPlayerButton1.Location.X + (e.X - dorderixPlayerButton1.Width / 2 + 4), dorderixPlayerButton1.Location.Y);
                            PlayerValue = Maxvalue * (dorderixPlayerButton1.Location.X / (this.Width - dorderixPlayerButton1.Width / 2 * 2 - 3f));
                            if (OnValueChanged != null)
                            {
                                OnValueChanged(this, PlayerValue);
                            }
                        }
                        else if (e.X >= 0 & e.X < dorderixPlayerButton1.Height / 2 - 4)
                        {
                            dorderixPlayerButton1.Location = new Point(Math.Max(0, dorderixPlayerButton1.Location.X - (dorderixPlayerButton1.Height / 2 - 4 - e.X)), dorderixPlayerButton1.Location.Y);
                            PlayerValue = Maxvalue * (dorderixPlayerButton1.Location.X / (this.Width - dorderixPlayerButton1.Width / 2 * 2 - 3f));

                            if (OnValueChanged != null)
                            {
                                OnValueChanged(this, PlayerValue);
                            }
                        }
                        else
                        {
                            // The middle strip starts a drag. It stores the screen-space
                            // Control.MousePosition and the thumb location as the origin.
                            isMove = true;


                            oldPoint = MousePosition;
                            picoldPoint = dorderixPlayerButton1.Location;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按钮鼠标移动时，进度条跟鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dorderixPlayerButton1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!videocanotPlay)
            {
                // Dragging measures the delta in screen coordinates, because e's coordinates are
                // relative to the thumb, which itself moves with each step.
                if (e.Button == MouseButtons.Left & isMove == true)
                {
                    #region 当超过进度条范围时的处理
                    // Past the left end the thumb pins at 0; past Width-3 on the right it pins at
                    // Width-60-3 = 282. The handler then logs, repaints and returns, so this move
                    // shows no preview.
                    if (picoldPoint.X + (MousePosition.X - oldPoint.X) < 0 | 
                        picoldPoint.X + (MousePosition.X - oldPoint.X) + dorderixPlayerButton1.Width > this.Width-3)
                    {
                        //左侧
                        dorderixPlayerButton1.Location = new Point(picoldPoint.X + (MousePosition.X - oldPoint.X) < 0 ? 0 : 
                            this.Width - (dorderixPlayerButton1.Width / 2) * 2 - 3//控件总长度
                            , picoldPoint.Y);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发该条件", false, "business");
                        this.Invalidate();
                        return;
                    }
                    #endregion


                    // Only the thumb moves here; PlayerValue is written once, in MouseUp.
                    dorderixPlayerButton1.Location = new Point(picoldPoint.X + (MousePosition.X - oldPoint.X), picoldPoint.Y);
                    this.Invalidate();
                }

                // The preview shows when the pointer is over the thumb and within 3 px of its
                // center row, whether or not a drag is active.
                if (e.X >= 0 & e.X <= dorderixPlayerButton1.Width & e.Y >= dorderixPlayerButton1.Height / 2 - 3 & e.Y <= dorderixPlayerButton1.Height / 2 + 3)
                {
                    Point Point = new Point(dorderixPlayerButton1.Location.X - 40 + e.X, 4);
                    // Time = Maxvalue*(e.X+thumbX-30)/289, then clamped to 0..Maxvalue: thumb X
                    // 100 with e.X 30 gives 100/289*100 ≈ 34.6, sent as 34.
                    double SetTime = Maxvalue * (((float)(e.X + dorderixPlayerButton1.Location.X - dorderixPlayerButton1.Width / 2)) / (float)(this.Width - (dorderixPlayerButton1.Width / 2) * 2 + 4));

                    if (SetTime < 0)
                    {
                        SetTime = 0;
                    }
                    else if (SetTime > Maxvalue)
                    {
                        SetTime = Maxvalue;
                    }

                    if (showtime != null)
                    {
                        showtime(this, (int)SetTime, Point);
                    }
                }
                else
                {
                    if (disshow != null)
                    {
                        disshow(sender, e);
                    }
                }
            }
        }
        /// <summary>
        /// 按钮的鼠标弹起事件，设置当前值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dorderixPlayerButton1_MouseUp(object sender, MouseEventArgs e)
        {
            if (!videocanotPlay)
            {
                // Commits only a drag; nudges were already committed in MouseDown.
                if (!isMove) return;
                isMove = false;
                isMousein = true;

                // The divisor here is Width-60 = 285, so X 143 gives about 50.2.
                PlayerValue = Maxvalue * ((float)dorderixPlayerButton1.Location.X / (float)(this.Width - dorderixPlayerButton1.Width / 2 * 2));

                if (OnValueChanged != null)
                {
                    OnValueChanged(this, PlayerValue);
                }
                this.Invalidate();
            }



        }



        /// <summary>
        /// Carries the new PlayerValue after a user seek. It is raised only from the mouse
        /// handlers, not from SetProgressStep.
        /// </summary>
        public delegate void ValueChanged(DorderixPlayerProgressBar sender, double Value);
        /// <summary>
        /// value is a whole-number time; t is a point in this control's coordinates for placing the
        /// preview.
        /// </summary>
        public delegate void ShowTimePoint(DorderixPlayerProgressBar sender, int value, Point t);

        private void dorderixPlayerButton1_Load(object sender, EventArgs e)
        {

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Keeps the track thick after a release on the bar.
            isMousein = true;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Raised when the pointer enters the thumb, before the repaint.
        /// </summary>
        public event MouseInButton mousein;

        public delegate void MouseInButton(object o, EventArgs e);




        protected override void OnEnter(EventArgs e)
        {
            this.Invalidate();
            base.OnEnter(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            // Losing focus returns the track to its thin form.
            isMousein = false;
            this.Invalidate();
            base.OnLeave(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Moving from the track onto the thumb child also raises this, but the thumb's
            // MouseEnter sets isMousein back to true.
            isMousein = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            // Hover fires after the pointer rests on the bar, thickening the track.
            isMousein = true;
            this.Invalidate();
            base.OnMouseHover(e);
        }


        private void dorderixPlayerButton1_MouseHover(object sender, EventArgs e)
        {
            isMousein = true;
            this.Invalidate();

        }

        private void dorderixPlayerButton1_MouseEnter(object sender, EventArgs e)
        {
            isMousein = true;
            if (mousein != null)
            {
                mousein(sender, e);
            }
            this.Invalidate();
        }

        private void dorderixPlayerButton1_MouseLeave(object sender, EventArgs e)
        {
            // Thins the track even if the pointer is still over it; the next hover or click
            // thickens it again.
            isMousein = false;
            this.Invalidate();
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            if (m_step < Maxvalue)
            {
                // Refresh paints synchronously, unlike the Invalidate calls elsewhere.
                this.Refresh();
            }
            else
            {
                RefreshTimer.Stop();
            }
        }

        private void DorderixPlayerProgressBar_MouseEnter(object sender, EventArgs e)
        {

        }





        /// <summary>
        /// oldPoint holds screen coordinates and picoldPoint the thumb location, both captured when
        /// a drag starts.
        /// </summary>
        private Point oldPoint = new Point();
        private Point picoldPoint = new Point();
        /// <summary>
        /// 按钮位置
        /// </summary>
        private Point btnLocation = new Point();

        /// <summary>
        /// Raised when the pointer leaves the preview zones of the bar or the thumb.
        /// </summary>
        public event DisShowTime disshow;
        public delegate void DisShowTime(object sender, EventArgs e);

        private void DorderixPlayerProgressBar_MouseLeave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container also disposes RefreshTimer, which InitializeComponent created
                // inside it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dorderixPlayerButton1 = new SoldeMex.DorderixPlayerButton();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // dorderixPlayerButton1
            // 
            this.dorderixPlayerButton1.BackColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.BackgroundImage = global::SoldeMex.Properties.Resources.playProLight;
            this.dorderixPlayerButton1.BackImage = global::SoldeMex.Properties.Resources.playProLight;
            this.dorderixPlayerButton1.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.MouseinLight1;
            this.dorderixPlayerButton1.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.MouseinLight1;
            this.dorderixPlayerButton1.EnableImage = null;
            this.dorderixPlayerButton1.Location = new System.Drawing.Point(0, 0);
            this.dorderixPlayerButton1.Name = "dorderixPlayerButton1";
            this.dorderixPlayerButton1.Size = new System.Drawing.Size(60, 60);
            this.dorderixPlayerButton1.TabIndex = 0;
            this.dorderixPlayerButton1.Load += new System.EventHandler(this.dorderixPlayerButton1_Load);
            this.dorderixPlayerButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton1_MouseDown);
            this.dorderixPlayerButton1.MouseEnter += new System.EventHandler(this.dorderixPlayerButton1_MouseEnter);
            this.dorderixPlayerButton1.MouseLeave += new System.EventHandler(this.dorderixPlayerButton1_MouseLeave);
            this.dorderixPlayerButton1.MouseHover += new System.EventHandler(this.dorderixPlayerButton1_MouseHover);
            this.dorderixPlayerButton1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton1_MouseMove);
            this.dorderixPlayerButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton1_MouseUp);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // DorderixPlayerProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dorderixPlayerButton1);
            this.Name = "DorderixPlayerProgressBar";
            this.Size = new System.Drawing.Size(345, 60);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DorderixPlayerProgressBar_MouseDown);
            this.MouseEnter += new System.EventHandler(this.DorderixPlayerProgressBar_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.DorderixPlayerProgressBar_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DorderixPlayerProgressBar_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
