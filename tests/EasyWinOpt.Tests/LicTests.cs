using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EasyWinOpt.Tests
{
  public class LicTests
  {
    [Fact]
    public void CheckRefusesWhatIsNotASignedKey()
    {
      string ForgedSignature = Convert.ToBase64String(new byte[256]);
      Assert.NotEqual("OK", Lic.CheckKey(""));
      Assert.NotEqual("OK", Lic.CheckKey("not a key"));
      Assert.NotEqual("OK", Lic.CheckKey("2099-12-31:not base64"));
      Assert.Equal("The Licence Key is not valid.", Lic.CheckKey("2099-12-31:" + ForgedSignature));
      File.Delete(Helpers.ExePath + "\\EasyWinOpt.lic");
      Assert.False(new Lic().OK());
    }

    [Fact]
    public void RegisterRefusesABadKey()
    {
      string Folder = Directory.CreateDirectory("/tmp/EasyWinOpt.Tests.lic").FullName;
      File.Delete(Folder + "\\EasyWinOpt.lic");
      bool Raised = false;
      LicMgrF LMF = new LicMgrF();
      LMF.m_sExePath = Folder;
      LMF.OnLicRegistered += () => Raised = true;
      LMF.Show();
      Helpers.Get<TextBox>(LMF, "KeyTB").Text = "2099-12-31:" + Convert.ToBase64String(new byte[256]);
      Assert.Equal(new[] { "ERROR" }, Helpers.CloseDialogs(() => Helpers.Get<Button>(LMF, "RegisterB").PerformClick()));
      Assert.False(Raised);
      Assert.False(File.Exists(Folder + "\\EasyWinOpt.lic"));
      LMF.Dispose();
    }
  }
}
