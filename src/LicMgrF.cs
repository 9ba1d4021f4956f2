using System;
using System.IO;
using System.Windows.Forms;

namespace EasyWinOpt
{
  public partial class LicMgrF : Form
  {
    /// <summary>
    /// Folder of the exe file, where EasyWinOpt.lic is stored. Set by MainF.
    /// </summary>
    public string m_sExePath;

    /// <summary>
    /// Raised when a valid Licence Key has been stored.
    /// </summary>
    public event Action OnLicRegistered;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public LicMgrF()
    {
      InitializeComponent();
    }//LicMgrF=====================================================================

    /// <summary>
    /// Button "Register": checks the Licence Key and, when valid, stores it.
    /// </summary>
    private void RegisterB_Click(object sender, EventArgs e)
    {
      string sRes = Lic.CheckKey(KeyTB.Text);
      if (sRes == "OK")
      {
        try
        {
          File.WriteAllText(m_sExePath + "\\EasyWinOpt.lic", KeyTB.Text.Trim());
        }
        catch (Exception ex)
        {
          sRes = "Could not store the Licence Key.\nException:\n" + ex.Message;
        }
      }
      if (sRes != "OK")
      {
        MessageBox.Show(sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      OnLicRegistered?.Invoke();
      MessageBox.Show("The Licence Key was registered successfully.", "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Information);
      Close();
    }//RegisterB_Click=============================================================
  }//LicMgrF
}//EasyWinOpt
