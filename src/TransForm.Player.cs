using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using SoldeMex.Properties;

namespace SoldeMex
{
    /// <summary>
    /// The player window: a translucent control layer (this form) kept on top of the video surface
    /// Formtt, with the native player playhand doing the playing.
    /// </summary>
    public partial class TransForm : DSkinForm
    {
        #region 控件
        private System.ComponentModel.IContainer components = null;
        private DSkinButton dorderixPlayerButton1;
        private DSkinButton dorderixPlayerButton2;
        private DSkinButton dorderixPlayerButton3;
        private DSkinButton dorderixPlayerButton4;
        private DSkinButton nextPlayerButton;
        private DSkinButton lastPlayerButton;
        private DSkinButton allhikPlayerButton;
        private DSkinButton voicePlayerButton;
        private DSkinButton beginhikPlayerBtn;
        private DSkinButton closePlayerButton;
        private DSkinButton maxPlayerButton;
        private DSkinLabel Timelabel1;
        private DSkinLabel dSkinTimelb;
        private DSkinLabel Loadinglb;
        private DSkinLabel label1;
        private DSkinLabel label2;
        private DSkinLabel label4;
        private DSkinLabel label5;
        private DSkinLabel nanelb;
        private DSkinPictureBox label3;
        private DSkinPanel panel2;
        private DSkinPanel panel3;
        private DSkinPanel panel4;
        private DSkinPanel panel5;
        private DSkinTrackBar dSkinTrackBar1;
        private DSkinTrackBar dorderixVoiceProgress1;
        private DuiLabel voicetext;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private ToolTip toolTipFull = new ToolTip();
        private ToolTip toolTipplay = new ToolTip();
        #endregion

        #region 变量
        // CallbackFunc states, as the native player sends them
        private const int XMP_STATE_OPENING = 0;
        private const int XMP_STATE_OPENED = 1;
        private const int XMP_STATE_END = 2;
        private const int XMP_STATE_ERROR = 3;

        private PlayerForm Formtt;
        private string videoSourpath = "";
        private List<string> thisvideoFile = new List<string>();
        private Dictionary<string, baseFile> thisVidFileDiy = new Dictionary<string, baseFile>();
        private List<Item> fileitem = new List<Item>();
        private string m_token = "";
        private Thread dispearthread;
        private InitMainUI titleUI;
        private bool isintltle = false;
        private bool isPause = false;
        private bool ismute = false;
        private bool isLastMovie = false;
        private bool isFinishplay = false;
        private bool fileExitThread = false;
        private int timerFileExit = 0;
        private int presentTime = 0;
        // seconds loaded ahead of the position, drawn on the seek bar
        private int Buffer = 0;
        private bool drag = false;
        private bool ismove = false;
        private bool voicein = false;
        private bool isMouseDown = false;
        private bool isMove = false;
        private Point mouseDownPoint;
        private long lastdowntime = 0;
        private long lastmovetime = 0;
        private int panel2RightValue = 0;
        private Point panel1PLocation;
        private int lastweightF = 0;
        private int lastheightF = 0;
        private Point lastlocationF;
        private Rectangle oldPlayRec;
        private Rectangle oldPlayRecF;

        private int alltime
        {
            get { return xmp_duration_get(playhand); }
        }
        #endregion

        #region 播放库
        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr xmp_player_create();

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_set_callback(IntPtr player, CallbackDelegate callback);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_play(IntPtr player, IntPtr url);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_toggle_pause(IntPtr player, int pause);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_toggle_mute(IntPtr player, int mute);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_volume_get(IntPtr player);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_volume_set(IntPtr player, int volume);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_position_get(IntPtr player);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_position_set(IntPtr player, int seconds);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_duration_get(IntPtr player);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_preset_disable_display(IntPtr player, int disable);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_preset_start_time(IntPtr player, int seconds);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        private static extern int xmp_preset_startup_volume(IntPtr player, int volume);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
        #endregion

        #region 构造
        /// <summary>
        /// Opens the player on url (the download URL of path) from time seconds. The folder's videos
        /// are taken from items in list order; files maps their names to the files.
        /// </summary>
        public TransForm(string url, string path, int time, List<string> videolist, Dictionary<string, baseFile> files, List<Item> items, string token)
        {
            InitializeComponent();
            // The bars take the form's size, which autoscaling may have changed after the designer set it.
            panelloaction();
            StartPosition = FormStartPosition.CenterScreen;
            videoSourpath = path;
            m_token = token;
            if (files != null)
            {
                thisVidFileDiy = files;
            }
            if (items != null)
            {
                fileitem = items;
            }
            for (int i = 0; i < fileitem.Count; i++)
            {
                if (fileitem[i].m_ItemInfo["IsDir"] == "False")
                {
                    string name = fileitem[i].m_ItemInfo["Name"];
                    if (WinApi.IsVideolist(name))
                    {
                        thisvideoFile.Add(name);
                        if (!thisVidFileDiy.ContainsKey(name))
                        {
                            thisVidFileDiy.Add(name, DataInfoManager.GetFileByIndex(i));
                        }
                    }
                }
            }

            Formtt = new PlayerForm();
            Formtt.frontclick = playerfront;
            Formtt.showBroght = () => playerfront(Formtt.Handle);
            Formtt.closeplayform = closeplayform;

            Text = FormatFileName(getVideoFilename(videoSourpath));
            nanelb.Text = Text;
            label1.Text = Text;
            Formtt.setFormText(Text);
            if (videoSourpath.Ismusiclist())
            {
                Formtt.setmusicbackup();
            }
            else
            {
                Formtt.setmusicbackupNULL();
            }
            Formtt.Show();

            // The previous and next buttons are disabled at the ends of the folder's list.
            int index = thisvideoFile.IndexOf(getVideoFilenameWithEx(videoSourpath));
            if (index <= 0)
            {
                lastPlayerButton.Enabled = false;
                lastPlayerButton.NormalImage = Resources.enableLast;
                lastPlayerButton.HoverImage = Resources.enableLast;
                lastPlayerButton.PressedImage = Resources.enableLast;
            }
            if (index < 0 || index == thisvideoFile.Count - 1)
            {
                nextPlayerButton.Enabled = false;
                nextPlayerButton.NormalImage = Resources.enableNext;
                nextPlayerButton.HoverImage = Resources.enableNext;
                nextPlayerButton.PressedImage = Resources.enableNext;
            }
            toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));
            toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));

            xmp_set_callback(playhand, myDelegate);
            playurl(url, time);
            BuriedPoint.updatevideoTypeInfo(getvideoFile(videoSourpath));

            // The bars hide 3 s after opening unless the cursor is on them.
            dispearthread = new Thread(threaddispoint);
            dispearthread.IsBackground = true;
            dispearthread.Start();
        }

        /// <summary>
        /// Hands url to the player from time seconds, with the stored volume, as the previous and
        /// next buttons do.
        /// </summary>
        private void playurl(string url, int time)
        {
            IntPtr pUrl = IntPtr.Zero;
            url = url.Replace(' ', '+');
            try
            {
                if (videoSourpath.Ismusiclist())
                {
                    xmp_preset_disable_display(playhand, 1);
                }
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(url);
                pUrl = Marshal.AllocHGlobal(bytes.Length + 1);
                Marshal.Copy(bytes, 0, pUrl, bytes.Length);
                Marshal.WriteByte(pUrl, bytes.Length, 0);
                xmp_preset_start_time(playhand, time);
                if (DataInfoManager.oldVoice == -1)
                {
                    xmp_preset_startup_volume(playhand, 50);
                    DataInfoManager.oldVoice = 50;
                }
                else
                {
                    ismute = DataInfoManager.oldVoice == 0;
                    voicePlayerButton.NormalImage = ismute ? Resources.静音 : Resources.音量;
                    voicePlayerButton.HoverImage = ismute ? Resources.voicedhover : Resources.voicehover;
                    voicePlayerButton.PressedImage = ismute ? Resources.voicedhover : Resources.voicehover;
                    xmp_preset_startup_volume(playhand, DataInfoManager.oldVoice);
                }
                dorderixVoiceProgress1.Value = DataInfoManager.oldVoice;
                setVoiceTextLocation(DataInfoManager.oldVoice);
                voicetext.Text = DataInfoManager.oldVoice.ToString();
                xmp_play(playhand, pUrl);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "视频播放失败" + ex.Message, false, "business");
            }
            finally
            {
                if (pUrl != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pUrl);
                }
            }
        }
        #endregion

        #region 播放状态
        /// <summary>
        /// Called by the native player, on its own thread; only the static state is set here and
        /// timer1 shows it.
        /// </summary>
        private static void CallbackFunc(IntPtr arg, int state)
        {
            switch (state)
            {
                case XMP_STATE_OPENING:
                    isStartOpen = false;
                    isCantPlay = false;
                    loadingProgress = 0;
                    playProgress = 0;
                    break;
                case XMP_STATE_OPENED:
                    loadingProgress = 100;
                    playProgress = 0;
                    isStartOpen = true;
                    break;
                case XMP_STATE_END:
                    playProgress = 100;
                    break;
                case XMP_STATE_ERROR:
                    isCantPlay = true;
                    break;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (isCantPlay)
            {
                timer1.Stop();
                label3.Visible = false;
                label4.Visible = false;
                panel3.Visible = false;
                dorderixPlayerButton4.Visible = true;
                label2.Text = LanguageResx.GetLanResx("failTipMsf");
                label2.Visible = true;
                return;
            }
            if (!isStartOpen)
            {
                label3.Visible = true;
                label4.Text = LanguageResx.GetLanResx("openingTipMsf");
                label4.Visible = true;
                Loadinglb.Text = loadingProgress + "%";
                return;
            }
            if (panel3.Visible)
            {
                label3.Visible = false;
                label4.Visible = false;
                panel3.Visible = false;
                panel4.Visible = true;
            }
            int total = alltime;
            if (dSkinTrackBar1.Maximum != total)
            {
                dSkinTrackBar1.Maximum = total;
            }
            Timelabel1.Text = DataInfoManager.gettime(presentTime) + "/" + DataInfoManager.gettime(total);
            if (playProgress != 100)
            {
                isFinishplay = false;
            }
            else if (!isFinishplay)
            {
                // At the end the next file is offered, or the end of the list is shown; play starts
                // the file again.
                isFinishplay = true;
                isPause = true;
                beginhikPlayerBtn.NormalImage = Resources.stop1;
                beginhikPlayerBtn.HoverImage = Resources.stophover;
                beginhikPlayerBtn.PressedImage = Resources.stophover;
                toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("play"));
                if (videoSourpath.Ismusiclist())
                {
                    Formtt.setmusicbackupFinish();
                }
                int index = thisvideoFile.IndexOf(getVideoFilenameWithEx(videoSourpath));
                if (index >= 0 && index < thisvideoFile.Count - 1)
                {
                    label5.Text = FormatFileName(getVideoFilename(thisvideoFile[index + 1]));
                    dorderixPlayerButton2.Visible = true;
                    label5.Visible = true;
                }
                else
                {
                    isLastMovie = true;
                    dorderixPlayerButton4.Visible = true;
                    // No text key names the end of the list: the NoVideo image alone shows it.
                    label2.Text = "";
                    label2.Visible = true;
                }
            }
        }

        /// <summary>
        /// Stores the position of the current file for resuming it, and starts the loaded range and
        /// the position over, so that a file opened next is not recorded at this file's position.
        /// </summary>
        private void setLastBufferValue()
        {
            int time = presentTime;
            Buffer = 0;
            presentTime = 0;
            if (string.IsNullOrEmpty(videoSourpath) || videoSourpath.Ismusiclist())
            {
                return;
            }
            try
            {
                string user = DataInfoManager.GetCurrentUserName();
                string dev = DataInfoManager.GetLoginDevice().m_strSerialNo;
                if (DataInfoManager.getVideoFilePath(user, videoSourpath, dev))
                {
                    DataInfoManager.updataPlaytime(user, videoSourpath, dev, time);
                }
                else
                {
                    DataInfoManager.InsertVideoTb(user, videoSourpath, dev, time);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "保存播放位置失败" + ex.Message, false, "business");
            }
        }
        #endregion

        #region 关闭
        /// <summary>Stops playing, keeps the position for resuming and closes the player.</summary>
        public void closeplayhand()
        {
            setLastBufferValue();
            closeplayformNo();
        }

        /// <summary>Stops playing and closes the player without storing the position.</summary>
        public void closeplayformNo()
        {
            timer1.Stop();
            timer2.Stop();
            timer3.Stop();
            xmp_toggle_pause(playhand, 1);
            if (MySpaceForm.m_videoForm == this)
            {
                MySpaceForm.m_videoForm = null;
            }
            Formtt.frontclick = null;
            Formtt.showBroght = null;
            Formtt.closeplayform = null;
            Formtt.Close();
            Close();
        }

        // The video surface was closed on its own (for example from the taskbar).
        private void closeplayform(object sender, EventArgs e)
        {
            closeplayhand();
        }

        private void closePlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            closeplayhand();
        }
        #endregion

        #region 窗口
        // The video surface came to the front or was restored: the control layer goes back on top.
        private void playerfront(IntPtr handle)
        {
            if (!Visible && Formtt.WindowState != FormWindowState.Minimized)
            {
                Show();
            }
            fronttrans();
        }

        private void dorderixPlayerButton1_MouseClick(object sender, MouseEventArgs e)
        {
            Formtt.miniclick();
            Hide();
        }

        private void maxPlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            fullScreen();
        }

        private void allhikPlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            fronttrans();
            fullScreen();
        }

        private void allhikPlayerButton_Click(object sender, EventArgs e)
        {
        }

        private void beginhikPlayerBtn_Click(object sender, EventArgs e)
        {
        }

        // The "next" button shown at the end of a file plays the next one.
        private void dSkinButton1_MouseClick(object sender, MouseEventArgs e)
        {
            dorderixPlayerButton2.Visible = false;
            label5.Visible = false;
            nextPlayerButton_MouseClick(sender, e);
        }

        private void dSkinButton1_Click(object sender, EventArgs e)
        {
        }

        private void TransForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                playOrStop();
            }
            else if (e.KeyCode == Keys.Escape && WindowState == FormWindowState.Maximized)
            {
                fullScreen();
            }
        }

        // The video surface follows the control layer.
        private void TransForm_Move(object sender, EventArgs e)
        {
            if (Formtt != null && WindowState != FormWindowState.Minimized)
            {
                Formtt.Location = Location;
            }
        }

        private void TransForm_Resize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                panelloaction();
            }
        }

        private void TransForm_SizeChanged(object sender, EventArgs e)
        {
            if (Formtt != null && WindowState != FormWindowState.Minimized)
            {
                Formtt.Bounds = Bounds;
            }
        }

        private void TransForm_ResizeBegin(object sender, EventArgs e)
        {
        }

        private void TransForm_MaximumSizeChanged(object sender, EventArgs e)
        {
        }

        private void TransForm_SystemButtonMouseClick(object sender, SystemButtonMouseClickEventArgs e)
        {
        }
        #endregion

        #region 标题栏与控制栏
        private void panel2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            fullScreen();
        }

        // The title bar moves the window.
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            isintltle = true;
            fronttrans();
            if (e.Button == MouseButtons.Left && WindowState != FormWindowState.Maximized)
            {
                mouseDownPoint = new Point(Cursor.Position.X - Location.X, Cursor.Position.Y - Location.Y);
                isMove = true;
            }
        }

        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMove)
            {
                Location = new Point(Cursor.Position.X - mouseDownPoint.X, Cursor.Position.Y - mouseDownPoint.Y);
            }
        }

        private void panel2_MouseUp(object sender, MouseEventArgs e)
        {
            isMove = false;
        }

        private void panel2_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void panel2_MouseLeave(object sender, EventArgs e)
        {
            barleave(panel2);
        }

        private void panel4_MouseDown(object sender, MouseEventArgs e)
        {
            isintltle = true;
            fronttrans();
        }

        private void panel4_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void panel4_MouseHover(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void panel4_MouseLeave(object sender, EventArgs e)
        {
            barleave(panel4);
        }

        private void panel4_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void panel4_MouseUp(object sender, MouseEventArgs e)
        {
        }

        // Leaving a bar for somewhere outside it starts the delayed hide.
        private void barleave(Control bar)
        {
            Point p = Cursor.Position;
            Point loc = PointToScreen(bar.Location);
            if (!new Rectangle(loc.X, loc.Y, bar.Width, bar.Height).Contains(p))
            {
                isintltle = false;
                dispearthread = new Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        /// <summary>Waits 3 s on its own thread, then hides the bars unless the cursor is on one.</summary>
        public void threaddispoint()
        {
            try
            {
                Thread.Sleep(3000);
                titleUI = new InitMainUI(titleUnshowUI);
                Invoke(titleUI);
            }
            catch
            {
            }
        }

        private void titleUnshowUI()
        {
            m_Mutexddispear.WaitOne();
            if (!isintltle)
            {
                panel2.Visible = false;
                panel4.Visible = false;
                panel5.Visible = false;
                dSkinTimelb.Visible = false;
            }
            m_Mutexddispear.ReleaseMutex();
        }
        #endregion

        #region 工具
        private static int m_cursorCount = 0;

        /// <summary>
        /// Shows or hides the pointer and returns the display counter, as Win32 ShowCursor does: the
        /// pointer is hidden while the counter is below zero.
        /// </summary>
        private static int ShowCursor(bool show)
        {
            if (show)
            {
                Cursor.Show();
                return ++m_cursorCount;
            }
            Cursor.Hide();
            return --m_cursorCount;
        }

        public static long GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        // "a%2fb%2fc.mp4" gives "c.mp4".
        private string getVideoFilenameWithEx(string path)
        {
            string[] parts = path.Split(new string[] { "%2f" }, StringSplitOptions.None);
            return parts[parts.Length - 1];
        }

        // "a%2fb%2fc.mp4" gives "c".
        private string getVideoFilename(string path)
        {
            string name = getVideoFilenameWithEx(path);
            int dot = name.LastIndexOf('.');
            return dot > 0 ? name.Substring(0, dot) : name;
        }

        private string getvideoFile(string path)
        {
            return getVideoFilenameWithEx(path);
        }

        // Names keep "%" escaped as "%25"; only that escape is undone for display.
        private string FormatFileName(string name)
        {
            return name.Replace("%25", "%");
        }
        #endregion
    }
}
