using System;
using System.Windows.Forms;

namespace SoldeMex.Forms
{
    public class DorderixBaseForm : Form
    {
    }
}
