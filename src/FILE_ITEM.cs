/*
 * Plain data record for one file or directory entry; all fields are public, and only bUpdate has
 * an initial value, false.
 */
using System;

namespace SoldeMex
{
    public class FILE_ITEM
    {
        public string  strFullPath;
        public string  strName;
        public string  strCreateTime;
        public string  strModifyTime;
        public bool    bIsDir;
        public Int64   nSize;
        public int     nDbkup;    
        public bool    bWriteAble;
        public bool    bUpdate = false;
    }
}
