/*
 * Describes one disk: its status, type, format, name, path, size and usage, plus formatting
 * progress. The constructor gives every field an empty, false or zero value, except status, which
 * starts as UMOUNT. The check methods test the uuid, format and space fields to report whether the
 * disk is identified and formatted.
 */
using System.Management;


namespace SoldeMex
{
    public class diskInfo
    {
        public diskInfo(int n = 0)
        {
            bMajor_disk = false;
            bExternalDisk = false;
            strDiskType = "";
            strDiskFormat = "";
            strDiskName = "";
            strDisk_uuid = "";
            strDiskPath = "";
            strDiskForm = "";
            strDiskModel = "";
            nSpace = 0;
            nUsed = 0;
            nStatus = DiskStatus.UMOUNT;
            bFormat = false;
            nFormatProgress = 0;
            disk_nickname = "";
            outdevicename = 0;
        }

        public diskInfo Clone()
        {
            // MemberwiseClone makes a shallow copy; assigning a field on the copy leaves the
            // original unchanged.
            diskInfo newclass = (diskInfo)MemberwiseClone();
            return newclass;
        }


        public DiskStatus nStatus;

        public bool bMajor_disk;
        public bool bExternalDisk;

        public string strDiskType;
        public string strDiskFormat;
        public string strDiskName;
        public string strDisk_uuid;
        public string strDiskPath;
        public long nSpace;
        public long nUsed;  

        public string strDiskForm;
        public string strDiskModel;

        public bool bFormat;
        public int nFormatProgress;
        public string disk_nickname;
        public int outdevicename;

        public bool CheckDiskInvaild()
        {
            bool bRet = false;
            // Returns true whenever a uuid is set, whatever the other fields hold.
            if(!string.IsNullOrEmpty(strDisk_uuid))
            {
                bRet = true;
            }
            return bRet;
        }

        public bool CheckDiskFormat()
        {
            bool bRet = false;
            if (!string.IsNullOrEmpty(strDisk_uuid))
            {
                // Needs a uuid, a non-empty format name and positive space, so a disk with uuid
                // and format but nSpace 0 gives false.
                if (!string.IsNullOrEmpty(strDiskFormat) && nSpace > 0)
                    bRet = true;
            }
            return bRet;
        }

        public void SetDiskFormatProgress(int nProgress)
        {
            // Stores the value as given, with no range check.
            nFormatProgress = nProgress;
        }

        public int GetFormatProgress()
        {
            return nFormatProgress;
        }

        public string GetNickName()
        {
            return disk_nickname;
        }
    }
}
