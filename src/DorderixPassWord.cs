using System;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Password box: shows a mask character for each typed one, while GetText, Text and
    /// baseTxtBox.Text give back the real text.
    /// </summary>
    public class DorderixPassWord : DorderixEditBase
    {
        public DorderixPassWord()
        {
            baseTxtBox.PasswordChar = '●';
        }
    }
}
