using System;

namespace SoldeMex
{
    /// <summary>
    /// Tells that a feedback picture was refused because it is larger than 10 MB.
    /// </summary>
    public class PicOversizetipForm : H90ActiveForm
    {
        public PicOversizetipForm()
        {
            this.Text = LanguageResx.GetLanResx("promptMsf");
            this.labelTip.Text = LanguageResx.GetLanResx("fLargeTipMsf");
            this.Name = "PicOversizetipForm";
        }
    }
}
