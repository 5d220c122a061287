/*
 * Handles the player window's controls: stepping back to the previous playlist entry and starting
 * it, muting and setting the volume, seeking and drawing a buffered span on the progress bar, and
 * showing or hiding the overlay panels as the mouse moves. Most mouse-enter handlers set the
 * shared flag isintltle to true. The leave handlers clear it and start threaddispoint on a new
 * background thread once the cursor is outside panel2, panel4 or panel5. Volume state lives in the
 * DataInfoManager fields oldVoice, muteVoice, downVoice0 and setVoice0, which the mute button, the
 * volume slider and the previous-entry handler all read and write. Playback position flows from
 * xmp_position_get through timer2 into dSkinTrackBar1, and a seek stops timer2 while dragging and
 * restarts it after xmp_position_set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using SoldeMex.Properties;
using WebRequestAPP;
using Point = System.Drawing.Point;

namespace SoldeMex
{
    public partial class TransForm : DSkinForm
    {
        /// <summary>
        /// Only marks the pointer as over a control; the leave handlers reset isintltle to false
        /// before starting threaddispoint.
        /// </summary>
        private void dorderixPlayerButton4_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void label3_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// Plays the entry before the current one in thisvideoFile. The resets above the index
        /// lookup run on every click, even when there is no earlier entry.
        /// </summary>
        private void lastPlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            timer1.Start();
            timerFileExit = 0;

            setLastBufferValue();
            fronttrans();
            isFinishplay = false;
            isPause = false;
            isintltle = true;
            fileExitThread = false;
            // The overlay buttons and label2 are hidden so they do not stay over the entry that is
            // about to start.
            dorderixPlayerButton3.Visible = false;
            dorderixPlayerButton4.Visible = false;
            label2.Visible = false;

            // IndexOf returns -1 when the current file name is not in the list, which becomes -2
            // here and fails the range check. At index 0 it becomes -1 and fails too. Either way,
            // only the focus and tracking calls at the end run.
            int vidIndex = thisvideoFile.IndexOf(getVideoFilenameWithEx(videoSourpath));
            vidIndex = vidIndex - 1;
            if (vidIndex >= 0 && vidIndex <= thisvideoFile.Count - 1)
            {
                dorderixPlayerButton4.Visible = false;
                label2.Visible = false;
                //页面上一个按钮显示高亮
                if (vidIndex == 0)
                {
                    // At the first entry there is nothing earlier, so lastPlayerButton is disabled
                    // and shows enableLast in all three states. nextPlayerButton is re-enabled
                    // because stepping back always leaves at least one later entry.
                    lastPlayerButton.NormalImage = Resources.enableLast;
                    lastPlayerButton.Enabled = false;

                    lastPlayerButton.HoverImage = Resources.enableLast;
                    lastPlayerButton.PressedImage = Resources.enableLast;
                    lastPlayerButton.ControlState = ControlStates.Normal;

                    nextPlayerButton.Enabled = true;
                    nextPlayerButton.NormalImage = Resources.下一个;
                    nextPlayerButton.HoverImage = Resources.next;
                    nextPlayerButton.PressedImage = Resources.next;
                    nextPlayerButton.ControlState = ControlStates.Normal;
                }
                else
                {
                    // An earlier entry still exists, so both buttons get their enabled images.
                    lastPlayerButton.Enabled = true;
                    nextPlayerButton.Enabled = true;
                    nextPlayerButton.NormalImage = Resources.下一个;
                    nextPlayerButton.HoverImage = Resources.next;
                    nextPlayerButton.PressedImage = Resources.next;

                    lastPlayerButton.NormalImage = Resources.上一个;
                    lastPlayerButton.HoverImage = Resources.last;
                    lastPlayerButton.PressedImage = Resources.last;
                }
                // thisvideoFile holds names and thisVidFileDiy maps each name to its baseFile. A
                // name missing from the map is logged and the handler returns, which also skips
                // the focus and tracking calls at the end.
                videoname = thisvideoFile[vidIndex];
                if (!thisVidFileDiy.ContainsKey(videoname))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,
                        "video列表中没有找到相应的文件" + videoname, false, "business");
                    return;
                }
                baseFile thisfile = thisVidFileDiy[videoname];
                // videoSourpath must be updated first, because the title, the history record, the
                // resume time and the URL below are all derived from it.
                videoSourpath = thisfile.FileFullPath();
                Text = FormatFileName(getVideoFilename(videoSourpath));
                Formtt.setFormText(Text);

                // Only non-music entries get a history record. With no record and no datdaCount
                // result, a new row is inserted. With no record and a result, the row named by its
                // four fields is deleted first; int.Parse needs the fourth field to be an integer
                // string. With an existing record, only the play time is updated.
                if (!videoSourpath.Ismusiclist())
                {
                    Formtt.setmusicbackupNULL();

                    bool exist = DataInfoManager.getVideoFilePath(DataInfoManager.GetCurrentUserName(), videoSourpath,
                        DataInfoManager.GetLoginDevice().m_strSerialNo);
                    string[] countupdata = DataInfoManager.datdaCount();
                    if (exist == false && countupdata == null)
                        DataInfoManager.InsertVideoTb(DataInfoManager.GetCurrentUserName(), videoSourpath,
                            DataInfoManager.GetLoginDevice().m_strSerialNo, presentTime);
                    else if (exist == false && countupdata != null)
                    {
                        DataInfoManager.deleteFirstCount(countupdata[0], countupdata[1], countupdata[2],
                            int.Parse(countupdata[3]));
                        DataInfoManager.InsertVideoTb(DataInfoManager.GetCurrentUserName(), videoSourpath,
                            DataInfoManager.GetLoginDevice().m_strSerialNo, presentTime);
                    }
                    else if (exist)
                        DataInfoManager.updataPlaytime(DataInfoManager.GetCurrentUserName(), videoSourpath,
                            DataInfoManager.GetLoginDevice().m_strSerialNo, presentTime);
                }
                else
                {
                    // Music lists use setmusicbackup instead and write no history.
                    Formtt.setmusicbackup();
                }

                string filename = FormatFileName(getVideoFilename(videoSourpath));
                nanelb.Text = filename;


                // The resume position stays 0 for music lists; otherwise it is the stored time. It
                // is handed to xmp_preset_start_time before xmp_play.
                int _playbacktime = 0;
                if (!videoSourpath.Ismusiclist())
                {
                    _playbacktime = DataInfoManager.GetVideoTime(DataInfoManager.GetCurrentUserName(), videoSourpath,
                        DataInfoManager.GetLoginDevice().m_strSerialNo);
                }
                // m_token is replaced only when a non-empty token comes back through the ref
                // argument, so an earlier token survives an empty result.
                string token = "";
                STR_URL url = RequestManager.MakeDownLoadVideoUrl1(videoSourpath, ref token);

                if (!string.IsNullOrEmpty(token))
                {
                    m_token = token;
                }
                string url_playlocal = url.GetUrl(0);
                // Both branches edit url_playlocal in place; only the third argument, taken from
                // GetBaseOneSta, differs.
                if (HttpUtility.GetBaseOneSta())
                {
                    HttpUtility.RequestMakerVideo(ref url_playlocal, true, true);
                }
                else
                {
                    HttpUtility.RequestMakerVideo(ref url_playlocal, true, false);
                }

                // Runs after RequestMakerVideo has finished editing the string, so the replacement
                // covers its output as well.
                url_playlocal = url_playlocal.Replace(' ', '+');



                // Starts as IntPtr.Zero so the finally block frees memory only if the allocation
                // happened.
                IntPtr newpUrl = IntPtr.Zero;
                try
                {
                    if (videoSourpath.Ismusiclist())
                    {
                        int ef = xmp_preset_disable_display(playhand, 1);
                    }

                    char[] contchar = url_playlocal.ToCharArray();
                    // Builds a null-terminated UTF-8 copy in unmanaged memory. The allocation is
                    // one byte longer than the encoded text, and that last byte is written as 0.
                    // For example, "abc" gives 3 bytes, 4 are allocated, and offset 3 holds the
                    // terminator.
                    byte[] arr = System.Text.Encoding.UTF8.GetBytes(url_playlocal);
                    newpUrl = Marshal.AllocHGlobal(arr.Length + 1);
                    Marshal.Copy(arr, 0, newpUrl, arr.Length);
                    Marshal.WriteByte(newpUrl, arr.Length, 0);

                    // The start time and volume presets are set before xmp_play is called.
                    int lg = xmp_preset_start_time(playhand, _playbacktime);
                    // An oldVoice of -1 means no volume has been chosen yet, so playback starts at
                    // 50 and 50 is stored. Any other value is restored as is.
                    if (DataInfoManager.oldVoice == -1)
                    {
                        lg = xmp_preset_startup_volume(playhand, 50);
                        DataInfoManager.oldVoice = 50;
                    }
                    else
                    {
                        if (DataInfoManager.oldVoice == 0)
                        {
                            // Mute here consists only of the ismute flag and the button images;
                            // the player receives volume 0 through xmp_preset_startup_volume
                            // rather than xmp_toggle_mute.
                            ismute = true;
                            voicePlayerButton.NormalImage = Resources.静音;
                            voicePlayerButton.HoverImage = Resources.voicedhover;
                            voicePlayerButton.PressedImage = Resources.voicedhover;
                        }
                        else
                        {
                            ismute = false;
                            voicePlayerButton.NormalImage = Resources.音量;
                            voicePlayerButton.HoverImage = Resources.voicehover;
                            voicePlayerButton.PressedImage = Resources.voicehover;
                        }
                        lg = xmp_preset_startup_volume(playhand, DataInfoManager.oldVoice);
                    }

                    // The slider, the label position and the label text are all brought in line
                    // with oldVoice, whichever branch ran above.
                    dorderixVoiceProgress1.Value = DataInfoManager.oldVoice;
                    setVoiceTextLocation(DataInfoManager.oldVoice);

                    voicetext.Text = DataInfoManager.oldVoice.ToString();


                    int sf = xmp_play(playhand, newpUrl);
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    // Freed in finally whether the calls returned or threw, so the URL buffer
                    // exists only while these calls run.
                    if (newpUrl != IntPtr.Zero) Marshal.FreeHGlobal(newpUrl);
                }


            }


            // Runs for every click, including when no earlier entry existed or the try block
            // threw.
            beginhikPlayerBtn.Focus();
            string mediatype = getvideoFile(videoSourpath);
            BuriedPoint.updatevideoTypeInfo(mediatype); //埋点 修改视屏类型
        }

        private void lastPlayerButton_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// Converts panel4's Location to screen coordinates and compares it with Cursor.Position.
        /// Leaving into panel4 keeps the panel shown. Leaving it clears isintltle and starts a
        /// fresh background thread, which does not keep the process alive at exit.
        /// </summary>
        private void lastPlayerButton_MouseLeave(object sender, EventArgs e)
        {
            Point p = Cursor.Position;
            Point eQL = PointToScreen(panel4.Location);
            Rectangle r =
                new Rectangle(eQL.X, eQL.Y, panel4.Width, panel4.Height);
            if (!r.Contains(p))
            {
                isintltle = false;
                dispearthread = new Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        private void maxPlayerButton_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// Same hide check as lastPlayerButton_MouseLeave, but against panel2's bounds.
        /// </summary>
        private void maxPlayerButton_MouseLeave(object sender, EventArgs e)
        {
            Point p = Cursor.Position;
            Point eQL = PointToScreen(panel2.Location);
            Rectangle r =
                new Rectangle(eQL.X, eQL.Y, panel2.Width, panel2.Height);
            if (!r.Contains(p))
            {
                isintltle = false;
                dispearthread = new Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        private void nanelb_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// Same panel2 check; a new thread is started on each leave that lands outside the panel.
        /// </summary>
        private void nanelb_MouseLeave(object sender, EventArgs e)
        {
            Point p = Cursor.Position;
            Point eQL = PointToScreen(panel2.Location);
            Rectangle r =
                new Rectangle(eQL.X, eQL.Y, panel2.Width, panel2.Height);
            if (!r.Contains(p))
            {
                isintltle = false;
                dispearthread = new Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        /// <summary>
        /// Same panel2 check as the other leave handlers.
        /// </summary>
        private void nextPlayerButton_MouseLeave(object sender, EventArgs e)
        {
            Point p = Cursor.Position;
            Point eQL = PointToScreen(panel2.Location);
            Rectangle r =
                new Rectangle(eQL.X, eQL.Y, panel2.Width, panel2.Height);
            if (!r.Contains(p))
            {
                isintltle = false;
                dispearthread = new Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        private void nextPlayerButton_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// Always hides the volume popup panel5. Layout work happens only when both panel2 and
        /// panel4 are hidden. Each button is centred by halving the form and control sizes; for
        /// example, a form Width of 800 and a button Width of 60 give X = 400 - 30 = 370. label2
        /// sits 15 px below dorderixPlayerButton4.
        /// </summary>
        private void TransForm_MouseEnter(object sender, EventArgs e)
        {


            panel5.Visible = false;
            if (!panel2.Visible && !panel4.Visible)
            {
                dorderixPlayerButton4.Location = new Point(Width / 2 - dorderixPlayerButton4.Width / 2,
                    Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new Point(Width / 2 - label2.Width / 2,
                    dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                dorderixPlayerButton3.Location = new Point(Width / 2 - dorderixPlayerButton3.Width / 2,
                    Height / 2 - dorderixPlayerButton3.Height / 2);

                dorderixPlayerButton2.Location = new Point(Width / 2 - dorderixPlayerButton2.Width / 2,
                    Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new Point(Width / 2 - label5.Width / 2,
                    dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                // panel2 is shown only when the window is not maximized. The positions are
                // recomputed in both branches with the same formulas, and panel4 is shown
                // afterwards in either case.
                if (WindowState != FormWindowState.Maximized)
                {
                    panel2.Visible = true;
                    dorderixPlayerButton4.Location = new Point(Width / 2 - dorderixPlayerButton4.Width / 2,
                        Height / 2 - dorderixPlayerButton4.Height / 2);
                    label2.Location = new Point(Width / 2 - label2.Width / 2,
                        dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                    dorderixPlayerButton3.Location = new Point(Width / 2 - dorderixPlayerButton3.Width / 2,
                        Height / 2 - dorderixPlayerButton3.Height / 2);
                    dorderixPlayerButton2.Location = new Point(Width / 2 - dorderixPlayerButton2.Width / 2,
                        Height / 2 - dorderixPlayerButton2.Height / 2);
                    label5.Location = new Point(Width / 2 - label5.Width / 2,
                        dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                }
                else
                {
                    panel2.Visible = false;
                    dorderixPlayerButton4.Location = new Point(Width / 2 - dorderixPlayerButton4.Width / 2,
                        Height / 2 - dorderixPlayerButton4.Height / 2);
                    label2.Location = new Point(Width / 2 - label2.Width / 2,
                        dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                    dorderixPlayerButton3.Location = new Point(Width / 2 - dorderixPlayerButton3.Width / 2,
                        Height / 2 - dorderixPlayerButton3.Height / 2);
                    dorderixPlayerButton2.Location = new Point(Width / 2 - dorderixPlayerButton2.Width / 2,
                        Height / 2 - dorderixPlayerButton2.Height / 2);
                    label5.Location = new Point(Width / 2 - label5.Width / 2,
                        dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                }
                panel4.Visible = true;
            }
        }


        /// <summary>
        /// Stores Right in panel2RightValue and the press time in lastdowntime on every press.
        /// isMouseDown is set only within 5 px of the left, top or right edge; the bottom edge is
        /// not tested. For example, with Width 800, X = 797 passes because 797 &gt;= 795.
        /// </summary>
        private void TransForm_MouseDown(object sender, MouseEventArgs e)
        {
            isintltle = true;
            fronttrans();
            panel2RightValue = Right;

            long curmillis = GetTimeStamp();
            lastdowntime = curmillis;
            if (e.Location.X <= 5 || e.Location.Y <= 5 || e.Location.X >= Width - 5)
            {
                isMouseDown = true;
            }
        }

        /// <summary>
        /// Muting saves the player's volume in muteVoice and sets oldVoice to 0; downVoice0 records
        /// that the button caused the mute. Unmuting loads setVoice0 from storage if it is false.
        /// If setVoice0 is true, volume 50 is restored. Otherwise muteVoice is restored when it is
        /// above 0 and then cleared, or else the current player volume is read. For example, volume
        /// 70, click, click ends back at 70 with muteVoice 0.
        /// </summary>
        private void voicePlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            ismute = !ismute;
            fronttrans();
            if (ismute)
            {
                int sta = xmp_toggle_mute(playhand, 1);

                DataInfoManager.downVoice0 = true;
                voicePlayerButton.NormalImage = Resources.静音;
                voicePlayerButton.HoverImage = Resources.静音hover;
                voicePlayerButton.PressedImage = Resources.静音hover;
                dorderixVoiceProgress1.Value = 0;
                voicetext.Text = "0";
                // Read after xmp_toggle_mute, and the value is kept in muteVoice before oldVoice
                // is set to 0, so the later unmute can restore it.
                int val = xmp_volume_get(playhand);
                DataInfoManager.muteVoice = val;
                DataInfoManager.oldVoice = 0;
            }
            else
            {
                int sta = xmp_toggle_mute(playhand, 0);
                voicePlayerButton.NormalImage = Resources.音量;
                voicePlayerButton.HoverImage = Resources.voicehover;
                voicePlayerButton.PressedImage = Resources.voicehover;
                // The stored flag is fetched only while setVoice0 is false; once it is true, it
                // stays true until the slider moves to a non-zero value.
                if (!DataInfoManager.setVoice0)
                {
                    DataInfoManager.setVoice0 = DataInfoManager.GetIsVoicemove0(DataInfoManager.GetCurrentUserName(),
                        DataInfoManager.GetLoginDevice().m_strSerialNo);
                }
                if (DataInfoManager.setVoice0)
                {
                    int sta3 = xmp_volume_set(playhand, 50);
                    dorderixVoiceProgress1.Value = 50;
                    voicetext.Text = "50";
                    DataInfoManager.oldVoice = 50;
                }
                else
                {
                    if (DataInfoManager.muteVoice > 0)
                    {
                        int mv = xmp_volume_set(playhand, DataInfoManager.muteVoice);
                        dorderixVoiceProgress1.Value = DataInfoManager.muteVoice;
                        voicetext.Text = DataInfoManager.muteVoice.ToString();
                        DataInfoManager.downVoice0 = false;
                        DataInfoManager.oldVoice = DataInfoManager.muteVoice;
                        DataInfoManager.muteVoice = 0;
                    }
                    else
                    {
                        int val = xmp_volume_get(playhand);
                        dorderixVoiceProgress1.Value = val;
                        voicetext.Text = val.ToString();
                        DataInfoManager.downVoice0 = false;
                        DataInfoManager.oldVoice = val;
                    }
                }
            }
        }

        /// <summary>
        /// Places panel5 8 px right of the voice button and above panel4. For example, panel4 Y 500
        /// and panel5 Height 120 give Y = 500 - 40 - 10 = 450. The anchor keeps it tied to the
        /// bottom-right corner on resize.
        /// </summary>
        private void voicePlayerButton_MouseEnter(object sender, EventArgs e)
        {
            voicein = true;
            isintltle = true;
            panel5.Visible = true;
            panel5.BringToFront();
            panel5.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            panel5.Location =
                new Point(voicePlayerButton.Location.X + 8, panel4.Location.Y - panel5.Height / 3 - 10);
        }


        /// <summary>
        /// Tests only a vertical band, from the form top plus panel5's Y down to 30 px below
        /// panel5's bottom. With Location.Y 100, panel5 Y 450 and Height 120, the band is 550 &lt;
        /// Y &lt; 700. Inside the band the popup stays open. Outside it, panel5 hides and the usual
        /// panel4 check follows.
        /// </summary>
        private void voicePlayerButton_MouseLeave(object sender, EventArgs e)
        {
            Point p = Cursor.Position;
            Point eQL = PointToScreen(panel5.Location);

            if (!(p.Y > Location.Y + panel5.Location.Y && p.Y < Location.Y + panel5.Location.Y + panel5.Height + 30))
            {
                isintltle = false;
                panel5.Visible = false;
                Point p2 = Cursor.Position;
                Point eQL2 = PointToScreen(panel4.Location);
                Rectangle r2 =
                    new Rectangle(eQL2.X, eQL2.Y, panel4.Width, panel4.Height);
                if (!r2.Contains(p2))
                {
                    isintltle = false;
                    dispearthread = new Thread(threaddispoint);
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            }
            else
            {
                isintltle = true;

            }
        }

        /// <summary>
        /// Shifts the volume text by digit count: 0 to 9 gives X 14, 10 to 99 gives 10, and exactly
        /// 100 gives 5. Negative values take the first branch; values above 100 leave the position
        /// unchanged.
        /// </summary>
        public void setVoiceTextLocation(int value)
        {
            if (value < 10)
                voicetext.Location = new Point(14, 0);
            else if (value >= 10 && value < 100)
                voicetext.Location = new Point(10, 0);
            else if (value == 100)
                voicetext.Location = new Point(5, 0);
        }

        /// <summary>
        /// If the player is flagged muted, the player mute is lifted first, and then the slider
        /// value becomes the player volume and oldVoice. Zero is shown as muted through the volume
        /// alone, and setVoice0 becomes the inverse of downVoice0. So a slide to zero (downVoice0
        /// false) makes the next unmute restore 50, while a button mute does not. Any non-zero
        /// value clears both flags and ismute.
        /// </summary>
        private void dorderixVoiceProgress1_ValueChanged(object sender, EventArgs e)
        {
            if (ismute)
            {
                int unmute = xmp_toggle_mute(playhand, 0);
            }
            string tt = e.ToString();
            DSkinTrackBar temp = (DSkinTrackBar) sender;
            int t = temp.Value;
            // Same X mapping as setVoiceTextLocation, repeated inline.
            if (t < 10)
                voicetext.Location = new Point(14, 0);
            else if (t >= 10 && t < 100)
                voicetext.Location = new Point(10, 0);
            else if (t == 100)
                voicetext.Location = new Point(5, 0);
            int sta = xmp_volume_set(playhand, t);
            DataInfoManager.oldVoice = t;
            if (t == 0)
            {
                if (DataInfoManager.downVoice0)
                { DataInfoManager.setVoice0 = false; }
                else
                { DataInfoManager.setVoice0 = true; }

                ismute = true;
                voicePlayerButton.NormalImage = Resources.静音;
                voicePlayerButton.HoverImage = Resources.静音hover;
                voicePlayerButton.PressedImage = Resources.静音hover;
                dorderixVoiceProgress1.Value = 0;
                voicetext.Text = "0";
            }
            else
            {
                DataInfoManager.setVoice0 = false;
                DataInfoManager.downVoice0 = false;
                ismute = false;
                voicePlayerButton.NormalImage = Resources.音量;
                voicePlayerButton.HoverImage = Resources.voicehover;
                voicePlayerButton.PressedImage = Resources.voicehover;
                dorderixVoiceProgress1.Value = t;
                voicetext.Text = t.ToString();
            }
        }

        private void dSkinTrackBar1_Click(object sender, EventArgs e)
        {
        }

        private void dSkinTrackBar1_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the buffered span in light grey to the right of the thumb, but only when a
        /// duration is known and no drag is in progress. A zero Maximum returns early, before any
        /// division. Buffer is clamped so Value + Buffer never passes alltime. Positions scale
        /// across Width - 60, so 30 px are reserved on each side.
        /// </summary>
        private void dSkinTrackBar1_LayeredPaintEvent(object sender, PaintEventArgs e)
        {
            if (alltime > 0 && !ismove)
            {
                Graphics graphics = e.Graphics;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                System.Drawing.Drawing2D.GraphicsPath path =
                    new System.Drawing.Drawing2D.GraphicsPath();
                System.Drawing.Drawing2D.GraphicsPath br =
                    new System.Drawing.Drawing2D.GraphicsPath();

                Rectangle rect;
                rect = new Rectangle();
                if (dSkinTrackBar1.Maximum == 0)
                {
                    return;
                }

                if (Buffer + dSkinTrackBar1.Value >= alltime)
                {
                    Buffer = alltime - dSkinTrackBar1.Value;
                    // With Width 660, Maximum 6000, Value 1500 and Buffer 600: X = 1500*600/6000 +
                    // 37 = 187, and the width is 600*600/6000 - 7 = 53. The height equals
                    // MainLineWidth and the rectangle is centred vertically.
                    rect = new Rectangle(
                        (dSkinTrackBar1.Value * (dSkinTrackBar1.Width - 60) / dSkinTrackBar1.Maximum) + 37,
                        (dSkinTrackBar1.Height - dSkinTrackBar1.MainLineWidth) / 2,
                        (Buffer * (dSkinTrackBar1.Width - 60) / dSkinTrackBar1.Maximum) - 7,
                        dSkinTrackBar1.MainLineWidth);
                }
                else
                {
                    rect = new Rectangle(
                        (dSkinTrackBar1.Value * (dSkinTrackBar1.Width - 60) / dSkinTrackBar1.Maximum) + 37,
                        (dSkinTrackBar1.Height - dSkinTrackBar1.MainLineWidth) / 2,
                        (Buffer * (dSkinTrackBar1.Width - 60) / dSkinTrackBar1.Maximum) - 7,
                        dSkinTrackBar1.MainLineWidth);
                }
                path = new System.Drawing.Drawing2D.GraphicsPath();
                br = new System.Drawing.Drawing2D.GraphicsPath();
                graphics.FillRectangle(
                    new SolidBrush(System.Drawing.Color.FromArgb(255, 219, 219, 219)), rect);
            }
        }

        /// <summary>
        /// Also refreshes presentTime, which lastPlayerButton_MouseClick writes into the history.
        /// The bound check reads the slider's current value before assigning, and the timer stops
        /// once that value exceeds Maximum.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            presentTime = xmp_position_get(playhand);
            if (dSkinTrackBar1.Value <= dSkinTrackBar1.Maximum)
            {
                dSkinTrackBar1.Value = presentTime;
            }
            else
            {
                timer2.Stop();
            }
        }

        /// <summary>
        /// timer2 is stopped so polling does not overwrite the slider during the drag, and the
        /// player seeks to the value under the press at once.
        /// </summary>
        private void dSkinTrackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            fronttrans();
            timer2.Stop();
            drag = true;


            int value = dSkinTrackBar1.Value;
            int sta = xmp_position_set(playhand, value);
        }

        /// <summary>
        /// Seeks to the final slider value and then blocks the UI thread for 200 ms before timer2
        /// resumes polling. Clearing ismove re-enables the buffer painting.
        /// </summary>
        private void dSkinTrackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            int value = dSkinTrackBar1.Value;
            int sta = xmp_position_set(playhand, value);
            setLastBufferValue();

            Thread.Sleep(200);
            timer2.Start();
            drag = false;
            ismove = false;
        }

        /// <summary>
        /// ismove is set only while a drag is in progress, and that suppresses the buffer painting.
        /// </summary>
        private void dSkinTrackBar1_MouseMove(object sender, MouseEventArgs e)
        {
            if (drag)
            {
                ismove = true;
            }

            // The hover time shows only within the 30 px side margins and the vertical band of the
            // main line. That band is ±4 px after MouseEnter widens the line to 8.
            if (e.X >= 30 && e.X <= dSkinTrackBar1.Width - 30 & e.Y > dSkinTrackBar1.Height / 2 - dSkinTrackBar1.MainLineWidth / 2 & e.Y < dSkinTrackBar1.Height / 2 + dSkinTrackBar1.MainLineWidth / 2)
            {
                // Maps X to a position using the same Width - 60 scale as the painting. For
                // example, Width 660, Maximum 6000 and X 330 give 300*6000/600 = 3000.
                int value = (e.X - 30) * dSkinTrackBar1.Maximum / (dSkinTrackBar1.Width - 60);
                Point p = new Point(e.X - 28, 30);

                string stri = DataInfoManager.gettime(value);
                dSkinTimelb.Text = stri;
                // The label starts 28 px left of the cursor. It is pinned so it ends 25 px from
                // the right edge, or starts at X 35 when it would reach the left margin.
                if ((p.X + dSkinTimelb.Width) >= (dSkinTrackBar1.Width - 30))
                {
                    p = new Point(dSkinTrackBar1.Width - 25 - dSkinTimelb.Width, 30);
                }
                else if ((p.X) <= 30)
                {
                    p = new Point(35, 30);
                }
                dSkinTimelb.Location = p;
                dSkinTimelb.Visible = true;


            }
            else
            {
                dSkinTimelb.Visible = false;
            }

        }

        /// <summary>
        /// Widens the line to 8, which also widens the MouseMove hover band, and swaps the thumb
        /// image. panel5 stays visible only when the cursor X lies within 40 px right of panel5's
        /// screen left edge.
        /// </summary>
        private void dSkinTrackBar1_MouseEnter(object sender, EventArgs e)
        {
            Point p = Control.MousePosition;
            dSkinTrackBar1.MainLineWidth = 8;
            dSkinTrackBar1.PointButtonNormalImage = Resources.MouseinLight1;
            Point peS = PointToScreen(panel5.Location);
            if (p.X < peS.X || p.X > peS.X + 40)
            {
                panel5.Visible = false;
            }
        }

        /// <summary>
        /// Restores the thin line and the normal thumb image that MouseEnter replaced.
        /// </summary>
        private void dSkinTrackBar1_MouseLeave(object sender, EventArgs e)
        {
            dSkinTrackBar1.MainLineWidth = 2;
            dSkinTrackBar1.PointButtonNormalImage = Resources.playProLight;
        }
    }
}
