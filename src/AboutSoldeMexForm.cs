using System;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// The "About" window the main window opens; it is the existing about form (version,
    /// company and copyright).
    /// </summary>
    public class AboutSoldeMexForm : about
    {
    }
}
