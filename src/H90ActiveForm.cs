using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class H90ActiveForm : Form
    {
    }
}
