using System.IO;
using Microsoft.Win32;
using Xunit;

namespace EasyWinOpt.Tests
{
  public class StepsExecTests
  {
    const string BACKUP = "/tmp/EasyWinOpt.Tests.bkp";

    [Fact]
    public void BackUpExecuteRollBackGivesBackEveryValue()
    {
      Helpers.ResetRegistry(true);
      StepsExec SE = new StepsExec();
      Assert.Equal("OK", SE.Open(Helpers.ExePath));
      Assert.Equal("OK", SE.BackUp(BACKUP));
      for (int ind = 0; ind < 6; ++ind) Assert.Equal("OK", SE.ExecuteStep(ind));
      Assert.NotEqual(Helpers.BALANCED, Helpers.Value(Helpers.SCHEMES, "ActivePowerScheme"));
      Assert.Equal(1, Helpers.Value(Helpers.DISK0 + "\\Disk", "CacheIsPowerProtected"));

      Assert.Equal("OK", SE.RollBack(BACKUP));
      SE.Close();
      Assert.Null(Helpers.Value(Helpers.FILESYSTEM, "NtfsDisableLastAccessUpdate"));
      Assert.Equal(2, Helpers.Value(Helpers.PRIORITY, "Win32PrioritySeparation"));
      Assert.Equal(1, Helpers.Value(Helpers.DISK0 + "\\StorPort", "EnableIdlePowerManagement"));
      Assert.Null(Registry.LocalMachine.OpenSubKey(Helpers.DISK0 + "\\Disk"));
      Assert.Equal(Helpers.BALANCED, Helpers.Value(Helpers.SCHEMES, "ActivePowerScheme"));
    }

    [Fact]
    public void DiskStepsAndOpenRules()
    {
      // A second disk holding the value: the DISKS step writes both, the DISK step only the first.
      Helpers.ResetRegistry(true);
      string Disk1 = Helpers.ENUM + "\\IDE\\DiskWDC_Blue\\5&2b&0&0\\Device Parameters";
      Registry.LocalMachine.CreateSubKey(Disk1 + "\\StorPort").SetValue("EnableIdlePowerManagement", 1);
      StepsExec SE = new StepsExec();
      SE.Open(Helpers.ExePath);
      Assert.Equal("OK", SE.ExecuteStep(4));
      Assert.Equal("OK", SE.ExecuteStep(5));
      Assert.Equal(1, Helpers.Value(Helpers.DISK0 + "\\Disk", "UserWriteCacheSetting"));
      Assert.Null(Registry.LocalMachine.OpenSubKey(Disk1 + "\\Disk"));
      Assert.Equal(0, Helpers.Value(Helpers.DISK0 + "\\StorPort", "EnableIdlePowerManagement"));
      Assert.Equal(0, Helpers.Value(Disk1 + "\\StorPort", "EnableIdlePowerManagement"));

      // A backup made now records the existing "Disk" key's values instead of the key.
      Assert.Equal("OK", SE.BackUp(BACKUP));
      // Mono's registry gives key names in lower case.
      Assert.Contains(File.ReadAllLines(BACKUP), Line => Line.ToLower() == ("REG|" + Helpers.DISK0 + "\\Disk|CacheIsPowerProtected|DWord|1").ToLower());

      Assert.NotEqual("OK", SE.Open("/tmp/no-such-folder"));
      Assert.NotEqual("OK", SE.BackUp(BACKUP));
    }
  }
}
