using System;
using System.Windows.Forms;

namespace SoldeMex
{
    class FileEditTask : FileTask
    {
    }
}
