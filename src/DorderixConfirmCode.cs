using System;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Confirm-code box: raises ChangeText whenever the typed code changes.
    /// </summary>
    public class DorderixConfirmCode : DorderixEditBase
    {
        public delegate void TextChangeHandle(object sender, EventArgs e);
        public event TextChangeHandle ChangeText;

        protected override void OnEditTextChanged(EventArgs e)
        {
            if (ChangeText != null)
                ChangeText(this, e);
        }
    }
}
