using System;
using System.IO;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Drag data for the shell. The shell reads "Preferred DropEffect" and "InShellDragLoop" as
    /// a 4-byte stream, so int and enum values are stored in that form; other data is stored as
    /// given.
    /// </summary>
    public class ShellDataObject : DataObject
    {
        public override void SetData(string format, object data)
        {
            if (data is int || data is Enum)
            {
                data = new MemoryStream(BitConverter.GetBytes(Convert.ToInt32(data)));
            }
            base.SetData(format, data);
        }
    }
}
