using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    /// <summary>My space (MySpaceForm) jobs against the device stand-in, read back from its folder.</summary>
    public class MySpaceTests
    {
        const string Root = "%2fmnt%2fdisk_a1";
        static string Disk { get { return Path.Combine(Stand.Data, "disks", "disk_a1"); } }

        /// <summary>A new folder on the device with a.txt and Sub/b.bin (200 kB); returns its name.</summary>
        static string DeviceFolder()
        {
            string name = "ms" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(Path.Combine(Disk, name, "Sub"));
            File.WriteAllText(Path.Combine(Disk, name, "a.txt"), "hello");
            File.WriteAllBytes(Path.Combine(Disk, name, "Sub", "b.bin"), Enumerable.Range(0, 200000).Select(i => (byte)(i * 13)).ToArray());
            return name;
        }

        static string LocalDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Logs in; the transfer loop (FileTransmit.TaskManage) waits for the device MAC that the LAN scan gives.</summary>
        static void Login()
        {
            DeviceInfo login = DataInfoManager.GetLoginDevice();
            if (login == null || login.m_strIPv4Address != Stand.Ip)
            {
                DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGINOUT);
            }
            Stand.Login();
            DeviceInfo device = DataInfoManager.GetLoginDevice();
            if (device.m_strMAC == null)
            {
                device.m_strMAC = "00:11:22:33:44:55";
            }
        }

        static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(target is Type ? null : target, args);
        }

        static Type Internal(string name)
        {
            return typeof(FileTransmit).Assembly.GetType("SoldeMex." + name);
        }

        /// <summary>Lists a device folder into the current list as OpenFile does.</summary>
        static void Open(string path)
        {
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            DataInfoManager.SetCurrentPath(path, ACTION_FROM.FROM_FILELIST);
            DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, path);
            RequestManager.GetFileList(path, ACTION_FROM.FROM_FILELIST);
        }

        [Fact]
        public void TheSharedSpaceListsTheFilesOfTheShareDisk()
        {
            Login();
            string name = "pub" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt";
            File.WriteAllText(Path.Combine(Stand.Data, "disks", "share", name), "shared");
            RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
            Assert.True(Stand.WaitFor(() => DataInfoManager.CheckShareSpace()), "no share disk");
            try
            {
                DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_PUBLIC);
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
                Assert.True(Stand.WaitFor(() => DataInfoManager.m_listPublicFile.ToList().Any(f => f != null && f.FileName() == name)), "not listed");
            }
            finally
            {
                DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            }
        }

        [Fact]
        public void OpeningAFolderListsItsFilesAndBackAndForwardWalkTheHistory()
        {
            Login();
            string dir = Root + "%2f" + DeviceFolder();
            Open(dir);
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetFileItemByName("a.txt") != null && DataInfoManager.GetFileItemByName("Sub") != null));
            Assert.True(DataInfoManager.GetFileItemByName("Sub").IsDirectory());
            Open(dir + "%2fSub");
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetFileItemByName("b.bin") != null));
            Assert.Equal(200000, DataInfoManager.GetFileItemByName("b.bin").Size());
            Assert.Equal(dir, DataInfoManager.MoveCurrentPath(true));
            DataInfoManager.SetCurrentPath(dir, ACTION_FROM.FROM_FILELIST);
            Assert.Equal(dir + "%2fSub", DataInfoManager.MoveCurrentPath(false));
        }

        [Fact]
        public void AFolderSizeCountsTheFilesBelowIt()
        {
            Login();
            string dir = Root + "%2f" + DeviceFolder();
            Assert.Equal(200005, FileRequest.GetFileSize(dir, true));
        }

        [Fact]
        public void UploadingAFileAndAFolderThroughMySpaceFormPutsTheBytesOnTheDevice()
        {
            Login();
            string name = DeviceFolder();
            string dir = Root + "%2f" + name;
            Open(dir);
            string local = LocalDir();
            File.WriteAllBytes(Path.Combine(local, "up.bin"), Enumerable.Range(0, 1500000).Select(i => (byte)(i * 3)).ToArray());
            Directory.CreateDirectory(Path.Combine(local, "tree", "inner"));
            File.WriteAllText(Path.Combine(local, "tree", "inner", "c.txt"), "deep");

            using (MySpaceForm form = new MySpaceForm())
            {
                UploadFile file = FileFactory.Instance().CreateUploadFile(Path.Combine(local, "up.bin"), true);
                file.SetDestPath(dir + "%2fup.bin");
                Call(form, "UpLoadFile", file);
                Call(form, "UpLoadFile", FileFactory.Instance().CreateUploadDirectory(Path.Combine(local, "tree"), dir + "%2ftree"));
            }
            string remote = Path.Combine(Disk, name, "up.bin");
            string deep = Path.Combine(Disk, name, "tree", "inner", "c.txt");
            Assert.True(Stand.WaitFor(() => File.Exists(remote) && new FileInfo(remote).Length == 1500000 && File.Exists(deep), 30000));
            Assert.Equal(File.ReadAllBytes(Path.Combine(local, "up.bin")), File.ReadAllBytes(remote));
            Assert.Equal("deep", File.ReadAllText(deep));
        }

        [Fact]
        public void DownloadingAFileAndAFolderThroughMySpaceFormBringsTheBytesWhole()
        {
            Login();
            string name = DeviceFolder();
            string dir = Root + "%2f" + name;
            string local = LocalDir();
            using (MySpaceForm form = new MySpaceForm())
            {
                DownloadFile file = FileFactory.Instance().CreateDownloadFile(dir + "%2fSub%2fb.bin", true);
                file.SetDestPath(local + "\\b.bin");
                file.SetSize(FileRequest.GetFileSize(dir + "%2fSub%2fb.bin", false));
                Call(form, "DownLoadFile", file);
                DownloadFile folder = FileFactory.Instance().CreateDownloadFile(dir, true);
                folder.SetDestPath(local + "\\" + name);
                folder.SetDirectory(true);
                Call(form, "DownLoadFile", folder);
            }
            string got = Path.Combine(local, "b.bin");
            string tree = Path.Combine(local, name, "Sub", "b.bin");
            Assert.True(Stand.WaitFor(() => File.Exists(got) && File.Exists(tree) && new FileInfo(tree).Length == 200000, 30000));
            byte[] want = File.ReadAllBytes(Path.Combine(Disk, name, "Sub", "b.bin"));
            Assert.Equal(want, File.ReadAllBytes(got));
            Assert.Equal(want, File.ReadAllBytes(tree));
            Assert.Equal("hello", File.ReadAllText(Path.Combine(local, name, "a.txt")));
        }

        [Fact]
        public void CreatingAFolderKeepsTheSpaceInItsNameAndRenamingRenamesItOnTheDevice()
        {
            Login();
            string name = DeviceFolder();
            string dir = Root + "%2f" + name;
            Open(dir);
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetFileItemByName("a.txt") != null));
            string folder = LanguageResx.GetLanResx("newMsf") + LanguageResx.GetLanResx("folderMsf");
            RequestManager.CreateDirectory(dir);
            Assert.True(Stand.WaitFor(() => Directory.Exists(Path.Combine(Disk, name, folder))));
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetFileItemByName(folder) != null));

            RequestManager.DirFileRename(folder, "Renamed", ACTION_FROM.FROM_DEFAULT);
            Assert.True(Stand.WaitFor(() => Directory.Exists(Path.Combine(Disk, name, "Renamed")) && !Directory.Exists(Path.Combine(Disk, name, folder))));
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetFileItemByName("Renamed") != null));
        }

        [Fact]
        public void ANewDocumentIsTheTemplateUploadedUnderItsTypeName()
        {
            Login();
            string name = DeviceFolder();
            string templates = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Templates");
            Directory.CreateDirectory(templates);
            File.WriteAllText(Path.Combine(templates, "Memo.mtpl"), "template text");
            DataInfoManager.InitSystemFileInfo();
            Assert.Contains("Memo", DataInfoManager.GetFileTypeItems());
            string ext = DataInfoManager.GetFileExtByFileType("Memo");
            string src = DataInfoManager.GetFileTypeShellNewFilePath(ext);
            Assert.Equal(".mtpl", ext);

            UploadFile upload = FileFactory.Instance().CreateUploadFile(src, false);
            upload.SetDestPath(Root + "%2f" + name + "%2fNew Memo.mtpl");
            object controller = Call(Internal("BehaviorController"), "Instance");
            FileTransmit.StartUpLoadTask((int)Call(controller, "UploadFile", upload, false));
            string remote = Path.Combine(Disk, name, "New Memo.mtpl");
            Assert.True(Stand.WaitFor(() => File.Exists(remote) && File.ReadAllText(remote) == "template text", 30000));
        }

        [Fact]
        public void DeletingMovesTheFileToTheRecycleBin()
        {
            Login();
            string name = DeviceFolder();
            string file = name + ".del";
            File.WriteAllText(Path.Combine(Disk, name, file), "bin");
            RequestManager.getsysthread();      // the firmware version decides recycle=1, as MainForm starts it
            FileTransmit.AddFileMyspaceDelTask(new Dictionary<int, string> { { 0, Root + "%2f" + name + "%2f" + file } }, ActiveDataSource.DATA_NORMAL);
            Assert.True(Stand.WaitFor(() => !File.Exists(Path.Combine(Disk, name, file))));
            Assert.Contains(Directory.GetFileSystemEntries(Path.Combine(Disk, ".recycle")), p => Path.GetFileName(p).StartsWith(file));
        }

        [Fact]
        public void CutAndPasteMovesAFolderIntoAnother()
        {
            Login();
            string from = DeviceFolder(), to = DeviceFolder();
            FileTransmit.AddFileMoveCopyTask(new Dictionary<int, string> { { 0, Root + "%2f" + from + "%2fSub" } },
                new Dictionary<int, string> { { 0, Root + "%2f" + to + "%2fSub" + "%2fSub" } },
                new Dictionary<int, bool> { { 0, true } }, Copystatus.Retain, true);
            Assert.True(Stand.WaitFor(() => File.Exists(Path.Combine(Disk, to, "Sub", "Sub", "b.bin")) && !Directory.Exists(Path.Combine(Disk, from, "Sub"))));
        }

        [Fact]
        public void AFailedMoveReportsNoSuccessAndACopyKeepsItsSourceOnScreen()
        {
            Login();
            string name = DeviceFolder(), to = DeviceFolder();
            string dir = Root + "%2f" + name;
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            DataInfoManager.SetCurrentPath(dir, ACTION_FROM.FROM_FILELIST);
            RequestManager.GetFileList(dir, ACTION_FROM.FROM_FILELIST);
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetCurrentFilesList().Count == 2));
            Func<MSG> dequeue = () => (MSG)Call(Internal("MessageManager"), "DeQueueMsg");
            while (dequeue().cmdType != CmdType.INVALID_CMD)
            {
            }
            // a folder into its own subfolder: the device streams the bytes done, then its error code
            FileTransmit.AddFileMoveCopyTask(new Dictionary<int, string> { { 0, dir + "%2fSub" } },
                new Dictionary<int, string> { { 0, dir + "%2fSub%2fSub" } }, new Dictionary<int, bool> { { 0, true } }, Copystatus.Retain, true);
            Assert.False(Stand.WaitFor(() => dequeue().actionType == ACTION_TYPE.COPY, 3000));
            Assert.True(Directory.Exists(Path.Combine(Disk, name, "Sub")));

            DataInfoManager.ClipboardInfoInsert(DataInfoManager.GetFileItemByName("a.txt"));
            DataInfoManager.SetClipboardCut(false);
            FileTransmit.AddFileMoveCopyTask(new Dictionary<int, string> { { 0, dir + "%2fa.txt" } },
                new Dictionary<int, string> { { 0, Root + "%2f" + to + "%2fa.txt" } }, new Dictionary<int, bool> { { 0, false } }, Copystatus.Cover, false);
            Assert.Equal(ERR_CODE.OPERATION_SUCCESS, Stand.WaitForMsg(ACTION_TYPE.COPY).errCode);
            Assert.NotNull(DataInfoManager.GetFileItemByName("a.txt"));
        }

        [Fact]
        public void SearchFindsNamesInSubfoldersWithTheirFullPath()
        {
            Login();
            string name = DeviceFolder();
            List<baseFile> found = new List<baseFile>();
            FileTransmit.SetSearchResaultEvent(f => { lock (found) { found.Add(f); } });
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            DataInfoManager.SetCurrentPath(Root + "%2f" + name, ACTION_FROM.FROM_FILELIST);
            FileTransmit.StartSearch("B.BIN");
            Assert.True(Stand.WaitFor(() => { lock (found) { return found.Any(f => f.FileName() == "b.bin"); } }));
            FileTransmit.StopSearch();
            lock (found)
            {
                Assert.Equal(Root + "%2f" + name + "%2fSub%2fb.bin", found.First(f => f.FileName() == "b.bin").FileFullPath());
                Assert.DoesNotContain(found, f => f.FileName() == "a.txt");
            }
        }

        [Fact]
        public void AFileOpenedForEditingIsSavedBackToTheDevice()
        {
            Login();
            string name = DeviceFolder();
            string remote = Root + "%2f" + name + "%2fa.txt";
            Assert.True(FileTransmit.OpenAndEdit(remote, 5));
            string local = Path.Combine(DataInfoManager.GetDataDirectory(), "Edit", "a.txt");
            Assert.True(Stand.WaitFor(() => File.Exists(local) && File.ReadAllText(local) == "hello", 30000));
            System.Threading.Thread.Sleep(1500);
            File.WriteAllText(local, "edited");
            // the upload first renames the device's copy aside (FileEditTask), so a.txt is missing for a moment
            string device = Path.Combine(Disk, name, "a.txt");
            Assert.True(Stand.WaitFor(() => File.Exists(device) && File.ReadAllText(device) == "edited", 30000));
        }

        [Fact]
        public void AKeptConflictGetsANumberedNameOnTheDeviceAndLocally()
        {
            Login();
            string name = DeviceFolder();
            string dir = Root + "%2f" + name;
            string local = LocalDir();
            File.WriteAllText(Path.Combine(local, "a.txt"), "local");
            Directory.CreateDirectory(Path.Combine(local, "v1.2"));
            File.WriteAllText(Path.Combine(local, "v1.2", "notes"), "x");

            Type process = Internal("FileConflictProcess");
            Type handle = process.GetNestedType("HANDLE");
            Type mark = process.GetNestedType("LOADMARK");
            Func<string, object> conflicts = m =>
            {
                object p = Activator.CreateInstance(process);
                Call(p, "SetLoadMark", Enum.Parse(mark, m));
                Call(p, "SetRemember", true);
                Call(p, "SetConflictHandle", Enum.Parse(handle, "Retain"));
                return p;
            };

            object up = conflicts("Upload");
            UploadFile upload = FileFactory.Instance().CreateUploadFile(Path.Combine(local, "a.txt"), true);
            upload.SetDestPath(dir + "%2fa.txt");
            Call(up, "AddUpLoadFile", upload, dir);
            Call(up, "ConflictProcess");
            Assert.Equal(dir + "%2fa(1).txt", ((UploadFile)((List<baseFile>)Call(up, "GetProcessFileMap")).Single()).GetDestPath());

            object down = conflicts("Download");
            DownloadFile download = FileFactory.Instance().CreateDownloadFile(dir + "%2fSub%2fnotes", true);
            download.SetDestPath(Path.Combine(local, "v1.2", "notes"));
            Call(down, "AddDownLoadFile", download, Path.Combine(local, "v1.2"));
            Call(down, "ConflictProcess");
            Assert.Equal(Path.Combine(local, "v1.2", "notes(1)"), ((DownloadFile)((List<baseFile>)Call(down, "GetProcessFileMap")).Single()).GetDestPath());
        }

        [Fact]
        public void EveryNameGetsAnIconGroupFromTheTable()
        {
            Assert.True(DataInfoManager.IcoIndex("Docs", true) >= 0);
            Assert.Equal(DataInfoManager.IcoIndex("x.nosuchext", false), DataInfoManager.IcoIndex("noext", false));
            Assert.NotEqual(DataInfoManager.IcoIndex("a.txt", false), DataInfoManager.IcoIndex("a.nosuchext", false));
        }
    }
}
