using System;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// The parameter settings window of the tray menu: the download folder and thumbnail cache
    /// settings of CommonSettingForm.
    /// </summary>
    public class ParamSetForm : CommonSettingForm
    {
    }
}
