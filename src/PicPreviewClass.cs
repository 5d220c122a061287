/*
 * Runs an endless loop that calls FileTransmit.HighThumbnailTaskManage every 10 ms while the
 * account is logged in, and HighThread starts that loop on its own thread.
 */
namespace SoldeMex
{
    class PicPreviewClass
    {

        public static void PicdownloadmanageTask()
        {
            while (true)
            {
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    FileTransmit.HighThumbnailTaskManage();
                }

                System.Threading.Thread.Sleep(10);
            }

        }

        public static void HighThread()
        {
            //制定下载缩略图监视线程
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(PicdownloadmanageTask));
            // Background, so the endless loop does not keep the process alive.
            th.IsBackground = true;
            th.Start();
        }
    }
}
