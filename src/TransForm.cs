/*
 * Handles the player window's view controls: toggling full screen, pausing and resuming playback,
 * moving to the next file, and hiding the control bar when the mouse leaves it. fullScreen changes
 * WindowState itself and saves the normal size and location in lastweightF, lastheightF and
 * lastlocationF so its restore branch can put them back. fullScreenaction only restyles the
 * controls for whatever WindowState already holds. Both share the same overlay layout and call
 * Setpanel2NameShow to swap the title text and the window buttons. The isPause, isCantPlay and
 * isLastMovie flags decide which overlays show and which way xmp_toggle_pause is called on
 * playhand, and nextPlayerButton_MouseClick loads the next entry and starts it through the xmp_
 * calls.
 */
using DSkin.DirectUI;
using DSkin.Forms;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SoldeMex.Properties;
using WebRequestAPP;
namespace SoldeMex
{
    public partial class TransForm : DSkinForm
    {
        /// <summary>
        /// Toggles between maximized and normal by reading WindowState. From any non-maximized
        /// state it saves the size and location, then maximizes. From maximized it restores the
        /// saved values, so the restore branch relies on an earlier pass through the first branch
        /// having saved them.
        /// </summary>
        public void fullScreen()
        {
            dorderixPlayerButton4.Visible = false;
            label2.Visible = false;
            if (WindowState != System.Windows.Forms.FormWindowState.Maximized) 
            {
                // Size and location are saved before the maximize, because afterwards Width,
                // Height and Location report the maximized bounds.
                lastweightF = this.Width;
                lastheightF = this.Height;
                lastlocationF = this.Location;

                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                // While maximized, the full-screen button shows the restore images and the
                // disFullScree tooltip; the other branch sets the full-screen images and tooltip
                // back.
                allhikPlayerButton.NormalImage = Resources.Min1;
                allhikPlayerButton.HoverImage = Resources.Min1Hover;
                allhikPlayerButton.PressedImage = Resources.Min1Hover;
                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("disFullScree"));
                Setpanel2NameShow(true);
                panel2.Visible = true;
                // Top and Left are forced to 0 after maximizing, and oldPlayRecF then records the
                // bounds from that origin.
                this.Top = 0;
                this.Left = 0;
                oldPlayRecF = new Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height);
                // The overlays are centred on the new form size. label5 goes 2px below
                // dorderixPlayerButton2, using that button's Width as its height offset. label2
                // goes 15px below dorderixPlayerButton4, and label4 goes 5px below label3.
                label1.Location = new Point(this.Width / 2 - label1.Width / 2, 18);
                // Each centre point uses integer division. With Width 1920 and a control 101px
                // wide, X = 960 - 50 = 910.
                dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                label3.Location = new Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                label4.Location = new Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
                // label1 carries the formatted file name of videoSourpath only in full screen;
                // Setpanel2NameShow(true) has already made it visible and hidden nanelb.
                label1.Text = FormatFileName(getVideoFilename(videoSourpath));
                label1.Visible = true;
                // dorderixPlayerButton4 and label2 are hidden at the start of the method. They are
                // shown again only while the file cannot play or the last video has finished.
                if (isCantPlay || isLastMovie )
                {
                    dorderixPlayerButton4.Visible = true;
                    label2.Visible = true;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置界面全屏", false, "business");
            }
            else
            {
                allhikPlayerButton.NormalImage = Resources.全屏;
                allhikPlayerButton.HoverImage = Resources.MaxHover1;
                allhikPlayerButton.PressedImage = Resources.MaxHover1;
                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));
                // The saved Width, Height and Location are applied only after WindowState returns
                // to Normal.
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                label1.Visible = false;
                this.Width = lastweightF;
                this.Height = lastheightF;
                this.Location = lastlocationF;
                Setpanel2NameShow(false);
                panel2.Visible = true;
                // The overlays are recentred on the restored size with the same formulas as the
                // maximized branch. label1 is not moved because it stays hidden in normal mode.
                dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                label3.Location = new Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                label4.Location = new Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
                if (isCantPlay || isLastMovie )
                {
                    dorderixPlayerButton4.Visible = true;
                    label2.Visible = true;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置界面全屏No", false, "business");
            }
        }
        /// <summary>
        /// Brings the controls in line with the current WindowState without changing that state or
        /// the saved restore bounds. The maximized branch matches fullScreen's, minus the save and
        /// the move to 0,0. The normal branch leaves Width, Height and Location as they are.
        /// </summary>
        public void fullScreenaction()
        {
            dorderixPlayerButton4.Visible = false;
            label2.Visible = false;
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                allhikPlayerButton.NormalImage = Resources.Min1;
                allhikPlayerButton.HoverImage = Resources.Min1Hover;
                allhikPlayerButton.PressedImage = Resources.Min1Hover;
                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("disFullScree"));
                Setpanel2NameShow(true);
                panel2.Visible = true;
                // oldPlayRecF is refreshed from the current bounds here, as in fullScreen.
                oldPlayRecF = new Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height);
                label1.Location = new Point(this.Width / 2 - label1.Width / 2, 18);
                dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                label3.Location = new Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                label4.Location = new Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
                label1.Text = FormatFileName(getVideoFilename(videoSourpath));
                label1.Visible = true;
                if (isCantPlay || isLastMovie )
                {
                    dorderixPlayerButton4.Visible = true;
                    label2.Visible = true;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置界面全屏", false, "business");
            }
            else
            {
                allhikPlayerButton.NormalImage = Resources.全屏;
                allhikPlayerButton.HoverImage = Resources.MaxHover1;
                allhikPlayerButton.PressedImage = Resources.MaxHover1;
                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));
                label1.Visible = false;
                Setpanel2NameShow(false);
                panel2.Visible = true;
                dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                dorderixPlayerButton2.Location = new Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                dorderixPlayerButton4.Location = new Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                label3.Location = new Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                label4.Location = new Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
                if (isCantPlay || isLastMovie )
                {
                    dorderixPlayerButton4.Visible = true;
                    label2.Visible = true;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置界面全屏No", false, "business");
            }
        }
        /// <summary>
        /// true shows label1 and hides nanelb and the three title-bar buttons; false does the
        /// reverse. The full-screen branches pass true and the normal branches pass false, so after
        /// each call exactly one of label1 and nanelb is visible.
        /// </summary>
        public void Setpanel2NameShow(bool state)
        {
            if (state)
            {
                label1.Visible = true;
                nanelb.Visible = false;
                dorderixPlayerButton1.Visible = false;
                maxPlayerButton.Visible = false;
                closePlayerButton.Visible = false;
            }
            else
            {
                label1.Visible = false;
                nanelb.Visible = true;
                dorderixPlayerButton1.Visible = true;
                maxPlayerButton.Visible = true;
                closePlayerButton.Visible = true;
            }
        }
        // 全屏按钮鼠标离开事件
        private void allhikPlayerButton_MouseLeave(object sender, EventArgs e)
        {
            // The cursor is tested against panel4's rectangle in screen coordinates, built by
            // passing panel4.Location through the form's PointToScreen. Moving from the button
            // onto another part of panel4 therefore does nothing.
            Point abs = Cursor.Position;
            Point Loc = this.PointToScreen(panel4.Location);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(Loc.X, Loc.Y, panel4.Width, panel4.Height);

            if (!rect.Contains(abs))
            {
                // isintltle is cleared and a new background thread runs threaddispoint. Each
                // qualifying leave creates another thread, and dispearthread keeps only the latest
                // reference. IsBackground lets the process exit without waiting for the thread.
                isintltle = false;
                dispearthread = new System.Threading.Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }

        }

        /// <summary>
        /// A click on the play button runs fronttrans before toggling playback through playOrStop.
        /// </summary>
        private void beginhikPlayerBtn_MouseClick(object sender, MouseEventArgs e)
        {
            fronttrans();
            playOrStop();
        }

        /// <summary>
        /// Switches between paused and playing by calling xmp_toggle_pause on playhand with 0 to
        /// resume or 1 to pause, then inverting isPause. While isCantPlay is set, nothing happens
        /// at all, not even the hiding of the overlays.
        /// </summary>
        public void playOrStop()
        {
            if (!isCantPlay)
            {
                // For a music-list source, Formtt.setmusicbackup is called when label5 or label2
                // is visible. This test must stay above the statements that hide those labels, or
                // it could never pass.
                if (WinApi.Ismusiclist(videoSourpath))
                {
                    if (label5.Visible || label2.Visible)
                    {
                        Formtt.setmusicbackup();
                    }
                }
                dorderixPlayerButton4.Visible = false;
                label2.Visible = false;
                label5.Visible = false;
                if (isPause)
                {
                    // Resuming also clears isLastMovie. After that, a later fullScreen call
                    // reshows dorderixPlayerButton4 and label2 only if isCantPlay is set.
                    int ret = xmp_toggle_pause(playhand, 0);// 0：暂停状态  更改为播放状态
                    isLastMovie = false;
                    beginhikPlayerBtn.NormalImage = Resources.begin_nor;
                    beginhikPlayerBtn.HoverImage = Resources.begin_norhover;
                    beginhikPlayerBtn.PressedImage = Resources.begin_norhover;
                    toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));
                    // dorderixPlayerButton3 is recentred in both branches but is visible only
                    // while paused, as a centre overlay.
                    dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                    dorderixPlayerButton3.Visible = false;
                }
                else
                {
                    int ret = xmp_toggle_pause(playhand, 1);// 1：更改为暂停状态
                    beginhikPlayerBtn.NormalImage = Resources.stop1;
                    beginhikPlayerBtn.HoverImage = Resources.stophover;
                    beginhikPlayerBtn.PressedImage = Resources.stophover;
                    dorderixPlayerButton3.Location = new Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                    toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("play"));
                    dorderixPlayerButton3.Visible = true;
                }
                // isPause is inverted after the call, so it records the state just entered: true
                // after the 1 branch and false after the 0 branch.
                isPause = !isPause;
            }
        }

        /// <summary>
        /// MouseEnter handlers set isintltle. The matching MouseLeave handlers clear it only when
        /// the cursor has left the surrounding panel.
        /// </summary>
        private void beginhikPlayerBtn_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void beginhikPlayerBtn_MouseLeave(object sender, EventArgs e)
        {
            Point abs = Cursor.Position;
            Point Loc = this.PointToScreen(panel4.Location);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(Loc.X, Loc.Y, panel4.Width, panel4.Height);

            if (!rect.Contains(abs))
            {
                isintltle = false;
                dispearthread = new System.Threading.Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        private void closePlayerButton_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;

        }

        /// <summary>
        /// The title-bar buttons test against panel2's rectangle rather than panel4's; otherwise
        /// this works like the play-button leave handler.
        /// </summary>
        private void closePlayerButton_MouseLeave(object sender, EventArgs e)
        {
            Point abs = Cursor.Position;
            Point Loc = this.PointToScreen(panel2.Location);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(Loc.X, Loc.Y, panel2.Width, panel2.Height);

            if (!rect.Contains(abs))
            {
                isintltle = false;
                dispearthread = new System.Threading.Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        private void dorderixPlayerButton1_MouseEnter(object sender, EventArgs e)
        {

            isintltle = true;

        }

        private void dorderixPlayerButton1_MouseLeave(object sender, EventArgs e)
        {
            Point abs = Cursor.Position;
            Point Loc = this.PointToScreen(panel2.Location);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(Loc.X, Loc.Y, panel2.Width, panel2.Height);

            if (!rect.Contains(abs))
            {
                isintltle = false;
                dispearthread = new System.Threading.Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }

        }

        private void nextPlayerButton_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Moves to the entry after the current one in thisvideoFile and starts it. timer1,
        /// timerFileExit, the flags and the overlays are reset before the bounds test, so they
        /// change even when there is no next entry.
        /// </summary>
        private void nextPlayerButton_MouseClick(object sender, MouseEventArgs e)
        {

            #region
            timer1.Start();
            timerFileExit = 0; //校验实时文件存在性的定时器清0
            setLastBufferValue();


            fronttrans();
            isFinishplay = false;
            isPause = false;
            isintltle = true;
            fileExitThread = false;
            dorderixPlayerButton3.Visible = false;
            dorderixPlayerButton4.Visible = false;
            label2.Visible = false;
            // The current file is found by its name with extension. If it is not in the list,
            // IndexOf gives -1, the increment makes it 0, and the first entry plays. With three
            // entries, current index 1 gives 2, which equals Count - 1, so Next is disabled.
            // Current index 2 gives 3, which fails the test, so only the focus call at the end
            // runs.
            int videoFileIndex = thisvideoFile.IndexOf(getVideoFilenameWithEx(videoSourpath));
            videoFileIndex++;

            if (videoFileIndex <= thisvideoFile.Count - 1 && videoFileIndex >= 0)
            {
                // On the last entry, Next is disabled with the enableNext images and its
                // ControlState is set to Normal. Last is enabled in both branches.
                if (videoFileIndex == thisvideoFile.Count - 1)
                {
                    nextPlayerButton.Enabled = false;
                    nextPlayerButton.NormalImage = Resources.enableNext;
                    nextPlayerButton.HoverImage = Resources.enableNext;
                    nextPlayerButton.PressedImage = Resources.enableNext;
                    nextPlayerButton.ControlState = DSkin.DirectUI.ControlStates.Normal;
                    lastPlayerButton.Enabled = true;
                    lastPlayerButton.NormalImage = Resources.上一个;
                    lastPlayerButton.HoverImage = Resources.last;
                    lastPlayerButton.PressedImage = Resources.last;
                }
                else
                {
                    nextPlayerButton.Enabled = true;
                    lastPlayerButton.Enabled = true;
                    nextPlayerButton.NormalImage = Resources.下一个;
                    nextPlayerButton.HoverImage = Resources.next;
                    nextPlayerButton.PressedImage = Resources.next;
                    lastPlayerButton.NormalImage = Resources.上一个;
                    lastPlayerButton.HoverImage = Resources.last;
                    lastPlayerButton.PressedImage = Resources.last;
                }
                // The buttons are already updated when the lookup in thisVidFileDiy fails. In that
                // case the method logs and returns without loading anything and without the final
                // focus call.
                videoname = thisvideoFile[videoFileIndex];
                if (!thisVidFileDiy.ContainsKey(videoname))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "video列表中没有找到相应的文件" + videoname, false, "business");
                    return;
                }
                baseFile b = thisVidFileDiy[videoname];


                // From here on videoSourpath points at the new file, and every later step (title,
                // history, URL) reads it.
                videoSourpath = b.FileFullPath();
                #endregion
                this.Text = FormatFileName(getVideoFilename(videoSourpath));
                Formtt.setFormText(this.Text);
                // For sources outside the music list, the music backup is cleared and a
                // play-history row keyed by user, path and login device serial is written.
                // Music-list sources call setmusicbackup instead and skip the history.
                if (!(WinApi.Ismusiclist(videoSourpath)))//后台播放列表不操作
                {
                    Formtt.setmusicbackupNULL();

                    bool isfindpath = DataInfoManager.getVideoFilePath(DataInfoManager.GetCurrentUserName(), videoSourpath, DataInfoManager.GetLoginDevice().m_strSerialNo);
                    string[] str = DataInfoManager.datdaCount();
                    // If no row exists and datdaCount returns an array, the row that array
                    // describes is deleted before the insert. That row is given as three strings
                    // and a number parsed with int.Parse, which throws on non-numeric text. If a
                    // row already exists, only its play time is updated with presentTime.
                    if (isfindpath == false && str == null)
                    {
                        DataInfoManager.InsertVideoTb(DataInfoManager.GetCurrentUserName(), videoSourpath, DataInfoManager.GetLoginDevice().m_strSerialNo, presentTime);
                    }
                    else if (isfindpath == false && str != null)
                    {
                        DataInfoManager.deleteFirstCount(str[0], str[1], str[2], int.Parse(str[3]));
                        DataInfoManager.InsertVideoTb(DataInfoManager.GetCurrentUserName(), videoSourpath, DataInfoManager.GetLoginDevice().m_strSerialNo, presentTime);
                    }
                    else if (isfindpath == true)
                    {
                        DataInfoManager.updataPlaytime(DataInfoManager.GetCurrentUserName(), videoSourpath, DataInfoManager.GetLoginDevice().m_strSerialNo, presentTime);
                    }
                }
                else
                {
                    Formtt.setmusicbackup();
                }
                string sth = FormatFileName(getVideoFilename(videoSourpath));
                nanelb.Text = sth;

                #region

                // recordTime stays 0 for music-list sources. Other files take their stored time
                // from GetVideoTime, and the value is handed to xmp_preset_start_time before play.
                int recordTime = 0;
                if (!(WinApi.Ismusiclist(videoSourpath)))//后台播放列表不操作
                {
                    recordTime = DataInfoManager.GetVideoTime(DataInfoManager.GetCurrentUserName(), videoSourpath, DataInfoManager.GetLoginDevice().m_strSerialNo);
                }
                string filename = "";
                // MakeDownLoadVideoUrl1 fills filename by reference. m_token is replaced only when
                // filename comes back non-empty, so an empty result keeps the previous token.
                STR_URL extmp = RequestManager.MakeDownLoadVideoUrl1(videoSourpath, ref filename);
                if (!string.IsNullOrEmpty(filename))
                {
                    m_token = filename;
                }
                string url = extmp.GetUrl(0);
                // RequestMakerVideo rewrites url in place. The two calls differ only in the third
                // argument, which follows GetBaseOneSta().
                if (WebRequestAPP.HttpUtility.GetBaseOneSta())
                {
                    WebRequestAPP.HttpUtility.RequestMakerVideo(ref url, true, true);
                }
                else
                {
                    WebRequestAPP.HttpUtility.RequestMakerVideo(ref url, true, false);
                }
                IntPtr unmanagedPointer = IntPtr.Zero;
                // Spaces in the final URL become '+' before the URL is encoded.
                url = url.Replace(' ', '+');
                try
                {

                    if (WinApi.Ismusiclist(videoSourpath))
                    {
                        // For music-list sources, the display on playhand is disabled before
                        // playback.
                        int test1212 = xmp_preset_disable_display(playhand, 1);
                    }
                    // The URL reaches native code as a null-terminated UTF-8 string. The buffer is
                    // one byte longer than the encoded text, and that extra byte is set to 0; for
                    // the URL ab that is three bytes: a, b, 0.
                    byte[] bytes1 = System.Text.Encoding.UTF8.GetBytes(url);
                    unmanagedPointer = Marshal.AllocHGlobal(bytes1.Length + 1);
                    Marshal.Copy(bytes1, 0, unmanagedPointer, bytes1.Length);
                    Marshal.WriteByte(unmanagedPointer, bytes1.Length, 0);
                    int ret = xmp_preset_start_time(playhand, recordTime);
                    if (DataInfoManager.oldVoice == -1)   //第一次播放可能不成功，默认50
                    {
                        ret = xmp_preset_startup_volume(playhand, 50);
                        DataInfoManager.oldVoice = 50;
                    }
                    else
                    {
                        // A stored volume of 0 sets ismute and shows the mute icons; any other
                        // value shows the normal volume icons. Either way the stored value is
                        // passed to xmp_preset_startup_volume.
                        if (DataInfoManager.oldVoice == 0)
                        {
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
                        ret = xmp_preset_startup_volume(playhand, DataInfoManager.oldVoice);
                    }
                    // The slider, its text position and its text all follow oldVoice, which by
                    // this point is either 50 or the stored value.
                    dorderixVoiceProgress1.Value = DataInfoManager.oldVoice;
                    setVoiceTextLocation(DataInfoManager.oldVoice);
                    voicetext.Text = DataInfoManager.oldVoice.ToString();
                    // Start time and volume are preset on playhand before xmp_play receives the
                    // URL buffer.
                    int playRst = xmp_play(playhand, unmanagedPointer);// 播放视频
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Any exception in the try block is discarded, and the buffer is freed here
                    // whether or not xmp_play ran. Because it is freed right after xmp_play
                    // returns, the URL bytes exist in unmanaged memory only for the duration of
                    // that call.
                    if (unmanagedPointer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(unmanagedPointer);  // 释放播放视频结构体
                    }
                }
            }
            #endregion
            // Focus moves to the play button whenever the method has not returned early, including
            // when there was no next entry.
            beginhikPlayerBtn.Focus();
        }
        private void dorderixPlayerButton2_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }
        /// <summary>
        /// Resumes only when paused, doing the 0 half of playOrStop. Unlike playOrStop, it does not
        /// check isCantPlay or clear isLastMovie, and it does nothing when playback is already
        /// running.
        /// </summary>
        private void dorderixPlayerButton3_MouseClick(object sender, MouseEventArgs e)
        {
            if (isPause)
            {
                isPause = !isPause;
                int ret = xmp_toggle_pause(playhand, 0);// 0：暂停状态  更改为播放状态
                beginhikPlayerBtn.NormalImage = Resources.begin_nor;
                beginhikPlayerBtn.HoverImage = Resources.begin_norhover;
                beginhikPlayerBtn.PressedImage = Resources.begin_norhover;
                dorderixPlayerButton3.Visible = false;
                toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));
            }
        }

        private void dorderixPlayerButton3_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// dorderixPlayerButton4 sets isintltle on MouseDown rather than on MouseEnter.
        /// </summary>
        private void dorderixPlayerButton4_MouseDown(object sender, MouseEventArgs e)
        {
            isintltle = true;
        }
    }
}
