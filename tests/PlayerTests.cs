using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DSkin.Controls;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    public class PlayerTests
    {
        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        static extern int xmp_position_get(IntPtr player);

        [DllImport("xmp", CallingConvention = CallingConvention.Cdecl)]
        static extern int xmp_volume_get(IntPtr player);

        /// <summary>The URL the player stand-in plays: the first field of its player.</summary>
        static string PlayingUrl()
        {
            return Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(TransForm.playhand));
        }

        static object Field(TransForm form, string name)
        {
            return typeof(TransForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Handler(TransForm form, string name, object sender, EventArgs e)
        {
            typeof(TransForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { sender, e });
        }

        /// <summary>
        /// Lists a new device folder holding a.mp4 and b.mp4 as My space does and opens a.mp4 with the
        /// URL and arguments of MySpaceForm.OpenAndClipboard.cs.
        /// </summary>
        static TransForm OpenVideo(out string folder)
        {
            Stand.Login();
            string name = "player" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string local = Path.Combine(Stand.Data, "disks", "disk_a1", name);
            Directory.CreateDirectory(local);
            File.WriteAllText(Path.Combine(local, "a.mp4"), "video a");
            File.WriteAllText(Path.Combine(local, "b.mp4"), "video b");
            folder = "%2fmnt%2fdisk_a1%2f" + name;
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            DataInfoManager.SetCurrentPath(folder, ACTION_FROM.FROM_FILELIST);
            DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, folder);
            RequestManager.GetFileList(folder, ACTION_FROM.FROM_FILELIST);
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetFileItemByName("a.mp4") != null && DataInfoManager.GetFileItemByName("b.mp4") != null));
            // the rows of the file list, as UpDateFileList makes them
            List<Item> items = new List<Item>();
            for (int i = 0; i < DataInfoManager.GetCurrentDirFilesCount(); i++)
            {
                baseFile file = DataInfoManager.GetFileByIndex(i);
                Item item = new Item();
                item.m_ItemInfo["Name"] = file.FileName();
                item.m_ItemInfo["IsDir"] = file.IsDirectory().ToString();
                items.Add(item);
            }
            items.Sort((x, y) => string.CompareOrdinal(x.m_ItemInfo["Name"], y.m_ItemInfo["Name"]));
            string path = folder + "%2fa.mp4";
            string videoUrl = RequestManager.MakeDownLoadVideoUrl(path).GetUrl(0);
            WebRequestAPP.HttpUtility.RequestMakerVideo(ref videoUrl, true, WebRequestAPP.HttpUtility.GetBaseOneSta());
            return new TransForm(videoUrl, path, 0, DataInfoManager.m_lstCurrVideoFile, DataInfoManager.m_mapCurrFiles, items, DataInfoManager.GetMD5Code());
        }

        [Fact]
        public void AVideoOpenedFromMySpacePlaysTheDeviceFileAndItsControlsActOnThePlayer()
        {
            TransForm form = OpenVideo(out string folder);
            try
            {
                using (WebClient web = new WebClient())
                {
                    Assert.Equal("video a", web.DownloadString(PlayingUrl()));
                }

                form.playOrStop();
                int paused = xmp_position_get(TransForm.playhand);
                System.Threading.Thread.Sleep(1100);
                Assert.Equal(paused, xmp_position_get(TransForm.playhand));
                form.playOrStop();
                System.Threading.Thread.Sleep(1100);
                Assert.True(xmp_position_get(TransForm.playhand) > paused);

                DSkinTrackBar seek = (DSkinTrackBar)Field(form, "dSkinTrackBar1");
                seek.Maximum = 300;
                seek.Value = 120;
                Handler(form, "dSkinTrackBar1_MouseUp", seek, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.InRange(xmp_position_get(TransForm.playhand), 120, 122);

                DSkinTrackBar volume = (DSkinTrackBar)Field(form, "dorderixVoiceProgress1");
                volume.Value = 30;
                Handler(form, "dorderixVoiceProgress1_ValueChanged", volume, EventArgs.Empty);
                Assert.Equal(30, xmp_volume_get(TransForm.playhand));
            }
            finally
            {
                form.closeplayhand();
            }
        }

        [Fact]
        public void TheNextFilePlaysFromItsStartAndTheFileLeftKeepsItsPosition()
        {
            TransForm form = OpenVideo(out string folder);
            DeviceInfo device = DataInfoManager.GetLoginDevice();
            // the login window keeps the user name and takes the serial number from discovery
            DataInfoManager.SetLoginUserName(Stand.User);
            device.m_strSerialNo = device.m_strSerialNo ?? System.Text.RegularExpressions.Regex.Match(File.ReadAllText(Path.Combine(Stand.Data, "state.json")), "\"Serial\":\\s*\"([^\"]*)\"").Groups[1].Value;
            try
            {
                DSkinTrackBar seek = (DSkinTrackBar)Field(form, "dSkinTrackBar1");
                seek.Maximum = 300;
                seek.Value = 40;
                Handler(form, "dSkinTrackBar1_MouseUp", seek, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // the position timer
                Handler(form, "timer2_Tick", null, EventArgs.Empty);

                Handler(form, "nextPlayerButton_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.EndsWith("b.mp4", Uri.UnescapeDataString(PlayingUrl()));
                Assert.InRange(xmp_position_get(TransForm.playhand), 0, 2);
                Assert.InRange(DataInfoManager.GetVideoTime(DataInfoManager.GetCurrentUserName(), folder + "%2fa.mp4", device.m_strSerialNo), 40, 42);
            }
            finally
            {
                form.closeplayhand();
            }
        }
    }
}
