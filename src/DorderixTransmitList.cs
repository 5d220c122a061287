/*
 * Owner-draws a scrollable list of file-transfer entries on a WinForms UserControl. Each entry
 * shows an icon, a name, a size or progress line, a status or location line, a progress bar and
 * per-entry buttons, under a header with overall progress and header buttons. Callers add entries
 * with AddFile, which puts each new TRANSMIT_ITEM into both m_listItems and the stamp-keyed
 * m_TransMapOfDestToItem, so the same objects can be updated by index, by destination path or by
 * path-and-stamp. Item rectangles are only valid after UpdateAllItem, which recomputes view
 * height, item layout and the two DorderixScrollBar values in a fixed order. Mouse handlers change
 * selection, hover and scroll state and raise item or header events, then only set m_bNeedRefresh.
 * The timer turns that flag into a repaint, which draws items shifted by m_nViewOfset and
 * m_nHViewOfset, then the scroll bar, then the header.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Linq;
namespace SoldeMex
{
	/// <summary>
	/// Items are laid out in content coordinates starting one 64-pixel row below the top, because
	/// the header occupies the first row; every paint and hit test adds the scroll offsets to those
	/// stored rectangles instead of changing them.
	/// </summary>
	public class DorderixTransmitList : UserControl
	{
		protected bool m_bMouseDown;
		protected bool m_bMouseHover;
		protected bool m_bVScroll;
		protected bool m_bHScroll;
		/// <summary>
		/// Vertical scroll offset in pixels, 0 at the top and negative when scrolled down;
		/// LimitViewOfst keeps it between -(m_nViewHeight - m_nRowCount * 64) and 0.
		/// </summary>
		protected int m_nViewOfset;	
		/// <summary>
		/// Height of the whole content including the header row, set by CalcViewParam; equals
		/// Height when everything fits, and LimitViewOfst treats that equality as the no-scroll
		/// case.
		/// </summary>
		protected int m_nViewHeight;
		/// <summary>
		/// DorderixScrollBar is a struct, so these fields must be changed in place through the
		/// field itself; a local copy would receive the changes and the drawn bar would not move.
		/// </summary>
		protected DorderixScrollBar m_DorderixVscroll;
		protected DorderixScrollBar m_DorderixHscroll;
		/// <summary>
		/// Horizontal scroll offset, same sign convention as m_nViewOfset; it is derived from the
		/// horizontal slider and (m_nListViewWidth - Width).
		/// </summary>
		protected int m_nHViewOfset;
		/// <summary>
		/// Content width for the horizontal bar; Load sets it to Width, which makes the horizontal
		/// slider ratio in CorrelateViewScroll 1.
		/// </summary>
		protected int m_nListViewWidth;
		protected int m_nColCount;
		protected int m_nRowCount;
		protected bool m_bAutoSort;
		protected bool m_bOrderSeq;
		protected bool m_bCompletedList;
		protected string m_strCurrentPath;
		/// <summary>
		/// Hover fields that the mouse handlers shown here do not read or write.
		/// </summary>
		protected int m_nMouseHover;
		protected long m_nHoverTime;
		/// <summary>
		/// Static, so one ImageList is shared by every instance of the control; LoadFileIcon clears
		/// and refills it on each Load.
		/// </summary>
		protected static ImageList m_imgList = new ImageList();
		/// <summary>
		/// Maps strDestPathAndStamp to the same TRANSMIT_ITEM object held in m_listItems, so
		/// updates made through the map appear in the list and in the next paint. Only the first
		/// item added for a given key is stored.
		/// </summary>
		protected Dictionary<string, TRANSMIT_ITEM> m_TransMapOfDestToItem = new Dictionary<string, TRANSMIT_ITEM>();
		/// <summary>
		/// Display order of the entries; index positions here are what item button events report
		/// and what the index-based getters use.
		/// </summary>
		protected List<TRANSMIT_ITEM> m_listItems = new List<TRANSMIT_ITEM>();
		protected FileIconUtil _iconUtil = new FileIconUtil();
		/// <summary>
		/// Maps an extension or special key to an icon pair number k, whose images sit at 2k and
		/// 2k+1 in m_imgList.
		/// </summary>
		protected Hashtable m_icoHash = new Hashtable();
		protected string m_strOldItemName;
		protected string m_strNewItemName;
		/// <summary>
		/// Set by handlers that want a repaint; OnTimerRefresh clears it and calls Refresh, so many
		/// events between ticks produce one paint.
		/// </summary>
		protected bool m_bNeedRefresh;
		/// <summary>
		/// Public counter that OnMouseMove raises by 100 each time the thumb is dragged with the
		/// pointer exactly on the bottom edge of the slider area; GetItemline returns it.
		/// </summary>
		public int listitemline = 100;
		/// <summary>
		/// Created in InitializeComponent and enabled in the Load handler; its Tick drives all
		/// deferred repainting.
		/// </summary>
		private System.Windows.Forms.Timer timerRefresh;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Geometry and interaction state for one custom scroll bar. bHScrollBar picks the axis,
		/// and every method branches on it. nCurPos is the slider's offset in pixels from the start
		/// of rectSliderArea, and CheckPos keeps it inside the area.
		/// </summary>
		public struct DorderixScrollBar
		{
			/// <summary>
			/// Top-left corner of the whole bar in client coordinates, recomputed by UpdateBtn.
			/// </summary>
			public System.Drawing.Point pointPos;
			public int nWidth;
			public int nHeight;
			public int nSliderWidth;
			public int nSliderHeight;
			/// <summary>
			/// Slider offset from the start of rectSliderArea; every mover passes it through
			/// CheckPos so the slider stays inside the area.
			/// </summary>
			public int nCurPos;
			public System.Drawing.Rectangle rectUpBtn;
			public System.Drawing.Rectangle rectDownBtn;
			public System.Drawing.Rectangle rectSlider;
			public System.Drawing.Rectangle rectSliderArea;
			public bool bMouseHover;
			public bool bMouseDown;
			public bool bUpBtnHover;
			public bool bUpBtnDown;
			public bool bDownBtnHover;
			public bool bDownBtnDown;
			/// <summary>
			/// False for the vertical bar (the default value), true for the horizontal one; Load
			/// sets it only on m_DorderixHscroll.
			/// </summary>
			public bool bHScrollBar;
			/// <summary>
			/// Last pointer position seen during a drag; UpdateSliderPos moves by the difference
			/// from this point and then replaces it.
			/// </summary>
			public System.Drawing.Point pointDown;

			/// <summary>
			/// Rebuilds every rectangle from the window size, keeping nCurPos. Vertical example
			/// with nWidth 18, nSliderWidth 10 and a 400x300 window: pointPos (382,1), arrow
			/// buttons 10 wide at x 385, up at y 1, down at y 282, slider area (386,17,9,264).
			/// </summary>
			public void UpdateBtn(int nWinWidth, int nWinHeight)
			{
				if (!bHScrollBar)
				{
					nHeight = nWinHeight;
					pointPos = new Point(nWinWidth - nWidth, 1);
					// Centres the arrow across the bar: 400 - (18 + 10) / 2 - 1 gives x 385 for
					// the example above.
					rectUpBtn = new Rectangle(nWinWidth - (nWidth + nSliderWidth) / 2 - 1, 1, nSliderWidth, 16);	
					rectDownBtn = new Rectangle(nWinWidth - (nWidth + nSliderWidth) / 2 - 1, nHeight - 16 - 2, nSliderWidth, 16);
					// The slider area starts at y 17 just below the 16-pixel up arrow and loses 36
					// pixels of height to both arrows and margins.
					rectSliderArea = new Rectangle(nWinWidth - nWidth + 4, 17, nWidth - 9, nHeight - 34 - 2);
					rectSlider = new Rectangle(rectSliderArea.X, rectSliderArea.Y + nCurPos, rectSliderArea.Width, nSliderHeight);
				}
				else
				{
					// Horizontal case mirrors the vertical one with X and Y swapped; the bar spans
					// the full given width along the bottom edge.
					nWidth = nWinWidth;
					pointPos = new Point(1, nWinHeight - nHeight);
					rectUpBtn = new Rectangle(1, nWinHeight - (nHeight + nSliderHeight) / 2 - 1, 16, nSliderHeight);	
					rectDownBtn = new Rectangle(nWidth - 16 - 2, nWinHeight - (nHeight + nSliderHeight) / 2 - 1, 16, nSliderHeight);
					rectSliderArea = new Rectangle(17, nWinHeight - nHeight + 4, nWidth - 34 - 2, nHeight - 9);
					rectSlider = new Rectangle(rectSliderArea.X + nCurPos, rectSliderArea.Y, nSliderWidth, rectSliderArea.Height);
				}
			}

			/// <summary>
			/// Records where a drag started, in client coordinates; OnMouseDown calls it when the
			/// press lands on the slider.
			/// </summary>
			public void SetPointDown(Point pDown)
			{
				pointDown = pDown;
			}

			/// <summary>
			/// n is the visible fraction of the content; for example 0.25 of a 264-pixel area gives
			/// a 66-pixel slider. Small ratios are raised to 10 pixels so the slider can still be
			/// grabbed.
			/// </summary>
			public void SetSliderHeight(float n)
			{
				nSliderHeight = (int)(n * rectSliderArea.Height);
				if (nSliderHeight < 10)
				{
					nSliderHeight = 10;
				}

				// Rebuilds rectSlider with the current nCurPos so the new height is drawn at the
				// existing position.
				rectSlider = new Rectangle(rectSliderArea.X, rectSliderArea.Y + nCurPos, rectSliderArea.Width, nSliderHeight);

			}

			/// <summary>
			/// Width counterpart of SetSliderHeight, used for the horizontal bar by
			/// CorrelateViewScroll.
			/// </summary>
			public void SetSliderWidth(float n)
			{
				nSliderWidth = (int)(n * rectSliderArea.Width);

				rectSlider = new Rectangle(rectSliderArea.X + nCurPos, rectSliderArea.Y, nSliderWidth, rectSliderArea.Height);
			}

			/// <summary>
			/// Applies the pointer movement since the last call. Example: nCurPos 40, pointDown.Y
			/// 100, pointer now at 110 gives a target of 50, which CheckPos clamps. Then 110
			/// becomes the new reference, so each MouseMove adds only its own step.
			/// </summary>
			public void UpdateSliderPos(Point pointDetla)
			{
				if (!bHScrollBar)
				{
					nCurPos = CheckPos(nCurPos + pointDetla.Y - pointDown.Y);
					SetPointDown(pointDetla);
					rectSlider.Y = rectSliderArea.Y + nCurPos;
				}
				else
				{
					nCurPos = CheckPos(nCurPos + pointDetla.X - pointDown.X);
					SetPointDown(pointDetla);
					rectSlider.X = rectSliderArea.X + nCurPos;
				}
			}

			/// <summary>
			/// Returns the slider position as a fraction of its travel. Example: area 264 and
			/// slider 66 leave 198 pixels of travel, so a slider 99 pixels down returns 0.5. When
			/// the slider fills the area there is no travel, and 0 is returned instead of dividing
			/// by zero.
			/// </summary>
			public float GetCurrentPos()
			{
				if (!bHScrollBar)
				{
					if (rectSliderArea.Height - nSliderHeight == 0)
					{
						return 0;
					}
					else
					{
						return (float)(rectSlider.Y - rectSliderArea.Y) / (float)(rectSliderArea.Height - nSliderHeight);
					}
				}
				else
				{
					if (rectSliderArea.Width - nSliderWidth == 0)
					{
						return 0;
					}
					else
					{
						return (float)(rectSlider.X - rectSliderArea.X) / (float)(rectSliderArea.Width - nSliderWidth);
					}
				}
			}

            /// <summary>
            /// Positions the slider from a fraction of the full area length, not of the travel that
            /// GetCurrentPos divides by. Example: 0.5 of 264 gives 132, which CheckPos keeps only
            /// if 132 plus the slider length fits.
            /// </summary>
            public void SetCurPos(float n)
			{
				if (!bHScrollBar)
				{
					int ns = (int)(rectSliderArea.Height * n);
					nCurPos = CheckPos(ns);
					rectSlider.Y = rectSliderArea.Y + nCurPos;
				}
				else
				{
					int ns = (int)(rectSliderArea.Width * n);
					nCurPos = CheckPos(ns);
					rectSlider.X = rectSliderArea.X + nCurPos;
				}

			}

            /// <summary>
            /// Clamps a proposed offset to 0 .. length - slider. With a 264-pixel area and a
            /// 66-pixel slider, 250 becomes 198 and -5 becomes 0. Since Top equals Y, the lower
            /// bound is always 0.
            /// </summary>
            public int CheckPos(int nPos)
			{
				if (!bHScrollBar)
				{
					if ((rectSliderArea.Y + nPos + nSliderHeight) > rectSliderArea.Bottom)
					{
						nPos = rectSliderArea.Bottom - rectSliderArea.Y - nSliderHeight;
					}

					else if ((rectSliderArea.Y + nPos) < rectSliderArea.Top)
					{
						nPos = rectSliderArea.Top - rectSliderArea.Y;
					}
				}
				else
				{
					if ((rectSliderArea.X + nPos + nSliderWidth) > rectSliderArea.Right)
					{
						nPos = rectSliderArea.Right - rectSliderArea.X - nSliderWidth;
					}

					else if ((rectSliderArea.X + nPos) < rectSliderArea.Left)
					{
						nPos = rectSliderArea.Left - rectSliderArea.X;
					}
				}
				// The returned value is what callers store in nCurPos, so nCurPos never leaves the
				// area.
				return nPos;
			}

			/// <summary>
			/// Sets each arrow's hover flag separately from whether the point lies in that arrow;
			/// the Draw*ScrollBar methods read these flags to pick the colour.
			/// </summary>
			public void BtnHovCheck(Point hovPoint)
			{
				if (rectUpBtn.Contains(hovPoint))
				{
					bUpBtnHover = true;
				}
				else
				{
					bUpBtnHover = false;
				}

				if (rectDownBtn.Contains(hovPoint))
				{
					bDownBtnHover = true;
				}
				else
				{
					bDownBtnHover = false;
				}
			}

			/// <summary>
			/// A press on an arrow moves the slider 2 pixels toward that end and marks the arrow
			/// pressed; any other point clears the pressed flags. OnMouseUp passes Point(0,0) to
			/// release both arrows, which works as long as the origin lies in neither arrow.
			/// </summary>
			public void BtnClkCheck(Point clkPoint)
			{
				if (rectUpBtn.Contains(clkPoint))
				{
					if (!bHScrollBar)
					{
						nCurPos = CheckPos(nCurPos - 2);
						rectSlider.Y = rectSliderArea.Y + nCurPos;
					}
					else
					{
						nCurPos = CheckPos(nCurPos - 2);
						rectSlider.X = rectSliderArea.X + nCurPos;
					}
					bUpBtnDown = true;
				}
				else
				{
					bUpBtnDown = false;
				}

				if (rectDownBtn.Contains(clkPoint))
				{
					if (!bHScrollBar)
					{
						nCurPos = CheckPos(nCurPos + 2);
						rectSlider.Y = rectSliderArea.Y + nCurPos;
					}
					else
					{
						nCurPos = CheckPos(nCurPos + 2);
						rectSlider.X = rectSliderArea.X + nCurPos;
					}
					bDownBtnDown = true;
				}
				else
				{
					bDownBtnDown = false;
				}
			}

			public bool GetBtnUpHov()
			{
				return bUpBtnHover;
			}

			public bool GetBtnDownHov()
			{
				return bDownBtnHover;
			}

			public bool GetBtnUpClk()
			{
				return bUpBtnDown;
			}

			public bool GetBtnDownClk()
			{
				return bDownBtnDown;
			}

			// The whole bar: arrows, slider area and background.
			public System.Drawing.Rectangle GetScrollArea()
			{
				return new System.Drawing.Rectangle(pointPos, new System.Drawing.Size(nWidth, nHeight));
			}
		}

		/// <summary>
		/// Selects which layout DrawProgressHeader draws: the running-transfers header or the
		/// completed-records header.
		/// </summary>
		public enum TransmitState
		{
			COMPLETE = 0,
			TRABSMITTING = 1,
		}

		/// <summary>
		/// Row height used for layout, visible-row counts and offset maths; LimitViewOfst uses a
		/// literal 64 in its place, so the two must change together.
		/// </summary>
		protected int m_nItemHeight = 64;
		/// <summary>
		/// Context menu shown on right click; it has entries only once InitMenuStrip has filled it.
		/// </summary>
		protected ContextMenuStrip m_MenuPoup = new ContextMenuStrip();
		protected ToolTip m_ToolTip = new ToolTip();

		#region    绘制进度头部

		/// <summary>
		/// Header buttons are real child controls added to Controls on first paint, unlike the item
		/// buttons, which are only drawn and hit-tested.
		/// </summary>
		protected DorderixButton m_headWhiteButton = new DorderixButton();
		protected DorderixButton m_headBlueButton = new DorderixButton();

		/// <summary>
		/// Applied to the header buttons on every header paint; SetButtonSize changes both at once.
		/// </summary>
		public Size m_headWhiteButton_Size = new Size(89, 31);
		public Size m_headBlueButton_Size = new Size(89, 31);
		/// <summary>
		/// Header area, 64 pixels tall, set in Load; its height places the header icon, text,
		/// buttons and bottom separator.
		/// </summary>
		protected Rectangle m_rectProcessHead;

		/// <summary>
		/// Public state that callers set before a repaint; DrawProgressHeader reads the state and
		/// the two counters to choose texts and buttons.
		/// </summary>
		public TransmitState m_transmitState;
		public int m_nFilesNumberOfTransmitting;
		public int m_nFilesNumberOfCompleted;
		/// <summary>
		/// Overall percentage shown in the header and used to fill the header progress bar, set by
		/// callers directly.
		/// </summary>
		public int m_nTotalStep;
		/// <summary>
		/// Configured during each header paint while transfers are running.
		/// </summary>
		private CheckBox autoShutOffCheckBox = new CheckBox();
		/// <summary>
		/// Pause-all flag, toggled by the pause-all header button and reset by InitBlueButtonText;
		/// read through GetAllPauseFlag.
		/// </summary>
		private Boolean bPauseAll = false;
		/// <summary>
		/// Ensures the header buttons are added to Controls only once, on the first paint that
		/// needs them.
		/// </summary>
		private Boolean bHaveAdded = false;
		/// <summary>
		/// Set when the header hides its buttons for an empty list, so the next paint with entries
		/// shows them again.
		/// </summary>
		private Boolean bIsShow = false;
		private Boolean bShutOff = false;
		#endregion

		#region   打开按钮
		/// <summary>
		/// When true, DrawItemBtn also draws each item's open-file button and its hover outline.
		/// </summary>
		private bool bHasOpenFileButton = false;
		[System.ComponentModel.Category("打开文件按钮"),
		System.ComponentModel.Description("打开文件按钮")]
		public bool BHasOpenFileButton
		{
			get
			{
				return bHasOpenFileButton;
			}
			set
			{
				// Each image and flag setter below invalidates so the change appears on the next
				// paint.
				bHasOpenFileButton = value;
				Invalidate();
			}
		}
		#endregion

		#region 获得优先传输图片
		/// <summary>
		/// Image for the per-item priority button, drawn only for items with a visible progress
		/// bar.
		/// </summary>
		protected Image m_imgPriority;
		[System.ComponentModel.Category("按钮图片"),
		System.ComponentModel.Description("获得优先传输的图片")]
		public Image PriorityImage
		{
			get
			{
				return m_imgPriority;
			}
			set
			{
				m_imgPriority = value;
				Invalidate();
			}
		}
		#endregion

		#region 获得暂停图片
		/// <summary>
		/// Shown in the pause slot while an item is running and not waiting.
		/// </summary>
		protected Image m_imgPause;
		[System.ComponentModel.Category("按钮图片"),
		System.ComponentModel.Description("获得暂停按钮的图片")]
		public Image PauseImage
		{
			get
			{
				return m_imgPause;
			}
			set
			{
				m_imgPause = value;
				Invalidate();
			}
		}
		#endregion

		#region 获得等待图片
		/// <summary>
		/// Shown in the pause slot instead of the pause image while an item's bWait is true.
		/// </summary>
		protected Image m_imgWait;
		[System.ComponentModel.Category("按钮图片"),
		System.ComponentModel.Description("获得等待按钮的图片")]
		public Image WaitImage
		{
			get
			{
				return m_imgWait;
			}
			set
			{
				m_imgWait = value;
				Invalidate();
			}
		}
		#endregion

		#region 获得恢复图片
		/// <summary>
		/// Shown in the pause slot while an item is paused; when this image is null the pause slot
		/// is skipped entirely, whatever the item state.
		/// </summary>
		protected Image m_imgPlay;
		[System.ComponentModel.Category("按钮图片"),
		System.ComponentModel.Description("获得继续按钮的图片")]
		public Image PlayImage
		{
			get
			{
				return m_imgPlay;
			}
			set
			{
				m_imgPlay = value;
				Invalidate();
			}
		}
		#endregion

		#region 获得停止图片
		protected Image m_imgStop;
		[System.ComponentModel.Category("按钮图片"),
		System.ComponentModel.Description("获得停止按钮的图片")]
		public Image StopImage
		{
			get
			{
				return m_imgStop;
			}
			set
			{
				m_imgStop = value;
				Invalidate();
			}
		}
		#endregion

		#region 获得文件图片
		protected Image m_imgFile;
		[System.ComponentModel.Category("按钮图片"),
		System.ComponentModel.Description("获得打开按钮的图片")]
		public Image FileImage
		{
			get
			{
				return m_imgFile;
			}
			set
			{
				m_imgFile = value;
				Invalidate();
			}
		}
		#endregion

		#region 顺序
		/// <summary>
		/// When true, UpdateItemRect lays the list out from the last item to the first, so the
		/// newest entry appears directly under the header.
		/// </summary>
		bool m_bLastAtTop = false;
		[System.ComponentModel.Category("顺序"),
		System.ComponentModel.Description("顺序")]
		public bool LastAtTop
		{
		   get
		   {
			return m_bLastAtTop;
		   }
		   set
		   {
			m_bLastAtTop = value;
			Invalidate();
		   }
		}
		#endregion

		/// <summary>
		/// Only wires events and creates the timer; the remaining state is set in the Load handler,
		/// so layout calls made before Load see default values.
		/// </summary>
		public DorderixTransmitList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Load-time initialisation: paint styles, flags, both scroll bars, tooltip timing, the
		/// shared icon list, the header rectangle and the header buttons. CalcViewParam runs before
		/// InitHeadButtonParam, so the header button text already sees the current item count.
		/// </summary>
		private void DorderixFileList_Load(object sender, EventArgs e)
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);

			m_bMouseDown = false;
			m_bMouseHover = false;
			m_bVScroll = false;
			m_bAutoSort = true;
			m_bOrderSeq = true;
			m_bCompletedList = false;
			m_nViewOfset = 0;
			m_nViewHeight = Height;
			m_bHScroll = false;

			// Vertical bar: 18 pixels wide with a 10-pixel thumb width and an initial 80-pixel
			// slider that CorrelateViewScroll later resizes.
			m_DorderixVscroll.nWidth = 18;
			m_DorderixVscroll.nSliderWidth = 10;
			m_DorderixVscroll.nSliderHeight = 80;
			m_DorderixVscroll.nCurPos = 0;
			m_DorderixVscroll.UpdateBtn(this.Width, this.Height);
			m_DorderixVscroll.bMouseHover = false;
			m_DorderixVscroll.bMouseDown = false;
			m_DorderixVscroll.bUpBtnHover = false;
			m_DorderixVscroll.bUpBtnDown = false;
			m_DorderixVscroll.bDownBtnHover = false;
			m_DorderixVscroll.bDownBtnDown = false;
			m_bNeedRefresh = false;

			m_nHViewOfset = 0;
			m_nListViewWidth = Width;

			// The horizontal flag must be set before UpdateBtn, because UpdateBtn branches on it
			// to lay out along the bottom edge.
			m_DorderixHscroll.bHScrollBar = true;
			m_DorderixHscroll.nHeight = 18;
			m_DorderixHscroll.nSliderWidth = 80;
			m_DorderixHscroll.nSliderHeight = 10;
			m_DorderixHscroll.nCurPos = 0;
			m_DorderixHscroll.UpdateBtn(Width, Height);
			m_DorderixHscroll.bMouseHover = false;
			m_DorderixHscroll.bMouseDown = false;
			m_DorderixHscroll.bUpBtnHover = false;
			m_DorderixHscroll.bUpBtnDown = false;
			m_DorderixHscroll.bDownBtnHover = false;
			m_DorderixHscroll.bDownBtnDown = false;

			m_ToolTip.AutoPopDelay = 5000;
			m_ToolTip.InitialDelay = 200;
			m_ToolTip.ReshowDelay = 200;
			m_ToolTip.ShowAlways = true;

			// Overrides the 50 ms set in InitializeComponent and starts the timer, so deferred
			// repaints happen at most every 30 ms.
			timerRefresh.Interval = 30;
			timerRefresh.Enabled = true;

			m_nColCount = 0;
			m_nRowCount = 0;
			
			AutoScroll = false;

			// The ImageList stores each image at ImageSize, so both images of every pair are kept
			// at 32x32.
			m_imgList.ColorDepth = ColorDepth.Depth32Bit;
			m_imgList.ImageSize = new Size(32, 32);

			LoadFileIcon();

			// Header row of 64 pixels, matching m_nItemHeight, so the first item starts one row
			// down.
			m_rectProcessHead = new Rectangle(0, 0, 791, 64);

			CalcViewParam();
			InitHeadButtonParam();
		}

		/// <summary>
		/// Registers icon pairs in a fixed order; the pair number of each key is (Count - 1) / 2
		/// right after its two images are added. Example: after the disk pair Count is 2, giving 0;
		/// after the folder pair Count is 4, giving 1. The order here therefore defines every
		/// stored nImgIdx.
		/// </summary>
		void LoadFileIcon()
		{
			// Both stores are cleared first: the ImageList is shared by all instances, and
			// Hashtable.Add throws on a key that already exists, which a second Load would
			// otherwise hit.
			m_imgList.Images.Clear();

			m_icoHash.Clear();
			m_imgList.Images.Add(Properties.Resources.disk_def64);
			m_imgList.Images.Add(Properties.Resources.disk_def32);
			m_icoHash.Add("disk", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.folder64);
			m_imgList.Images.Add(Properties.Resources.folder32);
			// The empty key and the "文件夹" key both point at pair 1, the folder images.
			m_icoHash.Add("", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add("文件夹", (m_imgList.Images.Count - 1) / 2);

            m_imgList.Images.Add(Properties.Resources.access64);
            m_imgList.Images.Add(Properties.Resources.access32);
            m_icoHash.Add(".accdb", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.wor64);
			m_imgList.Images.Add(Properties.Resources.wor32);
			m_icoHash.Add(".docx", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".doc", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".rtf", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.tex64);
			m_imgList.Images.Add(Properties.Resources.tex32);
			m_icoHash.Add(".txt", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".log", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.ppt64);
			m_imgList.Images.Add(Properties.Resources.ppt32);
			m_icoHash.Add(".ppt", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".pptx", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.visio64);
			m_imgList.Images.Add(Properties.Resources.visio32);
			m_icoHash.Add(".vsdx", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".vsd", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.pic64);
			m_imgList.Images.Add(Properties.Resources.pic32);
			m_icoHash.Add(".jpg", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".jpeg", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".png", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".ico", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".heic", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.vid64);
			m_imgList.Images.Add(Properties.Resources.vid32);
			m_icoHash.Add(".mp4", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".avi", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".rm", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".rmvb", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".mov", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".flv", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".wmv", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".mkv", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.pdf64);
			m_imgList.Images.Add(Properties.Resources.pdf32);
			m_icoHash.Add(".pdf", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.pub64);
			m_imgList.Images.Add(Properties.Resources.pub32);
			m_icoHash.Add(".pub", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.exc64);
			m_imgList.Images.Add(Properties.Resources.exc32);
			m_icoHash.Add(".xlsx", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".xls", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.mus64);
			m_imgList.Images.Add(Properties.Resources.mus32);
			m_icoHash.Add(".mp3", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".flac", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".ape", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".wav", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".m4a", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".aac", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".wma", (m_imgList.Images.Count - 1) / 2);

			m_imgList.Images.Add(Properties.Resources.zip64);
			m_imgList.Images.Add(Properties.Resources.zip32);
			m_icoHash.Add(".zip", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".rar", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".7z", (m_imgList.Images.Count - 1) / 2);
			m_icoHash.Add(".iso", (m_imgList.Images.Count - 1) / 2);


			// The "unk" pair is registered last and is the fallback for extensions without their
			// own entry.
			m_imgList.Images.Add(Properties.Resources.unk64);
			m_imgList.Images.Add(Properties.Resources.unk32);
			m_icoHash.Add("unk", (m_imgList.Images.Count - 1) / 2);
		}

		/// <summary>
		/// Maps an extension to an icon pair number. A null or empty extension returns 0, the disk
		/// pair, before bDir is looked at. The extension is lower-cased so ".PDF" finds ".pdf".
		/// Directories get the "文件夹" pair, and extensions not in the table get "unk". A failed
		/// lookup is logged and returns -1, which OnPaint turns into image index -1 and so draws no
		/// icon.
		/// </summary>
		int IcoIndex(string extension, Boolean bDir)
		{
			if (String.IsNullOrEmpty(extension))
			{
				return 0;
			}

			extension = extension.ToLower();

			// With an empty table, for example before LoadFileIcon has run, -1 is returned and the
			// item later draws without an icon.
			if (m_icoHash == null || m_icoHash.Count == 0)
			{
				return -1;
			}

			try
			{
				if (bDir)
				{
					return (int)m_icoHash["文件夹"];
				}
				else if (String.IsNullOrEmpty(extension))
				{
					return (int)m_icoHash["unk"];
				}

				if (m_icoHash.ContainsKey(extension))
				{
					return (int)m_icoHash[extension];
				}

				return (int)m_icoHash["unk"];
			}
			catch (Exception excp)
			{
				// Logs the class, method and source line of the failure under the "business"
				// category before returning -1.
				RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" + System.Reflection.MethodBase.GetCurrentMethod().
				DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name +
				" Line:" + new System.Diagnostics.StackTrace(new
				System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + excp.Message, false, "business");
				return -1;
			}
		}

		/// <summary>
		/// Builds six top-level menu entries from localized resource keys and adds two sub-entries
		/// under the first and four under the second; the fixed indices 0 and 1 depend on the order
		/// of the Add calls above.
		/// </summary>
		void InitMenuStrip()
		{
			m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("viewMsf")));
			m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("sortMsf")));
			m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("rfMsf")));
			m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("delMsf")));
			m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("newMsf")));
			m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("propertyHtl")));

			((ToolStripMenuItem)m_MenuPoup.Items[0]).DropDownItems.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("iconMsf")));
			((ToolStripMenuItem)m_MenuPoup.Items[0]).DropDownItems.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("detailMsf")));

			((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("nameMsf")));
			((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("sizeMsf")));
			((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("typeMsf")));
			((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("mtMsf")));
		}

		/// <summary>
		/// Switches Drawtext between the running layout (transferred/total, status) and the
		/// completed layout (size, location, time).
		/// </summary>
		public void SetCompletedList(Boolean bCompleted)
		{
			m_bCompletedList = bCompleted;
		}

		/// <summary>
		/// Computes visible rows and whether the vertical bar is needed. The +1 counts the header
		/// row. Example: Height 300 gives 4 rows; 5 items need 6 rows, so the bar turns on and
		/// m_nViewHeight becomes 6 * 64 = 384. With 3 items, 4 rows fit and m_nViewHeight is set to
		/// Height.
		/// </summary>
		void CalcViewParam()
		{
			m_nColCount = 1;
			m_nRowCount = this.Height / m_nItemHeight;

			if (m_listItems != null)
			{
				if ((m_listItems.Count + 1) > m_nRowCount * m_nColCount)
				{
					m_bVScroll = true;
					m_nViewHeight = (int)((float)(m_listItems.Count + 1) / (float)m_nColCount * m_nItemHeight);
				}
				else
				{
					m_bVScroll = false;
					m_nViewHeight = this.Height;
				}
			}
		}

		/// <summary>
		/// Despite its name, this matches strDestPath, returning the first matching index; an empty
		/// string or no match returns -1.
		/// </summary>
		public int GetIndexByFileName(string destPath)
		{
			int nIdx = -1;
			string strName = destPath;
			if (strName == "")
			{
				return nIdx;
			}

			for (int i = 0; i < m_listItems.Count; i++)
			{
				if (strName == m_listItems[i].strDestPath)
				{
					nIdx = i;
					break;
				}
			}

			return nIdx;
		}


		/// <summary>
		/// Linear search on strDestPathAndStamp returning the first index; ContainsDestPathAndStamp
		/// checks the map instead of the list.
		/// </summary>
		public int GetIndexByDestPathAndStamp(string destPathAndStamp)
		{
			int nIdx = -1;
			string strName = destPathAndStamp;
			if (strName == "")
			{
				return nIdx;
			}

			for (int i = 0; i < m_listItems.Count; i++)
			{
				if (strName == m_listItems[i].strDestPathAndStamp)
				{
					nIdx = i;
					break;
				}
			}

			return nIdx;
		}

		/// <summary>
		/// Stores the flag and repaints immediately.
		/// </summary>
		public void SetAutoSort(Boolean bAutoSort)
		{
			m_bAutoSort = bAutoSort;
			Refresh();
		}

		/// <summary>
		/// Exchanges two entries by storing clones, so after a swap the list holds new objects and
		/// no longer the instances referenced by m_TransMapOfDestToItem.
		/// </summary>
		void SwapListItem(int n1, int n2)
		{
			if (n1 == n2)
			{
				return;
			}

			TRANSMIT_ITEM temp = m_listItems[n1].Clone();
			m_listItems[n1] = m_listItems[n2].Clone();
			m_listItems[n2] = temp.Clone();
		}

		/// <summary>
		/// Converts the scroll offset to a range of list indices, subtracting one for the header
		/// row. Example: offset -200 and Height 300 give start 200/64 - 1 = 2 and end 500/64 - 1 =
		/// 6. Negative results are raised to 0.
		/// </summary>
		public void GetVisableItems(ref int nItemStart, ref int nItemEnd)
		{
			nItemStart = -m_nViewOfset / m_nItemHeight - 1;			
			nItemEnd = (-m_nViewOfset + Height) / m_nItemHeight - 1;	

			if (nItemStart < 0)
			{
				nItemStart = 0;
			}

			if (nItemEnd < 0)
			{
				nItemEnd = 0;
			}
		}

		public void SetCurrentFilePath(string strPath)
		{
			m_strCurrentPath = strPath;
		}

		public string GetCurrentFielPath()
		{
			return m_strCurrentPath;
		}

		/// <summary>
		/// Returns the index of the last selected item; with no selection it also returns 0, which
		/// callers cannot tell apart from the first item being selected.
		/// </summary>
		public int GetSelectFileIndex()
		{
			int nIdx = 0;
			int i = 0;

			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (item.bSelected == true)
				{
					nIdx = i;
				}

				i++;
			}

			return nIdx;
		}

		/// <summary>
		/// Returns the first selected item's file name, or an empty string when nothing is
		/// selected.
		/// </summary>
		public string GetSelectFileName()
		{
			string strName = "";
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (item.bSelected == true)
				{
					strName = item.strFileName;
					break;
				}
			}

			return strName;
		}

		/// <summary>
		/// The index-based getters below return an empty string for any index outside the list
		/// instead of throwing.
		/// </summary>
		public string GetDestPathByIndex(int nIdx)
		{
			string strPath = "";
			if (nIdx >= 0 && nIdx < m_listItems.Count)
			{
				strPath = m_listItems[nIdx].strDestPath;
			}

			return strPath;
		}

		public string GetTimerStampByIndex(int nIdx)
		{
			string stamp = "";
			if (nIdx >= 0 && nIdx < m_listItems.Count)
			{
				stamp = m_listItems[nIdx].GetTimeStamp();
			}

			return stamp;
		}

		public string GetItemPathAndStampByIndex(int nIdx)
		{
			string info = "";
			if (nIdx >= 0 && nIdx < m_listItems.Count)
			{
				info = m_listItems[nIdx].strDestPathAndStamp;
			}

			return info;
		}

		public string GetFileNameByIndex(int nIdx)
		{
			string strPath = "";
			if (nIdx >= 0 && nIdx < m_listItems.Count)
			{
				strPath = m_listItems[nIdx].strFileName;
			}

			return strPath;
		}

		public int GetTotalStep()
		{
			return m_nTotalStep;
		}

		public int GetItemCount()
		{
			return m_listItems.Count;
		}

		public int GetItemline()
		{
			return listitemline;
		}
		/// <summary>
		/// No bounds check: an index outside the list makes the List indexer throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void SetSelectFile(int n, Boolean bSel = true)
		{
			m_listItems[n].bSelected = bSel;
		}

		/// <summary>
		/// Takes effect on the next header paint, where both sizes are applied to the buttons.
		/// </summary>
		public void SetButtonSize(Size size)
		{
			m_headWhiteButton_Size = size;
			m_headBlueButton_Size = size;
		}

		/// <summary>
		/// Toggles the progress bar, and with it the priority and pause buttons, for the first item
		/// whose strDestPath matches; no repaint is requested.
		/// </summary>
		public void SetItemProgress(string strDestPath, Boolean bProg)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPath == item.strDestPath)
				{
					m_listItems[nIdx].bProgressBar = bProg;
					break;
				}
				nIdx++;
			}
		}

		public void SetItemProgressByDestAndStamp(string strDestPathAndStamp, Boolean bProg)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPathAndStamp == item.strDestPathAndStamp)
				{
					m_listItems[nIdx].bProgressBar = bProg;
					break;
				}

				nIdx++;
			}
		}

		/// <summary>
		/// Map-based variant: a constant-time lookup that changes the shared object, so the list
		/// sees the change too; a null key would make Dictionary.ContainsKey throw.
		/// </summary>
		public void SetProgressByDestAndStamp(string strDestPathAndStamp, Boolean bProg)
		{
			if (m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				TRANSMIT_ITEM it = m_TransMapOfDestToItem[strDestPathAndStamp];
				if (it != null)
				{
					it.bProgressBar = bProg;
				}
			}
		}

		/// <summary>
		/// Stores the step modulo 101, so 0..100 pass unchanged, 101 becomes 0 and 150 becomes 49;
		/// then it repaints synchronously.
		/// </summary>
		public void SetItemProgressStep(string strDestPath, int nStep)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPath == item.strDestPath)
				{
					m_listItems[nIdx].nStep = nStep % 101;
					break;
				}
				nIdx++;
			}

			Refresh();
		}

		public void SetItemProStepByDestAndStamp(string strDestPathAndStamp, int nStep)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPathAndStamp == item.strDestPathAndStamp)
				{
					m_listItems[nIdx].nStep = nStep % 101;
					break;
				}

				nIdx++;
			}

			Refresh();
		}

		/// <summary>
		/// Empty keys are ignored. The map-based setters request no repaint, so callers rely on a
		/// later Refresh or NeedRefresh.
		/// </summary>
		public void SetProStepByDestAndStamp(string strDestPathAndStamp, int nStep)
		{
			if (String.IsNullOrEmpty(strDestPathAndStamp))
			{
				return;
			}

			if (m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				TRANSMIT_ITEM it = new TRANSMIT_ITEM();
				it = m_TransMapOfDestToItem[strDestPathAndStamp];
				if (it != null)
				{
					it.nStep = nStep % 101;
				}
			}
		}

		/// <summary>
		/// Sets the transferred byte count that Drawtext shows as transferred/total in the running
		/// list.
		/// </summary>
		public void SetItemTransmitLen(string strDestPath, long nStep)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPath == item.strDestPath)
				{
					m_listItems[nIdx].nTransmitLen = nStep;
					break;
				}
				nIdx++;
			}

			Refresh();
		}

		public void SetItemTransmitLenByDestAndStamp(string strDestPathAndStamp, long nStep)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPathAndStamp == item.strDestPathAndStamp)
				{
					m_listItems[nIdx].nTransmitLen = nStep;
					break;
				}

				nIdx++;
			}

			Refresh();
		}

		public void SetTransmitLenByDestAndStamp(string strDestPathAndStamp, long nStep)
		{
			if (String.IsNullOrEmpty(strDestPathAndStamp))
			{
				return;
			}

			if (m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				TRANSMIT_ITEM it = m_TransMapOfDestToItem[strDestPathAndStamp];
				if (it != null)
				{
					it.nTransmitLen = nStep;
				}
			}
		}

		/// <summary>
		/// Sums the raw steps of all items, so three items at 100, 50 and 0 give 150; it is not an
		/// average.
		/// </summary>
		public long GetAllFileProgressStep()
		{
			long nStep = 0;
			for (int i = 0; i < m_listItems.Count; i++)
			{
				nStep += m_listItems[i].nStep;
			}

			return nStep;
		}

		public void SetItemSpeed(string strDestPath, int nSpeed)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPath == item.strDestPath)
				{
					m_listItems[nIdx].nSpeed = nSpeed;
					break;
				}
				nIdx++;
			}

			Refresh();
		}

		public void SetItemSpeedByDestAndStamp(string strDestPathAndStamp, int nSpeed)
		{
			int nIdx = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (strDestPathAndStamp == item.strDestPathAndStamp)
				{
					m_listItems[nIdx].nSpeed = nSpeed;
					break;
				}

				nIdx++;
			}

			Refresh();
		}

		/// <summary>
		/// bCheck is always written, so calling without the third argument clears an earlier
		/// verifying state.
		/// </summary>
		public void SetSpeedByDestAndStamp(string strDestPathAndStamp, int nSpeed, bool bCheck = false)
		{
			if (String.IsNullOrEmpty(strDestPathAndStamp))
			{
				return;
			}

			if (m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				TRANSMIT_ITEM it = m_TransMapOfDestToItem[strDestPathAndStamp];
				if (it != null)
				{
					it.nSpeed = nSpeed;
					it.bCheck = bCheck;
				}
			}
		}

		/// <summary>
		/// Creates an entry with zeroed progress and empty rectangles. Its rectangles stay empty
		/// until UpdateAllItem runs, so callers must relayout before the entry can be drawn or
		/// clicked. The icon lookup falls back to pair 0 if it throws.
		/// </summary>
		public void AddFile(string strName, string strCTime, string strMDate, Boolean bDir, long nSize, string strDestpath = "", string strDestPathAndStamp = "")
		{
			TRANSMIT_ITEM item = new TRANSMIT_ITEM();

			item.strFileName = strName;
			item.strCreateDate = strCTime;
			item.strModifyDate = strMDate;
			try
			{
				item.nImgIdx = IcoIndex(Path.GetExtension(strName), bDir);
			}
			catch
			{
				item.nImgIdx = 0;
			}
			item.bIsDir = bDir;
			item.nSize = nSize;
			item.bSelected = false;
			item.strDestPath = strDestpath;
			// The nickname path is computed from the destination path at add time; OnMouseDown
			// recomputes it when the item is clicked.
			item.strNickDestPath = DataInfoManager.GetFileItemNickpath(strDestpath);
            item.strDestPathAndStamp = strDestPathAndStamp;

            // The null check comes after the item has been filled, so a null list simply drops the
            // new entry.
            if (m_listItems == null)
            {
                return;
            }

			item.bProgressBar = false;
			item.nStep = 0;
			item.nSpeed = 0;
			item.bEditName = false;
			item.rectText = new Rectangle();
			item.rectImage = new Rectangle();
			item.btnPriority.rectBtn = new Rectangle();
			item.btnPause.rectBtn = new Rectangle();
			item.btnStop.rectBtn = new Rectangle();
			item.btnFile.rectBtn = new Rectangle();
			item.rectProgressBar = new Rectangle();
			item.nTransmitLen = 0;

			m_listItems.Add(item);

			// Items added without a stamp all share the key "", so only the first of them can be
			// found or updated through the map, while every one of them is still appended to the
			// list.
			if (!m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				m_TransMapOfDestToItem.Add(strDestPathAndStamp, item);
			}
		}

		/// <summary>
		/// Same as the other overload, plus initial wait, pause and verify flags, which control the
		/// pause-slot image and status text from the first paint.
		/// </summary>
		public void AddFile(string strName, string strCTime, string strMDate, Boolean bDir, long nSize, Boolean bWait, Boolean bPause, string strDestpath = "", string strDestPathAndStamp = "", bool bCheck = false)
		{
			TRANSMIT_ITEM item = new TRANSMIT_ITEM();

			item.strFileName = strName;
			item.strCreateDate = strCTime;
			item.strModifyDate = strMDate;
			try
			{
				item.nImgIdx = IcoIndex(Path.GetExtension(strName), bDir);
			}
			catch
			{
				item.nImgIdx = 0;
			}
			item.bIsDir = bDir;
			item.nSize = nSize;
			item.bSelected = false;
			item.strDestPath = strDestpath;
			item.strDestPathAndStamp = strDestPathAndStamp;
			item.strNickDestPath = DataInfoManager.GetFileItemNickpath(strDestpath);

			if (m_listItems == null)
			{
				return;
			}

			item.bProgressBar = false;
			item.nStep = 0;
			item.nSpeed = 0;
			item.bEditName = false;
			item.rectText = new Rectangle();
			item.rectImage = new Rectangle();
			item.btnPriority.rectBtn = new Rectangle();
			item.btnPause.rectBtn = new Rectangle();
			item.btnStop.rectBtn = new Rectangle();
			item.btnFile.rectBtn = new Rectangle();
			item.rectProgressBar = new Rectangle();
			item.nTransmitLen = 0;
			item.bWait = bWait;
			item.bPause = bPause;
			item.bCheck = bCheck;


			m_listItems.Add(item);

			if (!m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				m_TransMapOfDestToItem.Add(strDestPathAndStamp, item);
			}
		}

		public void ClearAllFile()
		{
			// The list and m_TransMapOfDestToItem are both cleared.
			m_listItems.Clear();
			// CalcViewParam alone is rerun, so the scroll offset and slider keep their values
			// until the next UpdateAllItem.
			m_TransMapOfDestToItem.Clear();
			CalcViewParam();
		}

		/// <summary>
		/// Moves one entry to index 0 and relayouts; with LastAtTop set, index 0 is drawn at the
		/// bottom instead of the top.
		/// </summary>
		public void PlaceItemToTop(int nIdx)
		{
			if (nIdx < 0)
			{
				return;
			}

			if (nIdx >= m_listItems.Count)
			{
				return;
			}

			TRANSMIT_ITEM item = m_listItems[nIdx];
			m_listItems.Remove(item);
			m_listItems.Insert(0, item);
			UpdateAllItem();
		}

		/// <summary>
		/// Removes only the first entry with this destination path, also dropping its map key, then
		/// relayouts. Breaking right after Remove keeps the loop index valid.
		/// </summary>
		public void DeleteFile(string strDestPath)
		{
			int i = 0;

			if (m_listItems != null && m_listItems.Count > 0)
			{
				for (i = 0; i < m_listItems.Count; i++)
				{
					TRANSMIT_ITEM item = m_listItems[i];
					if (item.strDestPath == strDestPath)
					{
						m_listItems.Remove(item);

						if (m_TransMapOfDestToItem.ContainsKey(item.strDestPathAndStamp))
						{
							m_TransMapOfDestToItem.Remove(item.strDestPathAndStamp);
						}

						UpdateAllItem();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same removal keyed on path-and-stamp, searching the list rather than the map.
		/// </summary>
		public void DeleteFileByDestAndStamp(string strDestPathAndStamp)
		{
			int i = 0;

			if (m_listItems != null && m_listItems.Count > 0)
			{
				for (i = 0; i < m_listItems.Count; i++)
				{
					TRANSMIT_ITEM item = m_listItems[i];
					if (item.strDestPathAndStamp == strDestPathAndStamp)
					{
						m_listItems.Remove(item);

						if (m_TransMapOfDestToItem.ContainsKey(item.strDestPathAndStamp))
						{
							m_TransMapOfDestToItem.Remove(item.strDestPathAndStamp);
						}

						UpdateAllItem();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Removes the mapped item from both stores without relayout, so the remaining entries keep
		/// their old rectangles until UpdateAllItem runs.
		/// </summary>
		public void DeleteItemByDestAndStamp(string strDestPathAndStamp)
		{
			int i = 0;

			if (m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				TRANSMIT_ITEM it = m_TransMapOfDestToItem[strDestPathAndStamp];
				if (it != null)
				{
					m_listItems.Remove(it);
					m_TransMapOfDestToItem.Remove(it.strDestPathAndStamp);
				}
			}
		}

		/// <summary>
		/// Builds a new dictionary from the list on each call, skipping empty keys and keeping the
		/// first item for duplicate keys; its values are the same objects the list holds.
		/// </summary>
		public Dictionary<string, TRANSMIT_ITEM> GetTransMapOfDestToItem()
		{
			Dictionary<string, TRANSMIT_ITEM> dicList = new Dictionary<string, TRANSMIT_ITEM>();

			TRANSMIT_ITEM item = null;
			if (m_listItems != null && m_listItems.Count > 0)
			{
				string stamp = "";
				for (int i = 0; i < m_listItems.Count; i++)
				{
					item = m_listItems[i];
					if (item != null)
					{
                        stamp = item.strDestPathAndStamp;
						if (!String.IsNullOrEmpty(stamp) && !dicList.ContainsKey(stamp))
						{
							dicList.Add(stamp, m_listItems[i]);
						}
					}
				}
			}

			return dicList;
		}

		/// <summary>
		/// Removes the entry at nIdx; an index outside the list matches no loop step and changes
		/// nothing.
		/// </summary>
		public void DeleteFile(int nIdx)
		{
			int i = 0;

			if (m_listItems != null && m_listItems.Count > 0)
			{
				for (i = 0; i < m_listItems.Count; i++)
				{
					TRANSMIT_ITEM item = m_listItems[i];
					if (nIdx == i)
					{
						m_listItems.Remove(item);

						if (m_TransMapOfDestToItem.ContainsKey(item.strDestPathAndStamp))
						{
							m_TransMapOfDestToItem.Remove(item.strDestPathAndStamp);
						}

						UpdateAllItem();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Linear search on strFileName; a null list counts as not containing anything.
		/// </summary>
		public Boolean Contains(string strFileName)
		{
			Boolean bContain = false;
			if (m_listItems == null)
				return bContain;

			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (item.strFileName == strFileName)
				{
					bContain = true;
					break;
				}
			}

			return bContain;
		}

		public Boolean ContainsDestPath(string strDestPath)
		{
			Boolean bContain = false;
			if (m_listItems == null)
				return bContain;

			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (item.strDestPath == strDestPath)
				{
					bContain = true;
					break;
				}
			}

			return bContain;
		}

		/// <summary>
		/// Checks the map only, so entries that share an already-mapped key are not counted
		/// separately.
		/// </summary>
		public Boolean ContainsDestPathAndStamp(string strDestPathAndStamp)
		{
			Boolean bContain = false;

			if (m_TransMapOfDestToItem.ContainsKey(strDestPathAndStamp))
			{
				bContain = true;
			}

			return bContain;
		}
		
		/// <summary>
		/// Paints background, items, scroll bar and header in that order. Each item is cloned and
		/// shifted by both offsets, so the stored rectangles stay in content coordinates. Items
		/// entirely above or below the client area are skipped. A selected item is not drawn in the
		/// loop; its index is kept and it is drawn afterwards so its highlight lies over its
		/// neighbours, and only the last selected index survives.
		/// </summary>
		private void OnPaint(object sender, PaintEventArgs e)
		{
			int i = 0;
			//绘制底色
			Color colorLightGray = Color.LightGray;
			Brush bruLightGray = new SolidBrush(colorLightGray);
			Pen penLightGray = new Pen(bruLightGray, 1);

			e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.White),
			1, 1, this.Width - 2, this.Height - 2);

			// The current pointer position decides the hover highlight, so a repaint after a mouse
			// move updates it without extra state.
			Point pointMouse = PointToClient(MousePosition);

			Color colorForUnSelitem = System.Drawing.Color.FromArgb(255, 255, 255, 255);
			Color colorForSelItem = System.Drawing.Color.FromArgb(255, 255, 255, 255);
			Color colorForFileName = System.Drawing.Color.FromArgb(255, 109, 109, 109);
			Brush brushForFileName = new SolidBrush(colorForFileName);
			Rectangle rectProgressBar = new Rectangle();
			rectProgressBar = new Rectangle();

			TRANSMIT_ITEM fileItem;
			int nIdxSel = -1;
			if (m_listItems != null && m_listItems.Count > 0)
			{
				for (i = 0; i < m_listItems.Count; i++)
				{

					fileItem = (TRANSMIT_ITEM)m_listItems[i].Clone();
					fileItem.rect.Y += m_nViewOfset;
					fileItem.rectText.Y += m_nViewOfset;
					fileItem.rectImage.Y += m_nViewOfset;
					fileItem.rectProgressBar.Y += m_nViewOfset;

					fileItem.rect.X += m_nHViewOfset;
					fileItem.rectText.X += m_nHViewOfset;
					fileItem.rectImage.X += m_nHViewOfset;
					fileItem.rectProgressBar.X += m_nHViewOfset;

					// Passes both offsets to the clone's UpdateBtnRect, so the buttons are drawn
					// at the shifted position while the stored item keeps its own rectangles.
					fileItem.UpdateBtnRect(m_nHViewOfset, m_nViewOfset);

					// Off-screen test uses the shifted rectangle: ending above 0 or starting below
					// Height means the row is not visible.
					if (fileItem.rect.Y + fileItem.rect.Height < 0 || fileItem.rect.Y > Height)
					{
						continue;
					}

					if (fileItem.bSelected)
					{
						nIdxSel = i;
						continue;
					}

					if (fileItem.rect.Contains(pointMouse))
					{
						e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(190, 224, 235, 255)), fileItem.rect);
						e.Graphics.DrawRectangle(new Pen(new SolidBrush(System.Drawing.Color.FromArgb(255, 125, 162, 206)), 1), fileItem.rect);
					}

					Drawtext(e, fileItem, false, true);
					// Separator drawn one pixel above each row, inset 10 pixels at both ends.
					e.Graphics.DrawLine(penLightGray, new Point(fileItem.rect.X + 10, fileItem.rect.Y - 1),
										 new Point(fileItem.rect.X + fileItem.rect.Width - 10, fileItem.rect.Y - 1));

					// Pair k's second image is at 2k + 1; an nImgIdx of -1 gives -1, which fails
					// the range check and draws no icon.
					int nImageIdx = fileItem.nImgIdx * 2 + 1;
					if (nImageIdx >= 0 && nImageIdx < m_imgList.Images.Count)
					{
						e.Graphics.DrawImage(m_imgList.Images[nImageIdx], fileItem.rectImage);
					}

					DrawItemBtn(e, fileItem);

					if (fileItem.bProgressBar)
					{
						DrawProgressBar(e, fileItem.rectProgressBar, fileItem, fileItem.nStep);
					}

				}
			}

			if (nIdxSel != -1)
			{
				fileItem = (TRANSMIT_ITEM)m_listItems[nIdxSel].Clone();
				fileItem.rect.Y += m_nViewOfset;
				fileItem.rectText.Y += m_nViewOfset;
				fileItem.rectImage.Y += m_nViewOfset;
				fileItem.rectProgressBar.Y += m_nViewOfset;

				fileItem.rect.X += m_nHViewOfset;
				fileItem.rectText.X += m_nHViewOfset;
				fileItem.rectImage.X += m_nHViewOfset;
				fileItem.rectProgressBar.X += m_nHViewOfset;

				fileItem.UpdateBtnRect(m_nHViewOfset, m_nViewOfset);

				if (fileItem.bSelected)
				{
					// A measuring pass with drawing off; the returned extra height is added to the
					// highlight rectangle before filling.
					int nLineAdded = Drawtext(e, fileItem, true, false);
					fileItem.rect.Height += nLineAdded;

					// A pressed mouse uses a lighter fill than a plain selection.
					if (m_bMouseDown)
					{
						e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(190, 194, 220, 252)), fileItem.rect);
					}
					else
					{
						e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(190, 184, 210, 250)), fileItem.rect);
					}

					e.Graphics.DrawRectangle(new Pen(new SolidBrush(System.Drawing.Color.FromArgb(190, 125, 162, 206)), 1), fileItem.rect);

					// The text is drawn after the fill so it stays readable over the translucent
					// highlight.
					Drawtext(e, fileItem, true, true, fileItem.bEditName);
					int nImageIdx = fileItem.nImgIdx * 2 + 1;
					if (nImageIdx >= 0 && nImageIdx < m_imgList.Images.Count)
					{
						e.Graphics.DrawImage(m_imgList.Images[nImageIdx], fileItem.rectImage);
					}

					DrawItemBtn(e, fileItem);

					if (fileItem.bProgressBar)
					{
						DrawProgressBar(e, fileItem.rectProgressBar, fileItem, fileItem.nStep);
					}
				}
			}


			// The horizontal bar has its own drawing method, but only the vertical bar is drawn
			// here.
			if (m_bVScroll)
			{
				DrawVScrollBar(e);
			}

			// The header is drawn last, at positions that include m_nViewOfset, so it scrolls with
			// the content and paints over items that pass beneath it.
			DrawProgressHeader(e);
		}

		/// <summary>
		/// Draws the item buttons from their already-shifted rectangles. Priority and the pause
		/// slot appear only while the progress bar is shown; the pause slot shows the play image
		/// when paused, the wait image when waiting, and otherwise the pause image. Stop is always
		/// drawn, and open-file only when BHasOpenFileButton is set. A hover state adds a thin
		/// outline.
		/// </summary>
		void DrawItemBtn(PaintEventArgs e, TRANSMIT_ITEM item)
		{
			Brush brushBtnDraw = new SolidBrush(System.Drawing.Color.FromArgb(255, 160, 192, 196));
			Pen penBtnDraw = new Pen(brushBtnDraw, 1);

			if (item.bProgressBar)
			{
				if (m_imgPriority != null)
				{
					e.Graphics.DrawImage(m_imgPriority, item.btnPriority.rectBtn);
				}

				if (m_imgPlay != null)
				{
					if (item.bPause)
					{
						e.Graphics.DrawImage(m_imgPlay, item.btnPause.rectBtn);
					}
					else
					{
                        if (item.bWait)
                        {
                            e.Graphics.DrawImage(m_imgWait, item.btnPause.rectBtn);
                        }
                        else
                        {
                            e.Graphics.DrawImage(m_imgPause, item.btnPause.rectBtn);
                        }
                    }
				}

				if (item.btnPriority.sta == BtnStatus.BTN_MOUSEHOVER)
				{
					e.Graphics.DrawRectangle(penBtnDraw, item.btnPriority.rectBtn);
				}

				if (item.btnPause.sta == BtnStatus.BTN_MOUSEHOVER)
				{
					e.Graphics.DrawRectangle(penBtnDraw, item.btnPause.rectBtn);
				}
			}

			if (m_imgStop != null)
			{
				e.Graphics.DrawImage(m_imgStop, item.btnStop.rectBtn);
			}

			if (item.btnStop.sta == BtnStatus.BTN_MOUSEHOVER)
			{
				e.Graphics.DrawRectangle(penBtnDraw, item.btnStop.rectBtn);
			}

			if (BHasOpenFileButton)
			{
				if (m_imgFile != null)
				{
					e.Graphics.DrawImage(m_imgFile, item.btnFile.rectBtn);
				}

				if (item.btnFile.sta == BtnStatus.BTN_MOUSEHOVER)
				{
					e.Graphics.DrawRectangle(penBtnDraw, item.btnFile.rectBtn);
				}
			}
		}

		/// <summary>
		/// Draws the border and background, then fills the left part in proportion to nStep out of
		/// 100. The rectangle arrives by value, so narrowing it does not affect the caller.
		/// Example: width 200 and step 37 give a 74-pixel fill.
		/// </summary>
		void DrawProgressBar(PaintEventArgs e, Rectangle rect, TRANSMIT_ITEM item, int nStep)
		{
			Brush brushBtnDraw = new SolidBrush(System.Drawing.Color.FromArgb(255, 160, 192, 196));
			Brush brushBkg = new SolidBrush(System.Drawing.Color.FromArgb(180, 205, 201, 201));
			Brush brushProg = new SolidBrush(System.Drawing.Color.FromArgb(210, 30, 144, 255));
			Pen penForBorder = new Pen(brushBtnDraw, 1);

			e.Graphics.DrawRectangle(penForBorder, rect);
			e.Graphics.FillRectangle(brushBkg, rect);

			rect.Width = (int)(rect.Width * (nStep / 100f));
			e.Graphics.FillRectangle(brushProg, rect);
		}

		/// <summary>
		/// Draws up to three text lines for one item and returns extra height. Line one is the
		/// name, cut to fit rectText with "...". Line two is transferred/total or, in the completed
		/// list, the size, 20 pixels lower. Line three is either a status text beside the progress
		/// bar or, in the completed list, the location and modify time to the right of the text
		/// column.
		/// </summary>
		int Drawtext(PaintEventArgs e, TRANSMIT_ITEM item, Boolean nShowAll, Boolean bDraw = true,
						Boolean bEdit = false)
		{
			int nLineAdded = 0;
			Font font = new Font("微软雅黑", 9);
			string str = item.GetFileName();
			SizeF size = e.Graphics.MeasureString(str, font);
			TRANSMIT_ITEM fileItem = item.Clone();
			int nChar = 0;
			if (bDraw)
			{
				string strName = "";

				StringFormat format = new StringFormat();

				// Overflow case: characters are appended one at a time until the prefix reaches
				// the text width minus the width of "..." minus a 10-pixel margin, then "..." is
				// appended.
				if (size.Width + 1 > fileItem.rectText.Width)
				{
					size = TextRenderer.MeasureText(strName, font);
					nChar = 0;
					while (size.Width < fileItem.rectText.Width - e.Graphics.MeasureString("...", font).Width - 10)
					{
						strName += fileItem.GetFileName()[nChar];
						size = e.Graphics.MeasureString(strName, font);
						nChar++;
					}

					strName += "...";

					e.Graphics.DrawString(strName, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 76, 90, 102)), fileItem.rectText);
				}
				else
				{
					e.Graphics.DrawString(fileItem.GetFileName(), font, new SolidBrush(System.Drawing.Color.FromArgb(255, 76, 90, 102)),
											fileItem.rectText);
				}

				strName = "";
				if (!m_bCompletedList)
				{
					strName = SizeToString(fileItem.nTransmitLen) + "/" + SizeToString(fileItem.nSize);
				}
				else
				{
					strName = LanguageResx.GetLanResx("sizeMsf") + ": " + SizeToString(fileItem.nSize);
				}

				fileItem.rectText.Y += 20;

				e.Graphics.DrawString(strName, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 160)),
										fileItem.rectText, format);

				// Status precedence: a paused item shows the verify-related text if bCheck is set,
				// otherwise the paused text; a running item shows the wait text if waiting, the
				// verify text if checking, otherwise its speed per second.
				if (!m_bCompletedList)
				{
					if (!item.bPause)
					{
                        if (item.bWait) {
                            strName = LanguageResx.GetLanResx("wTranFtf");
                        }
                        else {
                            if (item.bCheck)
                            {
                                strName = LanguageResx.GetLanResx("verifyFtf");
                            }
                            else
                            {
                                strName = SizeToString(fileItem.nSpeed) + "/s";
                            }

                        }
					}
					else
					{
						if (item.bCheck)
						{
							strName = LanguageResx.GetLanResx("exFtf");
						}
						else
						{
							strName = LanguageResx.GetLanResx("pausedFtf");
						}
					}

					// Places the status text 16 pixels below the top of the progress bar rectangle
					// in a 20-pixel-high box.
					fileItem.rectProgressBar.Y += 16;
					fileItem.rectProgressBar.Height = 20;
					e.Graphics.DrawString(strName, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 160)),
											fileItem.rectProgressBar, format);
				}
				else
				{
					//目标位置localtion


					Rectangle dateTextDisRect = fileItem.rect;
					// The location and time block starts where the text column ends and takes the
					// rest of the row's width, centred slightly below the row's middle.
					dateTextDisRect.X = fileItem.rectText.X + fileItem.rectText.Width;
					dateTextDisRect.Y = (dateTextDisRect.Y + dateTextDisRect.Height / 2) + 6;
					dateTextDisRect.Width = dateTextDisRect.Width - fileItem.rectText.Width;

					// Without a destination path the method returns before drawing the location
					// and the time.
					if (String.IsNullOrEmpty(fileItem.strDestPath))
					{
						return 0;
					}

					string tempextractPath;
					try
					{
						// Paths containing a backslash are shown as they are. Otherwise "%2f"
						// becomes a backslash and then "%25" becomes "%". Because of that order,
						// "%252f" ends as the literal text "%2f" rather than a separator.
						if (fileItem.strDestPath.Contains("\\"))
						{
							tempextractPath = fileItem.strDestPath;
						}
						else
						{
							tempextractPath = fileItem.strDestPath.Replace("%2f", "\\").Replace("%25", "%");
							if (String.IsNullOrEmpty(tempextractPath))
							{
								return 0;
							}

							// Example: "a%2fb%2fdisk_a1%2fx" decodes to a\b\disk_a1\x. Segment 2,
							// "disk_a1", is replaced by DataInfoManager.Getchangestring, and the
							// segments are rejoined with backslashes. Paths with fewer than three
							// segments are kept as decoded.
							string[] arrPath = tempextractPath.Split('\\');
							if (arrPath != null && arrPath.Length > 2 && arrPath[2] != null)
							{
								if (arrPath[2] == "disk_a1")
								{
									arrPath[2] = DataInfoManager.Getchangestring("disk_a1");
								}
								else if (arrPath[2] == "disk_b1")
								{
									arrPath[2] = DataInfoManager.Getchangestring("disk_b1");
								}
								else if(arrPath[2].Contains("usb") || arrPath[2].Contains("sd"))
								{
									arrPath[2] = DataInfoManager.Getchangestring(arrPath[2]);
								}

								tempextractPath = "";
								for (int j = 0; j < arrPath.Length; j++)
								{
									if (j == (arrPath.Length - 1))
									{
										tempextractPath = tempextractPath + arrPath[j];
									}
									else
									{
										tempextractPath = tempextractPath + arrPath[j] + "\\";
									}
								}
							}
						}

						// Stores the display form on the item that was passed in, which from
						// OnPaint is a clone.
						item.strNickDestPath = tempextractPath;

						// The location text gets the block width minus 200 pixels and is cut with
						// "..." in the same character-by-character way as the name.
						int dateLocationWidth = dateTextDisRect.Width - 200;
						size = e.Graphics.MeasureString(tempextractPath, font);
						if (size.Width > dateLocationWidth)
						{
							int j = 0;

							string tempStr = string.Empty;
							size = e.Graphics.MeasureString(tempStr, font);
							while (size.Width < dateLocationWidth)
							{
								tempStr += tempextractPath.ElementAt(j).ToString();
								size = e.Graphics.MeasureString(tempStr, font);
								j++;
							}

							tempStr += "...";
							tempextractPath = tempStr;
						}

						strName = LanguageResx.GetLanResx("locFtf") + "：" + tempextractPath;
						e.Graphics.DrawString(strName, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 160)),
												dateTextDisRect, format);
					}
					catch (Exception excp)
					{
						RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().
						DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name +
						" Line:" + new System.Diagnostics.StackTrace(new
						System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + excp.Message, false, "business");
					}

					// strModifyDate must hold whole seconds since 1970-01-01; long.Parse sits
					// outside the try, so a non-numeric value throws out of the paint. Example:
					// "86400" shows the converted epoch plus one day.
					long dateLength = long.Parse(fileItem.strModifyDate);
					System.DateTime extracttime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
					System.DateTime TargetTime = extracttime.AddSeconds(dateLength);


					strName = LanguageResx.GetLanResx("tFtf") + "：" + TargetTime.ToString("yyyy/MM/dd") + " " + TargetTime.ToShortTimeString();
					// The time line is drawn 18 pixels above the location line.
					dateTextDisRect.Y = dateTextDisRect.Y - 18;
					e.Graphics.DrawString(strName, font, new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 160)), dateTextDisRect, format);
				}
			}

			return nLineAdded;
		}

		/// <summary>
		/// Draws the header for the current state. Running with files left: icon, progress and
		/// remaining-count texts, an overall progress bar and the pause-all and cancel-all buttons.
		/// Completed with records: a count text and the delete-records button. Either state with
		/// nothing to show: a tip text with the buttons hidden. Every y coordinate adds
		/// m_nViewOfset.
		/// </summary>
		void DrawProgressHeader(PaintEventArgs e)
		{

			Font font = new Font("微软雅黑", 9);
			string strText = "";
			Image img = null;
			if (m_transmitState == TransmitState.TRABSMITTING)
			{
				if (m_nFilesNumberOfTransmitting > 0)
				{
					img = Properties.Resources.trans_done;
					if (img != null)
					{
						e.Graphics.DrawImage(img, new Rectangle(25, m_rectProcessHead.Height / 2 - 16 + m_nViewOfset, 32, 32));
					}

					// The button Name set here is what HeadButton_Click dispatches on, so it is
					// reassigned on every paint for the current state.
					m_headBlueButton.Name = "BtnPauseAllTranmit";
					m_headBlueButton.Size = m_headBlueButton_Size;
					// Right-aligned with a 20-pixel margin. For Width 791 and 89-pixel buttons,
					// blue sits at x 682, white at 791 - 178 - 30 = 583, and the checkbox 160
					// pixels left of white at 423.
					m_headBlueButton.Location = new Point(Width - m_headBlueButton.Size.Width - 20,
						m_rectProcessHead.Height / 2 - m_headWhiteButton.Size.Height / 2 + m_nViewOfset);
					m_headBlueButton.ForTextPosition = new System.Drawing.Point(12, 5);
					
					m_headWhiteButton.ForText = LanguageResx.GetLanResx("cAllFtf");
					m_headWhiteButton.Name = "BtnCancelAllTranmit";
					m_headWhiteButton.Size = m_headWhiteButton_Size;
					m_headWhiteButton.Location = new Point(Width - m_headBlueButton.Size.Width * 2 - 30,
						m_rectProcessHead.Height / 2 - m_headWhiteButton.Size.Height / 2 + m_nViewOfset);
					m_headWhiteButton.ForTextPosition = new System.Drawing.Point(12, 5);

                    autoShutOffCheckBox.AutoSize = true;
                    autoShutOffCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular,
                        System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    autoShutOffCheckBox.ForeColor = System.Drawing.Color.FromArgb(53, 53, 53);
                    autoShutOffCheckBox.Location = new System.Drawing.Point(m_headWhiteButton.Location.X-160,
                        m_rectProcessHead.Height / 2 - m_headWhiteButton.Size.Height / 2 + m_nViewOfset);
                    autoShutOffCheckBox.Name = "autoShutOffCheckBox";
                    autoShutOffCheckBox.Size = new System.Drawing.Size(75, 21);
                    autoShutOffCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    autoShutOffCheckBox.Text = LanguageResx.GetLanResx("pOffFtf");
                    autoShutOffCheckBox.UseVisualStyleBackColor = true;
                    

					m_headWhiteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

					strText = LanguageResx.GetLanResx("progressFtf") + m_nTotalStep + "%";
					SizeF size = e.Graphics.MeasureString(strText, font);
					e.Graphics.DrawString(strText, font, new SolidBrush(Color.FromArgb(255, 53, 53, 53)),
											new Point(70, m_rectProcessHead.Height / 2 - m_headWhiteButton.Size.Height / 2 + m_nViewOfset));

					if (m_nFilesNumberOfTransmitting > 0)
					{
						strText = LanguageResx.GetLanResx("remainFtf") + m_nFilesNumberOfTransmitting + LanguageResx.GetLanResx("cfFtf");
						e.Graphics.DrawString(strText, font, new SolidBrush(Color.FromArgb(255, 53, 53, 53)),
										new Point(200, m_rectProcessHead.Height / 2 - m_headWhiteButton.Size.Height / 2 + m_nViewOfset));

					}

					// The overall bar starts at x 68 and spans the width left after two buttons
					// and 120 pixels of margin, 25 pixels below the button top.
					Rectangle rectProgressBar = new Rectangle(68, m_rectProcessHead.Height / 2 - m_headWhiteButton.Size.Height / 2 + 25 + m_nViewOfset,
															    Width - 2 * m_headWhiteButton.Width - 120, 5);
					DrawProgressBar(e, rectProgressBar, null, m_nTotalStep);

					// Buttons join Controls only on the first paint that needs them; later paints
					// only reposition and show them.
					if (!bHaveAdded)
					{
						bHaveAdded = true;
						Controls.Add(m_headWhiteButton);
						Controls.Add(m_headBlueButton);
						m_headWhiteButton.Show();
						m_headBlueButton.Show();
					}

					// Brings back buttons that an empty-list paint hid earlier.
					if (bIsShow)
					{
						m_headWhiteButton.Show();
						m_headBlueButton.Show();
					}
				}
				else
				{
					strText = LanguageResx.GetLanResx("noTranTipFtf");

					img = Properties.Resources.trans_done;
					if (img != null)
					{
						e.Graphics.DrawImage(img, new Rectangle(25, m_rectProcessHead.Height / 2 - 16 + m_nViewOfset, 32, 32));
					}

					SizeF size = e.Graphics.MeasureString(strText, font);
					e.Graphics.DrawString(strText, font, new SolidBrush(Color.FromArgb(255, 53, 53, 53)),
											new Point(70, m_rectProcessHead.Height / 2 - (int)size.Height / 2 + m_nViewOfset));
					// An empty list hides the buttons and sets bIsShow so that they reappear once
					// entries exist again.
					m_headWhiteButton.Hide();
					m_headBlueButton.Hide();
					bIsShow = true;
				}
			}
			else if (m_transmitState == TransmitState.COMPLETE)
			{
				if (m_nFilesNumberOfCompleted > 0)
				{
					strText = LanguageResx.GetLanResx("transferredFtf") + m_nFilesNumberOfCompleted + LanguageResx.GetLanResx("cfFtf");
					img = Properties.Resources.trans_done;
					if (img != null)
					{
						e.Graphics.DrawImage(img, new Rectangle(25, m_rectProcessHead.Height / 2 - 16 + m_nViewOfset, 32, 32));
					}

					SizeF size = e.Graphics.MeasureString(strText, font);
					e.Graphics.DrawString(strText, font, new SolidBrush(Color.FromArgb(255, 53, 53, 53)),
											new Point(70, m_rectProcessHead.Height / 2 - (int)size.Height / 2 + m_nViewOfset));

					// In the completed state the white button is reused under a different Name and
					// text, so its clicks raise the delete-records event instead of cancel-all.
					m_headWhiteButton.ForText = LanguageResx.GetLanResx("cRecordsFtf");
					m_headWhiteButton.Name = "BtnDeleteAllRecord";
					m_headWhiteButton.Size = m_headWhiteButton_Size;
					m_headWhiteButton.Location = new Point(Width - m_headWhiteButton.Width - 20,
						m_rectProcessHead.Height / 2 - m_headWhiteButton.Size.Height / 2 + m_nViewOfset);
					m_headWhiteButton.ForTextPosition = new System.Drawing.Point(5, 5);

					if (!bHaveAdded)
					{
						bHaveAdded = true;
						Controls.Add(m_headWhiteButton);
						m_headWhiteButton.Show();
					}

					if (bIsShow)
					{
						m_headWhiteButton.Show();
					}
				}
				else
				{
					strText = LanguageResx.GetLanResx("noCompldTipFtf");
					img = Properties.Resources.trans_done;
					if (img != null)
					{
						e.Graphics.DrawImage(img, new Rectangle(25, m_rectProcessHead.Height / 2 - 16 + m_nViewOfset, 32, 32));
					}

					SizeF size = e.Graphics.MeasureString(strText, font);
					e.Graphics.DrawString(strText, font, new SolidBrush(Color.FromArgb(255, 53, 53, 53)),
											new Point(70, m_rectProcessHead.Height / 2 - (int)size.Height / 2 + m_nViewOfset));
					m_headWhiteButton.Hide();
					bIsShow = true;
				}
			}


			// Separator under the header, inset 20 pixels on each side, scrolling with the
			// content.
			e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 217, 217, 217)), 20, m_rectProcessHead.Height + m_nViewOfset,
								  Width - 20, m_rectProcessHead.Height + m_nViewOfset);
		}

		/// <summary>
		/// Styles both header buttons and routes their clicks to HeadButton_Click, which tells them
		/// apart by Name. The final InitBlueButtonText sets the blue button's starting text and the
		/// pause-all flag.
		/// </summary>
		void InitHeadButtonParam()
		{
			m_headWhiteButton.AutoSize = true;
			m_headWhiteButton.Size = m_headWhiteButton_Size;
			m_headWhiteButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			m_headWhiteButton.BorderBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
			m_headWhiteButton.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
			m_headWhiteButton.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(184, 209, 234);
			m_headWhiteButton.ButtonBackColor = System.Drawing.Color.White;
			m_headWhiteButton.ButtonbackImage = null;
			m_headWhiteButton.ButtonImagePosition = new System.Drawing.Point(0, 0);
			m_headWhiteButton.ButtonImageSize = new System.Drawing.Size(25, 25);
			m_headWhiteButton.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
			m_headWhiteButton.ButtonMouseDownImage = null;
			m_headWhiteButton.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(184, 209, 234);
			m_headWhiteButton.ButtonMouseOverImage = null;
			m_headWhiteButton.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular,
								System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			m_headWhiteButton.ForBackColor = System.Drawing.Color.FromArgb(84, 140, 223);
			m_headWhiteButton.ForMouseDownBackColor = System.Drawing.Color.White;
			m_headWhiteButton.ForMouseOverBackColor = System.Drawing.Color.FromArgb(84, 140, 223);
			m_headWhiteButton.Radius = 2;
			m_headWhiteButton.HasBorder = true;
			m_headWhiteButton.IsRoundRect = true;
			m_headWhiteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_headWhiteButton.Margin = new Padding(3, 6, 3, 6);
			m_headWhiteButton.Click += new System.EventHandler(this.HeadButton_Click);

			m_headBlueButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			m_headBlueButton.BorderBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
			m_headBlueButton.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(38, 98, 169);
			m_headBlueButton.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(41, 139, 214);
			m_headBlueButton.ButtonBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
			m_headBlueButton.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(38, 98, 169);
			m_headBlueButton.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(41, 139, 214);
			m_headBlueButton.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular,
								System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			m_headBlueButton.ForBackColor = System.Drawing.Color.White;
			m_headBlueButton.ForMouseDownBackColor = System.Drawing.Color.White;
			m_headBlueButton.ForMouseOverBackColor = System.Drawing.Color.White;
			m_headBlueButton.Radius = 2;
			m_headBlueButton.HasBorder = true;
			m_headBlueButton.IsRoundRect = true;
			m_headBlueButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			m_headBlueButton.ForText = LanguageResx.GetLanResx("pAllFtf");
			m_headBlueButton.Click += new System.EventHandler(this.HeadButton_Click);

			InitBlueButtonText();
		}

		/// <summary>
		/// Item events pass the item's list index as the sender, boxed as an int, not the control.
		/// </summary>
		public delegate void ItemNameChangeHandle(object sender, EventArgs e);

		public event ItemNameChangeHandle ItemMenuClick;

		public event ItemNameChangeHandle ItemBtnPriorityClick;
		public event ItemNameChangeHandle ItemBtnPauseClick;
		public event ItemNameChangeHandle ItemBtnStopClick;
		public event ItemNameChangeHandle ItemBtnFileClick;

		public delegate void ProgressEventHandle(object sender, EventArgs e);

		public event ProgressEventHandle HeadBtnPauseAllTransmitClick;
		public event ProgressEventHandle HeadBtnCancelAllTransmitClick;
		public event ProgressEventHandle HeadBtnDeleteAllCompleteRecordClick;

		private Boolean m_bLoadFromDatabase = false;
		/// <summary>
		/// One-shot flag: InitBlueButtonText consumes it and clears it.
		/// </summary>
		public void SetLoadFromDatabaseFlag(Boolean fromdatabase)
		{
			m_bLoadFromDatabase = fromdatabase;
		}

		public Boolean GetLoadFromDatabaseFlag()
		{
			return m_bLoadFromDatabase;
		}

		//初始化头部按钮－暂停按钮
		public void InitBlueButtonText()
		{
			// The branch below on m_bLoadFromDatabase sets the final text and flag: set, it shows
			// the "sAllFtf" text with bPauseAll false and clears the flag; unset, it shows
			// "pAllFtf" with bPauseAll true.
			if (m_listItems != null && m_listItems.Count > 0)
			{
				m_headBlueButton.ForText = LanguageResx.GetLanResx("sAllFtf"); //开始全部
				bPauseAll = false;
			}
			else
			{
				bPauseAll = true;
			}

			if (m_bLoadFromDatabase)
			{
				m_bLoadFromDatabase = false;
				m_headBlueButton.ForText = LanguageResx.GetLanResx("sAllFtf");//开始全部
				bPauseAll = false;
			}
			else
			{
				m_headBlueButton.ForText = LanguageResx.GetLanResx("pAllFtf");//暂停全部
				bPauseAll = true;
			}
		}

		/// <summary>
		/// Lets callers set the blue button text directly; HeadButton_Click compares this text
		/// against the localized pause and start texts to decide what a click means.
		/// </summary>
		public void SetPauseButtonText(string strText)
		{
			m_headBlueButton.ForText = strText;
		}

		public string GetPauseButtonText()
		{
			return m_headBlueButton.ForText;
		}

		public void SetPauseAllFlag(Boolean bPause)
		{
			bPauseAll = bPause;
		}

		/// <summary>
		/// Dispatches header clicks by button Name. Pause-all acts only when a handler is
		/// subscribed: the handler runs first, then the text flips between the localized pause and
		/// start texts and bPauseAll is inverted. The inversion happens even if the text matched
		/// neither.
		/// </summary>
		void HeadButton_Click(object sender, EventArgs e)
		{
			DorderixButton sendBtn = sender as DorderixButton;
			if (sendBtn != null)
			{
				String strBtnName = sendBtn.Name;
				if (strBtnName == "BtnPauseAllTranmit")
				{
                    if (HeadBtnPauseAllTransmitClick != null)
                    {
                        HeadBtnPauseAllTransmitClick(sender, e);
                        if (m_headBlueButton.ForText == LanguageResx.GetLanResx("pAllFtf"))
                        {
                            BuriedPoint.updateFunctionInfo("allstop");
                            //暂停全部
                            m_headBlueButton.ForText = LanguageResx.GetLanResx("sAllFtf");
                        }
                        else if (m_headBlueButton.ForText == LanguageResx.GetLanResx("sAllFtf"))
                        {
                            BuriedPoint.updateFunctionInfo("allstart");
                            //开始全部
                            m_headBlueButton.ForText = LanguageResx.GetLanResx("pAllFtf");
                            }
                        // Flipped after the handler has run, so a handler calling GetAllPauseFlag
                        // sees the value from before the click.
                        bPauseAll = !bPauseAll;
                    }
                }
				else if (strBtnName == "BtnCancelAllTranmit")
				{
					if (HeadBtnCancelAllTransmitClick != null)
					{
						HeadBtnCancelAllTransmitClick(sender, e);
					}
				}
				else if (strBtnName == "BtnDeleteAllRecord")
				{
					if (HeadBtnDeleteAllCompleteRecordClick != null)
					{
						HeadBtnDeleteAllCompleteRecordClick(sender, e);
					}
				}
			}
		}

		public Boolean GetAllPauseFlag()
		{
			return bPauseAll;

		}

		/// <summary>
		/// Horizontal counterpart of DrawVScrollBar: a background strip along the bottom, a left
		/// and a right triangle coloured by pressed, then hover, then normal state, and the slider
		/// coloured by drag and hover.
		/// </summary>
		void DrawHScrollBar(PaintEventArgs e)
		{
			Brush brushCommonUnHover = new SolidBrush(System.Drawing.Color.FromArgb(255, 132, 132, 136));
			Brush brushCommonHover = new SolidBrush(System.Drawing.Color.FromArgb(255, 28, 151, 234));
			Brush brushCommonDown = new SolidBrush(System.Drawing.Color.FromArgb(255, 0, 122, 204));

			Rectangle rectHScorllBar = new Rectangle(new Point(1, Height - m_DorderixHscroll.nHeight), new Size(Width - 2, m_DorderixHscroll.nHeight));
			e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(200, 232, 232, 236)), rectHScorllBar);

			Point[] pointsLeft = new Point[3];
			Point[] pointsRight = new Point[3];
			pointsLeft[0].X = 12;
			pointsLeft[0].Y = Height - m_DorderixHscroll.nHeight / 2 - m_DorderixHscroll.nSliderHeight / 2 - 1;
			pointsLeft[1].X = 12;
			pointsLeft[1].Y = pointsLeft[0].Y + m_DorderixHscroll.nSliderHeight + 1;
			pointsLeft[2].X = m_DorderixHscroll.nSliderHeight / 2 + 1;
			pointsLeft[2].Y = Height - m_DorderixHscroll.nHeight / 2 - 1;

			System.Drawing.Drawing2D.GraphicsPath pathLeftBtn = new System.Drawing.Drawing2D.GraphicsPath();
			pathLeftBtn.AddPolygon(pointsLeft);

			if (m_DorderixHscroll.GetBtnUpClk())
			{
				e.Graphics.FillPath(brushCommonDown, pathLeftBtn);
			}
			else if (m_DorderixHscroll.GetBtnUpHov())
			{
				e.Graphics.FillPath(brushCommonHover, pathLeftBtn);
			}
			else
			{
				e.Graphics.FillPath(brushCommonUnHover, pathLeftBtn);
			}

			System.Drawing.Drawing2D.GraphicsPath pathRightBtn = new System.Drawing.Drawing2D.GraphicsPath();
			pointsRight[0].X = m_DorderixHscroll.nWidth - 14;
			pointsRight[0].Y = Height - m_DorderixHscroll.nHeight / 2 - m_DorderixHscroll.nSliderHeight / 2;
			pointsRight[1].X = m_DorderixHscroll.nWidth - 14;
			pointsRight[1].Y = pointsRight[0].Y + m_DorderixHscroll.nSliderHeight - 1;
			pointsRight[2].X = m_DorderixHscroll.nWidth - m_DorderixHscroll.rectDownBtn.Width + m_DorderixHscroll.nSliderHeight / 2 + 2;
			pointsRight[2].Y = Height - m_DorderixHscroll.nHeight / 2 - 1;
			pathRightBtn.AddPolygon(pointsRight);

			if (m_DorderixHscroll.GetBtnDownClk())
			{
				e.Graphics.FillPath(brushCommonDown, pathRightBtn);
			}
			else if (m_DorderixHscroll.GetBtnDownHov())
			{
				e.Graphics.FillPath(brushCommonHover, pathRightBtn);
			}
			else
			{
				e.Graphics.FillPath(brushCommonUnHover, pathRightBtn);
			}

			if (m_DorderixHscroll.bMouseDown)
			{
				e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255, 91, 91, 91)), m_DorderixHscroll.rectSlider);
			}
			else if (m_DorderixHscroll.bMouseHover)
			{
				e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255, 104, 104, 104)), m_DorderixHscroll.rectSlider);
			}
			else
			{
				e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255, 194, 195, 201)), m_DorderixHscroll.rectSlider);
			}
		}

		/// <summary>
		/// Draws the vertical bar at the right edge. The up triangle has its base at y 12 and its
		/// tip at nSliderWidth / 2 + 1, which is 6 for the default width of 10; the down triangle
		/// mirrors it near the bottom. Colours follow the pressed state, then hover, then normal;
		/// the slider is darkest while dragged.
		/// </summary>
		void DrawVScrollBar(PaintEventArgs e)
		{
			Brush brushCommonUnHover = new SolidBrush(System.Drawing.Color.FromArgb(255, 132, 132, 136));
			Brush brushCommonHover = new SolidBrush(System.Drawing.Color.FromArgb(255, 28, 151, 234));
			Brush brushCommonDown = new SolidBrush(System.Drawing.Color.FromArgb(255, 0, 122, 204));
			Rectangle rectVScorllBar = new Rectangle(new Point(Width - m_DorderixVscroll.nWidth, 1), new Size(m_DorderixVscroll.nWidth, Height - 2));
			e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(200, 232, 232, 236)), rectVScorllBar);

			Point[] pointsUp = new Point[3];
			Point[] pointsDown = new Point[3];
			pointsUp[0].X = Width - m_DorderixVscroll.nWidth / 2 - m_DorderixVscroll.nSliderWidth / 2 - 1;
			pointsUp[0].Y = 12;
			pointsUp[1].X = pointsUp[0].X + m_DorderixVscroll.nSliderWidth + 1;
			pointsUp[1].Y = 12;
			pointsUp[2].X = Width - m_DorderixVscroll.nWidth / 2 - 1;
			pointsUp[2].Y = m_DorderixVscroll.nSliderWidth / 2 + 1;
			System.Drawing.Drawing2D.GraphicsPath pathUpBtn = new System.Drawing.Drawing2D.GraphicsPath();
			pathUpBtn.AddPolygon(pointsUp);
			if (m_DorderixVscroll.GetBtnUpClk())
			{
				e.Graphics.FillPath(brushCommonDown, pathUpBtn);
			}
			else if (m_DorderixVscroll.GetBtnUpHov())
			{
				e.Graphics.FillPath(brushCommonHover, pathUpBtn);
			}
			else
			{
				e.Graphics.FillPath(brushCommonUnHover, pathUpBtn);
			}

			System.Drawing.Drawing2D.GraphicsPath pathDownBtn = new System.Drawing.Drawing2D.GraphicsPath();

			pointsDown[0].X = Width - m_DorderixVscroll.nWidth / 2 - m_DorderixVscroll.nSliderWidth / 2;
			pointsDown[0].Y = m_DorderixVscroll.nHeight - 14;
			pointsDown[1].X = pointsDown[0].X + m_DorderixVscroll.nSliderWidth - 1;
			pointsDown[1].Y = m_DorderixVscroll.nHeight - 14;
			pointsDown[2].X = Width - m_DorderixVscroll.nWidth / 2 - 1;
			pointsDown[2].Y = m_DorderixVscroll.nHeight - m_DorderixVscroll.rectDownBtn.Height + m_DorderixVscroll.nSliderWidth / 2 + 2;
			pathDownBtn.AddPolygon(pointsDown);
			if (m_DorderixVscroll.GetBtnDownClk())
			{
				e.Graphics.FillPath(brushCommonDown, pathDownBtn);
			}
			else if (m_DorderixVscroll.GetBtnDownHov())
			{
				e.Graphics.FillPath(brushCommonHover, pathDownBtn);
			}
			else
			{
				e.Graphics.FillPath(brushCommonUnHover, pathDownBtn);
			}
			if (m_DorderixVscroll.bMouseDown)
			{
				e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255, 91, 91, 91)), m_DorderixVscroll.rectSlider);
			}
			else if (m_DorderixVscroll.bMouseHover)
			{
				e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255, 104, 104, 104)), m_DorderixVscroll.rectSlider);
			}
			else
			{
				e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255, 194, 195, 201)), m_DorderixVscroll.rectSlider);
			}
		}

		/// <summary>
		/// Sizes each slider by the visible fraction: Height 300 over a 384-pixel view gives 0.78
		/// of a 264-pixel area, about 206 pixels.
		/// </summary>
		void CorrelateViewScroll()
		{
			float value = (float)Height / (float)m_nViewHeight;
			m_DorderixVscroll.SetSliderHeight(value);

			float horizva = (float)Width / (float)m_nListViewWidth;
			m_DorderixHscroll.SetSliderWidth(horizva);
		}

		/// <summary>
		/// Formats a byte count with 1024-based units and at most two decimals: 512 gives "512B",
		/// 1536 gives "1.5KB", 1048576 gives "1MB".
		/// </summary>
		String SizeToString(long nSize)
		{
			string strSize = "";
			if (nSize < 1024)
			{
				strSize = nSize + "B";
			}
			else if (nSize < 1024 * 1024)
			{
				strSize = String.Format("{0:##.##}", nSize / 1024f) + "KB";
			}
			else if (nSize < 1024 * 1024 * 1024)
			{
				strSize = String.Format("{0:##.##}", nSize / 1024f / 1024f) + "MB";
			}
			else
			{
				strSize = String.Format("{0:##.##}", nSize / 1024f / 1024f / 1024f) + "GB";
			}

			return strSize;
		}

		/// <summary>
		/// Updates scroll-bar hover and drag, then item button hover, and only flags a repaint.
		/// While the thumb is held, the pointer delta moves the slider and the fraction becomes an
		/// offset: with a 384-pixel view and 4 rows, 0.5 gives -(0.5 * (384 - 256)) = -64.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (m_bVScroll)
			{
				m_DorderixVscroll.BtnHovCheck(e.Location);
				// The hover state stays on while dragging even if the pointer leaves the slider.
				if (m_DorderixVscroll.rectSlider.Contains(e.Location) || m_DorderixVscroll.bMouseDown)
				{
					m_DorderixVscroll.bMouseHover = true;
					if (m_DorderixVscroll.bMouseDown)
					{
						m_ToolTip.Hide(this);
						m_DorderixVscroll.UpdateSliderPos(e.Location);
						m_nViewOfset = -(int)(m_DorderixVscroll.GetCurrentPos() * (m_nViewHeight - m_nRowCount * m_nItemHeight));
						LimitViewOfst();

						if (e.Location.Y == m_DorderixVscroll.rectSliderArea.Y+ m_DorderixVscroll.rectSliderArea.Height)
						{
							listitemline = listitemline + 100;
						}
					}
				}
				else if (!m_DorderixVscroll.bMouseDown)
				{
					m_DorderixVscroll.bMouseHover = false;
					m_DorderixVscroll.bMouseDown = false;
				}
			}

			if (m_bHScroll)
			{
				m_DorderixHscroll.BtnHovCheck(e.Location);
				if (m_DorderixHscroll.rectSlider.Contains(e.Location) || m_DorderixHscroll.bMouseDown)
				{
					m_DorderixHscroll.bMouseHover = true;
					if (m_DorderixHscroll.bMouseDown)
					{
						m_ToolTip.Hide(this);
						m_DorderixHscroll.UpdateSliderPos(e.Location);
						m_nHViewOfset = -(int)(m_DorderixHscroll.GetCurrentPos() * (m_nListViewWidth - Width));
						LimitViewOfst();
					}
				}
				else if (!m_DorderixHscroll.bMouseDown)
				{
					m_DorderixHscroll.bMouseHover = false;
					m_DorderixHscroll.bMouseDown = false;
				}
			}

			Rectangle rect = new Rectangle();
			// Items are scanned in list order. Earlier items have all four buttons reset to
			// normal; the first button hit gets hover and ends the scan, so items after it keep
			// whatever state they had.
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				rect = item.btnPriority.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnPriority.sta = BtnStatus.BTN_MOUSEHOVER;
					break;
				}

				rect = item.btnPause.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnPause.sta = BtnStatus.BTN_MOUSEHOVER;
					break;
				}

				rect = item.btnStop.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnStop.sta = BtnStatus.BTN_MOUSEHOVER;
					break;
				}

				rect = item.btnFile.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnFile.sta = BtnStatus.BTN_MOUSEHOVER;
					break;
				}

				item.btnPriority.sta = BtnStatus.BTN_NORMAL;
				item.btnPause.sta = BtnStatus.BTN_NORMAL;
				item.btnStop.sta = BtnStatus.BTN_NORMAL;
				item.btnFile.sta = BtnStatus.BTN_NORMAL;
			}

			m_bNeedRefresh = true;
		}

		/// <summary>
		/// Leaving the control clears the pressed state and hides the path tooltip.
		/// </summary>
		private void OnMouseLeave(object sender, EventArgs e)
		{
			m_bMouseHover = false;
			m_bMouseDown = false;
			m_bNeedRefresh = true;
			m_ToolTip.Hide(this);
		}

		private void OnMouseHover(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A left press runs three passes over the list. The first marks the name of an already
		/// selected item for editing when its text is hit. The second clears all selections, then
		/// selects the row under the pointer and shows its path in the tooltip. The third ends
		/// editing on the first item whose text was not hit. Scroll-bar drag and arrows are handled
		/// next, and item buttons last.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			TRANSMIT_ITEM fileItem;
			//此处判断是否有选中的，有的话 判断是否在选中内。
			int i = 0;
			if (m_listItems == null)
				return;
			if (m_listItems != null && m_listItems.Count > 0 && MouseButtons.Left == e.Button)
			{
				i = 0;
				foreach (TRANSMIT_ITEM item in m_listItems)
				{
					fileItem = item.Clone();
					System.Drawing.Rectangle rectText = fileItem.rect;
					rectText.Y += rectText.Height / 2;
					rectText.Height /= 2;

					fileItem.rectText.Y += m_nViewOfset;

					fileItem.rectText.X += m_nHViewOfset;

					if (fileItem.bSelected && fileItem.rectText.Contains(e.Location))
					{
						m_listItems[i].bEditName = true;

						//保存移动左上角坐标
						m_listItems[i].rectText.Y = fileItem.rectText.Y - m_nViewOfset;
						m_listItems[i].rectText.X = fileItem.rectText.X - m_nHViewOfset;

						break;
					}
					i++;
				}

				i = 0;
				for (; i < m_listItems.Count; i++)
				{
					SetSelectFile(i, false);
				}

				i = 0;
				foreach (TRANSMIT_ITEM item in m_listItems)
				{
					fileItem = item.Clone();

					fileItem.rect.Y += m_nViewOfset;
					fileItem.rect.X += m_nHViewOfset;

					if (fileItem.rect.Contains(e.Location))
					{
						// A stored nickname is refreshed from DataInfoManager before showing;
						// otherwise the raw destination path is shown with "%2f" turned into
						// backslashes.
						if (!String.IsNullOrEmpty(m_listItems[i].strNickDestPath)) {
							m_listItems[i].strNickDestPath = DataInfoManager.GetFileItemNickpath(m_listItems[i].strDestPath);
							m_ToolTip.Show(m_listItems[i].strNickDestPath, this);
						}else
                        {
                            m_ToolTip.Show(m_listItems[i].strDestPath.Replace("%2f", "\\"), this);
                        } 

						m_listItems[i].bSelected = true;

						//保存移动左上角坐标
						m_listItems[i].rect.Y = fileItem.rect.Y - m_nViewOfset;
						m_listItems[i].rect.X = fileItem.rect.X - m_nHViewOfset;

						break;
					}
					i++;
				}

				i = 0;
				foreach (TRANSMIT_ITEM item in m_listItems)
				{
					fileItem = item.Clone();

					fileItem.rectText.Y += m_nViewOfset;

					fileItem.rectText.X += m_nHViewOfset;

					if (fileItem.bEditName && !fileItem.rectText.Contains(e.Location))
					{
						m_listItems[i].bEditName = false;

						//保存移动左上角坐标
						m_listItems[i].rectText.Y = fileItem.rectText.Y - m_nViewOfset;
						m_listItems[i].rectText.X = fileItem.rectText.X - m_nHViewOfset;

						break;
					}
					i++;
				}
			}

			// A press on the slider records the drag start; OnMouseMove then moves the slider
			// until OnMouseUp clears bMouseDown.
			if (m_DorderixVscroll.rectSlider.Contains(e.Location))
			{
				m_DorderixVscroll.SetPointDown(e.Location);
				m_DorderixVscroll.bMouseDown = true;
			}
			else
			{
				m_DorderixVscroll.bMouseDown = false;
			}

			if (m_bVScroll)
			{
				m_DorderixVscroll.BtnClkCheck(e.Location);
				if (m_DorderixVscroll.GetBtnUpClk() || m_DorderixVscroll.GetBtnDownClk())
				{
					// Arrow clicks move the slider 2 pixels and the view offset is recomputed from
					// the slider fraction.
					m_nViewOfset = -(int)(m_DorderixVscroll.GetCurrentPos() * (m_nViewHeight - m_nRowCount * m_nItemHeight));
					LimitViewOfst();
				}
			}

			if (m_DorderixHscroll.rectSlider.Contains(e.Location))
			{
				m_DorderixHscroll.SetPointDown(e.Location);
				m_DorderixHscroll.bMouseDown = true;
			}
			else
			{
				m_DorderixHscroll.bMouseDown = false;
			}

			if (m_bHScroll)
			{
				m_DorderixHscroll.BtnClkCheck(e.Location);
				if (m_DorderixHscroll.GetBtnUpClk() || m_DorderixHscroll.GetBtnDownClk())
				{
					m_nHViewOfset = -(int)(m_DorderixHscroll.GetCurrentPos() * (m_nListViewWidth - Width));
					LimitViewOfst();
				}
			}

			// Button hit tests add the scroll offsets to the stored rectangles; the first hit sets
			// the pressed state, raises the matching event with the list index and stops the scan.
			Rectangle rect = new Rectangle();
			i = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				rect = item.btnPriority.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnPriority.sta = BtnStatus.BTN_MOUSEDOWN;

					if (ItemBtnPriorityClick != null)
					{
						ItemBtnPriorityClick(i, new EventArgs());
					}

					break;
				}

				rect = item.btnPause.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnPause.sta = BtnStatus.BTN_MOUSEDOWN;

					// Pause is toggled before the event is raised, so a handler reading
					// GetItemPause with the index gets the new state.
					item.bPause = !item.bPause;
					if (ItemBtnPauseClick != null)
					{
						ItemBtnPauseClick(i, new EventArgs());
					}

					break;
				}

				rect = item.btnStop.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnStop.sta = BtnStatus.BTN_MOUSEDOWN;

					if (ItemBtnStopClick != null)
					{
						ItemBtnStopClick(i, new EventArgs());
					}

					break;
				}

				rect = item.btnFile.rectBtn;
				rect.X += m_nHViewOfset;
				rect.Y += m_nViewOfset;
				if (rect.Contains(e.Location))
				{
					item.btnFile.sta = BtnStatus.BTN_MOUSEDOWN;
					if (ItemBtnFileClick != null)
					{
						ItemBtnFileClick(i, new EventArgs());
					}

					break;
				}

				i++;
			}

			// Marks the press for the selected-item fill colour; OnMouseUp and OnMouseLeave clear
			// it.
			m_bMouseDown = true;
			m_bNeedRefresh = true;
		}

		private void OnMouseDoubleClick(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Deselects the selected item when the release lands outside it, ends any slider drag,
		/// releases both scroll-bar arrows by testing the origin, resets the first item button
		/// found under the pointer to normal, and flags a repaint.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			TRANSMIT_ITEM fileItem;
			int i = 0;
			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (item.bSelected)
				{
					fileItem = item.Clone();
					fileItem.rect.Y += m_nViewOfset;
					fileItem.rect.X += m_nHViewOfset;
					if (!fileItem.rect.Contains(e.Location))
					{
						m_listItems[i].bSelected = false;
						m_listItems[i].rect.Y = fileItem.rect.Y - m_nViewOfset;
						m_listItems[i].rect.X = fileItem.rect.X - m_nHViewOfset;
					}

					break;
				}
				i++;
			}

			m_DorderixVscroll.bMouseDown = false;
			m_DorderixVscroll.BtnClkCheck(new Point(0, 0));

			m_DorderixHscroll.bMouseDown = false;

			foreach (TRANSMIT_ITEM item in m_listItems)
			{
				if (item.btnPriority.rectBtn.Contains(e.Location))
				{
					item.btnPriority.sta = BtnStatus.BTN_NORMAL;
					break;
				}

				if (item.btnPause.rectBtn.Contains(e.Location))
				{
					item.btnPause.sta = BtnStatus.BTN_NORMAL;
					break;
				}

				if (item.btnStop.rectBtn.Contains(e.Location))
				{
					item.btnStop.sta = BtnStatus.BTN_NORMAL;
					break;
				}

				if (item.btnFile.rectBtn.Contains(e.Location))
				{
					item.btnFile.sta = BtnStatus.BTN_NORMAL;
					break;
				}
			}

			m_DorderixHscroll.BtnClkCheck(new Point(0, 0));

			m_bMouseDown = false;
			m_bNeedRefresh = true;
		}

		/// <summary>
		/// Only the upper bound is checked; a negative index reaches the List indexer, which
		/// throws.
		/// </summary>
		public Boolean GetItemPause(int nIdx)
		{
			Boolean bPause = false;

			if (nIdx < m_listItems.Count)
			{
				bPause = m_listItems[nIdx].bPause;
			}
			return bPause;
		}

		public Boolean GetItemCheck(int nIdx)
		{
			Boolean bCheck = false;

			if (nIdx < m_listItems.Count)
			{
				bCheck = m_listItems[nIdx].bCheck;
			}
			return bCheck;
		}

		public Boolean SetItemPause(int nIdx, Boolean bPause)
		{
			Boolean bSet = false;

			if (nIdx < m_listItems.Count)
			{
				m_listItems[nIdx].bPause = bPause;
			}
			return bSet;
		}

		public Boolean SetAllItemPause(Boolean bPause)
		{
			Boolean bSet = false;

			if (m_listItems == null || m_listItems.Count == 0)
			{
				return bSet;
			}

			for (int i = 0; i < m_listItems.Count; i++)
			{
				m_listItems[i].bPause = bPause;
			}

			return bSet;
		}

		/// <summary>
		/// Entering the waiting state also clears pause and verify, so the status text shows the
		/// wait text; leaving it changes nothing else.
		/// </summary>
		public Boolean SetItemWaitTrans(int nIdx, Boolean bWait)
		{
			Boolean bSet = false;

			if (nIdx < m_listItems.Count)
			{
                m_listItems[nIdx].bWait = bWait;
                if (bWait) {
                    m_listItems[nIdx].bPause = false;
                    m_listItems[nIdx].bCheck = false;
                }
			}

			return bSet;
		}

		/// <summary>
		/// Zero-size layouts are skipped, for example while minimized, so a later resize rebuilds
		/// the layout from real dimensions.
		/// </summary>
		private void OnSize(object sender, EventArgs e)
		{
			if (this.Height == 0 || this.Width == 0)
				return;

			UpdateAllItem();
			m_bNeedRefresh = true;
		}

		/// <summary>
		/// Order matters: CalcViewParam sets m_bVScroll and m_nViewHeight, UpdateItemRect places
		/// rows, UpdateScroll rebuilds the bar areas, and CorrelateViewScroll then sizes the
		/// sliders from those areas.
		/// </summary>
		public void UpdateAllItem()
		{
			CalcViewParam();
			UpdateItemRect();
			UpdateScroll();
			CorrelateViewScroll();
		}

		/// <summary>
		/// Requests a repaint on the next timer tick instead of painting now.
		/// </summary>
		public void NeedRefresh()
		{
			m_bNeedRefresh = true;
		}

		void UpdateScroll()
		{
			// With only one bar visible it spans the full edge; with both, each is shortened by
			// the other's arrow size so they do not overlap in the corner.
			if (m_bVScroll && !m_bHScroll)
			{
				m_DorderixVscroll.UpdateBtn(this.Width, this.Height);
			}

			if (m_bHScroll && !m_bVScroll)
			{
				m_DorderixHscroll.UpdateBtn(this.Width, this.Height);
			}

			if (m_bHScroll && m_bVScroll)
			{
				m_DorderixHscroll.UpdateBtn((this.Width- m_DorderixHscroll.rectDownBtn.Width), this.Height);
				m_DorderixVscroll.UpdateBtn(this.Width, (this.Height- m_DorderixVscroll.rectDownBtn.Height));
			}
		}

		/// <summary>
		/// One wheel notch of 120 moves the view 12 pixels; wheel up makes the offset less
		/// negative. The slider is then placed from -offset / view height, so -64 over 384 puts it
		/// at 0.167 of a 264-pixel area, 44 pixels down.
		/// </summary>
		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			m_ToolTip.Hide(this);

			m_nViewOfset += e.Delta / 10;
			LimitViewOfst();
			m_DorderixVscroll.SetCurPos(-(float)m_nViewOfset / (float)m_nViewHeight);

			m_bNeedRefresh = true;
		}

		/// <summary>
		/// Row i + 1 is used so the first item sits at y 66, just below the 64-pixel header. Each
		/// row is 62 pixels high and Width - 18 - 4 wide to leave room for the vertical bar, and
		/// InitItemRect is then called on each item. LastAtTop assigns the rows from the end of the
		/// list.
		/// </summary>
		public void UpdateItemRect()
		{
			int i = 0;

			if (m_listItems != null && m_listItems.Count > 0)
			{
				if (!LastAtTop)
				{
					for (int k = 0; k < m_listItems.Count; k++)
					{
						m_listItems[k].rect = new Rectangle(1, m_nItemHeight * (i + 1) + 2, Width - m_DorderixVscroll.nWidth - 4, m_nItemHeight - 2);
						m_listItems[k].InitItemRect();
						i++;
					}
				}
				else
				{
					for (int j = m_listItems.Count - 1; j >= 0; j--)
					{
						m_listItems[j].rect = new Rectangle(1, m_nItemHeight * (i + 1) + 2, Width - m_DorderixVscroll.nWidth - 4, m_nItemHeight - 2);
						m_listItems[j].InitItemRect();
						i++;
					}
				}
			}
		}

		/// <summary>
		/// Clamps the offset to 0 at the top and to -(m_nViewHeight - m_nRowCount * 64) at the
		/// bottom; for example a 384-pixel view with 4 rows allows down to -128. When the content
		/// fits, m_nViewHeight equals Height and the offset is forced to 0.
		/// </summary>
		void LimitViewOfst()
		{
			if (m_nViewOfset > 0)
			{
				m_nViewOfset = 0;
			}

			if (m_nViewHeight == this.Height)
			{
				m_nViewOfset = 0;
			}
			else if (m_nViewOfset < -m_nViewHeight + m_nRowCount * 64)
			{
				m_nViewOfset = -m_nViewHeight + m_nRowCount * 64;
			}
		}

		/// <summary>
		/// Only thumb-track events move the view, by the difference between old and new values,
		/// followed by an immediate repaint.
		/// </summary>
		private void OnScroll(object sender, ScrollEventArgs e)
		{
			if (ScrollEventType.ThumbTrack == e.Type)
			{
				m_nViewOfset += (e.OldValue - e.NewValue);
				Refresh();
			}
		}

		private void OnMouseCaptureChanged(object sender, EventArgs e)
		{
		}

		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
		}

		private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{

			// Marking arrow keys as input keys keeps them from moving focus to another control, so
			// they reach KeyDown.
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
				e.IsInputKey = true;
		}

		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			// A right click opens the context menu at the pointer.
			if (MouseButtons.Right == e.Button)
			{
				//弹出右键菜单
				m_MenuPoup.Show(this, e.Location);
			}
		}

		/// <summary>
		/// The flag is cleared before Refresh, so a request made during painting schedules one more
		/// repaint on the next tick.
		/// </summary>
		private void OnTimerRefresh(object sender, EventArgs e)
		{
			if (m_bNeedRefresh)
			{
				m_bNeedRefresh = false;
				this.Refresh();
			}
		}

		/// <summary>
		/// Disposes the timer's container along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the timer at 50 ms without enabling it (Load changes it to 30 ms and starts it),
		/// sets the default size and wires every event handler the control uses.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerRefresh = new System.Windows.Forms.Timer(this.components);

			this.SuspendLayout();

			this.timerRefresh.Interval = 50;
			this.timerRefresh.Tick += new System.EventHandler(this.OnTimerRefresh);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Name = "DorderixTransmitList";
			this.Size = new System.Drawing.Size(132, 168);

			this.Load += new System.EventHandler(this.DorderixFileList_Load);
			this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScroll);
			this.SizeChanged += new System.EventHandler(this.OnSize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
			this.MouseCaptureChanged += new System.EventHandler(this.OnMouseCaptureChanged);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			this.MouseHover += new System.EventHandler(this.OnMouseHover);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);

			this.ResumeLayout(false);
		}

	}
}
