using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class FileSearchTask
    {
        public delegate void SearchFileItem(baseFile item);
    }
}
