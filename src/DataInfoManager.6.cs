using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        public enum PATHMOVE
        {
            Default,
            Move,
            Stop,
        }

        public delegate void changeLanEventHandle(string lan);
    }
}
