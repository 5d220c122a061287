using System;

namespace SoldeMex
{
    /// <summary>
    /// Backup page of the LAN setup wizard; the wizard creates it but does not show it.
    /// </summary>
    public class BackUpPage : ConnectSuccessPage
    {
        public BackUpPage()
        {
            this.Name = "BackUpPage";
        }

        public override void ApplyResource()
        {
            this.labelTip.Text = LanguageResx.GetLanResx("BtnAutoBackUp.ForText");
        }
    }
}
