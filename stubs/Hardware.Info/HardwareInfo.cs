// Stand-in for the Hardware.Info package's disk list (read from WMI on Windows), which no package
// registry here serves. It has only the members that EasyWinOpt's RegEdit calls and reads the disks
// that Windows records under HKLM\SYSTEM\CurrentControlSet\Services\disk\Enum: values "0", "1", ...
// holding device paths such as SCSI\Disk&Ven_Samsung&Prod_SSD_860_EVO\4&1a2b&0&000000.
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Hardware.Info
{
    public class Drive
    {
        public UInt32 Index { get; set; }
        public String Caption { get; set; }
        public String Model { get; set; }
    }

    public class HardwareInfo
    {
        public List<Drive> DriveList { get; } = new List<Drive>();

        public void RefreshDriveList()
        {
            DriveList.Clear();
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\disk\\Enum");
            if (rk == null)
                return;
            foreach (String Name in rk.GetValueNames())
            {
                UInt32 Index;
                // Windows keeps "Count" and "NextInstance" beside the numbered values.
                if (!UInt32.TryParse(Name, out Index))
                    continue;
                String Vendor = "", Product = "";
                foreach (String Part in ((String)rk.GetValue(Name)).Split('\\', '&'))
                {
                    if (Part.StartsWith("Ven_"))
                        Vendor = Part.Substring(4).Replace('_', ' ');
                    if (Part.StartsWith("Prod_"))
                        Product = Part.Substring(5).Replace('_', ' ');
                }
                DriveList.Add(new Drive { Index = Index, Caption = (Vendor + " " + Product).Trim(), Model = Product });
            }
        }
    }
}
