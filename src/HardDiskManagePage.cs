using System;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Disk page of the LAN setup wizard: the device information page with its disk boxes, filled
    /// again by AddAllDiskInfoBox once the activated device has reported its disks.
    /// </summary>
    public class HardDiskManagePage : DeviceInfoPage
    {
    }
}
