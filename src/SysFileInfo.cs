/*
 * Plain record of three strings and a flag, bMakeNewFile, that starts false.
 */
namespace SoldeMex
{
    public class SysFileInfo
    {
        public string strFileExt;
        public string strFileType;
        public string strFileNewPath;
        public bool bMakeNewFile = false;
    }
}
