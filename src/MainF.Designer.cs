namespace EasyWinOpt
{
  partial class MainF
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainF));
      this.MainMS = new System.Windows.Forms.MenuStrip();
      this.FileMI = new System.Windows.Forms.ToolStripMenuItem();
      this.File_LicMgrMI = new System.Windows.Forms.ToolStripMenuItem();
      this.File_Sep1MI = new System.Windows.Forms.ToolStripSeparator();
      this.File_QuitMI = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolsMI = new System.Windows.Forms.ToolStripMenuItem();
      this.Tools_BenchmarkMI = new System.Windows.Forms.ToolStripMenuItem();
      this.Tools_Sep1MI = new System.Windows.Forms.ToolStripSeparator();
      this.Tools_BackupMI = new System.Windows.Forms.ToolStripMenuItem();
      this.Tools_RollbackMI = new System.Windows.Forms.ToolStripMenuItem();
      this.Tools_Sep2MI = new System.Windows.Forms.ToolStripSeparator();
      this.Tools_InspectPSMI = new System.Windows.Forms.ToolStripMenuItem();
      this.HelpMI = new System.Windows.Forms.ToolStripMenuItem();
      this.Help_UserManualMI = new System.Windows.Forms.ToolStripMenuItem();
      this.Help_AboutMI = new System.Windows.Forms.ToolStripMenuItem();
      this.BackUpSD = new System.Windows.Forms.SaveFileDialog();
      this.RollBackOD = new System.Windows.Forms.OpenFileDialog();
      this.Exec_Control = new EasyWinOpt.ExecControl();
      this.MainMS.SuspendLayout();
      this.SuspendLayout();
      // 
      // MainMS
      // 
      this.MainMS.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.MainMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMI,
            this.ToolsMI,
            this.HelpMI});
      this.MainMS.Location = new System.Drawing.Point(0, 0);
      this.MainMS.Name = "MainMS";
      this.MainMS.Size = new System.Drawing.Size(782, 28);
      this.MainMS.TabIndex = 0;
      this.MainMS.Text = "menuStrip1";
      // 
      // FileMI
      // 
      this.FileMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.File_LicMgrMI,
            this.File_Sep1MI,
            this.File_QuitMI});
      this.FileMI.Name = "FileMI";
      this.FileMI.Size = new System.Drawing.Size(46, 24);
      this.FileMI.Text = "&File";
      // 
      // File_LicMgrMI
      // 
      this.File_LicMgrMI.Name = "File_LicMgrMI";
      this.File_LicMgrMI.Size = new System.Drawing.Size(213, 26);
      this.File_LicMgrMI.Text = "&Licence Manager...";
      this.File_LicMgrMI.Click += new System.EventHandler(this.File_LicMgrMI_Click);
      // 
      // File_Sep1MI
      // 
      this.File_Sep1MI.Name = "File_Sep1MI";
      this.File_Sep1MI.Size = new System.Drawing.Size(210, 6);
      // 
      // File_QuitMI
      // 
      this.File_QuitMI.Name = "File_QuitMI";
      this.File_QuitMI.Size = new System.Drawing.Size(213, 26);
      this.File_QuitMI.Text = "&QuIt";
      this.File_QuitMI.Click += new System.EventHandler(this.File_QuitMI_Click);
      // 
      // ToolsMI
      // 
      this.ToolsMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tools_BenchmarkMI,
            this.Tools_Sep1MI,
            this.Tools_BackupMI,
            this.Tools_RollbackMI,
            this.Tools_Sep2MI,
            this.Tools_InspectPSMI});
      this.ToolsMI.Name = "ToolsMI";
      this.ToolsMI.Size = new System.Drawing.Size(58, 24);
      this.ToolsMI.Text = "&Tools";
      // 
      // Tools_BenchmarkMI
      // 
      this.Tools_BenchmarkMI.Name = "Tools_BenchmarkMI";
      this.Tools_BenchmarkMI.Size = new System.Drawing.Size(273, 26);
      this.Tools_BenchmarkMI.Text = "Run &Benchmark";
      this.Tools_BenchmarkMI.Click += new System.EventHandler(this.Tools_BenchmarkMI_Click);
      // 
      // Tools_Sep1MI
      // 
      this.Tools_Sep1MI.Name = "Tools_Sep1MI";
      this.Tools_Sep1MI.Size = new System.Drawing.Size(270, 6);
      // 
      // Tools_BackupMI
      // 
      this.Tools_BackupMI.Name = "Tools_BackupMI";
      this.Tools_BackupMI.Size = new System.Drawing.Size(273, 26);
      this.Tools_BackupMI.Text = "Backu&p...";
      this.Tools_BackupMI.Click += new System.EventHandler(this.Tools_BackupMI_Click);
      // 
      // Tools_RollbackMI
      // 
      this.Tools_RollbackMI.Name = "Tools_RollbackMI";
      this.Tools_RollbackMI.Size = new System.Drawing.Size(273, 26);
      this.Tools_RollbackMI.Text = "&Rollback...";
      this.Tools_RollbackMI.Click += new System.EventHandler(this.Tools_RollbackMI_Click);
      // 
      // Tools_Sep2MI
      // 
      this.Tools_Sep2MI.Name = "Tools_Sep2MI";
      this.Tools_Sep2MI.Size = new System.Drawing.Size(270, 6);
      // 
      // Tools_InspectPSMI
      // 
      this.Tools_InspectPSMI.Name = "Tools_InspectPSMI";
      this.Tools_InspectPSMI.Size = new System.Drawing.Size(273, 26);
      this.Tools_InspectPSMI.Text = "&Inspect the Power Scheme...";
      this.Tools_InspectPSMI.Click += new System.EventHandler(this.Tools_InspectPSMI_Click);
      // 
      // HelpMI
      // 
      this.HelpMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Help_UserManualMI,
            this.Help_AboutMI});
      this.HelpMI.Name = "HelpMI";
      this.HelpMI.Size = new System.Drawing.Size(55, 24);
      this.HelpMI.Text = "&Help";
      // 
      // Help_UserManualMI
      // 
      this.Help_UserManualMI.Name = "Help_UserManualMI";
      this.Help_UserManualMI.Size = new System.Drawing.Size(183, 26);
      this.Help_UserManualMI.Text = "User &Manual...";
      this.Help_UserManualMI.Click += new System.EventHandler(this.Help_UserManualMI_Click);
      // 
      // Help_AboutMI
      // 
      this.Help_AboutMI.Name = "Help_AboutMI";
      this.Help_AboutMI.Size = new System.Drawing.Size(183, 26);
      this.Help_AboutMI.Text = "&About...";
      this.Help_AboutMI.Click += new System.EventHandler(this.Help_AboutMI_Click);
      // 
      // BackUpSD
      // 
      this.BackUpSD.DefaultExt = "*.bkp";
      this.BackUpSD.Filter = "EasyWinOpt Backup Files|*.bkp";
      this.BackUpSD.Title = "Specify Backup File to backup to";
      // 
      // RollBackOD
      // 
      this.RollBackOD.DefaultExt = "*.bkp";
      this.RollBackOD.Filter = "EasyWinOpt Backup Files|*.bkp";
      this.RollBackOD.Title = "Select BackUp File to rollback from";
      // 
      // Exec_Control
      // 
      this.Exec_Control.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Exec_Control.Location = new System.Drawing.Point(0, 28);
      this.Exec_Control.Name = "Exec_Control";
      this.Exec_Control.Size = new System.Drawing.Size(782, 525);
      this.Exec_Control.TabIndex = 1;
      // 
      // MainF
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(782, 553);
      this.Controls.Add(this.Exec_Control);
      this.Controls.Add(this.MainMS);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.MainMS;
      this.MinimumSize = new System.Drawing.Size(800, 600);
      this.Name = "MainF";
      this.Text = "Easy Windows Optimizer";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainF_FormClosing);
      this.Load += new System.EventHandler(this.MainF_Load);
      this.MainMS.ResumeLayout(false);
      this.MainMS.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
