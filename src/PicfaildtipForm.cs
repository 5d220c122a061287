using System;

namespace SoldeMex
{
    /// <summary>
    /// Tells that a feedback picture was refused because it is not a JPG, JPEG or PNG file.
    /// </summary>
    public class PicfaildtipForm : H90ActiveForm
    {
        public PicfaildtipForm()
        {
            this.Text = LanguageResx.GetLanResx("promptMsf");
            this.labelTip.Text = LanguageResx.GetLanResx("picture_tips6");
            this.Name = "PicfaildtipForm";
        }
    }
}
