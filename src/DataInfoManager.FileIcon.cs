using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        /// <summary>
        /// The file icon list the list views draw from (three images per icon group, see
        /// LoadFileIcon); loaded on first use.
        /// </summary>
        public static ImageList GetFileImageList()
        {
            InitSystemFileInfo();
            return m_imgFileList;
        }

        /// <summary>
        /// As IcoIndex, but a folder shared together with other files gets the "多文件" group.
        /// </summary>
        public static int IcoIndex(string extension, bool bDir, bool bMultiFile)
        {
            InitSystemFileInfo();
            if (bDir && bMultiFile && m_icoHash.ContainsKey("多文件"))
            {
                return (int)m_icoHash["多文件"];
            }
            return IcoIndex(extension, bDir);
        }
    }
}
