/*
 * Keeps one cache of thumbnail files for the whole process, stored under a single cache directory,
 * and writes resized thumbnails into that directory. The AddThumbFile variants build a local key
 * from the cache path, the file name, "Th" and a time stamp. They pass a ThumbFile for that key to
 * FileTransmit and record the key in both an ordered list and a dictionary. GetThumbImage and
 * PreLoadThumb read only entries whose status is TRANS_DONE and push keys onto a concurrent load
 * queue. LoadManage later drains that queue, loads the images, tracks their memory and removes at
 * most one entry per call. All list and map access is taken under m_lockList, and the Save methods
 * write files that follow the same naming pattern.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Drawing;

namespace SoldeMex
{
    /// <summary>
    /// Every member is static, so there is one cache per process. The add and remove paths change
    /// m_listThumbFile and m_ThumbMap together: the list keeps insertion order, which LoadManage
    /// walks when evicting, and the map gives lookup by key.
    /// </summary>
    class ThumbManage
    {
        // Thumbnail files are named <file name> + ThumbLable + <time stamp>.
        public const string ThumbLable = "Th";
        // 获取缩略图缓存容量
        public static long GetThumbFileSize()
        {
            long dwSize = 0;

            // A missing cache directory yields 0. Otherwise the total is whatever
            // WinApi.GetDirectoryLength reports for the whole directory.
            if (Directory.Exists(m_strCachePath))
            {
                dwSize = WinApi.GetDirectoryLength(m_strCachePath);
            }

            return dwSize;
        }

        public static void SetThumbCachePath(string strPath)
        {
            // Replaces the path set by the field initializer. Keys already in the map keep the old
            // prefix, and later lookups build keys with the new one, so old entries stop matching.
            // Call this before any entry is added and before LoadExist runs.
            m_strCachePath = strPath + "\\Thumbnail";
        }

        public static string GetThumbCachePath()
        {
            return m_strCachePath;
        }

        /// <summary>
        /// Unlike the RemoteFile overloads, this one takes the name from the remote path with
        /// Path.GetFileName. It has no branch for an entry whose local file has vanished.
        /// </summary>
        public static void AddThumbFile(string strRemotePath, string strMtime)
        {
            //根据远程路径和修改时间组合成一个缩略图文件名
            string strLocalPath = m_strCachePath + "\\" + Path.GetFileName(strRemotePath) + "Th" + strMtime;
            lock (m_lockList)
            {
                //检查文件是否已经存在缩略图
                //如果存在只要加载缩略图，否则持久化到本地
                if (!m_ThumbMap.ContainsKey(strLocalPath))
                {
                    //文件不存在创建缩略图，以strLocalPath作为key
                    ThumbFile pThumbFile = FileFactory.Instance().CreateThumbFile(strLocalPath, strRemotePath);
                    //添加到缩略图持久化队列中
                    int nResult = FileTransmit.AddThumbnailTask(pThumbFile);
                    // A nonzero result from AddThumbnailTask counts as accepted, and only then is
                    // the key recorded. On zero nothing is stored, so the next call for the same
                    // file tries again.
                    if (0 != nResult)
                    {
                        m_listThumbFile.Add(strLocalPath);
                        m_ThumbMap.Add(strLocalPath, pThumbFile);
                    }
                    else
                    {

                    }
                }
            }
        }

        // 单例模式，外部调用无需添加锁
        public static void AddThumbFile(RemoteFile file)
        {
            BehaviorController.Instance();

            if (file == null)
            {
                return;
            }

            //根据远程路径和修改时间组合成一个缩略图文件名
            string strLocalPath = m_strCachePath + "\\" + file.FileName() + "Th" + file.ModifyTime();

            // The lock covers the check, the task creation and the insertion. Two threads adding
            // the same file therefore cannot both pass ContainsKey and then both call
            // Dictionary.Add, which throws on a duplicate key.
            lock (m_lockList)
            {
                //检查文件是否已经存在缩略图
                //如果存在只要加载缩略图，否则持久化到本地
                if (!m_ThumbMap.ContainsKey(strLocalPath))
                {
                    //文件不存在创建缩略图，以strLocalPath作为key
                    ThumbFile pThumbFile = FileFactory.Instance().CreateThumbFile(strLocalPath, file.FileFullPath());
                    //添加到缩略图持久化队列中
                    int nResult = FileTransmit.AddThumbnailTask(pThumbFile);
                    if (0 != nResult)
                    {
                        m_listThumbFile.Add(strLocalPath);
                        m_ThumbMap.Add(strLocalPath, pThumbFile);
                    }
                    else
                    {

                    }
                }
                else if (false == File.Exists(strLocalPath))
                {
                    // 防止之前的任务被强制删除之后没有重新加入持久化队列的问题（比如删除云盘的时候，本地是没有删除含有备份标记的文件，导致ToBechanged以为文件已经存在而没有重新加入持久化队列）
                    if (m_ThumbMap.ContainsKey(strLocalPath) && m_ThumbMap[strLocalPath].GetFileStatus() == FileStatus.TRANS_DONE)
                    {
                        // Worked case: the first call records key K and queues a task. Once that
                        // task is TRANS_DONE, the file at K is deleted outside this class. The
                        // next call finds K in the map but no file, removes K here and queues
                        // nothing. The call after that takes the creation branch again. Entries
                        // that are still transferring are left alone, because their file may not
                        // exist yet.
                        m_listThumbFile.Remove(strLocalPath);
                        m_ThumbMap.Remove(strLocalPath);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as AddThumbFile(RemoteFile), but the ThumbFile's source is
        /// file.GetRecyleFile() instead of FileFullPath(). The key is still built from FileName()
        /// and ModifyTime(), so both variants share one entry for the same name and time.
        /// </summary>
        public static void AddThumbFileRecy(RemoteFile file)
        {

            BehaviorController.Instance();

            if (file == null)
            {
                return;
            }

            //根据远程路径和修改时间组合成一个缩略图文件名
            string strLocalPath = m_strCachePath + "\\" + file.FileName() + "Th" + file.ModifyTime();

            lock (m_lockList)
            {
                //检查文件是否已经存在缩略图
                //如果存在只要加载缩略图，否则持久化到本地
                if (!m_ThumbMap.ContainsKey(strLocalPath))
                {
                    //文件不存在创建缩略图，以strLocalPath作为key
                    ThumbFile pThumbFile = FileFactory.Instance().CreateThumbFile(strLocalPath, file.GetRecyleFile());
                    //添加到缩略图持久化队列中
                    int nResult = FileTransmit.AddThumbnailTask(pThumbFile);
                    if (0 != nResult)
                    {
                        m_listThumbFile.Add(strLocalPath);
                        m_ThumbMap.Add(strLocalPath, pThumbFile);
                    }
                    else
                    {

                    }
                }
                else if (false == File.Exists(strLocalPath))
                {
                    // 防止之前的任务被强制删除之后没有重新加入持久化队列的问题（比如删除云盘的时候，本地是没有删除含有备份标记的文件，导致ToBechanged以为文件已经存在而没有重新加入持久化队列）
                    if (m_ThumbMap.ContainsKey(strLocalPath) && m_ThumbMap[strLocalPath].GetFileStatus() == FileStatus.TRANS_DONE)
                    {
                        m_listThumbFile.Remove(strLocalPath);
                        m_ThumbMap.Remove(strLocalPath);
                    }
                }
            }
        }

        /// <summary>
        /// Name, time and source path arrive as separate strings, and if any of them is null or
        /// empty the method returns without touching the cache. Otherwise it follows
        /// AddThumbFile(RemoteFile), with sharepath as the ThumbFile's source.
        /// </summary>
        public static void AddThumbFileShare(string sharepath, string updatetime, string filename)
        {

            BehaviorController.Instance();

            if (string.IsNullOrEmpty(sharepath) || string.IsNullOrEmpty(filename) || string.IsNullOrEmpty(updatetime))
            {
                return;
            }

            //根据远程路径和修改时间组合成一个缩略图文件名
            string strLocalPath = m_strCachePath + "\\" + filename + "Th" + updatetime;

            lock (m_lockList)
            {
                //检查文件是否已经存在缩略图
                //如果存在只要加载缩略图，否则持久化到本地
                if (!m_ThumbMap.ContainsKey(strLocalPath))
                {
                    //文件不存在创建缩略图，以strLocalPath作为key
                    ThumbFile pThumbFile = FileFactory.Instance().CreateThumbFile(strLocalPath, sharepath);
                    //添加到缩略图持久化队列中
                    int nResult = FileTransmit.AddThumbnailTask(pThumbFile);
                    if (0 != nResult)
                    {
                        m_listThumbFile.Add(strLocalPath);
                        m_ThumbMap.Add(strLocalPath, pThumbFile);
                    }
                    else
                    {

                    }
                }
                else if (false == File.Exists(strLocalPath))
                {
                    // 防止之前的任务被强制删除之后没有重新加入持久化队列的问题（比如删除云盘的时候，本地是没有删除含有备份标记的文件，导致ToBechanged以为文件已经存在而没有重新加入持久化队列）
                    if (m_ThumbMap.ContainsKey(strLocalPath) && m_ThumbMap[strLocalPath].GetFileStatus() == FileStatus.TRANS_DONE)
                    {
                        m_listThumbFile.Remove(strLocalPath);
                        m_ThumbMap.Remove(strLocalPath);
                    }
                }
            }
        }

        public static bool IsExist(string strPath)
        {
            bool bResult = false;
            // Accepts either a full key or a bare thumbnail name; a string that does not contain
            // the cache path gets it as a prefix, so "a.jpgTh123" becomes the cache path +
            // "\a.jpgTh123". strPath must be non-null because Contains is called on it.
            if(false == strPath.Contains(m_strCachePath))
            {
                strPath = m_strCachePath + "\\" + strPath;
            }
            lock (m_lockList)
            {
                // Only the list is checked, by a linear scan, so this is true for an entry whose
                // transfer has not finished yet.
                if (m_listThumbFile.Contains(strPath))
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns null unless the entry exists and is TRANS_DONE; an entry still transferring
        /// yields null and nothing is queued. file must be non-null because its FileName() is
        /// called.
        /// </summary>
        public static Image GetThumbImage(RemoteFile file)
        {
            //返回空表示暂无缩略图，需要添加下载任务
            Image pImage = null;
            //根据远程路径和修改时间组合成一个缩略图文件名
            string strFileName = m_strCachePath + "\\" + file.FileName() + "Th" + file.ModifyTime();
            lock (m_lockList)
            {
                //检查对应的Key值是否存在
                if (m_ThumbMap.ContainsKey(strFileName) && m_ThumbMap[strFileName].GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    pImage = m_ThumbMap[strFileName].GetThumbImage();
                    // 为解决托盘闪退问题
                    if (pImage == null)
                    {
                        // A finished entry whose image is not in memory is queued so the next
                        // LoadManage call loads it. This caller gets null now and a loaded image
                        // on a later call.
                        m_queLoadCmd.Enqueue(strFileName);
                    }
                }
            }
            return pImage;
        }

        /// <summary>
        /// Unlike the RemoteFile overload, strFileName is always treated as a bare name and
        /// prefixed. A missing or unfinished entry is queued too, and LoadManage then creates an
        /// entry for that key if its file exists on disk.
        /// </summary>
        public static Image GetThumbImage(string strFileName)
        {
            //返回空表示暂无缩略图，需要添加下载任务
            Image pImage = null;
            //根据远程路径和修改时间组合成一个缩略图文件名
            string FilePath = m_strCachePath + "\\" + strFileName;

            lock (m_lockList)
            {
                //检查对应的Key值是否存在
                if (m_ThumbMap.ContainsKey(FilePath) && m_ThumbMap[FilePath].GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    pImage = m_ThumbMap[FilePath].GetThumbImage();
                    // 为解决托盘闪退问题
                    if (pImage == null)
                    {
                        m_queLoadCmd.Enqueue(FilePath);
                    }
                }
                else
                {
                    // 考虑到回收站的情况，文件可能不存在缩略图队列和缩略图持久化队列中，此时加载缩略图队列处理
                    m_queLoadCmd.Enqueue(FilePath);
                }
            }
            return pImage;
        }

        public static void PreLoadThumb(string strLocalPath)
        {
            //添加文件到MAP中，已经存在了不会重复添加
            //创建缩略图为懒加载模式，需要时调用加载接口即可
            if (false == strLocalPath.Contains(m_strCachePath))
            {
                // Bare names become full keys, the same rule IsExist applies.
                strLocalPath = m_strCachePath + "\\" + strLocalPath;
            }
            lock (m_lockList)
            {
                // Only finished entries are queued, and unknown or unfinished keys are ignored.
                // The load itself happens later in LoadManage, so this returns at once.
                if (m_ThumbMap.ContainsKey(strLocalPath) && m_ThumbMap[strLocalPath].GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    m_queLoadCmd.Enqueue(strLocalPath);
                }
            }
        }

        public static void LoadExist()
        {
            // Directory.GetFiles throws when the cache directory is missing, so it must exist
            // before this runs. Only top-level files are listed.
            string[] strFiles = Directory.GetFiles(m_strCachePath);
            if (0 == strFiles.Length)
            {
                return;
            }

            foreach (string strFile in strFiles)
            {
                // Files containing "DorderixTmp" and anything that is neither image nor video are
                // left out of the map.
                if(strFile.Contains("DorderixTmp") || (WinApi.IsImage(strFile) == false && WinApi.IsVideo(strFile) == false))
                {
                    continue;
                }
                // Entries rebuilt from files already on disk get a null source path.
                ThumbFile pThumbFile = FileFactory.Instance().CreateThumbFile(strFile, null);
                //添加到内存entry队列中
                lock (m_lockList)
                {
                    // Dictionary.Add throws on a key already in the map, so this expects the map
                    // to hold none of these paths. The lock is taken per file, so other threads
                    // can interleave between files.
                    m_listThumbFile.Add(strFile);
                    m_ThumbMap.Add(strFile, pThumbFile);
                }
            }
        }

        public static long GetThumbMemorySize()
        {
            lock (m_lockList)
            {
                // Read under the same lock LoadManage updates it under, so the 64-bit value is
                // never seen half-written.
                return m_nUseMemory;
            }
        }

        //生成最大80*80的缩略图
        public static void SaveImageToThumbnial(string strFileName, string timeStamp)
        {
            if (string.IsNullOrEmpty(strFileName))
            {
                return;
            }

            Stream ss = null;
            Image imagetemp = null;
            Image image = null;

            try
            {

                // The stream stays open until the image is disposed, because an Image created by
                // Image.FromStream needs its stream for as long as it is used.
                ss = File.Open(strFileName, FileMode.Open);
                image = Image.FromStream(ss);

                int imagewidth = 80;
                int imageheight = 80;
                // The longer side is scaled to 80 and the other side by the same factor. A 400x200
                // image gives height 200 / (400 / 80) = 40, so 80x40. A 100x300 image gives width
                // 100 / (300 / 80) = 26 after truncation, so 26x80. An image no larger than 80 on
                // both sides keeps its size.
                if (image.Width > imagewidth && image.Width >= image.Height)
                {
                    imageheight = (int)(image.Height / (image.Width / (float)imagewidth));
                    // Truncation can reach 0 for very flat images: 1000x10 gives 10 / 12.5 = 0.8,
                    // so the side is forced up to 1 pixel.
                    if (imageheight == 0)
                    {
                        imageheight = 1;
                    }
                }
                else if (image.Height > imageheight && image.Height > image.Width)
                {
                    imagewidth = (int)(image.Width / (image.Height / (float)imageheight));
                    if (imagewidth == 0)
                    {
                        imagewidth = 1;
                    }
                }
                else if (image.Height <= imageheight && image.Width <= imagewidth)
                {
                    imageheight = image.Height;
                    imagewidth = image.Width;
                }

                imagetemp = image.GetThumbnailImage(imagewidth, imageheight, null, System.IntPtr.Zero);

                // The target is the cache path + the source's file name + "Th" + timeStamp, the
                // same key form the AddThumbFile variants build. SaveLowImageToThumbnial writes
                // this same name, and any existing file there is deleted before saving.
                if(File.Exists(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "Th" + timeStamp))
                {
                    WinApi.DeleteLocalFile(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "Th" + timeStamp);
                }

                imagetemp.Save(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "Th" + timeStamp);
                imagetemp.Dispose();
                image.Dispose();
                ss.Close();
                imagetemp = null;

            }
            catch (Exception )
            {
                // Any failure, such as a source that cannot be decoded as an image, is logged and
                // the objects opened so far are released; nothing is rethrown to the caller.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,"====保存缩略图异常==== : " + strFileName, false, "business");
                try
                {
                    // The identity check keeps one object from being disposed twice when imagetemp
                    // refers to image.
                    if (null != imagetemp && imagetemp != image)
                    {
                        imagetemp.Dispose();
                    }
                    if (null != image)
                    {
                        image.Dispose();
                    }
                    if (null != ss)
                    {
                        ss.Close();
                    }
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "====保存缩略图异常==== : " + e.Message, false, "business");
                }
                imagetemp = null;
            }
        }

        /// <summary>
        /// 生成高清缩略图
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="timeStamp"></param>
        /// <param name="imagesize"></param>
        public static void SaveHeighImageToThumbnial(string strFileName, string timeStamp, long imagesize, ref string thumbnailpath)
        {
            if (string.IsNullOrEmpty(strFileName))
            {
                return;
            }

            Stream ss = null;
            Image imagetemp = null;
            Image image = null;

            try
            {

                ss = File.Open(strFileName, FileMode.Open);
                image = Image.FromStream(ss);

                //10W以下的不生成缩略图
                if (imagesize <= 100000)
                {
                    // When the caller-supplied imagesize is at or below 100000, imagetemp points
                    // at the decoded original, which is then saved as JPEG at full size.
                    imagetemp = image;
                }
                else
                {
                    int imagewidth = 800;
                    int imageheight = 800;

                    double wh_r = image.Width / (double)image.Height; //长宽比

                    // For wh_r >= 2 or wh_r <= 0.5 the shorter side becomes 800; otherwise the
                    // longer side does. 3000x1000 (ratio 3) gives 2400x800, 1600x1200 (1.333)
                    // gives 800x600, 900x1200 (0.75) gives 600x800 and 1000x3000 (0.333) gives
                    // 800x2400. The size depends only on the ratio, not on the source dimensions.
                    if (wh_r >= 2.0)
                    {
                        imagewidth = (int)(imagewidth * wh_r);
                    }
                    else if (wh_r > 1.0 && wh_r < 2.0)
                    {
                        imageheight = (int)(imageheight / wh_r);
                    }
                    else if (wh_r <= 1.0 && wh_r > 0.5)
                    {
                        imagewidth = (int)(imagewidth * wh_r);
                    }
                    else
                    {
                        imageheight = (int)(imageheight / wh_r);
                    }

                    //构造绘图环境
                    imagetemp = new System.Drawing.Bitmap(imagewidth, imageheight);
                    // The using block disposes only the Graphics; the Bitmap is kept for saving
                    // and disposed below.
                    using (Graphics g = Graphics.FromImage(imagetemp))
                    {
                        // 将指定的 System.Drawing.Image 绘制到此 System.Drawing.Graphics 的指定位置
                        g.DrawImage(image, new Rectangle(0, 0, imagewidth, imageheight));
                    }
                }

                // "ThHigh" keeps this output apart from the "Th" files the other two Save methods
                // write for the same source and time stamp.
                if (File.Exists(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "ThHigh" + timeStamp))
                {
                    WinApi.DeleteLocalFile(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "ThHigh" + timeStamp);
                }

                // 将图像以指定格式保存到指定的流
                imagetemp.Save(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "ThHigh" + timeStamp, System.Drawing.Imaging.ImageFormat.Jpeg);

                // thumbnailpath is set only after the save succeeds; on any exception it keeps the
                // value the caller passed in.
                thumbnailpath = m_strCachePath + "\\" + Path.GetFileName(strFileName) + "ThHigh" + timeStamp;

                // When imagetemp is the original, it is released once, through image.
                if (imagetemp != image)
                {
                    imagetemp.Dispose();
                }
                image.Dispose();
                ss.Close();
                imagetemp = null;
            }
            catch (Exception)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,"====保存缩略图异常==== : " + strFileName, false, "business");
                try
                {
                    if (null != imagetemp && imagetemp != image)
                    {
                        imagetemp.Dispose();
                    }
                    if (null != image)
                    {
                        image.Dispose();
                    }
                    if (null != ss)
                    {
                        ss.Close();
                    }
                }
                catch (Exception e )
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "====保存缩略图异常==== : " + e.Message, false, "business");
                }
                imagetemp = null;
            }
        }

        /// <summary>
        /// 生成低清缩略图
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="timeStamp"></param>
        /// <param name="imagesize"></param>
        public static void SaveLowImageToThumbnial(string strFileName, string timeStamp, long imagesize, ref string lowthumbnailpath)
        {
            if (string.IsNullOrEmpty(strFileName))
            {
                return;
            }

            Stream ss = null;
            Image imagetemp = null;
            Image image = null;

            try
            {

                ss = File.Open(strFileName, FileMode.Open);
                image = Image.FromStream(ss);

                //3W以下的不生成缩略图
                if (imagesize <= 30000)
                {
                    imagetemp = image;
                }
                else
                {
                    int imagewidth = 160;
                    int imageheight = 160;

                    double wh_r = image.Width / (double)image.Height; //长宽比

                    // Same ratio rule with base 160: 3000x1000 gives 480x160, 1600x1200 gives
                    // 160x120, 900x1200 gives 120x160 and 1000x3000 gives 160x480.
                    if (wh_r >= 2.0)
                    {
                        imagewidth = (int)(imagewidth * wh_r);
                    }
                    else if (wh_r > 1.0 && wh_r < 2.0)
                    {
                        imageheight = (int)(imageheight / wh_r);
                    }
                    else if (wh_r <= 1.0 && wh_r > 0.5)
                    {
                        imagewidth = (int)(imagewidth * wh_r);
                    }
                    else
                    {
                        imageheight = (int)(imageheight / wh_r);
                    }

                    imagetemp = image.GetThumbnailImage(imagewidth, imageheight, null, System.IntPtr.Zero);
                }

                // This writes the plain "Th" name, the same file SaveImageToThumbnial produces for
                // this source and time stamp, so whichever runs last leaves its output there.
                if (File.Exists(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "Th" + timeStamp))
                {
                    WinApi.DeleteLocalFile(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "Th" + timeStamp);
                }

                imagetemp.Save(m_strCachePath + "\\" + Path.GetFileName(strFileName) + "Th" + timeStamp, System.Drawing.Imaging.ImageFormat.Jpeg);

                // lowthumbnailpath is set only after a successful save.
                lowthumbnailpath = m_strCachePath + "\\" + Path.GetFileName(strFileName) + "Th" + timeStamp;

                if (imagetemp != image)
                {
                    imagetemp.Dispose();
                }
                image.Dispose();
                ss.Close();
                imagetemp = null;

            }
            catch (Exception ) //是图片但不完整和被破坏的图片忽略掉
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,"====保存缩略图异常==== : " + strFileName, false, "business");
                try
                {
                    if (null != imagetemp && imagetemp != image)
                    {
                        imagetemp.Dispose();
                    }
                    if (null != image)
                    {
                        image.Dispose();
                    }
                    if (null != ss)
                    {
                        ss.Close();
                    }
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "====保存缩略图异常==== : " + e.Message, false, "business");
                }
                imagetemp = null;
            }
        }

        public static void LoadManage()
        {
            // Drains the load queue and then does at most one cleanup step. Any exception ends the
            // call quietly and leaves the remaining queued keys for a later call.
            try
            {
                //出队加载缩略图
                while (m_queLoadCmd.Count > 0)
                {
                    //拿出队列中的cmd
                    string strFileName = string.Empty;
                    // The dequeue happens outside m_lockList, so producers can keep enqueuing
                    // while each key is processed under the lock.
                    m_queLoadCmd.TryDequeue(out strFileName);

                    lock (m_lockList)
                    {
                        if (m_ThumbMap.ContainsKey(strFileName))
                        {
                            // When LoadThumb returns true, the entry's Size() is added to
                            // m_nUseMemory, the total that eviction below compares against.
                            bool bLoadResult = m_ThumbMap[strFileName].LoadThumb();
                            
                            if (bLoadResult)
                            {
                                m_nUseMemory += m_ThumbMap[strFileName].Size();
                            }
                            else if (!bLoadResult)
                            {
                                // 当缩略图文件和缺缩略图队列中都存在，但是实际本地缩略图文件已经不存在时，需要从队列清掉，如删除云盘时造成的
                                if (false == File.Exists(strFileName))
                                {
                                    // After a failed load, an entry whose file is gone and whose
                                    // transfer is done is dropped from both collections, so the
                                    // next AddThumbFile call re-creates it. A failed load whose
                                    // file is still present keeps its entry.
                                    if (m_ThumbMap.ContainsKey(strFileName) && m_ThumbMap[strFileName].GetFileStatus() == FileStatus.TRANS_DONE)
                                    {
                                        m_listThumbFile.Remove(strFileName);
                                        m_ThumbMap.Remove(strFileName);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 回收站的文件，加载缩略图先添加到缩略图队列和缩略图持久化队列
                            if (File.Exists(strFileName))
                            {
                                // A key with no entry but an existing file, such as one queued by
                                // GetThumbImage(string), gets a new ThumbFile with a null source
                                // and is loaded at once. A key whose file is missing is simply
                                // dropped.
                                ThumbFile pThumbFile = FileFactory.Instance().CreateThumbFile(strFileName, null);

                                m_listThumbFile.Add(strFileName);
                                m_ThumbMap.Add(strFileName, pThumbFile);
                                bool bLoadResult = m_ThumbMap[strFileName].LoadThumb();
                                if (bLoadResult)
                                {
                                    m_nUseMemory += m_ThumbMap[strFileName].Size();
                                }
                            }
                        }
                    }
                }

                lock (m_lockList)
                {
                    //队列中未使用过的进行销毁
                    foreach (string strFileName in m_listThumbFile)
                    {
                        // Eviction runs only once the tracked total reaches 1048576. It takes the
                        // first unused entry in insertion order, subtracts its Size() and disposes
                        // it.
                        if (m_ThumbMap.ContainsKey(strFileName) && m_nUseMemory >= 1048576)
                        {
                            if (m_ThumbMap[strFileName].IsUnused())
                            {
                                //执行销毁任务
                                m_nUseMemory -= m_ThumbMap[strFileName].Size();
                                m_ThumbMap[strFileName].Dispose();
                                m_ThumbMap.Remove(strFileName);
                                m_listThumbFile.Remove(strFileName);
                                // Removing from m_listThumbFile invalidates the foreach
                                // enumerator, so the loop must break right after. Each call
                                // therefore does at most one eviction or one stale-key removal.
                                break;
                            }
                        }
                        else if(!m_ThumbMap.ContainsKey(strFileName))
                        {
                            // 解决回收站恢复文件时易出现托盘异常问题
                            m_listThumbFile.Remove(strFileName);
                            break;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return;
            }
        }
        #region 成员变量
        // 缩略图缓存的路径
        static string m_strCachePath = DataInfoManager.GetDataDirectory() + "\\Thumbnail";
        // 缩略图文件队列
        static List<string> m_listThumbFile = new List<string>();
        /// <summary>
        /// Keyed by the full local path; the value's GetFileStatus decides whether lookups treat
        /// the entry as ready.
        /// </summary>
        static Dictionary<string, ThumbFile> m_ThumbMap = new Dictionary<string, ThumbFile>();
        /// <summary>
        /// Keys waiting for LoadManage. The same key may be queued several times, and each dequeue
        /// is processed on its own.
        /// </summary>
        static ConcurrentQueue<string> m_queLoadCmd = new ConcurrentQueue<string>();
        // 队列的操作锁
        static object m_lockList = new object();
        // 缩略图内存控制策略
        static long m_nUseMemory = 0;
        #endregion
    }
}
