using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ParseManage;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    public class CoreTests
    {
        /// <summary>A field of the stand-in's state.json (e.g. Serial, Mac).</summary>
        static string DeviceState(string dataDir, string field)
        {
            return Regex.Match(File.ReadAllText(Path.Combine(dataDir, "state.json")), "\"" + field + "\":\\s*\"([^\"]*)\"").Groups[1].Value;
        }

        static readonly MethodInfo dequeue = typeof(RequestManager).Assembly.GetType("SoldeMex.MessageManager").GetMethod("DeQueueMsg");

        /// <summary>Empties the UI message queue (MessageManager is internal).</summary>
        static void DrainMsgs()
        {
            while (((MSG)dequeue.Invoke(null, null)).cmdType != CmdType.INVALID_CMD)
            {
            }
        }

        [Fact]
        public void LoginThroughRequestManagerSetsTheAccountStatus()
        {
            Stand.Login();
            Assert.Equal(ACCOUNT_STATUS.LOGIN, DataInfoManager.GetAccountStatus());
        }

        [Fact]
        public void AWrongPasswordGivesTheErrorTheParserReports()
        {
            Stand.Login();
            DrainMsgs();
            RequestManager.Login(Stand.User, "Wrong" + Stand.Password);
            MSG msg = Stand.WaitForMsg(ACTION_TYPE.LOGIN);
            Assert.NotNull(msg);
            Assert.Equal(ERR_CODE.OPERATION_PASSWDERR, msg.errCode);
            Assert.Equal(ACCOUNT_STATUS.LOGIN, DataInfoManager.GetAccountStatus());
            // a right login resets the stand-in's count of tries left
            RequestManager.Login(Stand.User, Stand.Password);
            Assert.Equal(ERR_CODE.OPERATION_SUCCESS, Stand.WaitForMsg(ACTION_TYPE.LOGIN).errCode);
        }

        [Fact]
        public void TheDiskListFromGetAllDiskListReachesDataInfoManager()
        {
            Stand.Login();
            DataInfoManager.ClearDiskList();
            RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
            string uuid = "uuid-" + DeviceState(Stand.Data, "Serial") + "-1";
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetDeviceDiskInfoListClone().Any(d => d.strDisk_uuid == uuid)));
            diskInfo disk = DataInfoManager.GetDiskInfoByUUID(uuid);
            Assert.Equal("%2fmnt%2fdisk_a1", disk.strDiskPath.Replace("\\/", "%2f"));
            Assert.True(disk.nSpace > disk.nUsed);
            Assert.True(DataInfoManager.CheckShareSpace());
        }

        [Fact]
        public void AFolderListFromGetFileListReachesDataInfoManager()
        {
            Stand.Login();
            string name = "list " + Guid.NewGuid().ToString("N").Substring(0, 8) + " a&b#c+d";
            string local = Path.Combine(Stand.Data, "disks", "disk_a1", name);
            Directory.CreateDirectory(Path.Combine(local, "Sub"));
            File.WriteAllText(Path.Combine(local, "a.txt"), "12345");
            string path = "%2fmnt%2fdisk_a1%2f" + name;
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            DataInfoManager.SetCurrentPath(path, ACTION_FROM.FROM_FILELIST);
            RequestManager.GetFileList(path, ACTION_FROM.FROM_FILELIST);
            Assert.True(Stand.WaitFor(() => DataInfoManager.GetCurrentFilesList().Count == 2));
            baseFile file = DataInfoManager.GetCurrentFilesList().Single(f => !f.IsDirectory());
            Assert.Equal("a.txt", file.FileName());
            Assert.Equal(5, file.Size());
            Assert.Equal("Sub", DataInfoManager.GetCurrentFilesList().Single(f => f.IsDirectory()).FileName());
        }

        [Fact]
        public void TheParserReadsASizeInExponentFormAndAListShorterThanItsCount()
        {
            WorkCmd cmd = new WorkCmd();
            cmd.strRet = "{\"dir_count\": 3, \"file_count\": 1, \"path\": \"\\/sd\\/4\", \"total_size\": 1.306796e+07}";
            ParseManager.ParseDirInfo(cmd);
            Assert.Equal(cmd.strRet.Length, cmd.nParsePos);
            List<baseFile> files = new List<baseFile>();
            Assert.True(ParseManager.ParseFileList("{\"code\": 0, \"count\": 2, \"list\": [{\"isdir\": 0, \"size\": 5, \"ctime\": 1, \"mtime\": 1, \"writeable\": 1, \"name\": \"a.txt\"}]}", ACTION_FROM.FROM_NONE, files));
            Assert.Equal("a.txt", files.Single().FileName());
        }

        [Fact]
        public void AListRequestReplacesOnlyTheListRequestsStillQueued()
        {
            BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
            Mutex gate = (Mutex)typeof(ThreadManager).GetField("m_MutexcmdQue", hidden).GetValue(null);
            ConcurrentQueue<WorkCmd> queue = (ConcurrentQueue<WorkCmd>)typeof(ThreadManager).GetField("m_queCmd", hidden).GetValue(null);
            WorkCmd delete = new WorkCmd { actionType = ACTION_TYPE.DELETE, actionFrom = ACTION_FROM.FROM_DEFAULT };
            WorkCmd oldList = new WorkCmd { actionType = ACTION_TYPE.GET_LIST, actionFrom = ACTION_FROM.FROM_FILELIST };
            WorkCmd newList = new WorkCmd { actionType = ACTION_TYPE.GET_LIST, actionFrom = ACTION_FROM.FROM_FILELIST };
            // the worker thread dequeues under the same mutex, so nothing leaves the queue meanwhile
            gate.WaitOne();
            try
            {
                ThreadManager.AddRequest(delete);
                ThreadManager.AddRequest(oldList);
                ThreadManager.AddRequest(newList);
                WorkCmd[] queued = queue.ToArray();
                Assert.Contains(delete, queued);
                Assert.DoesNotContain(oldList, queued);
                Assert.Contains(newList, queued);
            }
            finally
            {
                WorkCmd cmd;
                for (int n = queue.Count; n > 0 && queue.TryDequeue(out cmd); n--)
                {
                    if (cmd != delete && cmd != oldList && cmd != newList)
                    {
                        queue.Enqueue(cmd);
                    }
                }
                gate.ReleaseMutex();
            }
        }

        [Fact]
        public void TheAccessTokenIsTheMd5OfCodeAndTimeWithTimeAndUser()
        {
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("tok1700000000")).Select(b => b.ToString("x2")));
            Account account = new Account();
            account.MakeMD5Code();
            Assert.Null(account.getMD5Code());
            account.setAccessCode("tok");
            account.setLoginTime("1700000000");
            account.MakeMD5Code();
            Assert.Equal(md5 + "%3A1700000000", account.getMD5Code());
            account.SetUserID("7");
            account.SetRole("admin");
            account.MakeMD5Code();
            Assert.Equal(md5 + "%3A1700000000%3A7", account.getMD5Code());
            Assert.Equal(md5 + ":1700000000:7", account.getShareMD5Code());
        }

        [Fact]
        public void QueryParamsEscapeOnlyAmpersandHashAndPlus()
        {
            PARAMS param = new PARAMS();
            Assert.Equal("", param.getStringParams());
            param.AddParam("path", "%2fmnt%2fdisk_a1%2fa&b#c+d e");
            param.AddParam("action", "get_list");
            Assert.Equal("path=%2fmnt%2fdisk_a1%2fa%26b%23c%2Bd e&action=get_list", param.getStringParams());
        }

        [Fact]
        public void IniValuesRoundTripEncryptedThroughWinApi()
        {
            DataInfoManager.DataInit();
            string key = "k" + Guid.NewGuid().ToString("N");
            DataInfoManager.IniWriteValue("TestSection", key, "first");
            DataInfoManager.IniWriteValue("TestSection", key + "b", "a=b;c 中文");
            DataInfoManager.IniWriteValue("TestSection", key, "second");
            DataInfoManager.IniWriteValue("OtherSection", key, "other");
            Assert.Equal("second", DataInfoManager.IniReadValue("TestSection", key));
            Assert.Equal("a=b;c 中文", DataInfoManager.IniReadValue("TestSection", key + "b"));
            Assert.Equal("other", DataInfoManager.IniReadValue("OtherSection", key));
            Assert.Equal("", DataInfoManager.IniReadValue("TestSection", key + "missing"));
            string ini = File.ReadAllText(Path.Combine(DataInfoManager.GetDataDirectory(), "Config.INI"));
            Assert.Contains(key + "=", ini);
            Assert.DoesNotContain("second", ini);
        }

        [Fact]
        public void DiscoveryFindsTheStandInsWithSerialMacAndActivation()
        {
            Environment.SetEnvironmentVariable("SOLDEMEX_SADP_HOSTS", Stand.Ip + "," + Stand.NewIp);
            try
            {
                SadpApi.StartSearch();
                Assert.True(Stand.WaitFor(() => SadpApi.GetDeviceList().Count == 2));
                DeviceInfo active = SadpApi.GetDeviceList().Single(d => d.m_strIPv4Address == Stand.Ip);
                DeviceInfo fresh = SadpApi.GetDeviceList().Single(d => d.m_strIPv4Address == Stand.NewIp);
                Assert.Equal(DeviceState(Stand.Data, "Serial"), active.m_strSerialNo);
                Assert.Equal(DeviceState(Stand.Data, "Mac"), active.m_strMAC);
                Assert.True(active.m_bActived);
                Assert.NotEqual(active.m_strSerialNo, fresh.m_strSerialNo);
            }
            finally
            {
                SadpApi.StopSearch();
                Environment.SetEnvironmentVariable("SOLDEMEX_SADP_HOSTS", null);
            }
        }

        [Fact]
        public void TheCloudAnswersTheDeviceRegionQuery()
        {
            Stand.Login();
            // the login window hands the logged-in device to ServerMsg
            ServerMsg.SetDEVInfo("", DeviceState(Stand.Data, "Serial"), "", Stand.Ip, "H100");
            DataInfoManager.Device_Area = -1;
            Assert.True(RequestManager.GetDeviceLocal());
            Assert.Equal(0, DataInfoManager.Device_Area);
        }
    }
}
