using System;
using System.Windows.Forms;

namespace CNPOPSOFT.Controls
{
    public class LoadingCircle : Control
    {
    }
}
