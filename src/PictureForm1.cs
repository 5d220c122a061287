/*
 * Shows one picture at a time from a list of remote files in a borderless window, with a title bar
 * and toolbar that appear on hover, plus wheel zoom, drag panning, edge resizing and previous,
 * next, download and delete actions. The constructor builds the picture list from the item list
 * and starts two background threads. One queues high-resolution thumbnail downloads around the
 * current index; the other drives the transfer manager. Showtimer then polls the Thumbnail cache
 * and paints the original ("yuantu") if present, else the thumbnail ("HighTh"), else a device
 * thumbnail ("Th"), as panel2's background. Static maps guarded by m_HighlockList track queued
 * downloads across all instances, and the overlay panels are children of panel2, kept fixed in the
 * window by offsetting them against panel2's position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SoldeMex.Properties;
using System.Linq;

namespace SoldeMex
{
	public class PictureForm1 : Form
    {
        #region 变量
        /// <summary>
        /// Cache directory shared by every instance. Each cached file path is this directory, a
        /// backslash, the picture name, a marker ("HighTh", "yuantu" or "Th") and the file's modify
        /// time, so a changed remote file gets a new cache name.
        /// </summary>
        private static string m_strCachePath = DataInfoManager.GetDataDirectory() + @"\Thumbnail";

        /// <summary>
        /// Called with picname when the download button is clicked; the click does nothing if no
        /// handler is attached.
        /// </summary>
        public PictureForm1.MessengerDelegate downloadclick;

        /// <summary>
        /// Called with picname when the delete button is clicked; detelethread then waits up to 3
        /// seconds for deleteEvent before removing the picture from the list.
        /// </summary>
        public PictureForm1.MessengerDelegate deleteclick;

        /// <summary>
        /// Win32 values for SendMessage in panel1_MouseDown; the literal 61458 passed there equals
        /// SC_MOVE plus HTCAPTION as declared here.
        /// </summary>
        public const int WM_SYSCOMMAND = 274;

        public const int SC_MOVE = 61456;

        public const int HTCAPTION = 2;

        /// <summary>
        /// Delegates stored in fields just before base.Invoke runs them on the UI thread from a
        /// worker thread.
        /// </summary>
        private PictureForm1.InitMainUI titleUI;

        private PictureForm1.InitMainUI downloadUI;

        private PictureForm1.InitMainUI downloadFaildUI;

        /// <summary>
        /// Countdown thread that hides the chrome after 3 seconds; each mouse leave starts a new
        /// one, and this field keeps only the latest.
        /// </summary>
        private Thread dispearthread;

        private Label labelpicname;

        private Button buttonShowpic;

        /// <summary>
        /// Polls the cache for the current picture. Navigation and the show-original button enable
        /// it; it disables itself once an image is shown, after a hard failure, or after 50 empty
        /// ticks.
        /// </summary>
        private System.Windows.Forms.Timer Showtimer;

        private Label label1;

        private Button buttondelete;

        private Button buttondownload;

        private Button buttonNext;

        private Button buttonLast;

        /// <summary>
        /// Picture canvas. Its BackgroundImage is the picture; wheel zoom grows it past the window
        /// and panning moves it to negative offsets.
        /// </summary>
        private mypanel panel2;

        /// <summary>
        /// Bottom toolbar holding the previous, next, download and delete buttons; it also serves
        /// as the bottom resize edge.
        /// </summary>
        private mypanel panel3;

        /// <summary>
        /// Top title bar with the name label and window buttons; it also serves as the top resize
        /// edge and the drag handle for moving the window.
        /// </summary>
        private mypanel Panel1;

        /// <summary>
        /// Runs every 10 ms and calls changpanelposition so the overlays track panel2's size and
        /// offset.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        private Button dorderixButton_min;

        private Button dorderixButtonClose;

        private Button dorderixButton_max;

        private PictureBox pictureBox1;

        /// <summary>
        /// Left 10-pixel strip between the bars, used as the left resize edge.
        /// </summary>
        private mypanel mypanel2;

        /// <summary>
        /// Right 10-pixel strip between the bars, used as the right resize edge.
        /// </summary>
        private mypanel mypanel1;

        /// <summary>
        /// Screen right edge captured on mouse down. Left-edge and left-corner resizing keep it
        /// fixed and derive width and left from it.
        /// </summary>
        private int rightvalue = 0;

        /// <summary>
        /// Screen bottom edge captured on a Panel1 mouse down. Top-edge and top-corner resizing
        /// keep it fixed and derive height and top from it.
        /// </summary>
        private int bottomvalue = 0;

        private string picname = "";

        private string picpath = "";

        /// <summary>
        /// Width before the window was sized to the working area; 0 means nothing saved, and
        /// restoring then falls back to 1009 by 640, centred.
        /// </summary>
        private int lastweight = 0;

        /// <summary>
        /// Height saved together with lastweight.
        /// </summary>
        private int lastheight = 0;

        /// <summary>
        /// Window location saved together with lastweight and restored with it.
        /// </summary>
        private Point lastlocation = new Point(0, 0);

        /// <summary>
        /// panel2 offset recorded when the window is sized to the working area.
        /// </summary>
        private Point lastPanelLocation = new Point(0, 0);

        /// <summary>
        /// panel2 size recorded when the window is sized to the working area.
        /// </summary>
        private Size lastpanelsize = new Size(1009, 640);

        private bool ispanel1mousedown = false;

        /// <summary>
        /// True while an edge drag is in progress. ResizeWindow acts only when it is set, and the
        /// edge mouse-move handlers stop changing cursor and direction while it is set.
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// Edge or corner that the current drag resizes, chosen from the cursor position by the
        /// mouse-move handlers and reset to None on mouse up.
        /// </summary>
        private PictureForm1.MouseDirection direction = PictureForm1.MouseDirection.None;

        /// <summary>
        /// Latest download percentage written by the downloadpic thread and read on the UI thread
        /// by downuichange.
        /// </summary>
        private int downprocess = 0;

        /// <summary>
        /// Picture names in display order; index points into it, and deleteUI removes entries from
        /// it.
        /// </summary>
        public List<string> thisPicFile = new List<string>();

        /// <summary>
        /// Item list passed in by the caller and scanned by Getlistthread.
        /// </summary>
        public List<Item> fileitem = new List<Item>();

        /// <summary>
        /// Name to file lookup used to build cache paths and download tasks; Getlistthread adds
        /// names it lacks.
        /// </summary>
        public Dictionary<string, baseFile> thisPicFileDiy = new Dictionary<string, baseFile>();

        /// <summary>
        /// Position of the current picture in thisPicFile.
        /// </summary>
        public int index = 0;

        /// <summary>
        /// Loop condition for both background threads; clearing it on close ends them within one 10
        /// ms sleep.
        /// </summary>
        public bool runstaus = true;

        /// <summary>
        /// Number of neighbours preloaded on each side of the current picture; with 3 and index 10,
        /// positions 7 to 13 are queued.
        /// </summary>
        public int PreNums = 3;

        /// <summary>
        /// Count of thisPicFile used for the upper preload bound and the next-button limit; reset
        /// after deletes.
        /// </summary>
        public int filesnums = 0;

        /// <summary>
        /// Cache path of the current picture's high-resolution thumbnail ("HighTh" marker).
        /// </summary>
        public string currentloacalpath = "";

        /// <summary>
        /// Cache path of the current picture's original ("yuantu" marker).
        /// </summary>
        public string sourcepicpath = "";

        public int picturewidth = 0;

        public int pictureheight = 0;

        /// <summary>
        /// Pixel width of the image last loaded. Getimagesizechangetype uses it for the fit maths,
        /// and the wheel handler uses it to pick the zoom method.
        /// </summary>
        public int picrealwidth = 0;

        /// <summary>
        /// Pixel height of the image last loaded.
        /// </summary>
        public int picrealheight = 0;

        /// <summary>
        /// Static mutex that serializes titleUnshowUI between overlapping callers.
        /// </summary>
        private static Mutex m_Mutexddispear = new Mutex();

        /// <summary>
        /// Static map from cache path to the ThumbFile queued for it. A path present here is
        /// treated as in flight and is not queued again until deletelist or a finished task removes
        /// it.
        /// </summary>
        private static Dictionary<string, ThumbFile> m_HighThumbMap = new Dictionary<string, ThumbFile>();

        /// <summary>
        /// True while the cursor is over the chrome; titleUnshowUI leaves the bars visible while it
        /// is set.
        /// </summary>
        private bool isintltle = false;

        /// <summary>
        /// Millisecond timestamp of the previous Panel1 press; a second press within 400 ms counts
        /// as a double click.
        /// </summary>
        public long lastdowntime = 0L;

        /// <summary>
        /// True between a left press and release on panel2; panel2_MouseMove pans only while it is
        /// set.
        /// </summary>
        private bool isMove = false;

        /// <summary>
        /// Screen position of the last pan step. It is updated after every move, so each move
        /// applies only the delta since the previous one.
        /// </summary>
        private Point mouseDownPoint = default(Point);

        /// <summary>
        /// True when the original or a device thumbnail is shown; showtitle then keeps the
        /// show-original button hidden.
        /// </summary>
        private bool issource = false;

        /// <summary>
        /// Consecutive Showtimer ticks with nothing to show; at 50 the timer gives up and shows the
        /// failure icon.
        /// </summary>
        public int getpictimes = 0;

        /// <summary>
        /// Tooltip texts; ApplyResource replaces these defaults with localized strings before init
        /// assigns them.
        /// </summary>
        private string laststr = "上一张";

        private string nextstr = "下一张";

        private string downstr = "下载";

        private string deletestr = "删除";

        /// <summary>
        /// Set while the cursor is over the download button, so re-enabling the button shows its
        /// hover image rather than its normal one.
        /// </summary>
        private bool isondownbutton = false;

        private bool cursorinpanel3control = false;

        /// <summary>
        /// True when the current drag started on Panel1. ResizeWindow then treats a Declining
        /// direction as a top corner instead of a bottom corner.
        /// </summary>
        private bool istop = false;

        private ToolTip toolTiplast = new ToolTip();

        private ToolTip toolTipnext = new ToolTip();

        private ToolTip toolTipdown = new ToolTip();

        private ToolTip toolTipdelete = new ToolTip();

        /// <summary>
        /// Static image cache filled by addimage and capped at seven entries.
        /// </summary>
        private static Dictionary<string, Image> m_SourceImage = new Dictionary<string, Image>();

        /// <summary>
        /// Static map from original cache path to its download task id, letting downloadpic resume
        /// progress polling for an original that is already queued.
        /// </summary>
        private static Dictionary<string, int> m_SourceID = new Dictionary<string, int>();

        /// <summary>
        /// Reset before deleteclick runs; detelethread waits on it for up to 3 seconds as
        /// confirmation that the delete happened.
        /// </summary>
        public static ManualResetEvent deleteEvent = new ManualResetEvent(false);

        private WaitHandle[] waithandle = new WaitHandle[]
        {
            PictureForm1.deleteEvent
        };

        /// <summary>
        /// Static list of queued cache paths, kept in step with m_HighThumbMap's keys; both are
        /// changed together under m_HighlockList.
        /// </summary>
        private static List<string> m_listHighThumbFile = new List<string>();
        private static Object m_HighlockList = new object();

        #endregion

        #region 方法

        /// <summary>
        /// Used with SendMessage to hand the mouse to the system so it moves the borderless window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Native converter used by changeheic; it receives two null-terminated UTF-8 paths and a
        /// quality value and returns a status code that is only logged.
        /// </summary>
        [DllImport("heicvt.dll", EntryPoint = "heic_convert", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int heic_convert(IntPtr arg, IntPtr arg1, int quality);
        #endregion

        /// <summary>
        /// Zoom factor for pictures narrower than a fifth of the window. Increments stop once it
        /// exceeds 5 and decrements once it drops below 1, so it moves between 0 and 6.
        /// </summary>
        private int num = 1;

        #region 构造/析构
        public PictureForm1(string path, List<Item> listitem, List<string> piclist, Dictionary<string, baseFile> tempthisPicFileDiy)
        {
            // Must run first, because every step below uses the designer controls.
            this.InitializeComponent();
            this.thisPicFileDiy = tempthisPicFileDiy;
            this.fileitem = listitem;
            // The list scan runs on a thread but is joined further down, so thisPicFile is
            // complete before HighThread and init read it; only the layout code in between
            // overlaps with it.
            Thread thread = new Thread(Getlistthread);
            thread.IsBackground = true;
            thread.Start();
            this.ApplyResource();
            // picsize is the size saved on close or minimize; zero width means none was saved. If
            // it equals the working area, the maximize button starts in its restore state.
            if (DataInfoManager.picsize.Width != 0)
            {
                this.Size = DataInfoManager.picsize;
                if (DataInfoManager.picsize.Width == Screen.PrimaryScreen.WorkingArea.Width && DataInfoManager.picsize.Height == Screen.PrimaryScreen.WorkingArea.Height)
                {
                    dorderixButton_max.BackgroundImage = Resources.restorenormal;
                }
            }

            // panel2 starts at the window's size at the origin, that is, unzoomed and unpanned.
            this.panel2.Size = this.Size;
            panel2.Location = new Point(0, 0);
            this.picturewidth = this.Width;
            // The overlays are made children of panel2 so they paint over the picture;
            // changpanelposition later offsets them so they stay fixed in the window.
            this.Panel1.Parent = this.panel2;
            this.panel3.Parent = this.panel2;
            this.mypanel1.Parent = this.panel2;
            this.mypanel2.Parent = this.panel2;
            this.Panel1.BringToFront();
            this.panel3.BringToFront();
            // Toolbar buttons get fixed positions inside panel3.
            this.buttonLast.Parent = this.panel3;
            this.buttonLast.Location = new Point(382, 15);
            this.buttonNext.Parent = this.panel3;
            this.buttonNext.Location = new Point(451, 15);
            this.buttondownload.Parent = this.panel3;
            this.buttondownload.Location = new Point(521, 15);
            this.buttondelete.Parent = this.panel3;
            this.buttondelete.Location = new Point(591, 15);
            this.pictureheight = this.Height;
            // The wheel handler is wired here rather than in InitializeComponent.
            this.panel2.MouseWheel += this.panel2_MouseWheel;
            this.buttonShowpic.BringToFront();
            this.label1.BringToFront();
            thread.Join();
            // Preloading starts only after the join, when thisPicFile and filesnums are filled.
            this.HighThread();
            if (!string.IsNullOrEmpty(path))
            {
                // Paths may use backslashes or "%2f" as separators; backslashes are converted so
                // one split handles both. For example "a\b\c.jpg" becomes "a%2fb%2fc.jpg" and
                // picname becomes "c.jpg". A path without a separator leaves picname empty.
                if (path.Contains("\\"))
                {
                    path = path.Replace(@"\", "%2f");
                }
                this.picpath = path;
                string[] arrPathParts = this.picpath.Split(new string[]
                {
                    "%2f"
                }, StringSplitOptions.None);
                if (arrPathParts.Length > 1 && arrPathParts[arrPathParts.Length - 1] != null)
                {
                    this.picname = arrPathParts[arrPathParts.Length - 1];
                }
                // Cache paths are set only for a known name; otherwise both stay empty and
                // Showtimer_Tick does nothing.
                if (this.thisPicFileDiy.ContainsKey(this.picname))
                {
                    this.currentloacalpath = PictureForm1.m_strCachePath + "\\" + this.picname + "HighTh" + tempthisPicFileDiy[this.picname].ModifyTime();
                    this.sourcepicpath = PictureForm1.m_strCachePath + "\\" + this.picname + "yuantu" + tempthisPicFileDiy[this.picname].ModifyTime();
                }
                this.Showtimer.Enabled = true;
            }
            // "%25" in names is turned back into "%" for display.
            this.Text = this.picname.Replace("%25", "%");
            this.labelpicname.Text = this.picname.Replace("%25", "%");
            // The title label ends 48 pixels before the minimize button; changsinglestring
            // shortens the name with "..." to fit that width.
            this.labelpicname.Width = this.dorderixButton_min.Location.X - 48 - this.labelpicname.Location.X;
            string strTitle = this.changsinglestring(this.picname.Replace("%25", "%"), new Font("微软雅黑", 13f, FontStyle.Bold), this.labelpicname.Width);
            this.labelpicname.Text = strTitle;
            // init relies on picname and the filled thisPicFile to find the starting index and set
            // the button states.
            this.init();
            // Starts the first hide countdown so the chrome disappears after 3 seconds unless the
            // cursor is over it.
            this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
            this.dispearthread.IsBackground = true;
            this.dispearthread.Start();
            BuriedPoint.updatePicTypeInfo(this.picname);
        }
        #endregion

        #region UI
        public void ApplyResource()
        {
            // The English show-original artwork is wider, 141 pixels against 73, so the size
            // changes with the image. The localized strings set here must exist before init
            // assigns them as tooltips.
            if (LanguageResx.m_curLan == LanguageResx.Language.EN)
            {
                this.buttonShowpic.Size = new Size(141, 27);
                this.buttonShowpic.BackgroundImage = Resources.showpicennormal;
            }
            else
            {
                this.buttonShowpic.Size = new Size(73, 27);
                this.buttonShowpic.BackgroundImage = Resources.sourcepic;
            }
            this.buttonShowpic.Text = LanguageResx.GetLanResx("picturescansourceAf");
            this.laststr = LanguageResx.GetLanResx("picturescanLastAf");
            this.nextstr = LanguageResx.GetLanResx("picturescanNextAf");
            this.downstr = LanguageResx.GetLanResx("BtnDownloadFileMsf");
            this.deletestr = LanguageResx.GetLanResx("BtnDeleteFileMsf");
            base.Refresh();
        }
        #endregion

        #region 获取文件成员
        public void Getlistthread()
        {
            // Keeps non-directory items whose names pass WinApi.IsPiclist, in item order. A name
            // missing from the dictionary is looked up with DataInfoManager.GetFileByIndex using
            // the same loop index i, so item positions must match that manager's file indexes. A
            // repeated name is listed twice but stored once. A null item list leaves both
            // collections and filesnums unchanged.
            if (this.fileitem != null)
            {
                for (int i = 0; i < this.fileitem.Count; i++)
                {
                    string strIsDir = this.fileitem[i].m_ItemInfo["IsDir"];
                    if (strIsDir == "False")
                    {
                        string strName = this.fileitem[i].m_ItemInfo["Name"];
                        if (WinApi.IsPiclist(strName))
                        {
                            this.thisPicFile.Add(strName);
                            if (!this.thisPicFileDiy.ContainsKey(strName))
                            {
                                baseFile basefile = DataInfoManager.GetFileByIndex(i);
                                this.thisPicFileDiy.Add(strName, basefile);
                            }
                        }
                    }
                }
                this.filesnums = this.thisPicFile.Count;
            }
        }
        #endregion

        #region 初始化
        public void init()
        {
            // A picname absent from the list gives IndexOf -1, which falls back to the first
            // picture.
            this.index = this.thisPicFile.IndexOf(this.picname);
            if (this.index < 0)
            {
                this.index = 0;
            }
            // The first picture disables Previous and the last disables Next; a one-picture list
            // disables both.
            if (this.index == 0)
            {
                this.buttonLast.Enabled = false;
                this.buttonLast.BackgroundImage = Resources.lastenable;
            }
            if (this.thisPicFile.Count - 1 == this.index)
            {
                this.buttonNext.Enabled = false;
                this.buttonNext.BackgroundImage = Resources.nextenabled;
            }
            // Each tooltip uses a 1 s initial delay and 5 s display. RemoveAll clears earlier
            // texts before SetToolTip assigns the current localized one.
            this.toolTiplast.AutoPopDelay = 5000;
            this.toolTiplast.InitialDelay = 1000;
            this.toolTiplast.ReshowDelay = 500;
            this.toolTiplast.ShowAlways = true;
            this.toolTiplast.RemoveAll();
            this.toolTiplast.SetToolTip(this.buttonLast, this.laststr);
            this.toolTipnext.AutoPopDelay = 5000;
            this.toolTipnext.InitialDelay = 1000;
            this.toolTipnext.ReshowDelay = 500;
            this.toolTipnext.ShowAlways = true;
            this.toolTipnext.RemoveAll();
            this.toolTipnext.SetToolTip(this.buttonNext, this.nextstr);
            this.toolTipdown.AutoPopDelay = 5000;
            this.toolTipdown.InitialDelay = 1000;
            this.toolTipdown.ReshowDelay = 500;
            this.toolTipdown.ShowAlways = true;
            this.toolTipdown.RemoveAll();
            this.toolTipdown.SetToolTip(this.buttondownload, this.downstr);
            this.toolTipdelete.AutoPopDelay = 5000;
            this.toolTipdelete.InitialDelay = 1000;
            this.toolTipdelete.ReshowDelay = 500;
            this.toolTipdelete.ShowAlways = true;
            this.toolTipdelete.RemoveAll();
            this.toolTipdelete.SetToolTip(this.buttondelete, this.deletestr);
        }

        #endregion
        #region mouseclick
        private void dorderixButtonClose_Click(object sender, EventArgs e)
        {
            try
            {
                // runstaus is cleared before closing so the preload and transfer loops stop.
                this.runstaus = false;
                base.Close();
            }
            catch
            {
            }
        }

        private void dorderixButton_max_Click(object sender, EventArgs e)
        {
            // Full size is recognized by the window matching the working area, not by WindowState,
            // because this method sets the size by hand.
            if (this.Width == Screen.PrimaryScreen.WorkingArea.Width && this.Height == Screen.PrimaryScreen.WorkingArea.Height)
            {
                this.dorderixButton_max.BackgroundImage = Resources.maxnormal;
                // Restore. Saved bounds are used if any; otherwise the default size 1009 by 640 is
                // centred and recorded.
                if (lastweight != 0)
                {
                    this.Width = lastweight;
                    this.Height = lastheight;
                    Location = lastlocation;
                }
                else
                {
                    this.Width = 1009;
                    this.Height = 640;
                    lastweight = 1009;
                    lastheight = 640;
                    this.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2,
                        (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
                }
                // panel2 keeps its zoom relative to the window. Its size is scaled by restored
                // size over working area, and its offset by the same factor, clamped to at most 0.
                // For example, at 1920 wide with panel2 3840 (2x zoom), restoring to 1009 gives
                // 1009 * 3840 / 1920 = 2018.
                int oldwidth = panel2.Width;
                int oldheight = panel2.Height;
                panel2.Width = (int)(lastweight * ((double)oldwidth / (double)Screen.PrimaryScreen.WorkingArea.Width));
                panel2.Height = (int)(lastheight * ((double)oldheight / (double)Screen.PrimaryScreen.WorkingArea.Height));
                int panel2x = (int)(double)(panel2.Location.X * (panel2.Width / (double)oldwidth));
                int panel2y = (int)(double)(panel2.Location.Y * (panel2.Height / (double)oldheight));
                if (panel2x > 0)
                {
                    panel2x = 0;
                }
                if (panel2y > 0)
                {
                    panel2y = 0;
                }
                panel2.Location = new Point(panel2x, panel2y);
            }
            else
            {
                // Maximize. The current bounds are saved before the window takes the working area,
                // so a later restore can return to them.
                this.dorderixButton_max.BackgroundImage = Resources.restorenormal;
                lastweight = this.Width;
                lastheight = this.Height;
                lastlocation = this.Location;
                lastPanelLocation = panel2.Location;
                this.Top = 0;
                this.Left = 0;
                this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                int oldwidth = panel2.Width;
                int oldheight = panel2.Height;
                lastpanelsize = panel2.Size;
                // The inverse scaling: a 1009-wide unzoomed panel2 becomes 1920 * 1009 / 1009 =
                // 1920 on a 1920-wide working area.
                panel2.Width = (int)(Screen.PrimaryScreen.WorkingArea.Width *
                    ((double)oldwidth / (double)lastweight));
                panel2.Height = (int)(Screen.PrimaryScreen.WorkingArea.Height *
                    ((double)oldheight / (double)lastheight));
                int panel2x = (int)(double)(panel2.Location.X * (panel2.Width / (double)oldwidth));
                int panel2y = (int)(double)(panel2.Location.Y * (panel2.Height / (double)oldheight));
                if (panel2x > 0)
                {
                    panel2x = 0;
                }
                if (panel2y > 0)
                {
                    panel2y = 0;
                }
                panel2.Location = new Point(panel2x, panel2y);
            }
            // The minimize button is anchored right, so the title width and its shortened text
            // must be recomputed after any width change.
            this.labelpicname.Width = this.dorderixButton_min.Location.X - 48 - this.labelpicname.Location.X;
            string strTitle = this.changsinglestring(this.picname.Replace("%25", "%"), new Font("微软雅黑", 13f, FontStyle.Bold), this.labelpicname.Width);
            this.labelpicname.Text = strTitle;
        }

        private void ResizeWindow() //对窗体缩放调节
        {
            // Applies the live mouse position to the window size with a minimum of 625 by 500. The
            // direction, the cursor shape and istop together pick the edge or corner. Edges on the
            // right or bottom grow from the window's left or top; edges on the left or top keep
            // rightvalue or bottomvalue fixed. For example, with rightvalue 1500 and the mouse at
            // X 700, width becomes 800 and left 700; at X 1000 the width would be 500, so it
            // clamps to 625 and left becomes 875.
            if (this.isMouseDown)
            {
                // Resizing resets panel2 to the origin, which drops any pan offset.
                this.panel2.Location = new Point(0, 0);
                if (this.direction == PictureForm1.MouseDirection.Declining)
                {
                    if (this.istop)
                    {
                        // Top-right corner: width grows from the left edge, height from the fixed
                        // bottom, and the top follows the mouse or sits 500 above the bottom when
                        // clamped.
                        if (base.Cursor == Cursors.SizeNESW)
                        {
                            int nTop = Control.MousePosition.Y;
                            if (Control.MousePosition.X - base.Left < 625)
                            {
                                this.Width = 625;
                                this.panel2.Width = this.Width;
                            }
                            else
                            {
                                this.Width = Control.MousePosition.X - base.Left;
                                this.panel2.Width = this.Width;
                            }
                            if (this.bottomvalue - Control.MousePosition.Y < 500)
                            {
                                this.Height = 500;
                                this.panel2.Height = this.Height;
                                nTop = this.bottomvalue - 500;
                            }
                            else
                            {
                                this.Height = this.bottomvalue - Control.MousePosition.Y;
                                this.panel2.Height = this.Height;
                                this.panel2.Height = this.Height;
                            }
                            this.Location = new Point(base.Left, nTop);
                        }
                        else if (base.Cursor == Cursors.SizeNWSE)
                        {
                            int nTop = Control.MousePosition.Y;
                            int nLeft = Control.MousePosition.X;
                            if (this.rightvalue - Control.MousePosition.X < 625)
                            {
                                this.Width = 625;
                                nLeft = this.rightvalue - 625;
                                this.panel2.Width = this.Width;
                            }
                            else
                            {
                                this.Width = this.rightvalue - Control.MousePosition.X;
                                this.panel2.Width = this.Width;
                            }
                            if (this.bottomvalue - Control.MousePosition.Y < 500)
                            {
                                this.Height = 500;
                                nTop = this.bottomvalue - 500;
                                this.panel2.Height = this.Height;
                            }
                            else
                            {
                                this.Height = this.bottomvalue - Control.MousePosition.Y;
                                this.panel2.Height = this.Height;
                            }
                            this.Location = new Point(nLeft, nTop);
                        }
                    }
                    else if (base.Cursor == Cursors.SizeNWSE)
                    {
                        if (Control.MousePosition.X - base.Left < 625)
                        {
                            this.Width = 625;
                            this.panel2.Width = this.Width;
                        }
                        else
                        {
                            this.Width = Control.MousePosition.X - base.Left;
                            this.panel2.Width = this.Width;
                        }
                        if (Control.MousePosition.Y - base.Top < 500)
                        {
                            this.Height = 500;
                            this.panel2.Height = this.Height;
                        }
                        else
                        {
                            this.Height = Control.MousePosition.Y - base.Top;
                            this.panel2.Height = this.Height;
                        }
                    }
                    else if (base.Cursor == Cursors.SizeNESW)
                    {
                        int nLeft = Control.MousePosition.X;
                        if (base.Right - Control.MousePosition.X < 625)
                        {
                            this.Width = 625;
                            nLeft = this.rightvalue - 625;
                            this.panel2.Width = this.Width;
                        }
                        else
                        {
                            this.Width = this.rightvalue - Control.MousePosition.X;
                            this.panel2.Width = this.Width;
                        }
                        if (Control.MousePosition.Y - base.Top < 500)
                        {
                            this.Height = 500;
                            this.panel2.Height = this.Height;
                        }
                        else
                        {
                            this.Height = Control.MousePosition.Y - base.Top;
                            this.panel2.Height = this.Height;
                        }
                        this.Location = new Point(nLeft, base.Top);
                    }
                }
                else if (this.direction == PictureForm1.MouseDirection.Herizontal)
                {
                    base.Cursor = Cursors.SizeWE;
                    if (Control.MousePosition.X - base.Left < 625)
                    {
                        this.Width = 625;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                    }
                    else
                    {
                        this.Width = Control.MousePosition.X - base.Left;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                    }
                }
                else if (this.direction == PictureForm1.MouseDirection.Left)
                {
                    base.Cursor = Cursors.SizeWE;
                    if (base.Right - Control.MousePosition.X < 625)
                    {
                        this.Width = 625;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                        return;
                    }
                    else
                    {
                        this.Width = this.rightvalue - Control.MousePosition.X;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                        this.Location = new Point(Control.MousePosition.X, base.Top);
                    }
                }
                else if (this.direction == PictureForm1.MouseDirection.Vertical)
                {
                    base.Cursor = Cursors.SizeNS;
                    if (Control.MousePosition.Y - base.Top < 500)
                    {
                        this.Height = 500;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                    }
                    else
                    {
                        this.Height = Control.MousePosition.Y - base.Top;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                    }
                }
                else if (this.direction == PictureForm1.MouseDirection.Top)
                {
                    this.Cursor = Cursors.SizeNS;
                    if (this.bottomvalue - Control.MousePosition.Y < 500)
                    {
                        this.Height = 500;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                        return;
                    }
                    else
                    {
                        this.Height = this.bottomvalue - Control.MousePosition.Y;
                        this.panel2.Width = this.Width;
                        this.panel2.Height = this.Height;
                        this.Location = new Point(this.Left, Control.MousePosition.Y);
                    }
                }
                else
                {
                    base.Cursor = Cursors.Arrow;
                }
                // panel2 is matched to the new window size before the overlays are laid out
                // against it.
                this.panel2.Size = this.Size;
                changpanelposition();
                this.Refresh();
            }
        }

        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the right edge as the anchor for left-side drags that start on the toolbar.
            this.isMouseDown = true;
            this.rightvalue = base.Right;
        }

        private void panel3_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
            base.Cursor = Cursors.Arrow;
            this.direction = PictureForm1.MouseDirection.None;
        }

        private void panel3_MouseMove(object sender, MouseEventArgs e)
        {
            // While no drag is active, the cursor picks the direction: 15-pixel corners at the
            // bottom, 5-pixel bands at the sides and bottom. For a 1009 by 60 toolbar, X at least
            // 994 with Y over 45 is the bottom-right corner. istop is cleared so ResizeWindow uses
            // the bottom-corner branches.
            if (!this.isMouseDown)
            {
                this.istop = false;
                if (e.Location.X >= this.panel3.Width - 15 && e.Location.Y > this.panel3.Height - 15)
                {
                    base.Cursor = Cursors.SizeNWSE;
                    this.direction = PictureForm1.MouseDirection.Declining;
                }
                else if (e.Location.X <= 15 && e.Location.Y > this.panel3.Height - 15)
                {
                    base.Cursor = Cursors.SizeNESW;
                    this.direction = PictureForm1.MouseDirection.Declining;
                }
                else if (e.Location.X >= this.panel3.Width - 5)
                {
                    base.Cursor = Cursors.SizeWE;
                    this.direction = PictureForm1.MouseDirection.Herizontal;
                }
                else if (e.Location.X <= 5)
                {
                    base.Cursor = Cursors.SizeWE;
                    this.direction = PictureForm1.MouseDirection.Left;
                }
                else if (e.Location.Y >= this.panel3.Height - 5)
                {
                    base.Cursor = Cursors.SizeNS;
                    this.direction = PictureForm1.MouseDirection.Vertical;
                }
                else
                {
                    base.Cursor = Cursors.Arrow;
                }
            }
            // Moving with the left button held continues the resize.
            if (e.Button == MouseButtons.Left)
            {
                this.ResizeWindow();
            }
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records both anchors, since a drag on the title bar may resize from the top or left.
            this.istop = true;
            long timeStamp = GetTimeStamp();
            this.rightvalue = base.Right;
            this.bottomvalue = base.Bottom;
            this.ispanel1mousedown = true;
            // Two presses less than 400 ms apart toggle full size. The non-negative check ignores
            // a timestamp earlier than the stored one. For example, presses at 1000 and 1300 ms
            // are 300 ms apart and count as a double click.
            if (timeStamp - this.lastdowntime >= 0L && timeStamp - this.lastdowntime < 400L)
            {
                this.lastdowntime = timeStamp;
                this.Panel1_DoubleClick();
            }
            else
            {
                this.lastdowntime = timeStamp;
                // A press in the 5-pixel left, top or right band starts a resize; the right band
                // reaches below the top corner.
                if (e.Location.X <= 5 || e.Location.Y <= 5 || e.Location.X >= this.Panel1.Width - 5)
                {
                    this.isMouseDown = true;
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Elsewhere, ReleaseCapture and the WM_SYSCOMMAND move command let the system
                    // drag the window by its title bar. This is skipped when the form reports
                    // Maximized, and a missing user32 entry point is ignored.
                    if (base.WindowState != FormWindowState.Maximized)
                    {
                        this.isintltle = true;
                        try
                        {
                            PictureForm1.ReleaseCapture();
                            PictureForm1.SendMessage(base.Handle, WM_SYSCOMMAND, 61458, 0);
                        }
                        catch (EntryPointNotFoundException) { }
                    }
                }
            }
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
            this.ispanel1mousedown = false;
            base.Cursor = Cursors.Arrow;
            this.direction = PictureForm1.MouseDirection.None;
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            // Same hit test as the toolbar but with 5-pixel top corners and a top band; istop is
            // set so ResizeWindow resolves Declining to a top corner.
            if (!this.isMouseDown)
            {
                this.istop = true;
                if (e.Location.X >= this.Panel1.Width - 5 && e.Location.Y < 5)
                {
                    base.Cursor = Cursors.SizeNESW;
                    this.direction = PictureForm1.MouseDirection.Declining;
                }
                else if (e.Location.X <= 5 && e.Location.Y < 5)
                {
                    base.Cursor = Cursors.SizeNWSE;
                    this.direction = PictureForm1.MouseDirection.Declining;
                }
                else if (e.Location.X >= this.Panel1.Width - 5)
                {
                    base.Cursor = Cursors.SizeWE;
                    this.direction = PictureForm1.MouseDirection.Herizontal;
                }
                else if (e.Location.X <= 5)
                {
                    base.Cursor = Cursors.SizeWE;
                    this.direction = PictureForm1.MouseDirection.Left;
                }
                else if (e.Location.Y <= 5)
                {
                    base.Cursor = Cursors.SizeNS;
                    this.direction = PictureForm1.MouseDirection.Top;
                }
                else
                {
                    base.Cursor = Cursors.Arrow;
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                this.ResizeWindow();
            }
        }

        private void panel1_MouseEnter(object sender, EventArgs e)
        {
            // Shows the chrome and flags the cursor as over it, which blocks any countdown that is
            // already running.
            this.showtitle(e);
            this.isintltle = true;
        }

        public void titleUnshowUI()
        {
            // Hides both bars and their buttons unless the cursor is back on the chrome. It is
            // called through Invoke by countdown threads and directly by the wheel handler; the
            // static mutex keeps those calls from interleaving.
            m_Mutexddispear.WaitOne();
            if (!this.isintltle)
            {
                this.labelpicname.Visible = false;
                this.dorderixButtonClose.Visible = false;
                this.dorderixButton_max.Visible = false;
                this.dorderixButton_min.Visible = false;
                this.buttonShowpic.Visible = false;
                this.buttonLast.Visible = false;
                this.buttonNext.Visible = false;
                this.buttondownload.Visible = false;
                this.buttondelete.Visible = false;
                this.Panel1.BackgroundImage = null;
                this.panel3.BackgroundImage = null;
                this.Panel1.Visible = false;
                this.panel3.Visible = false;
            }
            m_Mutexddispear.ReleaseMutex();
        }

        public void threaddispoint()
        {
            // Waits 3 seconds, then runs titleUnshowUI on the UI thread through Invoke.
            // Exceptions, such as Invoke on a form that has closed, are swallowed. Countdowns may
            // overlap, and each one hides only if isintltle is false when it ends.
            try
            {
                Thread.Sleep(3000);
                this.titleUI = new PictureForm1.InitMainUI(this.titleUnshowUI);
                base.Invoke(this.titleUI);
            }
            catch
            {
            }
        }

        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the cursor moves onto a child button. Checking the cursor
            // against the bar's screen rectangle ignores that case, so the countdown starts only
            // when the cursor really leaves the bar.
            Point position = Cursor.Position;
            Point p = base.PointToScreen(this.Panel1.Location);
            Rectangle rect = new Rectangle(p.X, p.Y, this.Panel1.Width, this.Panel1.Height);
            if (!rect.Contains(position))
            {
                this.isintltle = false;
                this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
                this.dispearthread.IsBackground = true;
                this.dispearthread.Start();
                // A negative panel2 offset means the picture is zoomed and can be dragged, which
                // the hand cursor shows.
                if (this.panel2.Location.X < 0 || this.panel2.Location.Y < 0)
                {
                    base.Cursor = Cursors.Hand;
                }
                else
                {
                    base.Cursor = Cursors.Default;
                }
            }
        }

        private void panel3_MouseLeave(object sender, EventArgs e)
        {
            // Same leave logic as the title bar, applied to the toolbar.
            Point position = Cursor.Position;
            Point p = base.PointToScreen(this.panel3.Location);
            Rectangle rect = new Rectangle(p.X, p.Y, this.panel3.Width, this.panel3.Height);
            if (!rect.Contains(position))
            {
                this.isintltle = false;
                this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
                this.dispearthread.IsBackground = true;
                this.dispearthread.Start();
                if (this.panel2.Location.X < 0 || this.panel2.Location.Y < 0)
                {
                    base.Cursor = Cursors.Hand;
                }
                else
                {
                    base.Cursor = Cursors.Default;
                }
            }
        }

        private void buttonShowpic_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal artwork and colour and starts a hide countdown without the
            // rectangle check the bars use.
            this.isintltle = false;
            this.buttonShowpic.ForeColor = Color.White;
            if (LanguageResx.m_curLan == LanguageResx.Language.EN)
            {
                this.buttonShowpic.Size = new Size(141, 27);
                this.buttonShowpic.BackgroundImage = Resources.showpicennormal;
            }
            else
            {
                this.buttonShowpic.Size = new Size(73, 27);
                this.buttonShowpic.BackgroundImage = Resources.sourcepic;
            }
            this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
            this.dispearthread.IsBackground = true;
            this.dispearthread.Start();
            if (this.panel2.Location.X < 0 || this.panel2.Location.Y < 0)
            {
                base.Cursor = Cursors.Hand;
                return;
            }
            base.Cursor = Cursors.Default;
        }
        #endregion
        #region 缩略图加载
        public void Highthumbnailthread()
        {
            // Every 10 ms, queues the current picture first and then its neighbours alternating
            // outward; for index 5 the order is 5, 6, 4, 7, 3, 8, 2. index is read once per pass,
            // so navigating mid-pass does not mix two centres. AddHighfile skips pictures that are
            // cached or queued, so repeated passes do little once the window is covered.
            while (this.runstaus)
            {
                int pos = this.index;

                AddHighfile(pos);

                for (int i = 1; i <= this.PreNums; i++)
                {
                    if (pos + i < this.filesnums)
                    {
                        AddHighfile(pos + i);
                    }
                    if (pos - i >= 0)
                    {
                        AddHighfile(pos - i);
                    }
                }

                Thread.Sleep(10);
            }
        }

        public int AddHighfile(int filepos)
        {
            // Returns the new task id, or 0 when the position is out of range, the name is
            // unknown, the thumbnail is cached or already queued, or any exception occurs. A file
            // that is not a RemoteFile becomes null after the cast, and AddHighthumbnail returns 0
            // for it.
            int nTaskID = 0;
            try
            {
                if (filepos >= 0)
                {
                    if (filepos < this.thisPicFile.Count)
                    {
                        string strName = this.thisPicFile[filepos];
                        if (!string.IsNullOrEmpty(strName) && this.thisPicFileDiy.ContainsKey(strName))
                        {
                            baseFile basefile = this.thisPicFileDiy[strName];
                            string strThumbPath = PictureForm1.m_strCachePath + @"\" + basefile.FileName() + "HighTh" + basefile.ModifyTime();
                            if (!File.Exists(strThumbPath) && !PictureForm1.m_HighThumbMap.ContainsKey(strThumbPath))
                            {
                                nTaskID = this.AddHighthumbnail(basefile as RemoteFile);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return nTaskID;
        }

        public int AddSourcefile(int filepos)
        {
            // Queues the original of the picture at filepos and returns the task id, or 0 as in
            // AddHighfile.
            int nTaskID = 0;
            try
            {
                if (filepos >= 0)
                {
                    if (filepos < this.thisPicFile.Count)
                    {
                        string strName = this.thisPicFile[filepos];
                        if (!string.IsNullOrEmpty(strName) && this.thisPicFileDiy.ContainsKey(strName))
                        {
                            baseFile basefile = this.thisPicFileDiy[strName];
                            // The flag makes AddHighthumbnail build the "yuantu" path instead of
                            // "HighTh". It stays set on the shared baseFile, so later calls for
                            // this file also target the original.
                            basefile.setthumbdown(true);
                            string strSourcePath = PictureForm1.m_strCachePath + @"\" + basefile.FileName() + "yuantu" + basefile.ModifyTime();
                            if (!File.Exists(strSourcePath) && !PictureForm1.m_HighThumbMap.ContainsKey(strSourcePath))
                            {
                                nTaskID = this.AddHighthumbnail(basefile as RemoteFile);

                                // Only the first nonzero id per original is kept, letting
                                // downloadpic find the task again when a second request returns 0.
                                if (!m_SourceID.ContainsKey(strSourcePath))
                                {
                                    if (nTaskID != 0)
                                    {
                                        m_SourceID.Add(strSourcePath, nTaskID);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return nTaskID;
        }

        public string Getfilename(string devpath)
        {
            // Returns the last "%2f" segment of a device path, or "" for null, empty or
            // separator-free input. For example "root%2fusb_1%2fa.jpg" gives "a.jpg".
            string result = "";
            if (string.IsNullOrEmpty(devpath))
            {
                return result;
            }
            string[] arrPathParts = devpath.Split(new string[]
            {
                "%2f"
            }, StringSplitOptions.None);
            if (arrPathParts.Length > 1 && arrPathParts[arrPathParts.Length - 1] != null)
            {
                result = arrPathParts[arrPathParts.Length - 1];
            }
            return result;
        }

        public int AddHighthumbnail(RemoteFile file)
        {
            // The file's thumbdown flag chooses the target, "yuantu" for originals and "HighTh"
            // otherwise. Everything runs under m_HighlockList so the two static collections change
            // together. An unqueued path is created as a ThumbFile and handed to FileTransmit; a
            // nonzero id means it was accepted and the path is recorded. A queued path is dropped
            // once its task reports TRANS_DONE while the file is still missing, so the next call
            // can queue it again.
            int taskid = 0;
            if (file == null) {
                return taskid;
            }
            string strLocalPath = "";
            if (!file.getthumbdown()) {
                strLocalPath = PictureForm1.m_strCachePath + @"\" + file.FileName() + "HighTh" + file.ModifyTime();
            }
            else {
                strLocalPath = PictureForm1.m_strCachePath + @"\" + file.FileName() + "yuantu" + file.ModifyTime();
            }
            lock (PictureForm1.m_HighlockList) {
                if (!PictureForm1.m_HighThumbMap.ContainsKey(strLocalPath)) {
                    int returnValue;
                    string remotepath = file.FileFullPath();
                    // A bare file name is prefixed with the current directory. For example "a.jpg"
                    // in "root%2fpics" becomes "root%2fpics%2fa.jpg".
                    if (!file.FileFullPath().Contains("%2f"))
                    {
                        string strCurDir = DataInfoManager.GetCurrentPath();
                        string currentpath = strCurDir + "%2f" + file.FileFullPath();
                        remotepath = currentpath;
                    }
                    ThumbFile thumbfile = FileFactory.Instance().CreateThumbFile(strLocalPath, remotepath);
                    thumbfile.setthumbdown(file.getthumbdown());
                    returnValue = FileTransmit.AddHighThumbnailTask(thumbfile);
                    if (returnValue != 0)
                    {
                        // Monitor locks are re-entrant, so taking m_HighlockList again on the same
                        // thread does not block.
                        lock (PictureForm1.m_HighlockList) {
                            PictureForm1.m_listHighThumbFile.Add(strLocalPath);
                            PictureForm1.m_HighThumbMap.Add(strLocalPath, thumbfile);
                        }
                    }
                    taskid = returnValue;
                    return taskid;
                }
                if (!File.Exists(strLocalPath)) {
                    if (PictureForm1.m_HighThumbMap.ContainsKey(strLocalPath)) {
                        if (PictureForm1.m_HighThumbMap[strLocalPath].GetFileStatus() == FileStatus.TRANS_DONE) {
                            PictureForm1.m_listHighThumbFile.Remove(strLocalPath);
                            PictureForm1.m_HighThumbMap.Remove(strLocalPath);
                        }
                    }
                }
            }
            return taskid;
        }

        public void PicdownloadmanageTask()
        {
            // Drives the transfer queue every 10 ms while the form is open; while the account is
            // not logged in, queued tasks are left untouched.
            while (this.runstaus)
            {
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    FileTransmit.HighThumbnailTaskManage();
                }
                Thread.Sleep(10);
            }
        }

        public void HighThread()
        {
            // Both threads are background threads, so they do not keep the process alive, and both
            // stop once runstaus is false.
            Thread threadManage = new Thread(new ThreadStart(this.PicdownloadmanageTask));
            threadManage.IsBackground = true;
            threadManage.Start();
            Thread threadPreload = new Thread(new ThreadStart(this.Highthumbnailthread));
            threadPreload.IsBackground = true;
            threadPreload.Start();
        }
        #endregion

        #region  图片显示处理
        //图片Show的计时器
        private void Showtimer_Tick(object sender, EventArgs e)
        {
            // Runs only when both cache paths are set. The original is preferred, then the
            // thumbnail, then a device thumbnail; with none, a loading image is shown until the
            // 50-tick limit. The device path is worked out first but used only when the other two
            // are missing.
            if (!string.IsNullOrEmpty(this.currentloacalpath) && !string.IsNullOrEmpty(this.sourcepicpath))
            {
                string strDevicePath = this.isoutsidedevice();
                if (File.Exists(this.sourcepicpath))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始显示原图" + this.sourcepicpath, false, "business");
                    Stream stream = null;
                    this.label1.Visible = false;
                    this.panel2.Refresh();
                    string strShowPath = this.sourcepicpath;
                    try
                    {
                        // An ".ico" original is converted once to a PNG beside it, and the PNG is
                        // shown on this tick and reused later. The marker and time come after the
                        // extension, so Replace changes the middle of the name: "x.icoyuantu123"
                        // becomes "x.pngyuantu123".
                        if (this.sourcepicpath.Contains(".ico"))
                        {
                            string strPngPath = this.sourcepicpath.Replace(".ico", ".png");
                            if (File.Exists(strPngPath))
                            {
                                strShowPath = strPngPath;
                            }
                            else
                            {
                                this.changpng(this.sourcepicpath, strPngPath);
                                strShowPath = strPngPath;
                            }
                        }
                        else if (this.sourcepicpath.Contains(".heic"))
                        {
                            string strJpgPath = this.sourcepicpath.Replace(".heic", ".jpg");
                            if (File.Exists(strJpgPath))
                            {
                                strShowPath = strJpgPath;
                            }
                            else
                            {
                                this.changeheic(this.sourcepicpath, strJpgPath);
                                return;
                            }
                        }
                        // WinApi.changedegree is applied to the file before it is opened.
                        WinApi.changedegree(strShowPath);
                        stream = File.Open(strShowPath, FileMode.Open);
                        Image image = Image.FromStream(stream);
                        stream.Close();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始显示原图11" + this.sourcepicpath, false, "business");
                        this.picrealwidth = image.Width;
                        this.picrealheight = image.Height;
                        // Centres panel2, which resets any pan. At the window's size this gives
                        // (0, 0); a 2018 by 1280 panel2 in a 1009 by 640 window gives (-504,
                        // -320).
                        this.panel2.Location = new Point((this.Width - this.panel2.Width) / 2, (this.Height - this.panel2.Height) / 2);
                        
                        // A picture under 200 pixels wide in an unzoomed panel2 is shown centred
                        // at native size; anything else is scaled to fit.
                        if (this.picrealwidth < 200 && this.panel2.Location.X >= 0 && this.panel2.Location.Y >= 0)
                        {
                            this.panel2.BackgroundImageLayout = ImageLayout.Center;
                        }
                        else
                        {
                            this.panel2.BackgroundImageLayout = ImageLayout.Zoom;
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始显示原图12" + this.sourcepicpath, false, "business");
                        this.panel2.BackgroundImage = image;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始显示原图13" + this.sourcepicpath, false, "business");

                        this.buttonShowpic.Visible = false;
                        this.issource = true;
                        this.getpictimes = 0;
                        this.pictureBox1.Visible = false;
                        this.buttondownload.Enabled = true;
                        if (this.isondownbutton)
                        {
                            this.buttondownload.BackgroundImage = Resources.downloadhover;
                        }
                        else
                        {
                            this.buttondownload.BackgroundImage = Resources.downloadnormal;
                        }
                        // Once shown, the original is no longer in flight, so its entry leaves the
                        // download map.
                        if (PictureForm1.m_HighThumbMap.ContainsKey(this.sourcepicpath))
                        {
                            this.deletelist(this.sourcepicpath);
                        }

                        this.Showtimer.Enabled = false;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "原图显示成功" + this.sourcepicpath, false, "business");
                    }
                    catch (Exception ex)
                    {
                        // GDI+ reports unreadable image data as an invalid-parameter
                        // ArgumentException, whose text may be localized. That case counts as a
                        // corrupt download: the file is deleted and forgotten, the failure icon
                        // shows, download is disabled, polling stops, and failedpic records the
                        // path once.
                        if (ex.ToString().Contains("参数") || ex.ToString().Contains("Param"))
                        {
                            this.issource = false;
                            this.buttonShowpic.Text = LanguageResx.GetLanResx("picturescansourceAf");
                            this.label1.Visible = false;
                            this.pictureBox1.Visible = true;
                            if (stream != null)
                            {
                                stream.Close();
                            }
                            try
                            {
                                File.Delete(this.sourcepicpath);
                                this.deletelist(this.sourcepicpath);
                            }
                            catch { }
                            this.buttondownload.Enabled = false;
                            this.buttondownload.BackgroundImage = Resources.downloadnouse;
                            this.Showtimer.Enabled = false;
                            if (!DataInfoManager.failedpic.ContainsKey(this.sourcepicpath))
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "原图图片失败" + this.sourcepicpath, true, "business");
                                DataInfoManager.failedpic.Add(this.sourcepicpath, this.picname);
                            }
                            else
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "原图显示失败" + this.sourcepicpath, false, "business");
                            }

                        }
                        else
                        {
                            // Any other error only closes the stream and logs; the timer keeps
                            // running, so the next tick tries again.
                            if (stream != null)
                            {
                                stream.Close();
                            }
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "原图显示失败111" + this.sourcepicpath + "  " + ex.ToString(), false, "business");
                        }
                    }
                }
                else
                {
                    // The thumbnail is an interim image. The timer stays enabled so the original
                    // replaces it when it arrives, and issource is false so the show-original
                    // button can reappear.
                    if (File.Exists(this.currentloacalpath))
                    {
                        Stream streamThumb = null;
                        try
                        {
                            streamThumb = File.Open(this.currentloacalpath, FileMode.Open);
                            Image imageThumb = Image.FromStream(streamThumb);
                            streamThumb.Close();
                            this.picrealwidth = imageThumb.Width;
                            this.picrealheight = imageThumb.Height;
                            this.panel2.Location = new Point((this.Width - this.panel2.Width) / 2, (this.Height - this.panel2.Height) / 2);
                            if (this.picrealwidth < 200 && this.panel2.Location.X >= 0 && this.panel2.Location.Y >= 0)
                            {
                                this.panel2.BackgroundImageLayout = ImageLayout.Center;
                            }
                            else
                            {
                                this.panel2.BackgroundImageLayout = ImageLayout.Zoom;
                            }
                            this.pictureBox1.Visible = false;
                            // The previous background is disposed only when it is a different
                            // object from the new one.
                            Image oldimage = this.panel2.BackgroundImage;
                            this.panel2.BackgroundImage = imageThumb;
                            if (oldimage != null && oldimage != imageThumb)
                            {
                                oldimage.Dispose();
                            }
                            this.label1.Visible = false;
                            this.issource = false;
                            this.getpictimes = 0;
                            this.buttondownload.Enabled = true;
                            if (this.isondownbutton)
                            {
                                this.buttondownload.BackgroundImage = Resources.downloadhover;
                            }
                            else
                            {
                                this.buttondownload.BackgroundImage = Resources.downloadnormal;
                            }
                            if (PictureForm1.m_HighThumbMap.ContainsKey(this.currentloacalpath))
                            {
                                this.deletelist(this.currentloacalpath);
                            }
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缩略图显示成功" + this.currentloacalpath, false, "business");
                        }
                        catch (Exception)
                        {
                            // An unreadable thumbnail is cleared and the loading image shown. The
                            // original is queued instead, and the bad thumbnail is deleted and
                            // forgotten so it can be queued again.
                            this.issource = false;
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缩略图显示失败" + this.currentloacalpath, false, "business");
                            this.panel2.BackgroundImage = null;
                            this.label1.Visible = true;
                            this.AddSourcefile(this.index);
                            if (streamThumb != null)
                            {
                                streamThumb.Close();
                            }
                            try
                            {
                                File.Delete(this.currentloacalpath);
                                this.deletelist(this.currentloacalpath);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // strDevicePath is empty unless the picture lies on a "usb_" or "sd_"
                        // device (see isoutsidedevice).
                        if (!string.IsNullOrEmpty(strDevicePath) && File.Exists(strDevicePath))
                        {
                            // A device thumbnail counts as final: the timer stops and the method
                            // returns before the empty-tick counter is touched.
                            Stream streamDevice = null;
                            try
                            {
                                streamDevice = File.Open(strDevicePath, FileMode.Open);
                                Image imageDevice = Image.FromStream(streamDevice);
                                streamDevice.Close();
                                this.picrealwidth = imageDevice.Width;
                                this.picrealheight = imageDevice.Height;
                                this.panel2.Location = new Point((this.Width - this.panel2.Width) / 2, (this.Height - this.panel2.Height) / 2);
                                if (this.picrealwidth < 200 && this.panel2.Location.X >= 0 && this.panel2.Location.Y >= 0)
                                {
                                    this.panel2.BackgroundImageLayout = ImageLayout.Center;
                                }
                                else
                                {
                                    this.panel2.BackgroundImageLayout = ImageLayout.Zoom;
                                }
                                this.pictureBox1.Visible = false;
                                this.panel2.BackgroundImage = imageDevice;
                                this.label1.Visible = false;
                                this.buttonShowpic.Visible = false;
                                this.issource = true;
                                this.getpictimes = 0;
                                this.buttondownload.Enabled = true;
                                if (this.isondownbutton)
                                {
                                    this.buttondownload.BackgroundImage = Resources.downloadhover;
                                }
                                else
                                {
                                    this.buttondownload.BackgroundImage = Resources.downloadnormal;
                                }
                                this.Showtimer.Enabled = false;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "外接设备缩略图显示成功" + strDevicePath, false, "business");
                            }
                            catch (Exception)
                            {
                                this.issource = false;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "外接设备缩略图显示失败" + strDevicePath, false, "business");
                                this.panel2.BackgroundImage = null;
                                this.label1.Visible = true;
                                if (streamDevice != null)
                                {
                                    streamDevice.Close();
                                }
                            }
                            return;
                        }
                        // Nothing is available yet. Showtimer's interval is left at the Windows
                        // Forms default of 100 ms, so 50 ticks is about 5 seconds before the
                        // failure icon.
                        this.issource = false;
                        this.panel2.BackgroundImage = null;
                        this.label1.Visible = true;
                        this.getpictimes++;
                        if (this.getpictimes >= 50)
                        {
                            this.label1.Visible = false;
                            this.pictureBox1.Visible = true;
                            this.Showtimer.Enabled = false;
                            this.buttondownload.Enabled = false;
                            this.buttondownload.BackgroundImage = Resources.downloadnouse;

                            // On giving up, any queued original is forgotten and queued again, so
                            // a later view of this picture can find it.
                            if (PictureForm1.m_HighThumbMap.ContainsKey(this.sourcepicpath))
                            {
                                this.deletelist(this.sourcepicpath);
                            }
                            AddSourcefile(this.index);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "5S后仍然没有原图或者缩略图" + this.sourcepicpath, false, "business");
                        }
                    }
                }
            }
        }
        //获取图片某些参数，画框用的
        public int Getimagesizechangetype(ref int width, ref int height, ref int picwidth, ref int picheight)
        {
            // Works out how Zoom layout fits the picture into panel2: the side with the larger
            // scale ratio fills the panel. It returns 1 when width-limited (bars above and below)
            // and 0 when height-limited (bars at the sides). width and height receive the total
            // bar size; picwidth and picheight receive the drawn size. For a 4000 by 3000 picture
            // in 1009 by 640, the ratios are 3.96 and 4.69, so it returns 0 with picwidth 853 and
            // width 156. With both real sizes 0 the integer division throws, which is caught,
            // leaving the refs unchanged.
            int result = 0;
            try
            {
                int nRealWidth = this.picrealwidth;
                int nRealHeight = this.picrealheight;
                double dWidthRatio = (double)nRealWidth / (double)this.panel2.Width;
                double dHeightRatio = (double)nRealHeight / (double)this.panel2.Height;
                if (dWidthRatio > dHeightRatio)
                {
                    result = 1;
                    height = this.panel2.Height - this.panel2.Width * nRealHeight / nRealWidth;
                    width = 0;
                    picwidth = this.panel2.Width;
                    picheight = this.panel2.Width * nRealHeight / nRealWidth;
                }
                else
                {
                    result = 0;
                    width = this.panel2.Width - this.panel2.Height * nRealWidth / nRealHeight;
                    height = 0;
                    picwidth = this.panel2.Height * nRealWidth / nRealHeight;
                    picheight = this.panel2.Height;
                }
            }
            catch
            {
            }
            return result;
        }

        //panel2的鼠标滚轮事件
        private void panel2_MouseWheel(object sender, MouseEventArgs e)
        {
            // Works only when a picture is shown. Polling stops, so an image arriving later does
            // not replace the zoomed one until navigation restarts it, and the chrome is hidden at
            // once.
            if (this.panel2.BackgroundImage != null)
            {
                this.Showtimer.Enabled = false;
                this.titleUnshowUI();
                // Pictures narrower than a fifth of the window are zoomed by redrawing them at num
                // times their size, not by growing panel2. Each step reloads the file so scaling
                // starts from the stored pixels. For example, a 100-pixel picture at num 3 becomes
                // a 300-pixel bitmap.
                if (picrealwidth < this.Width / 5)
                {
                    string lastPath = "";
                    // Without ".ico" in the path, Replace returns it unchanged, so an existing
                    // original is used; otherwise the thumbnail is used.
                    if (File.Exists(sourcepicpath.Replace(".ico", ".png")))
                    {
                        lastPath = sourcepicpath.Replace(".ico", ".png");
                    }
                    else
                    {
                        lastPath = currentloacalpath;
                    }

                    Stream stream = null;
                    try
                    {
                        // The limit is checked before changing num, so the factor stops at 6 when
                        // zooming in and at 0 when zooming out.
                        if ((num > 5 && e.Delta > 0) || (num < 1 && e.Delta < 0))
                        {
                            return;
                        }
                        stream = File.Open(lastPath, FileMode.Open);
                        Image image = Image.FromStream(stream);
                        stream.Close();
                        picrealwidth = image.Width;
                        picrealheight = image.Height;
                        if (e.Delta > 0)
                        {
                            num++;
                        }
                        else
                        {
                            num--;
                        }
                        Image bit = this.getnew(image, (double)num);
                        this.panel2.BackgroundImage = bit;
                    }
                    catch
                    {
                    }

                }
                else
                {
                    // Larger pictures zoom by resizing panel2. The shorter side changes by Delta
                    // and the longer side by Delta times the aspect ratio. Zooming in is allowed
                    // until panel2 reaches 5 times the window in either dimension. Zooming out is
                    // allowed only while panel2 overflows the window on both axes, and it is then
                    // clamped to the window size.
                    double dAspect = 1.0;
                    this.panelshow(false);
                    if (((this.panel2.Location.X < 0 || this.panel2.Width > this.Width) && (this.panel2.Location.Y < 0 || this.panel2.Height > this.Height) || e.Delta >= 0) && !((this.panel2.Width >= 5 * this.Width || this.panel2.Height >= 5 * this.Height) && e.Delta > 0))
                    {
                        if (this.panel2.Width > this.panel2.Height)
                        {
                            // For a 1009 by 640 panel and Delta 120, the aspect is 1.577, so width
                            // grows by 189 to 1198 and height by 120 to 760.
                            dAspect = (double)this.panel2.Width / (double)this.panel2.Height;
                            this.panel2.Width += (int)((double)e.Delta * dAspect);
                            this.panel2.Height += e.Delta;
                        }
                        else
                        {
                            dAspect = (double)this.panel2.Height / (double)this.panel2.Width;
                            this.panel2.Height += (int)((double)e.Delta * dAspect);
                            this.panel2.Width += e.Delta;
                        }
                        if (e.Delta < 0)
                        {
                            if (this.panel2.Width < this.Width)
                            {
                                this.panel2.Width = this.Width;
                            }
                            if (this.panel2.Height < this.Height)
                            {
                                this.panel2.Height = this.Height;
                            }
                        }
                        // Zoom recentres panel2 and drops any pan; the example above lands at
                        // (-94, -60).
                        this.panel2.Location = new Point((this.Width - this.panel2.Width) / 2, (this.Height - this.panel2.Height) / 2);
                        if (this.panel2.Location.X < 0 || this.panel2.Location.Y < 0)
                        {
                            base.Cursor = Cursors.Hand;
                        }
                        else
                        {
                            base.Cursor = Cursors.Default;
                        }
                        this.changpanelposition();
                    }
                }
            }
        }

        #endregion

        public void changpanelposition() //改变Panle1和Panle3的大小
        {
            // The overlays are children of panel2, so placing them at minus panel2's offset keeps
            // them fixed in window coordinates. With panel2 at (-94, -60), Panel1 sits at (94, 60)
            // inside panel2, which is the window's top-left. The toolbar sits one window height
            // minus 60 below it, the 10-pixel side strips fill the gap between the bars, and the
            // loading, failure and show-original controls are centred in the visible area.
            this.Panel1.Size = new Size(this.Width, 100);
            this.Panel1.Location = new Point(0 - this.panel2.Location.X, 0 - this.panel2.Location.Y);
            this.panel3.Size = new Size(this.Width, 60);
            this.panel3.Location = new Point(0 - this.panel2.Location.X, this.Panel1.Location.Y + this.Height - this.panel3.Height);

            this.mypanel2.Size =new Size( 10,this.Height - this.Panel1.Height- this.panel3.Height);
            mypanel2.Location=new Point(0 - this.panel2.Location.X, 0 - this.panel2.Location.Y+this.Panel1.Height);
            this.mypanel1.Size =new Size( 10,this.Height- this.Panel1.Height- this.panel3.Height);
            mypanel1.Location=new Point( 0 - this.panel2.Location.X+(this.Width-10), 0 - this.panel2.Location.Y+this.Panel1.Height);

            this.buttonShowpic.Location = new Point(this.panel3.Location.X + (this.panel3.Width - this.buttonShowpic.Width) / 2, this.Panel1.Location.Y + this.Height - this.panel3.Height - this.buttonShowpic.Height);
            this.label1.Location = new Point(this.panel3.Location.X + (this.panel3.Width - this.label1.Width) / 2, this.Panel1.Location.Y + (this.panel3.Location.Y - this.Panel1.Location.Y - this.label1.Height) / 2);
            this.pictureBox1.Location = new Point(this.panel3.Location.X + (this.panel3.Width - this.pictureBox1.Width) / 2, this.Panel1.Location.Y + (this.panel3.Location.Y - this.Panel1.Location.Y - this.pictureBox1.Height) / 2);
            // timer1 runs this every 10 ms, so the title is measured and shortened on every tick.
            this.labelpicname.Width = this.dorderixButton_min.Location.X - 48 - this.labelpicname.Location.X;
            Font titlefont = new Font("微软雅黑", 13f, FontStyle.Bold);
            string strTitle = this.changsinglestring(this.picname.Replace("%25", "%"), titlefont, this.labelpicname.Width);
            titlefont.Dispose();
            this.labelpicname.Text = strTitle;
        }

        public void panelshow(bool status)
        {
            // Toggles both bars and both side strips together.
            this.Panel1.Visible = status;
            this.panel3.Visible = status;
            this.mypanel1.Visible = status;
            this.mypanel2.Visible = status;
        }

        //panel2的几个事件
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a pan at the current screen cursor position. The focus goes to panel2 so it
            // keeps receiving wheel events.
            if (e.Button == MouseButtons.Left)
            {
                this.mouseDownPoint.X = Cursor.Position.X;
                this.mouseDownPoint.Y = Cursor.Position.Y;
                this.isMove = true;
                this.panel2.Focus();
            }
        }

        public Image pictureProcess(Image sourceImage, int targetWidth, int targetHeight)
        {
            // Draws sourceImage centred on a white canvas of the target size, keeping its aspect
            // ratio and never enlarging it. Only a side that exceeds the target is shrunk; when
            // both exceed, the width is fitted first and the height refitted if it still
            // overflows. For example, 2000 by 1000 into 800 by 600 gives 800 by 400 drawn at (0,
            // 100). The source image is disposed on success, and null is returned on any
            // exception.
            Image result;
            try
            {
                Bitmap bitmap = new Bitmap(targetWidth, targetHeight);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.Clear(Color.White);
                int nDrawWidth;
                int nDrawHeight;
                if (sourceImage.Width > targetWidth && sourceImage.Height <= targetHeight)
                {
                    nDrawWidth = targetWidth;
                    nDrawHeight = nDrawWidth * sourceImage.Height / sourceImage.Width;
                }
                else
                {
                    if (sourceImage.Width <= targetWidth && sourceImage.Height > targetHeight)
                    {
                        nDrawHeight = targetHeight;
                        nDrawWidth = nDrawHeight * sourceImage.Width / sourceImage.Height;
                    }
                    else
                    {
                        if (sourceImage.Width <= targetWidth && sourceImage.Height <= targetHeight)
                        {
                            nDrawWidth = sourceImage.Width;
                            nDrawHeight = sourceImage.Height;
                        }
                        else
                        {
                            nDrawWidth = targetWidth;
                            nDrawHeight = nDrawWidth * sourceImage.Height / sourceImage.Width;
                            if (nDrawHeight > targetHeight)
                            {
                                nDrawHeight = targetHeight;
                                nDrawWidth = nDrawHeight * sourceImage.Width / sourceImage.Height;
                            }
                        }
                    }
                }
                graphics.DrawImage(sourceImage, (targetWidth - nDrawWidth) / 2, (targetHeight - nDrawHeight) / 2, nDrawWidth, nDrawHeight);

                sourceImage.Dispose();
                result = bitmap;
                return result;
            }
            catch (Exception)
            {
            }
            result = null;
            return result;
        }

        private void panel2_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button ends a pan, but any release ends an edge drag.
            if (e.Button == MouseButtons.Left)
            {
                this.isMove = false;
            }
            this.isMouseDown = false;
        }

        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
            // Panning has three cases by panel2's offset: both axes overflow, only the horizontal
            // one, or only the vertical one. If both offsets are positive, the picture does not
            // move.
            this.panel2.Focus();
            if (this.isMove)
            {
                int nBarWidth = 0;
                int nBarHeight = 0;
                int nPicWidth = 0;
                int nPicHeight = 0;
                // The bar sizes and drawn size come from the Zoom layout and limit how far the
                // picture's own edges may move.
                this.Getimagesizechangetype(ref nBarWidth, ref nBarHeight, ref nPicWidth, ref nPicHeight);
                if (this.panel2.Location.X <= 0 && this.panel2.Location.Y <= 0)
                {
                    int nDeltaX = Cursor.Position.X - this.mouseDownPoint.X;
                    int nDeltaY = Cursor.Position.Y - this.mouseDownPoint.Y;
                    // When the zoomed picture has bars at its sides (nBarWidth > 0), half of
                    // nBarWidth is the gap left of the picture. These checks stop the picture's
                    // edges from being pulled inside the window.
                    if (nBarWidth > 0)
                    {
                        if (this.panel2.Location.X + nBarWidth / 2 > 0 && nDeltaX > 0)
                        {
                            nDeltaX = 0;
                        }
                        if (this.panel2.Location.X + nBarWidth / 2 + nPicWidth <= this.Width && nDeltaX < 0)
                        {
                            nDeltaX = 0;
                        }
                    }
                    if (nBarHeight > 0)
                    {
                        if (this.panel2.Location.Y + nBarHeight / 2 > 0 && nDeltaY > 0)
                        {
                            nDeltaY = 0;
                        }
                        if (this.panel2.Location.Y + nBarHeight / 2 + nPicHeight <= this.Height && nDeltaY < 0)
                        {
                            nDeltaY = 0;
                        }
                    }
                    // panel2 must keep covering the window: offsets above 0 clamp to 0, and a gap
                    // at the right or bottom, measured at the current position, pins that edge to
                    // the window.
                    int nNewX = this.panel2.Location.X + nDeltaX;
                    int nNewY = this.panel2.Location.Y + nDeltaY;
                    if (nNewX >= 0)
                    {
                        nNewX = 0;
                    }
                    if (nNewY >= 0)
                    {
                        nNewY = 0;
                    }
                    int nGapBottom = this.Height - (this.panel2.Height + this.panel2.Location.Y);
                    int nGapRight = this.Width - (this.panel2.Width + this.panel2.Location.X);
                    if (nGapBottom > 0)
                    {
                        nNewY = this.Height - this.panel2.Height;
                    }
                    if (nGapRight > 0)
                    {
                        nNewX = this.Width - this.panel2.Width;
                    }
                    // A leftward drag stops once the picture's right edge meets the window's right
                    // edge. For a 4000 by 3000 picture in a 2018 by 1280 panel2 inside a 1009-wide
                    // window, the bar is 312 and the drawn width 1706, so X cannot go below 1009 -
                    // (156 + 1706) = -853.
                    if (nDeltaX < 0)
                    {
                        int nMinX = this.Width - (nBarWidth / 2 + nPicWidth);
                        if (nNewX < nMinX)
                        {
                            nNewX = nMinX;
                        }
                    }
                    // A rightward drag caps X at -nBarWidth/2, so the picture's left edge stops at
                    // the window's left edge. With nBarWidth = 156, X is capped at -78.
                    if (nDeltaX > 0)
                    {
                        int nMaxX = -nBarWidth / 2;
                        if (nNewX > nMaxX)
                        {
                            nNewX = nMaxX;
                        }
                    }
                    // The vertical limits mirror the horizontal ones, using the top and bottom
                    // bars.
                    if (nDeltaY < 0)
                    {
                        int nMinY = this.Height - (nBarHeight / 2 + nPicHeight);
                        if (nNewY < nMinY)
                        {
                            nNewY = nMinY;
                        }
                    }
                    if (nDeltaY > 0)
                    {
                        int nMaxY = -nBarHeight / 2;
                        if (nNewY > nMaxY)
                        {
                            nNewY = nMaxY;
                        }
                    }
                    this.panel2.Location = new Point(nNewX, nNewY);
                    this.mouseDownPoint.X = Cursor.Position.X;
                    this.mouseDownPoint.Y = Cursor.Position.Y;
                }
                else if (this.panel2.Location.X <= 0 && this.panel2.Location.Y > 0)
                {
                    int nDeltaX = Cursor.Position.X - this.mouseDownPoint.X;
                    int nNewX = this.panel2.Location.X + nDeltaX;
                    int nNewY = this.panel2.Location.Y;
                    if (nNewX >= 0)
                    {
                        nNewX = 0;
                    }
                    int nGapRight = this.Width - (this.panel2.Width + this.panel2.Location.X);
                    if (nGapRight > 0)
                    {
                        nNewX = this.Width - this.panel2.Width;
                    }
                    this.panel2.Location = new Point(nNewX, nNewY);
                    this.mouseDownPoint.X = Cursor.Position.X;
                    this.mouseDownPoint.Y = Cursor.Position.Y;
                }
                else if (this.panel2.Location.Y <= 0 && this.panel2.Location.X > 0)
                {
                    int nDeltaY = Cursor.Position.Y - this.mouseDownPoint.Y;
                    int nNewX = this.panel2.Location.X;
                    int nNewY = this.panel2.Location.Y + nDeltaY;
                    if (nNewY >= 0)
                    {
                        nNewY = 0;
                    }
                    int nGapBottom = this.Height - (this.panel2.Height + this.panel2.Location.Y);
                    if (nGapBottom > 0)
                    {
                        nNewY = this.Height - this.panel2.Height;
                    }
                    this.panel2.Location = new Point(nNewX, nNewY);
                    this.mouseDownPoint.X = Cursor.Position.X;
                    this.mouseDownPoint.Y = Cursor.Position.Y;
                }
            }
            else
            {
                // Not panning. The cursor is tested against the bars' and side strips' screen
                // rectangles, built from the form's location. Over a bar the chrome is shown; over
                // a strip only the strips are shown.
                Point panel1Location = base.Location;
                Point panel3Location = new Point(base.Location.X, base.Location.Y + this.Height - this.panel3.Height);

                Rectangle panel1Rect = new Rectangle(panel1Location.X, panel1Location.Y, this.Panel1.Width, this.Panel1.Height);
                Rectangle panel3Rect = new Rectangle(panel3Location.X, panel3Location.Y, this.panel3.Width, this.panel3.Height);

                Point mp2 = new Point(base.Location.X+this.Width-this.mypanel1.Width, base.Location.Y+this.Panel1.Height);
                Point lp2 = new Point(base.Location.X, base.Location.Y + this.Panel1.Height);

                Rectangle mpRect = new Rectangle(mp2.X, mp2.Y, this.mypanel1.Width, this.mypanel1.Height);
                Rectangle lpRect = new Rectangle(lp2.X, lp2.Y, this.mypanel2.Width, this.mypanel2.Height);

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Pnael的rectangle=" + panel1Rect.ToString(), false, "business");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "此时的Mousstation=" + Control.MousePosition.ToString(), false, "business");
                if (panel1Rect.Contains(Control.MousePosition) || panel3Rect.Contains(Control.MousePosition))
                {
                    EventArgs eventArgs = new EventArgs();
                    this.showtitle(eventArgs);
                }
                else
                {
                    if (mpRect.Contains(Control.MousePosition)|| lpRect.Contains(Control.MousePosition))
                    {
                        this.mypanel1.Visible = true;
                        this.mypanel2.Visible = true;
                    }
                }
            }
        }

        private void panel2_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor marks a zoomed, draggable picture.
            if (this.panel2.Location.X < 0 || this.panel2.Location.Y < 0)
            {
                base.Cursor = Cursors.Hand;
                return;
            }
            base.Cursor = Cursors.Default;
        }

        #region 面板下的按钮，点击事件以及响应
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Does nothing on the last picture. The show-original button reappears only if the
            // chrome is visible, using the delete button as the visibility signal.
            if (this.index < this.thisPicFile.Count - 1)
            {
                try
                {
                    if (this.buttondelete.Visible)
                    {
                        this.buttonShowpic.Visible = true;
                    }
                    this.buttonShowpic.Text = LanguageResx.GetLanResx("picturescansourceAf");
                    this.index++;
                    this.getpictimes = 0;
                    // The old picture is cleared at once so the loading state shows while
                    // Showtimer polls for the new one.
                    this.panel2.BackgroundImage = null;
                    this.buttondownload.Enabled = true;
                    this.buttondownload.BackgroundImage = Resources.downloadnormal;
                    this.pictureBox1.Visible = false;
                    this.picname = this.thisPicFile[this.index];
                    // An unknown name is only logged. index and picname have moved, but the cache
                    // paths, title and timer keep their previous values.
                    if (!this.thisPicFileDiy.ContainsKey(this.picname))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "图片不在字典中 index=" + this.index.ToString() + "   picname=" + this.picname, false, "business");
                    }
                    else
                    {
                        baseFile baseFile = this.thisPicFileDiy[this.picname];
                        this.picpath = baseFile.FileFullPath();
                        // New cache paths follow the same name, marker and modify-time pattern as
                        // the constructor.
                        this.currentloacalpath = PictureForm1.m_strCachePath + @"\" + this.picname + "HighTh" + this.thisPicFileDiy[this.picname].ModifyTime();
                        this.sourcepicpath = PictureForm1.m_strCachePath + @"\" + this.picname + "yuantu" + this.thisPicFileDiy[this.picname].ModifyTime();
                        // Resetting panel2 to the window size clears any zoom.
                        this.panel2.Size = this.Size;
                        if (this.index > 0)
                        {
                            this.buttonLast.Enabled = true;
                            this.buttonLast.BackgroundImage = Resources.lastnormal;
                        }
                        // Reaching the last picture disables Next and sets its disabled artwork.
                        if (this.index >= this.filesnums - 1)
                        {
                            this.buttonNext.BackgroundImage = Resources.nextenabled;
                            this.buttonNext.Enabled = false;
                        }
                        this.Text = this.picname.Replace("%25", "%");
                        this.labelpicname.Text = this.picname.Replace("%25", "%");
                        this.labelpicname.Width = this.dorderixButton_min.Location.X - 48 - this.labelpicname.Location.X;
                        string strTitle = this.changsinglestring(this.picname.Replace("%25", "%"), new Font("微软雅黑", 13f, FontStyle.Bold), this.labelpicname.Width);
                        this.labelpicname.Text = strTitle;
                        // Polling restarts; Showtimer_Tick decides between original, thumbnail,
                        // device thumbnail or failure.
                        this.Showtimer.Enabled = true;
                        BuriedPoint.updatePicTypeInfo(this.picname);
                    }
                }
                catch
                {
                }
            }
        }

        private void buttonLast_Click(object sender, EventArgs e)
        {
            // Mirror of buttonNext_Click, stepping back one picture. It has no exception guard,
            // and index is decremented before the dictionary check.
            if (this.index > 0)
            {
                this.buttonShowpic.Text = LanguageResx.GetLanResx("picturescansourceAf");
                if (this.buttondelete.Visible)
                {
                    this.buttonShowpic.Visible = true;
                }
                this.getpictimes = 0;
                this.panel2.BackgroundImage = null;
                this.buttondownload.Enabled = true;
                this.buttondownload.BackgroundImage = Resources.downloadnormal;
                this.pictureBox1.Visible = false;
                this.index--;
                this.picname = this.thisPicFile[this.index];
                if (!this.thisPicFileDiy.ContainsKey(this.picname))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "图片不在字典中 index=" + this.index + "   picname=" + this.picname, false, "business");
                }
                else
                {
                    baseFile baseFile = this.thisPicFileDiy[this.picname];
                    this.picpath = baseFile.FileFullPath();
                    this.currentloacalpath = PictureForm1.m_strCachePath + "\\" + this.picname + "HighTh" + this.thisPicFileDiy[this.picname].ModifyTime();
                    this.sourcepicpath = PictureForm1.m_strCachePath + "\\" + this.picname + "yuantu" + this.thisPicFileDiy[this.picname].ModifyTime();
                    this.panel2.Size = this.Size;
                    // Reaching the first picture disables Previous; Refresh repaints it at once.
                    if (this.index == 0)
                    {
                        this.buttonLast.BackgroundImage = Resources.lastenable;
                        this.buttonLast.Enabled = false;
                        this.buttonLast.Refresh();
                    }
                    // After stepping back there is a later picture, so Next is re-enabled.
                    if (this.index <= this.filesnums - 1)
                    {
                        this.buttonNext.Enabled = true;
                        this.buttonNext.BackgroundImage = Resources.nextnormal;
                    }
                    this.Text = this.picname.Replace("%25", "%");
                    this.labelpicname.Text = this.picname.Replace("%25", "%");
                    this.Showtimer.Enabled = true;
                    this.labelpicname.Width = this.dorderixButton_min.Location.X - 48 - this.labelpicname.Location.X;
                    string strTitle = this.changsinglestring(this.picname.Replace("%25", "%"), new Font("微软雅黑", 13f, FontStyle.Bold), this.labelpicname.Width);
                    this.labelpicname.Text = strTitle;
                    BuriedPoint.updatePicTypeInfo(this.picname);
                }
            }
        }
        #endregion

        public Bitmap getnew(Image bit, double beishu)
        {
            // Returns a copy of bit scaled by beishu with high-quality bicubic filtering on a
            // transparent canvas. Convert.ToInt32 rounds halves to even, so 101 pixels at 1.5
            // becomes 152. A factor of 0 asks for a zero-size Bitmap, which throws;
            // panel2_MouseWheel catches that.
            Bitmap bitmap = new Bitmap(Convert.ToInt32(bit.Width * beishu), Convert.ToInt32(bit.Height * beishu));
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(Color.Transparent);
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(bit, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, bit.Width, bit.Height, GraphicsUnit.Pixel);
            graphics.Dispose();
            return bitmap;
        }

        #region  面板上几个事件
        private void panel3_MouseEnter(object sender, EventArgs e)
        {
            // Shows the chrome and blocks the hide countdown while the cursor is on the toolbar.
            this.showtitle(e);
            this.isintltle = true;
        }

        private void buttonShowpic_MouseEnter(object sender, EventArgs e)
        {
            // Also counts as being on the chrome; the hover artwork depends on the language
            // because the English button is wider.
            this.showtitle(e);
            this.isintltle = true;
            this.buttonShowpic.ForeColor = Color.FromArgb(41, 180, 255);
            if (LanguageResx.m_curLan == LanguageResx.Language.EN)
            {
                this.buttonShowpic.Size = new Size(141, 27);
                this.buttonShowpic.BackgroundImage = Resources.shpwpicenhover;
                return;
            }
            this.buttonShowpic.Size = new Size(73, 27);
            this.buttonShowpic.BackgroundImage = Resources.showpichover;
        }

        public void showtitle(EventArgs e)
        {
            // Shows the chrome only when it is hidden and the bars are more than 200 pixels apart.
            // changpanelposition places them the window height minus 60 apart, so this needs a
            // window taller than 260. The show-original button is skipped while the original or a
            // device image is shown.
            if (!this.labelpicname.Visible && this.panel3.Location.Y - this.Panel1.Location.Y > 200)
            {
                this.labelpicname.Visible = true;
                this.dorderixButtonClose.Visible = true;
                this.dorderixButton_max.Visible = true;
                this.dorderixButton_min.Visible = true;
                if (!this.issource)
                {
                    this.buttonShowpic.Visible = true;
                }
                this.buttonLast.Visible = true;
                this.buttonNext.Visible = true;
                this.buttondownload.Visible = true;
                this.buttondelete.Visible = true;
                this.Panel1.Visible = true;
                this.panel3.Visible = true;
                this.Panel1.BackgroundImage = Resources.headpic;
                this.panel3.BackgroundImage = Resources.action;
            }
        }
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Keeps the overlays laid out against panel2 as it zooms, pans and resizes.
            this.changpanelposition();
        }

        #region  buttommouseevent
        private void buttonLast_MouseEnter(object sender, EventArgs e)
        {
            this.cursorinpanel3control = true;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "buttonLast_MouseEnter", false, "business");
            // The hover image is applied only while the button is enabled, so the disabled artwork
            // is kept.
            if (this.buttonLast.Enabled)
            {
                this.buttonLast.BackgroundImage = Resources.lasthover;
            }
        }

        private void buttonLast_MouseLeave(object sender, EventArgs e)
        {
            this.cursorinpanel3control = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "buttonLast_MouseLeave", false, "business");
            if (this.buttonLast.Enabled)
            {
                this.buttonLast.BackgroundImage = Resources.lastnormal;
            }
        }

        #region  屏蔽按键
        private void PictureForm1_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        private void dorderixButton_min_MouseEnter(object sender, EventArgs e)
        {
            this.dorderixButton_min.BackgroundImage = Resources.minihorver;
        }

        private void dorderixButton_min_Click(object sender, EventArgs e)
        {
            // Saves the size before minimizing so a later window opens at it; FormClosed skips
            // saving when minimized.
            DataInfoManager.picsize = this.Size;
            base.WindowState = FormWindowState.Minimized;
        }

        # endregion

        private void buttonShowpic_Click(object sender, EventArgs e)
        {
            // Polling restarts so the original appears once its file is written; queueing and
            // progress tracking run on a background thread.
            this.Showtimer.Enabled = true;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "查看原图" + this.picname, false, "business");
            Thread thread = new Thread(new ThreadStart(this.downloadpic));
            thread.IsBackground = true;
            thread.Start();
        }

        public void downloadpic()
        {
            // Queues the original for the current index. A 0 result means it was not queued now,
            // so a stored id is reused if its path is still in flight. Progress is polled every 10
            // ms and each reading is shown through Invoke. Polling ends at 100 percent, on a
            // failed progress query, which shows the failure UI and forgets the path, or on any
            // exception. Without an id nothing is shown.
            int nTaskID = this.AddSourcefile(this.index);
            if (nTaskID == 0)
            {
                if (m_SourceID.ContainsKey(this.sourcepicpath) && m_HighThumbMap.ContainsKey(this.sourcepicpath))
                {
                    nTaskID = m_SourceID[this.sourcepicpath];
                }
            }
            bool bContinue = true;
            this.downprocess = 0;
            if (nTaskID != 0){
                while (bContinue){
                    try{
                        int nProgress = 0;
                        bool bRet = FileTransmit.gethignthunmdownprocess(nTaskID, ref nProgress);
                        if (bRet){
                            this.downprocess = nProgress;
                            this.downloadUI = new PictureForm1.InitMainUI(this.downuichange);
                            base.Invoke(this.downloadUI);
                            if (nProgress == 100){
                                bContinue = false;
                            }
                        }
                        else{
                            this.downloadFaildUI = new PictureForm1.InitMainUI(this.downuifailed);
                            base.Invoke(this.downloadFaildUI);
                            bContinue = false;
                            if (PictureForm1.m_HighThumbMap.ContainsKey(this.sourcepicpath))
                            {
                                this.deletelist(this.sourcepicpath);
                            }
                        }
                    }
                    catch { bContinue = false; }
                    Thread.Sleep(10);
                }
            }
        }

        public void downuichange()
        {
            // Shows the percentage on the show-original button; at 100 it hides the button and
            // restores its label, and Showtimer shows the image.
            int nProgress = this.downprocess;
            this.buttonShowpic.Text = nProgress.ToString() + "%";
            if (nProgress == 100)
            {
                this.buttonShowpic.Visible = false;
                this.buttonShowpic.Text = LanguageResx.GetLanResx("picturescansourceAf");
            }
        }

        public void downuifailed()
        {
            // Reports the failure beside the show-original button and forgets the original's
            // queued entry so another click can queue it again.
            this.buttonShowpic.Text = LanguageResx.GetLanResx("picturescansourceAf");
            DorderixMessageBox dorderixMessageBox = new DorderixMessageBox();
            dorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("picturescandownfiledAf"), LanguageResx.GetLanResx("promptMsf"), new Point(base.Location.X + this.buttonShowpic.Location.X - 20, base.Location.Y + this.Height / 2));
            try
            {
                string strName = this.thisPicFile[this.index];
                if (!string.IsNullOrEmpty(strName) && this.thisPicFileDiy.ContainsKey(strName))
                {
                    baseFile basefile = this.thisPicFileDiy[strName];
                    string strSourcePath = PictureForm1.m_strCachePath + @"\" + strName + "yuantu" + basefile.ModifyTime();
                    this.deletelist(strSourcePath);
                }
            }
            catch
            {
            }
        }

        private void buttondownload_Click(object sender, EventArgs e)
        {
            // The host decides what downloading means; this form only passes the picture name.
            if (this.downloadclick != null)
            {
                this.downloadclick(this.picname);
            }
        }
        #region  图片删除模块
        private void buttondelete_Click(object sender, EventArgs e)
         {
            if(this.deleteclick != null)
            {
                // The event is reset before the host runs, so an earlier signal cannot confirm
                // this delete.
                PictureForm1.deleteEvent.Reset();
                this.deleteclick(this.picname);
                Thread thread = new Thread(new ThreadStart(this.detelethread));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void detelethread()
        {
            try
            {
                // Waits up to 3 seconds for deleteEvent. On timeout the picture stays in the list
                // and nothing changes in the UI.
                bool bConfirmed = WaitHandle.WaitAll(this.waithandle, 3000);
                if (bConfirmed)
                {
                    this.downloadUI = new PictureForm1.InitMainUI(this.deteleUI);
                    base.Invoke(this.downloadUI);
                }
            }
            catch
            {
            }
        }

        public void deteleUI()
        {
            // Removes the name (its first match) and shows a neighbour by reusing the click
            // handlers. index is stepped back first so Next lands on the entry that moved into the
            // deleted slot. For [a, b, c] with b at 1 deleted, the list is [a, c], index becomes 0
            // and Next shows c. Deleting c at 2 gives [a, b]; index 1 is not below 1, so it
            // returns to 2 and Previous shows b. An empty list closes the form.
            object sender = new object();
            EventArgs empty = new EventArgs();
            this.thisPicFile.Remove(this.picname);
            if (this.thisPicFile.Count == 0)
            {
                this.Close();
            }
            else
            {
                this.index--;
                this.filesnums = this.thisPicFile.Count;
                if (this.index < this.thisPicFile.Count - 1)
                {
                    this.buttonNext_Click(sender, empty);
                }
                else
                {
                    this.index++;
                    if (this.index > 0)
                    {
                        this.buttonLast_Click(sender, empty);
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
        }

        private void PictureForm1_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
            this.ispanel1mousedown = false;
        }

        private void buttonNext_MouseEnter(object sender, EventArgs e)
        {
            // The hover image is applied only while the button is enabled.
            this.cursorinpanel3control = true;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "buttonNext_MouseEnter", false, "business");
            if (this.buttonNext.Enabled)
            {
                this.buttonNext.BackgroundImage = Resources.nexthover;
            }
        }

        private void buttonNext_MouseLeave(object sender, EventArgs e)
        {
            this.cursorinpanel3control = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "buttonNext_MouseLeave", false, "business");
            if (this.buttonNext.Enabled)
            {
                this.buttonNext.BackgroundImage = Resources.nextnormal;
            }
            // Repeats panel3_MouseLeave's screen-rectangle check, so leaving this button to a
            // point outside the toolbar starts the hide countdown.
            Point position = Cursor.Position;
            Point p = base.PointToScreen(this.panel3.Location);
            Rectangle rect = new Rectangle(p.X, p.Y, this.panel3.Width, this.panel3.Height);
            if (!rect.Contains(position))
            {
                this.isintltle = false;
                this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
                this.dispearthread.IsBackground = true;
                this.dispearthread.Start();
                if (this.panel2.Location.X < 0 || this.panel2.Location.Y < 0)
                {
                    base.Cursor = Cursors.Hand;
                }
                else
                {
                    base.Cursor = Cursors.Default;
                }
            }
        }

        private void buttondownload_MouseEnter(object sender, EventArgs e)
        {
            // isondownbutton lets Showtimer_Tick choose the hover image when it re-enables the
            // button while the cursor is over it.
            this.isondownbutton = true;
            this.cursorinpanel3control = true;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " buttondownload_MouseEnter", false, "business");
            if (this.buttondownload.Enabled)
            {
                this.buttondownload.BackgroundImage = Resources.downloadhover;
                return;
            }
            this.buttondownload.BackgroundImage = Resources.downloadnouse;
        }

        private void buttondownload_MouseLeave(object sender, EventArgs e)
        {
            this.isondownbutton = false;
            this.cursorinpanel3control = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " buttondownload_MouseLeave", false, "business");
            if (this.buttondownload.Enabled)
            {
                this.buttondownload.BackgroundImage = Resources.downloadnormal;
                return;
            }
            this.buttondownload.BackgroundImage = Resources.downloadnouse;
        }

        private void buttondelete_MouseEnter(object sender, EventArgs e)
        {
            this.cursorinpanel3control = true;
            this.buttondelete.BackgroundImage = Resources.deletehover;
        }

        private void buttondelete_MouseLeave(object sender, EventArgs e)
        {
            this.cursorinpanel3control = false;
            this.buttondelete.BackgroundImage = Resources.deletenormal;
        }

        private void dorderixButton_min_MouseLeave(object sender, EventArgs e)
        {
            this.dorderixButton_min.BackgroundImage = Resources.mininormal;
        }

        private void dorderixButton_max_MouseEnter(object sender, EventArgs e)
        {
            // The hover artwork matches the action a click would take: restore when at
            // working-area size, maximize otherwise.
            if (this.Width == Screen.PrimaryScreen.WorkingArea.Width && this.Height == Screen.PrimaryScreen.WorkingArea.Height)
            {
                this.dorderixButton_max.BackgroundImage = Resources.restorehover;
            }
            else
            {
                this.dorderixButton_max.BackgroundImage = Resources.maxhorver;
            }
        }

        private void dorderixButton_max_MouseLeave(object sender, EventArgs e)
        {
            if (this.Width == Screen.PrimaryScreen.WorkingArea.Width && this.Height == Screen.PrimaryScreen.WorkingArea.Height)
            {
                this.dorderixButton_max.BackgroundImage = Resources.restorenormal;
                return;
            }
            this.dorderixButton_max.BackgroundImage = Resources.maxnormal;
        }

        private void dorderixButtonClose_MouseEnter(object sender, EventArgs e)
        {
            this.dorderixButtonClose.BackgroundImage = Resources.closehover;
        }

        private void dorderixButtonClose_MouseLeave(object sender, EventArgs e)
        {
            this.dorderixButtonClose.BackgroundImage = Resources.closenormal;
        }

        public void Panel1_DoubleClick()
        {
            // Same toggle as dorderixButton_max_Click, triggered by a double press on the title
            // bar; panel2's size and offset are rescaled the same way.
            if (this.Width == Screen.PrimaryScreen.WorkingArea.Width && this.Height == Screen.PrimaryScreen.WorkingArea.Height)
            {
                this.dorderixButton_max.BackgroundImage = Resources.maxnormal;
                if (lastweight != 0)
                {
                    this.Width = lastweight;
                    this.Height = lastheight;
                    Location = lastlocation;
                }
                else
                {
                    this.Width = 1009;
                    this.Height = 640;
                    lastweight = 1009;
                    lastheight = 640;
                    this.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
                }
                int width = this.panel2.Width;
                int height = this.panel2.Height;
                panel2.Width = (int)(lastweight * ((double)width / (double)Screen.PrimaryScreen.WorkingArea.Width));
                panel2.Height = (int)(lastheight * ((double)height / (double)Screen.PrimaryScreen.WorkingArea.Height));
                int panel2x = (int)(double)(panel2.Location.X * (panel2.Width / (double)width));
                int panel2y = (int)(double)(panel2.Location.Y * (panel2.Height / (double)height));
                if (panel2x > 0)
                {
                    panel2x = 0;
                }
                if (panel2y > 0)
                {
                    panel2y = 0;
                }
                panel2.Location = new Point(panel2x, panel2y);
            }
            else
            {
                this.dorderixButton_max.BackgroundImage = Resources.restorenormal;
                lastweight = this.Width;
                lastheight = this.Height;
                lastlocation = Location;
                Location = new System.Drawing.Point(0, 0);
                lastPanelLocation = this.panel2.Location;
                this.Top = 0;
                this.Left = 0;
                this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                int width = this.panel2.Width;
                int height = this.panel2.Height;
                lastpanelsize = this.panel2.Size;
                panel2.Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * ((double)width / (double)lastweight));
                panel2.Height = (int)(Screen.PrimaryScreen.WorkingArea.Height * ((double)height / (double)lastheight));
                int panel2x = (int)(double)(panel2.Location.X * (panel2.Width / (double)width));
                int panel2y = (int)(double)(panel2.Location.Y * (panel2.Height / (double)height));
                if (panel2x > 0)
                {
                    panel2x = 0;
                }
                if (panel2y > 0)
                {
                    panel2y = 0;
                }
                panel2.Location = new Point(panel2x, panel2y);
            }
            this.labelpicname.Width = this.dorderixButton_min.Location.X - 48 - this.labelpicname.Location.X;
            string strTitle = this.changsinglestring(this.picname.Replace("%25", "%"), new Font("微软雅黑", 13f, FontStyle.Bold), this.labelpicname.Width);
            this.labelpicname.Text = strTitle;
        }

        public static long GetTimeStamp()
        {
            // Milliseconds since the Unix epoch in UTC; used only for the 400 ms double-click
            // check.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        private void PictureForm1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The size is saved only when not minimized and at least the 625 by 500 resize
            // minimum; clearing runstaus ends both background loops.
            if (this.WindowState != FormWindowState.Minimized && this.Width >= 625 && this.Height >= 500)
            {
                DataInfoManager.picsize = this.Size;
            }
            this.runstaus = false;
        }
        #endregion

        public void changpng(string path, string repath)
        {
            // Writes the icon as a PNG at repath. Failures are swallowed; Showtimer_Tick then
            // fails to open the PNG, logs it and retries on the next tick.
            try
            {
                Icon icon = new Icon(path);
                icon.ToBitmap().Save(repath, ImageFormat.Png);
            }
            catch (Exception)
            {
            }
        }

        public void changeheic(string heicpath, string jpgpath)
        {
            try
            {
                // Both paths are passed as null-terminated UTF-8 in unmanaged memory: each buffer
                // is one byte longer than the encoded path, and that last byte is set to 0. The
                // converter writes a time-stamped temporary JPEG in the HEIC's directory. That
                // file is moved to jpgpath only after heic_convert returns, so Showtimer_Tick's
                // File.Exists check does not pick up a file still being written.
                IntPtr pHeicPath = IntPtr.Zero;
                IntPtr pTempPath = IntPtr.Zero;
                string directoryName = Path.GetDirectoryName(heicpath);
                string repPath = directoryName + @"\" + WinApi.GetTimemsecStamp(DateTime.Now) + "temp.jpg";
                byte[] bytesHeicPath = Encoding.UTF8.GetBytes(heicpath);
                pHeicPath = Marshal.AllocHGlobal(bytesHeicPath.Length + 1);
                Marshal.Copy(bytesHeicPath, 0, pHeicPath, bytesHeicPath.Length);
                Marshal.WriteByte(pHeicPath, bytesHeicPath.Length, 0);
                byte[] bytesTempPath = Encoding.UTF8.GetBytes(repPath);
                pTempPath = Marshal.AllocHGlobal(bytesTempPath.Length + 1);
                Marshal.Copy(bytesTempPath, 0, pTempPath, bytesTempPath.Length);
                Marshal.WriteByte(pTempPath, bytesTempPath.Length, 0);
                int nRet = heic_convert(pHeicPath, pTempPath, -1);
                if (File.Exists(repPath))
                {
                    File.Move(repPath, jpgpath);
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "转换heic结果=" + nRet.ToString() + "   spurce=" + heicpath, false, "business");
            }
            catch
            {
            }
        }

        public string changsinglestring(string strstring, Font ft, int length)
        {
            // Returns the text as is when its measured width fits. Otherwise it keeps 15 pixels in
            // reserve and adds characters one at a time, measuring each prefix with "..."
            // appended, until the width reaches the reduced limit. The character that crosses the
            // limit stays in the result. For a 300-pixel label, prefixes grow until prefix plus
            // "..." is at least 285 pixels wide.
            string result = "";
            Bitmap bitmap = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(bitmap);
            Font font = ft;
            StringFormat format = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
            SizeF sizeF = graphics.MeasureString(strstring, font, new PointF(0f, 0f), format);
            format.Dispose();
            string strShort = "";
            int nCharIdx = 0;
            if (sizeF.Width <= (float)length)
            {
                result = strstring;
            }
            else
            {
                length -= 15;
                sizeF = graphics.MeasureString(strShort, ft);
                while (sizeF.Width < (float)length)
                {
                    string strPrev = strShort;
                    strShort = strPrev + strstring[nCharIdx];
                    sizeF = graphics.MeasureString(strShort + "...", ft);
                    nCharIdx++;
                }
                result = strShort + "...";
            }
            graphics.Dispose();
            bitmap.Dispose();
            return result;
        }

        #region 其他

        public void deletelist(string path)
        {
            // Forgets a queued path so it can be queued again; an absent path changes nothing, and
            // exceptions are logged.
            try
            {
                lock (PictureForm1.m_HighlockList)
                {
                    if (PictureForm1.m_HighThumbMap.ContainsKey(path))
                    {
                        PictureForm1.m_HighThumbMap.Remove(path);
                        PictureForm1.m_listHighThumbFile.Remove(path);
                    }
                }
            }
            catch (Exception exceptionr)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, exceptionr.ToString(), false, "business");
            }
        }
        #endregion

        #region 关于Label
        private void labelpicname_MouseEnter(object sender, EventArgs e)
        {
            // Keeps the chrome from auto-hiding while the cursor is over the title text.
            this.isintltle = true;
        }
        #endregion

        #region keyevent
        private void PictureForm1_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so the form sees keys before the focused panel2. Esc restores
            // from working-area size and resets panel2 to the window size, which clears zoom. Left
            // and Right act only while the matching button is enabled and reuse its click handler.
            if (e.KeyData == Keys.Escape)
            {
                if (this.Width == Screen.PrimaryScreen.WorkingArea.Width && this.Height == Screen.PrimaryScreen.WorkingArea.Height)
                {
                    this.dorderixButton_max.BackgroundImage = Resources.maxnormal;
                    if (lastweight != 0)
                    {
                        this.Width = lastweight;
                        this.Height = lastheight;
                        Location = lastlocation;
                    }
                    else
                    {
                        this.Width = 1009;
                        this.Height = 640;
                        lastweight = 1009;
                        lastheight = 640;
                        this.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
                    }
                    this.panel2.Width = this.Width;
                    this.panel2.Height = this.Height;
                    this.labelpicname.Width = this.dorderixButton_min.Location.X - 48 - this.labelpicname.Location.X;
                    string strTitle = this.changsinglestring(this.picname.Replace("%25", "%"), new Font("微软雅黑", 13f, FontStyle.Bold), this.labelpicname.Width);
                    this.labelpicname.Text = strTitle;
                    return;
                }
            }
            else
            {
                if (e.KeyData == Keys.Left)
                {
                    if (!this.buttonLast.Enabled)
                    {
                        return;
                    }
                    EventArgs eventArgs = new EventArgs();
                    this.buttonLast_Click(sender, eventArgs);
                    return;
                }
                else if (e.KeyData == Keys.Right)
                {
                    if (!this.buttonNext.Enabled)
                    {
                        return;
                    }
                    EventArgs eventArgs = new EventArgs();
                    this.buttonNext_Click(sender, eventArgs);
                }
            }
        }
        #endregion
        #region 窗体缩放
        private void mypanel2_MouseDown(object sender, MouseEventArgs e)
        {
            // The left strip records the right edge so a left-edge drag keeps it fixed.
            this.isMouseDown = true;
            this.rightvalue = base.Right;
        }

        private void mypanel1_MouseDown(object sender, MouseEventArgs e)
        {
            // The right strip needs no anchor because right-edge resizing grows from the window's
            // left.
            this.isMouseDown = true;
        }

        private void mypanel2_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
            base.Cursor = Cursors.Arrow;
            this.direction = PictureForm1.MouseDirection.None;
        }

        private void mypanel1_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
            base.Cursor = Cursors.Arrow;
            this.direction = PictureForm1.MouseDirection.None;
        }

        private void mypanel2_MouseMove(object sender, MouseEventArgs e)
        {
            // Only the outer 5 pixels of the strip select the left edge; unlike the bars, the
            // direction is updated even during a drag.
            if (e.Location.X <= 5)
            {
                base.Cursor = Cursors.SizeWE;
                this.direction = PictureForm1.MouseDirection.Left;
            }
            else
            {
                base.Cursor = Cursors.Arrow;
            }
            if (e.Button == MouseButtons.Left)
            {
                this.ResizeWindow();
            }
        }

        private void mypanel1_MouseMove(object sender, MouseEventArgs e)
        {
            // Only the outer 5 pixels of the right strip select the right edge.
            if (e.Location.X >= this.mypanel1.Width - 5)
            {
                base.Cursor = Cursors.SizeWE;
                this.direction = PictureForm1.MouseDirection.Herizontal;
            }
            else
            {
                base.Cursor = Cursors.Arrow;
            }
            if (e.Button == MouseButtons.Left)
            {
                this.ResizeWindow();
            }
        }
        #endregion
        public string isoutsidedevice()
        {
            // The third "%2f" segment of picpath names the storage; "usb_" or "sd_" selects the
            // device thumbnail path with the "Th" marker. For example "x%2fy%2fusb_1%2fa.jpg"
            // splits into four parts, and "usb_1" matches. Fewer than four parts, or a name
            // missing from the dictionary, gives "".
            string result = "";
            try
            {
                string[] arrPathParts = this.picpath.Split(new string[]
                {
                    "%2f"
                }, StringSplitOptions.None);
                if (arrPathParts.Length > 3 && arrPathParts[2] != null)
                {
                    string strStorage = arrPathParts[2];
                    if (strStorage.Contains("usb_") || strStorage.Contains("sd_"))
                    {
                        result = PictureForm1.m_strCachePath + @"\" + this.picname + "Th" + this.thisPicFileDiy[this.picname].ModifyTime();
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        #region 将Image加入到图片缓存中
        public void addimage(string path, Image image)
        {
            // A path already present keeps its existing image. When the map already holds 7
            // entries, the first in enumeration order is evicted before adding, so it never
            // exceeds 7.
            if (!PictureForm1.m_SourceImage.ContainsKey(path))
            {
                if (PictureForm1.m_SourceImage.Count > 6)
                {
                    string strFirstPath = PictureForm1.m_SourceImage.ElementAt(0).Key;
                    PictureForm1.m_SourceImage.Remove(strFirstPath);
                    PictureForm1.m_SourceImage.Add(path, image);
                }
                else
                {
                    PictureForm1.m_SourceImage.Add(path, image);
                }
            }
        }
        #endregion
        private void PictureForm1_SizeChanged(object sender, EventArgs e)
        {
            if (this.isMouseDown)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components, including both timers, before the base form.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        /// <summary>
        /// The form is borderless and holds only panel2, which holds the overlays; Panel1 and the
        /// handlers above take the place of the system title bar and frame. timer1 runs every 10 ms
        /// from the start. Showtimer's interval is left at the default, and it is enabled only from
        /// code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PictureForm1));
            this.Showtimer = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new mypanel();
            this.mypanel2 = new mypanel();
            this.mypanel1 = new mypanel();
            this.pictureBox1 = new PictureBox();
            this.panel3 = new mypanel();
            this.buttondelete = new Button();
            this.buttonLast = new Button();
            this.buttonNext = new Button();
            this.buttondownload = new Button();
            this.label1 = new Label();
            this.buttonShowpic = new Button();
            this.Panel1 = new mypanel();
            this.labelpicname = new Label();
            this.dorderixButtonClose = new Button();
            this.dorderixButton_max = new Button();
            this.dorderixButton_min = new Button();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel3.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Showtimer
            // 
            this.Showtimer.Tick += new EventHandler(this.Showtimer_Tick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel2.Controls.Add(this.mypanel2);
            this.panel2.Controls.Add(this.mypanel1);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.buttonShowpic);
            this.panel2.Controls.Add(this.Panel1);
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1009, 640);
            this.panel2.TabIndex = 11;
            this.panel2.MouseDown += new MouseEventHandler(this.panel2_MouseDown);
            this.panel2.MouseMove += new MouseEventHandler(this.panel2_MouseMove);
            this.panel2.MouseUp += new MouseEventHandler(this.panel2_MouseUp);
            // 
            // mypanel2
            // 
            this.mypanel2.BackColor = Color.Transparent;
            this.mypanel2.Location = new Point(0, 100);
            this.mypanel2.Name = "mypanel2";
            this.mypanel2.Size = new Size(10, 480);
            this.mypanel2.TabIndex = 13;
            this.mypanel2.MouseDown += new MouseEventHandler(this.mypanel2_MouseDown);
            this.mypanel2.MouseMove += new MouseEventHandler(this.mypanel2_MouseMove);
            this.mypanel2.MouseUp += new MouseEventHandler(this.mypanel2_MouseUp);
            // 
            // mypanel1
            // 
            this.mypanel1.BackColor = Color.Transparent;
            this.mypanel1.Location = new Point(999, 100);
            this.mypanel1.Name = "mypanel1";
            this.mypanel1.Size = new Size(10, 480);
            this.mypanel1.TabIndex = 13;
            this.mypanel1.MouseDown += new MouseEventHandler(this.mypanel1_MouseDown);
            this.mypanel1.MouseMove += new MouseEventHandler(this.mypanel1_MouseMove);
            this.mypanel1.MouseUp += new MouseEventHandler(this.mypanel1_MouseUp);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.BackgroundImage = Resources.picfaildtips;
            this.pictureBox1.Location = new Point(754, 318);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(120, 120);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.Bottom;
            this.panel3.BackColor = Color.Transparent;
            this.panel3.BackgroundImage = Resources.action;
            this.panel3.Controls.Add(this.buttondelete);
            this.panel3.Controls.Add(this.buttonLast);
            this.panel3.Controls.Add(this.buttonNext);
            this.panel3.Controls.Add(this.buttondownload);
            this.panel3.Location = new Point(0, 580);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1009, 60);
            this.panel3.TabIndex = 11;
            this.panel3.MouseDown += new MouseEventHandler(this.panel3_MouseDown);
            this.panel3.MouseEnter += new EventHandler(this.panel3_MouseEnter);
            this.panel3.MouseLeave += new EventHandler(this.panel3_MouseLeave);
            this.panel3.MouseMove += new MouseEventHandler(this.panel3_MouseMove);
            this.panel3.MouseUp += new MouseEventHandler(this.panel3_MouseUp);
            // 
            // buttondelete
            // 
            this.buttondelete.Anchor = AnchorStyles.Bottom;
            this.buttondelete.BackColor = Color.Transparent;
            this.buttondelete.BackgroundImage = Resources.deletenormal;
            this.buttondelete.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttondelete.FlatAppearance.BorderSize = 0;
            this.buttondelete.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttondelete.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttondelete.FlatStyle = FlatStyle.Flat;
            this.buttondelete.ForeColor = Color.White;
            this.buttondelete.Location = new Point(591, 15);
            this.buttondelete.Name = "buttondelete";
            this.buttondelete.Size = new Size(30, 30);
            this.buttondelete.TabIndex = 9;
            this.buttondelete.UseVisualStyleBackColor = false;
            this.buttondelete.Click += new EventHandler(this.buttondelete_Click);
            this.buttondelete.MouseEnter += new EventHandler(this.buttondelete_MouseEnter);
            this.buttondelete.MouseLeave += new EventHandler(this.buttondelete_MouseLeave);
            // 
            // buttonLast
            // 
            this.buttonLast.Anchor = AnchorStyles.Bottom;
            this.buttonLast.BackColor = Color.Transparent;
            this.buttonLast.BackgroundImage = Resources.lastnormal;
            this.buttonLast.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonLast.FlatAppearance.BorderSize = 0;
            this.buttonLast.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonLast.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonLast.FlatStyle = FlatStyle.Flat;
            this.buttonLast.ForeColor = Color.White;
            this.buttonLast.Location = new Point(382, 15);
            this.buttonLast.Name = "buttonLast";
            this.buttonLast.Size = new Size(30, 30);
            this.buttonLast.TabIndex = 9;
            this.buttonLast.UseVisualStyleBackColor = false;
            this.buttonLast.Click += new EventHandler(this.buttonLast_Click);
            this.buttonLast.MouseEnter += new EventHandler(this.buttonLast_MouseEnter);
            this.buttonLast.MouseLeave += new EventHandler(this.buttonLast_MouseLeave);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Bottom;
            this.buttonNext.BackColor = Color.Transparent;
            this.buttonNext.BackgroundImage = Resources.nextnormal;
            this.buttonNext.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonNext.FlatAppearance.BorderSize = 0;
            this.buttonNext.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonNext.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonNext.FlatStyle = FlatStyle.Flat;
            this.buttonNext.ForeColor = Color.White;
            this.buttonNext.Location = new Point(451, 15);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(30, 30);
            this.buttonNext.TabIndex = 9;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            this.buttonNext.MouseEnter += new EventHandler(this.buttonNext_MouseEnter);
            this.buttonNext.MouseLeave += new EventHandler(this.buttonNext_MouseLeave);
            // 
            // buttondownload
            // 
            this.buttondownload.Anchor = AnchorStyles.Bottom;
            this.buttondownload.BackColor = Color.Transparent;
            this.buttondownload.BackgroundImage = Resources.downloadnormal;
            this.buttondownload.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttondownload.FlatAppearance.BorderSize = 0;
            this.buttondownload.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttondownload.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttondownload.FlatStyle = FlatStyle.Flat;
            this.buttondownload.ForeColor = Color.White;
            this.buttondownload.Location = new Point(521, 15);
            this.buttondownload.Name = "buttondownload";
            this.buttondownload.Size = new Size(30, 30);
            this.buttondownload.TabIndex = 9;
            this.buttondownload.UseVisualStyleBackColor = false;
            this.buttondownload.Click += new EventHandler(this.buttondownload_Click);
            this.buttondownload.MouseEnter += new EventHandler(this.buttondownload_MouseEnter);
            this.buttondownload.MouseLeave += new EventHandler(this.buttondownload_MouseLeave);
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Image = Resources.loadingpic;
            this.label1.Location = new Point(408, 257);
            this.label1.Name = "label1";
            this.label1.Size = new Size(200, 200);
            this.label1.TabIndex = 10;
            // 
            // buttonShowpic
            // 
            this.buttonShowpic.Anchor = AnchorStyles.Bottom;
            this.buttonShowpic.BackColor = Color.Transparent;
            this.buttonShowpic.BackgroundImage = Resources.sourcepic;
            this.buttonShowpic.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonShowpic.FlatAppearance.BorderSize = 0;
            this.buttonShowpic.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonShowpic.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonShowpic.FlatStyle = FlatStyle.Flat;
            this.buttonShowpic.ForeColor = Color.White;
            this.buttonShowpic.Location = new Point(470, 554);
            this.buttonShowpic.Name = "buttonShowpic";
            this.buttonShowpic.Size = new Size(73, 27);
            this.buttonShowpic.TabIndex = 9;
            this.buttonShowpic.Text = "显示原图";
            this.buttonShowpic.UseVisualStyleBackColor = false;
            this.buttonShowpic.Click += new EventHandler(this.buttonShowpic_Click);
            this.buttonShowpic.MouseEnter += new EventHandler(this.buttonShowpic_MouseEnter);
            this.buttonShowpic.MouseLeave += new EventHandler(this.buttonShowpic_MouseLeave);
            // 
            // Panel1
            // 
            this.Panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Panel1.BackColor = Color.Transparent;
            this.Panel1.BackgroundImage = Resources.headpic;
            this.Panel1.Controls.Add(this.labelpicname);
            this.Panel1.Controls.Add(this.dorderixButtonClose);
            this.Panel1.Controls.Add(this.dorderixButton_max);
            this.Panel1.Controls.Add(this.dorderixButton_min);
            this.Panel1.Location = new Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(1009, 100);
            this.Panel1.TabIndex = 10;
            this.Panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            this.Panel1.MouseEnter += new EventHandler(this.panel1_MouseEnter);
            this.Panel1.MouseLeave += new EventHandler(this.panel1_MouseLeave);
            this.Panel1.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            this.Panel1.MouseUp += new MouseEventHandler(this.panel1_MouseUp);
            // 
            // labelpicname
            // 
            this.labelpicname.Font = new Font("Microsoft YaHei", 13f, FontStyle.Bold);
            this.labelpicname.ForeColor = Color.White;
            this.labelpicname.Location = new Point(31, 20);
            this.labelpicname.Name = "labelpicname";
            this.labelpicname.Size = new Size(20, 25);
            this.labelpicname.TabIndex = 0;
            this.labelpicname.MouseEnter += new EventHandler(this.labelpicname_MouseEnter);
            // 
            // dorderixButtonClose
            // 
            this.dorderixButtonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dorderixButtonClose.BackColor = Color.Transparent;
            this.dorderixButtonClose.BackgroundImage = Resources.closenormal;
            this.dorderixButtonClose.BackgroundImageLayout = ImageLayout.Stretch;
            this.dorderixButtonClose.FlatAppearance.BorderSize = 0;
            this.dorderixButtonClose.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.dorderixButtonClose.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.dorderixButtonClose.FlatStyle = FlatStyle.Flat;
            this.dorderixButtonClose.ForeColor = Color.White;
            this.dorderixButtonClose.Location = new Point(953, 15);
            this.dorderixButtonClose.Name = "dorderixButtonClose";
            this.dorderixButtonClose.Size = new Size(30, 30);
            this.dorderixButtonClose.TabIndex = 9;
            this.dorderixButtonClose.UseVisualStyleBackColor = false;
            this.dorderixButtonClose.Click += new EventHandler(this.dorderixButtonClose_Click);
            this.dorderixButtonClose.MouseEnter += new EventHandler(this.dorderixButtonClose_MouseEnter);
            this.dorderixButtonClose.MouseLeave += new EventHandler(this.dorderixButtonClose_MouseLeave);
            // 
            // dorderixButton_max
            // 
            this.dorderixButton_max.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dorderixButton_max.BackColor = Color.Transparent;
            this.dorderixButton_max.BackgroundImage = Resources.maxnormal;
            this.dorderixButton_max.BackgroundImageLayout = ImageLayout.Stretch;
            this.dorderixButton_max.FlatAppearance.BorderSize = 0;
            this.dorderixButton_max.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.dorderixButton_max.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.dorderixButton_max.FlatStyle = FlatStyle.Flat;
            this.dorderixButton_max.ForeColor = Color.White;
            this.dorderixButton_max.Location = new Point(902, 15);
            this.dorderixButton_max.Name = "dorderixButton_max";
            this.dorderixButton_max.Size = new Size(30, 30);
            this.dorderixButton_max.TabIndex = 9;
            this.dorderixButton_max.UseVisualStyleBackColor = false;
            this.dorderixButton_max.Click += new EventHandler(this.dorderixButton_max_Click);
            this.dorderixButton_max.MouseEnter += new EventHandler(this.dorderixButton_max_MouseEnter);
            this.dorderixButton_max.MouseLeave += new EventHandler(this.dorderixButton_max_MouseLeave);
            // 
            // dorderixButton_min
            // 
            this.dorderixButton_min.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dorderixButton_min.BackColor = Color.Transparent;
            this.dorderixButton_min.BackgroundImage = Resources.mininormal;
            this.dorderixButton_min.BackgroundImageLayout = ImageLayout.Stretch;
            this.dorderixButton_min.FlatAppearance.BorderSize = 0;
            this.dorderixButton_min.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.dorderixButton_min.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.dorderixButton_min.FlatStyle = FlatStyle.Flat;
            this.dorderixButton_min.ForeColor = Color.White;
            this.dorderixButton_min.Location = new Point(851, 15);
            this.dorderixButton_min.Name = "dorderixButton_min";
            this.dorderixButton_min.Size = new Size(30, 30);
            this.dorderixButton_min.TabIndex = 9;
            this.dorderixButton_min.UseVisualStyleBackColor = false;
            this.dorderixButton_min.Click += new EventHandler(this.dorderixButton_min_Click);
            this.dorderixButton_min.MouseEnter += new EventHandler(this.dorderixButton_min_MouseEnter);
            this.dorderixButton_min.MouseLeave += new EventHandler(this.dorderixButton_min_MouseLeave);
            // 
            // PictureForm1
            // 
            this.AutoScaleDimensions = new SizeF(7f, 17f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(1009, 640);
            this.Controls.Add(this.panel2);
            this.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "PictureForm1";
            this.Text = "PictureForm";
            this.FormClosed += new FormClosedEventHandler(this.PictureForm1_FormClosed);
            this.SizeChanged += new EventHandler(this.PictureForm1_SizeChanged);
            this.KeyDown += new KeyEventHandler(this.PictureForm1_KeyDown);
            this.KeyUp += new KeyEventHandler(this.PictureForm1_KeyUp);
            this.MouseUp += new MouseEventHandler(this.PictureForm1_MouseUp);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel3.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Parameterless delegate used to run UI updates through base.Invoke from worker threads.
        /// </summary>
        public delegate void InitMainUI();

        /// <summary>
        /// Callback type for the download and delete hooks, which receive picname.
        /// </summary>
        public delegate void MessengerDelegate(object o);

        /// <summary>
        /// Drag target for ResizeWindow: Herizontal is the right edge, Vertical the bottom edge,
        /// Left and Top their edges, and Declining any corner. The corner is resolved by the cursor
        /// shape and istop.
        /// </summary>
        public enum MouseDirection
        {
            Herizontal = 0,
            Vertical = 1,
            Declining = 2,
            None = 3,
            Left = 4,
            Top = 5
        }
    }
}
