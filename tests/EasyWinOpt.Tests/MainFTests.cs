using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EasyWinOpt.Tests
{
  public class MainFTests
  {
    [Fact]
    public void FirstStartWithoutLicenceWritesBackupAndDisablesTools()
    {
      Helpers.ResetRegistry(false);
      File.Delete(Helpers.ExePath + "\\EasyWinOpt.bkp");
      MainF MF = new MainF();
      Assert.Empty(Helpers.CloseDialogs(() => MF.Show()));

      Assert.Equal("Easy Windows Optimizer [NO LICENCE]", MF.Text);
      Assert.False(Helpers.Get<ToolStripMenuItem>(MF, "ToolsMI").Enabled);
      Assert.False(Helpers.Get<ExecControl>(MF, "Exec_Control").Enabled);
      Assert.StartsWith("PWR|" + Helpers.BALANCED, File.ReadAllText(Helpers.ExePath + "\\EasyWinOpt.bkp"));
      MF.Dispose();
    }
  }
}
