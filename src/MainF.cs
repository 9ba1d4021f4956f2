using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace EasyWinOpt
{
  public partial class MainF : Form
  {
    /// <summary>
    /// The About information presented by Help > About.
    /// </summary>
    private const string ABOUT_TEXT = "EasyWinOpt Version 2.3\nCopyright © Northwind Softworks\n2025-2026";

    private MenuStrip MainMS;
    private ToolStripMenuItem ToolsMI;
    private ToolStripMenuItem Tools_BenchmarkMI;
    private ToolStripMenuItem Tools_BackupMI;
    private ToolStripMenuItem Tools_RollbackMI;
    private ToolStripMenuItem FileMI;
    private ToolStripMenuItem File_QuitMI;
    private ExecControl Exec_Control;
    private ToolStripMenuItem File_LicMgrMI;
    private ToolStripSeparator File_Sep1MI;
    private ToolStripSeparator Tools_Sep1MI;
    private ToolStripMenuItem HelpMI;
    private ToolStripMenuItem Help_UserManualMI;
    private ToolStripMenuItem Help_AboutMI;
    private SaveFileDialog BackUpSD;
    private OpenFileDialog RollBackOD;
    private string m_sExePath;
    private bool m_bJustRegistered = false;
    private ToolStripSeparator Tools_Sep2MI;
    private ToolStripMenuItem Tools_InspectPSMI;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public MainF()
    {
      InitializeComponent();
      //Get path to exe file
      m_sExePath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
      // InitializeComponent creates Exec_Control, so these assignments must come after it. The
      // control is given the exe folder and a reference back to this form.
      Exec_Control.m_sExePath = m_sExePath;
      Exec_Control.m_MainF = this;
    }//MainF=======================================================================

    /// <summary>
    /// Occurs before MainF becomes visible.
    /// If the file "EasyWinOpt.bkp" does not exist, creates it
    /// for future Rollback to the original Setup.
    /// Then checks the licence.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">Event arguments.</param>
    private void MainF_Load(object sender, EventArgs e)
    {
      string sRes = "";
      Lic Licence;

      //Create EasyWinOpt.bkp if it does not exist, to be able to Rollback to original Setup
      if (!File.Exists(m_sExePath + "\\EasyWinOpt.bkp"))
      {
        // The form stays disabled with a wait cursor while the backup blocks the UI thread. It is
        // re-enabled before any error box is shown.
        this.Enabled = false;
        this.Cursor = Cursors.WaitCursor;
        StepsExec SE = new StepsExec();
        SE.Open(m_sExePath);
        // The first-run backup is written next to the exe and only when that file is missing, so
        // an existing one is never overwritten and keeps the settings from before the first run.
        // Any result other than exactly "OK" is taken as error text.
        sRes = SE.BackUp(m_sExePath + "\\EasyWinOpt.bkp");
        SE.Close();
        SE = null;
        this.Enabled = true;
        this.Cursor = Cursors.Default;
        if (sRes != "OK") MessageBox.Show(sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }//if

      // The licence is checked only after the backup step, so the original-settings backup is made
      // even without a valid licence.
      Licence = new Lic();
      if (!Licence.OK())
      {
        //Invalid or nonexisting licence
        DisableControls();
      }
      else if (!IsAdministrator()) 
        MessageBox.Show("You should run this Application as Administrator\nto be able to Execute the Optimization.", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      else
        Help_UserManualMI.Enabled = false;
    }//MainF_Load==================================================================

    /// <summary>
    /// Occurs before MainF is going to be closed.
    /// Asks for confirmation. Cancels if No.
    /// </summary>
    private void MainF_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only an explicit No cancels the close. Application.Exit from File|Quit also raises
      // FormClosing, so quitting from the menu asks as well.
      if (MessageBox.Show("Quit: are you sure?", "CONFIRMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
      {
        e.Cancel = true;
      }
    }//MainF_FormClosing===========================================================

    /// <summary>
    /// Licence Manager Dialog under Control of the user.
    /// </summary>
    private void File_LicMgrMI_Click(object sender, EventArgs e)
    {
      LicMgrF LMF = new LicMgrF();
      LMF.m_sExePath = m_sExePath;
      LMF.OnLicRegistered += OnLicRegistered;
      LMF.ShowDialog();
      // The handler is detached before the dialog is disposed, so the dialog holds no reference
      // back to this form.
      LMF.OnLicRegistered -= OnLicRegistered;
      LMF.Dispose();
      LMF = null;
      // OnLicRegistered sets this flag while the modal dialog is open. Once set, it stays true for
      // the rest of the session.
      if (m_bJustRegistered)
      {
        if (!IsAdministrator()) MessageBox.Show("You should run this program as Administrator.", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }//File_LicMgrMI_Click==========================================================

    /// <summary>
    /// User Menu "File|Quit": Stop the Application.
    /// </summary>
    private void File_QuitMI_Click(object sender, EventArgs e)
    {
      //Quit Application
      Application.Exit();
    }//File_QuitMI_Click============================================================

    /// <summary>
    /// User Menu "Tools|Benchmark": Run Benchmark Program.
    /// </summary>
    private void Tools_BenchmarkMI_Click(object sender, EventArgs e)
    {
      //Execute the Crystalmark benchmarking User Interface
      Process.Start(m_sExePath + "\\CrystalMark Retro\\CrystalMarkRetro64.exe");
    }//Tools_BenchmarkMI_Click======================================================

    /// <summary>
    /// User Menu "Tools|BackUp": Backup the optimization state to a file.
    /// </summary>
    private void Tools_BackupMI_Click(object sender, EventArgs e)
    {
      //Let the user select the backup file and Backup
      if (BackUpSD.ShowDialog() == DialogResult.OK)
      {
        string sRes;
        this.Enabled = false;
        this.Cursor = Cursors.WaitCursor;
        StepsExec SE = new StepsExec();
        SE.Open(m_sExePath);
        // BackUp returns "OK" on success and error text otherwise.
        sRes = SE.BackUp(BackUpSD.FileName);
        SE.Close();
        SE = null;
        this.Enabled = true;
        this.Cursor = Cursors.Default;
        if (sRes != "OK") MessageBox.Show("Could not Create Backup File:\n" + sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        else MessageBox.Show("Backup File was created successfully.", "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }//Tools_BackupMI_Click========================================================

    /// <summary>
    /// User Menu "Tools|Optimization Rollback": Restore the
    /// optimization state from a backup file.
    /// </summary>
    private void Tools_RollbackMI_Click(object sender, EventArgs e)
    {
      //Let the user select the backup file and execute Rollback
      if (RollBackOD.ShowDialog() == DialogResult.OK)
      {
        string sRes;
        // Rollback goes through Exec_Control rather than a local StepsExec. Any result other than
        // "OK" is error text.
        sRes = Exec_Control.RollBack(RollBackOD.FileName);
        if (sRes != "OK") MessageBox.Show("Could not rollback to\n" + RollBackOD.FileName + ":\n" + sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        else MessageBox.Show("Rollback to\n" + RollBackOD.FileName + "\nwas successfull.\n\nRestart your computer for the changes to take effect.", "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }//Tools_RollbackMI_Click=======================================================

    private void Tools_InspectPSMI_Click(object sender, EventArgs e)
    {
      PowerSchemeDlg PSD = new PowerSchemeDlg();
      PSD.ShowDialog();
      // DoClose releases the PwrMgr and scheme lists that the dialog held while it was shown.
      PSD.DoClose();
      PSD = null;
    }

    /// <summary>
    /// User Menu "Help|User Manual": Shows the User Manual.
    /// </summary>
    private void Help_UserManualMI_Click(object sender, EventArgs e)
    {
      //Execute PDF file viewer
      Process.Start(m_sExePath + "\\UserManual.pdf");
    }//Help_UserManualMI_Click======================================================

    /// <summary>
    /// User Menu "Help|About": Shows the About dialog.
    /// </summary>
    private void Help_AboutMI_Click(object sender, EventArgs e)
    {
      MessageBox.Show(ABOUT_TEXT, "About EasyWinOpt", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }//Help_AboutMI_Click==========================================================

    /// <summary>
    /// Determines if the user is an administrator
    /// </summary>
    /// <returns>True if administrator</returns>
    private bool IsAdministrator()
    {
      // With UAC, a non-elevated administrator token fails this role test, so the result reflects
      // whether the process is elevated.
      System.Security.Principal.WindowsIdentity WinIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
      System.Security.Principal.WindowsPrincipal WinPrincipal = new System.Security.Principal.WindowsPrincipal(WinIdentity);
      return WinPrincipal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
    }//IsAdministrator=============================================================

    /// <summary>
    /// Called when User Registers a Licence Key
    /// </summary>
    private void OnLicRegistered()
    {
      //Enable Optimization
      EnableControls();
      // File_LicMgrMI_Click reads this flag after the licence dialog returns.
      m_bJustRegistered = true;
    }//OnLicRegistered============================================================

    /// <summary>
    /// Disables all the controls when Licence is not valid or is expired.
    /// </summary>
    private void DisableControls()
    {
      ToolsMI.Enabled = false;
      Exec_Control.Enabled = false;
      // The title marks the unlicensed state, and EnableControls restores it.
      this.Text = "Easy Windows Optimizer [NO LICENCE]";
      if (IsAdministrator()) Help_UserManualMI.Enabled = false;
    }//DisableControls=============================================================

    /// <summary>
    /// Enables all the controls when Licence is OK.
    /// </summary>
    private void EnableControls()
    {
      ToolsMI.Enabled = true;
      Exec_Control.Enabled = true;
      this.Text = "Easy Windows Optimizer";
    }//EnableControls==============================================================

  }//MainF
}//EasyWinOpt
