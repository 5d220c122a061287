using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;

namespace SoldeMex
{
    //图标按钮类
    public class ItemBtn
    {
        //图标按钮的大小
        public Rectangle rectBtn;
        //条目状态
        public BtnStatus sta = BtnStatus.BTN_NORMAL;

        // 12-21 增加 
        public ItemBtn Clone()
        {
            // MemberwiseClone is enough here because Rectangle is a struct and sta is an enum, so
            // the copy shares no state with the source.
            return (ItemBtn)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// One row of the transfer or backup list. It holds the row and sub-rectangles in bitmap
    /// coordinates, the four button states and the transfer progress.
    /// </summary>
    public class TRANSMIT_ITEM
    {
        //文件名
        public string strFileName;
        //目标路径
        public string strDestPath;
        //目标路径和时间戳，以'|'分隔
        public string strDestPathAndStamp;
        //创建日期
        public string strCreateDate;
        //修改日期
        public string strModifyDate;
        //显示的目标路径
        public string strNickDestPath;
        //用以显示文件名前缺少的图标
        public int nImgIdx;
        //是否为文件夹
        public bool bIsDir;
        //传输长度（字节）
        public long nSize;
        //是否已经选中
        public bool bSelected;
        //条目在位图的相对位置
        public Rectangle rect;
        //文本显示位置
        public Rectangle rectText;
        //图标的位置
        public Rectangle rectImage;
        //进度条区域长度
        public Rectangle rectProgressBar;
        //是否正在编辑名称
        public bool bEditName;

        // 是否进度条
        // 传输列表只有进度条，备份只有文本
        public bool bProgressBar;


        // 11-30 增加
        public ItemBtn btnPriority = new ItemBtn();
        public ItemBtn btnPause = new ItemBtn();
        public ItemBtn btnStop = new ItemBtn();
        public ItemBtn btnFile = new ItemBtn();

        //暂停、优先级、停止的进度
        public int nStep;
        //速度
        public int nSpeed;

        //已传输长度（字节）
        public long nTransmitLen;

        //是否可以暂停
        public bool bPause = true;
        //是否为等待状态
        public bool bWait = true;
        //是否被挑选
        public bool bCheck = false;

        //条目的克隆
        public TRANSMIT_ITEM Clone()
        {
            TRANSMIT_ITEM obj = new TRANSMIT_ITEM();
            obj = (TRANSMIT_ITEM)this.MemberwiseClone();
            // MemberwiseClone copies only the references to the four ItemBtn objects. Each button
            // is cloned so that moving the clone's buttons leaves the source row alone. The
            // strings stay shared, which is harmless because strings are immutable.
            obj.btnFile = btnFile.Clone();
            obj.btnPause = btnPause.Clone();
            obj.btnPriority = btnPriority.Clone();
            obj.btnStop = btnStop.Clone();

            return obj;
        }

        //计算子元素相对位置
        public void InitItemRect()
        {
            // Progress-bar rows give the text half the row width and text-only rows give it a
            // third. For a 600 px row that is 300 px against 200 px.
            if (bProgressBar)
            {
                rectText = new Rectangle(rect.Left + 56, rect.Top + 16, rect.Width/2, 128);
            }
            else
            {
                rectText = new Rectangle(rect.Left + 56, rect.Top + 16, rect.Width/3, 128);
            }

            //进度条从左1开始算起到左6，右边共2个按钮

            rectProgressBar.X = rect.X + rect.Width / 10 * 6;
            // Integer division runs before the multiply. A 70 px high, 600 px wide row puts the
            // bar at Y+30 and X+360.
            rectProgressBar.Y = rect.Y + rect.Height / 7 * 3;
            // For a 600 px row the bar is 120 px wide and always 3 px high.
            rectProgressBar.Width = rect.Width / 5;
            rectProgressBar.Height = 3;

            //图标为固定值,高度只要行间距宽度
            
            // 必须的操作，否则报警找不到区域的列表项动作
            rectImage = new Rectangle(rect.Left + 8, rect.Top + 16, 32, 32);

            
            //按钮锚定在右侧
            //UE 11-30 调整资源，单一个 ICON 文件
            btnPriority.rectBtn = rectProgressBar;
            // The Y offset of -8 and the 24x24 size set here are what the later buttons inherit
            // through struct copies. The X set here is overwritten at the end of the method.
            btnPriority.rectBtn.X += rectProgressBar.Width + 16;
            btnPriority.rectBtn.Y -= 8;
            btnPriority.rectBtn.Width = 24;
            btnPriority.rectBtn.Height = 24;

            btnFile.rectBtn = btnPriority.rectBtn;
            // Each button copies the previous one and then shifts left by 32, so the order of
            // these steps matters. With rect.Right at 600, file sits at 548, stop at 516, pause at
            // 484 and priority at 452.
            btnFile.rectBtn.X = rect.Right - 52;

            btnStop.rectBtn = btnFile.rectBtn;
            btnStop.rectBtn.X -= 32;
            btnPause.rectBtn = btnStop.rectBtn;
            btnPause.rectBtn.X -= 32;
            btnPriority.rectBtn = btnPause.rectBtn;
            btnPriority.rectBtn.X -= 32;
        }

        //拆分文件名，返回文件名
        public string GetFileName()
        {
            // This returns null when either field is empty, when neither contains a backslash, or
            // on any exception.
            string strName1 = strFileName;
            string strDest = strDestPath;

            if (string.IsNullOrEmpty(strFileName))
            {
                return null;
            }

            if (string.IsNullOrEmpty(strDestPath))
            {
                return null;
            }
            try
            {
                // When the destination path already has backslashes, its last segment is taken as
                // the name as it stands.
                if (strDest.Contains("\\"))
                {
                    string name1 = System.IO.Path.GetFileName(strDest);

                    return name1;
                }

                if (strFileName.IndexOfAny(new char[] { '\\', '/' }) >= 0)
                {
                    string name1 = System.IO.Path.GetFileName(strFileName);

                    // "%2f" becomes a slash before splitting, so an encoded separator also
                    // splits the name. "%25" is turned back into "%" only after the split, so a
                    // literal "%2f" inside a name is not split.
                    string strTemp = strDestPath.Replace("%2f", "/");
                    string name2 = System.IO.Path.GetFileName(strTemp);
                    name2 = name2.Replace("%25", "%");

                    if (string.IsNullOrEmpty(name1) || string.IsNullOrEmpty(name2))
                    {
                        return null;
                    }

                    //文件目录刚好在最后
                    if(name1 == name2)
                    {
                        return name1;
                    }

                    //文件服务器名字，去掉后缀(.jpg)
                    int nJPenInd = name1.LastIndexOf(".");
                    if (nJPenInd != -1)
                    {
                        name1 = name1.Substring(0, nJPenInd);
                    }

                    //备份目录的名字，保留后缀的重命名信息
                    int nJPben = name2.LastIndexOf("(");
                    if (nJPben != -1)
                    {
                        name2 = name2.Substring(nJPben, name2.Length - nJPben);
                    }

                    string strRes = name1 + name2;

                    return strRes;
                }

                return null;
                
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class ["+ MethodBase.GetCurrentMethod().DeclaringType.FullName
                    + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" +
                    new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");

                return null;
            }
        }

        /// <summary>
        /// This returns the text after the last '|'. With no '|' it returns the whole string, and
        /// with null or empty input it returns "". Split always yields at least one element.
        /// </summary>
        public string GetTimeStamp()
        {
            string fileTimeStamp = "";

            if (!string.IsNullOrEmpty(strDestPathAndStamp))
            {
                string[] strArrayStamp = strDestPathAndStamp.Split('|');
                if (strArrayStamp.Length > 0)
                {
                    fileTimeStamp = strArrayStamp[(strArrayStamp.Length - 1)];
                }
            }

            return fileTimeStamp;
        }

        //鼠标捕获时，各按钮坐标跟随网格
        public void UpdateBtnRect(int nOfstX, int nOfstY)
        {
            // Only the buttons move. rect, rectText, rectImage and rectProgressBar keep their old
            // coordinates.
            btnPriority.rectBtn.X += nOfstX;
            btnPriority.rectBtn.Y += nOfstY;

            btnPause.rectBtn.X += nOfstX;
            btnPause.rectBtn.Y += nOfstY;

            btnStop.rectBtn.X += nOfstX;
            btnStop.rectBtn.Y += nOfstY;

            btnFile.rectBtn.X += nOfstX;
            btnFile.rectBtn.Y += nOfstY;
        }
    }
}
