using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    public class TransferTests
    {
        static string Disk { get { return Path.Combine(Stand.Data, "disks", "disk_a1"); } }

        static string LocalFile(string name, int size)
        {
            string dir = Path.Combine(Path.GetTempPath(), "trans-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
            return path;
        }

        static string NewName(string ext)
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 8) + ext;
        }

        /// <summary>Moves a device file to the recycle bin and reads the bin back as RecycleSpaceForm does.</summary>
        static baseFile Recycle(string name)
        {
            File.WriteAllText(Path.Combine(Disk, name), "recycled");
            RequestManager.DeleteDirFile("%2fmnt%2fdisk_a1%2f" + name, ACTION_FROM.FROM_DEFAULT, 1);
            Assert.True(Stand.WaitFor(() => !File.Exists(Path.Combine(Disk, name))));
            baseFile found = null;
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_RECYCLE);
            Assert.True(Stand.WaitFor(() =>
            {
                RequestManager.GetRecycleFileList(ACTION_FROM.FROM_RECYCLE);
                Stand.WaitFor(() => false, 300);
                found = DataInfoManager.m_listRecycleFile.ToList().FirstOrDefault(f => f.GetSourceFile().Contains(name));
                return found != null;
            }));
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            return found;
        }

        static Dictionary<int, string> Paths(baseFile file)
        {
            return new Dictionary<int, string> { { 0, file.GetRecyleFile() } };
        }

        static Dictionary<int, Tuple<string, long>> Infos(baseFile file)
        {
            return new Dictionary<int, Tuple<string, long>> { { 0, new Tuple<string, long>(file.GetSourceFile(), file.GetDelTime()) } };
        }

        [Fact]
        public void AnUploadFromTheTransferQueueReachesTheDevice()
        {
            Stand.Login();
            string name = NewName(".bin");
            string local = LocalFile(name, 300000);
            UploadFile upload = FileFactory.Instance().CreateUploadFile(local, true);
            upload.SetDestPath("%2fmnt%2fdisk_a1%2f" + name);
            // BehaviorController is internal: the transfer list's own UploadFile, as MySpaceForm calls it
            Type behavior = typeof(FileTransmit).Assembly.GetType("SoldeMex.BehaviorController");
            object controller = behavior.GetMethod("Instance").Invoke(null, null);
            int id = (int)behavior.GetMethod("UploadFile").Invoke(controller, new object[] { upload, false });
            FileTransmit.StartUpLoadTask(id);
            string remote = Path.Combine(Disk, name);
            Assert.True(Stand.WaitFor(() => File.Exists(remote) && new FileInfo(remote).Length == 300000, 30000));
            Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(remote));
        }

        [Fact]
        public void TheUploadQueueKeepsItsOrderAndMovesPausesAndCancelsOneTask()
        {
            Stand.Login();
            int[] ids = new int[3];
            for (int i = 0; i < 3; i++)
            {
                string name = NewName(".bin");
                UploadFile upload = FileFactory.Instance().CreateUploadFile(LocalFile(name, 1000), true);
                upload.SetDestPath("%2fmnt%2fdisk_a1%2f" + name);
                ids[i] = FileTransmit.AddUpLoadTask(upload);
                FileTransmit.SetUploadPause(ids[i], true);
            }
            Func<List<int>> order = () => Enumerable.Range(0, FileTransmit.GetUploadTaskListCount())
                .Select(FileTransmit.GetUpLoadTaskIDByIndex).Where(ids.Contains).ToList();
            Assert.Equal(ids, order());
            Assert.True(FileTransmit.IsTaskPause(ids[1]));

            // "to top" moves the last one first and starts it; the others keep their order
            List<int> paused = new List<int>();
            FileTransmit.PlaceUpLoadTaskToTheTopByTaskID(ids[2], ref paused);
            Assert.Equal(ids[2], order().First());
            Assert.False(FileTransmit.IsTaskPause(ids[2]));

            FileTransmit.SetUploadPause(ids[0], false);
            Assert.False(FileTransmit.IsTaskPause(ids[0]));
            FileTransmit.DeleteUploadTaskByTaskID(ids[1]);
            Assert.DoesNotContain(ids[1], order());
            Assert.False(FileTransmit.IsTaskExisted(ids[1]));
            FileTransmit.DeleteUploadTaskByTaskID(ids[0]);
            FileTransmit.DeleteUploadTaskByTaskID(ids[2]);
        }

        [Fact]
        public void RestoringFromTheRecycleBinPutsTheFileBack()
        {
            Stand.Login();
            string name = NewName(".txt");
            baseFile file = Recycle(name);
            FileTransmit.AddFileRecoveryTask(Paths(file), Infos(file), ActiveDataSource.DATA_NORMAL);
            Assert.True(Stand.WaitFor(() => File.Exists(Path.Combine(Disk, name))));
            Assert.Equal("recycled", File.ReadAllText(Path.Combine(Disk, name)));
        }

        [Fact]
        public void DeletingForGoodAndEmptyingTheBinRemoveTheRecycledFiles()
        {
            Stand.Login();
            string recycleDir = Path.Combine(Disk, ".recycle");
            Func<string[]> binned = () => Directory.Exists(recycleDir) ? Directory.GetFileSystemEntries(recycleDir) : new string[0];
            // one after another: each delete must give its connection back, or the third one waits for a free one
            for (int i = 0; i < 3; i++)
            {
                string first = NewName(".txt");
                baseFile file = Recycle(first);
                FileTransmit.AddFileRecoveryDelTask(Paths(file), Infos(file), ActiveDataSource.DATA_NORMAL);
                Assert.True(Stand.WaitFor(() => !binned().Any(f => f.Contains(first))));
                Assert.False(File.Exists(Path.Combine(Disk, first)));
            }

            string second = NewName(".txt");
            Recycle(second);
            RequestManager.RecyFileClear();
            Assert.True(Stand.WaitFor(() => binned().Length == 0));
            Assert.False(File.Exists(Path.Combine(Disk, second)));
        }

        [Fact]
        public void AFolderAddedToAutoBackupArrivesOnTheBackupPath()
        {
            Stand.Login();
            Assert.True(Stand.WaitFor(() => RequestManager.GetAutoBackupPath() && !string.IsNullOrEmpty(DataInfoManager.GetAutoBackupPath())));
            // the main window learns the MAC from get_sys_info; the backup table records it
            string mac = DataInfoManager.GetLoginDevice().m_strMAC;
            DataInfoManager.GetLoginDevice().m_strMAC = mac ?? "";
            string local = Path.GetDirectoryName(LocalFile("a.txt", 100));
            File.WriteAllText(Path.Combine(local, "b.txt"), "second");
            // as AutoBackUpForm.OnBtnAddDirectoryClick does; TaskManage runs CheckBackUpTask every 300 ticks
            DataInfoManager.InsertDirIntoBackupTable(local, DataInfoManager.GetAutoBackupPath());
            FileTransmit.AddNewBackupFileToWait(local);
            string remote = Path.Combine(Disk, "Backup", Path.GetFileName(DataInfoManager.GetAutoBackupPath().Replace("%2f", "/")), Path.GetFileName(local));
            try
            {
                Assert.True(Stand.WaitFor(() =>
                {
                    FileTransmit.CheckBackUpTask();
                    return File.Exists(Path.Combine(remote, "b.txt")) && File.Exists(Path.Combine(remote, "a.txt"));
                }, 30000));
                Assert.Equal("second", File.ReadAllText(Path.Combine(remote, "b.txt")));
            }
            finally
            {
                DataInfoManager.DeleteBackupDirectory(local);
                DataInfoManager.GetLoginDevice().m_strMAC = mac;
            }
        }

        [Fact]
        public void TheBackupWindowDialogRefusesAStartThatIsNotBeforeTheEnd()
        {
            MethodInfo ok = typeof(BackupSettingsForm).GetMethod("OnBtnOKClick", BindingFlags.NonPublic | BindingFlags.Instance);
            using (BackupSettingsForm form = new BackupSettingsForm())
            {
                form.SetStartTime(20);
                form.SetEndTime(8);
                ok.Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(System.Windows.Forms.DialogResult.Cancel, form.GetExitResault());
                form.SetStartTime(8);
                form.SetEndTime(24);
                ok.Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.GetExitResault());
                Assert.Equal(8, form.GetStartTime());
                Assert.Equal(24, form.GetEndTime());
            }
        }
    }
}
