using System.Collections.Generic;
using Microsoft.Win32;
using Xunit;

namespace EasyWinOpt.Tests
{
  public class RegEditTests
  {
    [Fact]
    public void DiskFoundByProductOfFirstWord()
    {
      Helpers.ResetRegistry(false);
      Registry.LocalMachine.CreateSubKey(Helpers.ENUM + "\\IDE\\DiskProd_WDC_Blue_1TB\\5&2b&0&0");
      Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Services\\disk\\Enum").SetValue("0", "SCSI\\Disk&Ven_WDC&Prod_Black\\7&0");
      string SubPath;
      Assert.Equal("OK", RegEdit.GetDiskLevel2SubPath(Helpers.ENUM, out SubPath));
      Assert.Equal("ide\\diskprod_wdc_blue_1tb", SubPath.ToLower());
    }

    [Fact]
    public void WriteValueRefusesBadTextAndRoundTripsKinds()
    {
      Helpers.ResetRegistry(true);
      string Kind;
      List<string> Values = new List<string>();
      Assert.NotEqual("OK", RegEdit.WriteValue(Helpers.FILESYSTEM, "D", "DWord", new List<string> { "4294967296" }));
      Assert.NotEqual("OK", RegEdit.WriteValue(Helpers.FILESYSTEM, "B", "Binary", new List<string> { "1", "256" }));
      Assert.Empty(Registry.LocalMachine.OpenSubKey(Helpers.FILESYSTEM).GetValueNames());

      foreach (var Written in new[] { new[] { "MultiString", "a", "", "b c" }, new[] { "Binary", "0", "10", "255" }, new[] { "QWord", "-9000000000" } })
      {
        List<string> WrittenValues = new List<string>(Written).GetRange(1, Written.Length - 1);
        Values.Clear();
        Assert.Equal("OK", RegEdit.WriteValue(Helpers.FILESYSTEM, "V", Written[0], WrittenValues));
        Assert.Equal("OK", RegEdit.ReadValue(Helpers.FILESYSTEM, "V", out Kind, Values));
        Assert.Equal(Written[0], Kind);
        Assert.Equal(WrittenValues, Values);
      }
    }
  }
}
