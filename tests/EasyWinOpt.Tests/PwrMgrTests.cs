using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace EasyWinOpt.Tests
{
  public class PwrMgrTests
  {
    [Fact]
    public void PowerSchemeDlgSwitchesToEasyWinOptScheme()
    {
      Helpers.ResetRegistry(false);
      string sGUID, sName;
      Assert.Equal("OK", new PwrMgr().CopyScheme(Helpers.BALANCED, out sGUID, out sName));
      PowerSchemeDlg PSD = new PowerSchemeDlg();
      PSD.Show();
      Button ChangeB = Helpers.Get<Button>(PSD, "ChangeB");
      Assert.Equal("Balanced", Helpers.Get<TextBox>(PSD, "PSTB").Text);
      Assert.True(ChangeB.Enabled);

      ChangeB.PerformClick();
      Assert.Equal(sGUID, Helpers.Value(Helpers.SCHEMES, "ActivePowerScheme"));
      Assert.Equal(PwrMgr.EASYWINOPT_SCHEMENAME, Helpers.Get<TextBox>(PSD, "PSTB").Text);
      Assert.False(ChangeB.Enabled);
      PSD.DoClose();
      PSD.Dispose();
    }

    [Fact]
    public void SchemeRules()
    {
      Helpers.ResetRegistry(false);
      PwrMgr PM = new PwrMgr();
      string sGUID, sName, sFound;
      Assert.Equal("OK", PM.CopyScheme(Helpers.BALANCED, out sGUID, out sName));
      Assert.Equal(PwrMgr.EASYWINOPT_SCHEMENAME, sName);
      Assert.Equal("OK", PM.GetEasyWinOptSchemeGuid(out sFound));
      Assert.Equal(sGUID, sFound);

      Assert.NotEqual("OK", PM.SetActivePowerScheme("not a GUID"));

      List<string> Names = new List<string>(), GUIDs = new List<string>();
      Assert.Equal("OK", PM.DeletePowerScheme(sGUID));
      PM.EnumeratePowerSchemes(Names, GUIDs);
      Assert.Equal(new[] { Helpers.BALANCED }, GUIDs);
    }
  }
}
