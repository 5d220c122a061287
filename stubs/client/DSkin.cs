// Stand-in for the DSkin skin library: only the types and members the client uses, each on the nearest plain Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin
{
    public enum TextShowModes
    {
        Text
    }
}

namespace DSkin.DirectUI
{
    public enum ControlStates
    {
        Normal,
        Hover,
        Pressed
    }

    public class DuiLabel : Label
    {
        public bool DesignModeCanResize { get; set; }

        public bool ShowBorder { get; set; }
    }
}

namespace DSkin.Forms
{
    public class SystemButtonMouseClickEventArgs : EventArgs
    {
    }

    /// <summary>Colours of one caption button (close, max, min, restore).</summary>
    public class SystemButtonStyle
    {
        public Color HoverBackColor { get; set; }

        public Color PressBackColor { get; set; }

        public Size ImageSize { get; set; }
    }

    /// <summary>A Form that accepts a translucent BackColor; the caption settings are kept but not drawn.</summary>
    public class DSkinForm : Form
    {
        public DSkinForm()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color CaptionColor { get; set; }

        public Font CaptionFont { get; set; }

        public int CaptionHeight { get; set; }

        public Point CaptionOffset { get; set; }

        public TextShowModes CaptionShowMode { get; set; }

        public SystemButtonStyle CloseBox { get; } = new SystemButtonStyle();

        public SystemButtonStyle MaxBox { get; } = new SystemButtonStyle();

        public SystemButtonStyle MinBox { get; } = new SystemButtonStyle();

        public SystemButtonStyle NormalBox { get; } = new SystemButtonStyle();

        public bool DrawIcon { get; set; }

        public bool EnableAnimation { get; set; }

        public bool EnabledDWM { get; set; }

        public Color HaloColor { get; set; }

        public int HaloSize { get; set; }

        public bool ShowSystemButtons { get; set; }

        public int SystemButtonsGap { get; set; }

        public Point SystemButtonsOffset { get; set; }

        public event EventHandler<SystemButtonMouseClickEventArgs> SystemButtonMouseClick;
    }
}

namespace DSkin.Controls
{
    using DSkin.DirectUI;

    public class BorderColors
    {
        public Color TopColor { get; set; }

        public Color BottomColor { get; set; }

        public Color LeftColor { get; set; }

        public Color RightColor { get; set; }
    }

    /// <summary>A flat, borderless Button that draws NormalImage, HoverImage or PressedImage stretched over itself.</summary>
    public class DSkinButton : Button
    {
        private ControlStates m_state = ControlStates.Normal;
        private Image m_normal;
        private Image m_hover;
        private Image m_pressed;

        public DSkinButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            BackColor = Color.Transparent;
        }

        public Image NormalImage { get { return m_normal; } set { m_normal = value; Invalidate(); } }

        public Image HoverImage { get { return m_hover; } set { m_hover = value; Invalidate(); } }

        public Image PressedImage { get { return m_pressed; } set { m_pressed = value; Invalidate(); } }

        public ControlStates ControlState { get { return m_state; } set { m_state = value; Invalidate(); } }

        public Color BaseColor { get { return BackColor; } set { BackColor = value; } }

        public BorderColors Borders { get; } = new BorderColors();

        public Color ButtonBorderColor { get; set; }

        public int ButtonBorderWidth { get; set; }

        public bool ShowButtonBorder { get; set; }

        public Color HoverColor { get; set; }

        public Color PressColor { get; set; }

        public int Radius { get; set; }

        public int TextPadding { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            ControlState = ControlStates.Hover;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            ControlState = ControlStates.Normal;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ControlState = ControlStates.Pressed;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ControlState = ClientRectangle.Contains(e.Location) ? ControlStates.Hover : ControlStates.Normal;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image img = m_state == ControlStates.Pressed ? m_pressed : m_state == ControlStates.Hover ? m_hover : m_normal;
            if (img != null)
            {
                e.Graphics.DrawImage(img, ClientRectangle);
            }
        }
    }

    /// <summary>A Label that sizes itself to its text, as the designer's label sizes show.</summary>
    public class DSkinLabel : Label
    {
        public DSkinLabel()
        {
            AutoSize = true;
        }

        public Color EffectColor { get; set; }
    }

    public class DSkinPanel : Panel
    {
        public Image RightBottom { get; set; }
    }

    /// <summary>A PictureBox that shows the first of its Images.</summary>
    public class DSkinPictureBox : PictureBox
    {
        private Image[] m_images;

        public Image[] Images
        {
            get { return m_images; }
            set
            {
                m_images = value;
                if (value != null && value.Length > 0)
                {
                    Image = value[0];
                }
            }
        }
    }

    public class BackgroundRender
    {
        public Color BorderColor { get; set; }

        public int Radius { get; set; }
    }

    /// <summary>
    /// A TrackBar whose Value is kept inside Minimum..Maximum and raises ValueChanged only for
    /// changes the user makes, not for Value set in code. It raises LayeredPaintEvent after painting
    /// and hosts DirectUI labels; the line and point-button looks are kept but not drawn.
    /// </summary>
    public class DSkinTrackBar : TrackBar
    {
        private bool m_setInCode;

        public DSkinTrackBar()
        {
            AutoSize = false;
            TickStyle = TickStyle.None;
            base.ValueChanged += (sender, e) =>
            {
                if (!m_setInCode)
                {
                    ValueChanged?.Invoke(this, e);
                }
            };
        }

        public new int Value
        {
            get { return base.Value; }
            set
            {
                m_setInCode = true;
                try
                {
                    base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
                }
                finally
                {
                    m_setInCode = false;
                }
            }
        }

        public new event EventHandler ValueChanged;

        public event EventHandler<PaintEventArgs> LayeredPaintEvent;

        public Control.ControlCollection DUIControls { get { return Controls; } }

        public BackgroundRender DuiBackgroundRender { get; } = new BackgroundRender();

        public Padding ForeImagePartitionWidth { get; set; }

        public Padding SudokuPartitionWidth { get; set; }

        public int InnerPadding { get; set; }

        public bool IsEllipsePointButton { get; set; }

        public Color MainLineBorderColor { get; set; }

        public int MainLineBorderWidth { get; set; }

        public Brush MainLineBrushDown { get; set; }

        public Brush MainLineBrushUp { get; set; }

        public Color MainLineColorDown { get; set; }

        public Color MainLineColorUp { get; set; }

        public int MainLineWidth { get; set; }

        public Color PointButtonBorderColor { get; set; }

        public int PointButtonBorderWidth { get; set; }

        public Color PointButtonNormalColor { get; set; }

        public Color PointButtonHoverColor { get; set; }

        public Color PointButtonPressColor { get; set; }

        public Image PointButtonNormalImage { get; set; }

        public Image PointButtonHoverImage { get; set; }

        public Image PointButtonPressImage { get; set; }

        public Size PointButtonSize { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LayeredPaintEvent?.Invoke(this, e);
        }
    }

    /// <summary>BeginInit/EndInit on a PictureBox, which implements ISupportInitialize explicitly.</summary>
    public static class PictureBoxInit
    {
        public static void BeginInit(this PictureBox box)
        {
            ((ISupportInitialize)box).BeginInit();
        }

        public static void EndInit(this PictureBox box)
        {
            ((ISupportInitialize)box).EndInit();
        }
    }
}
