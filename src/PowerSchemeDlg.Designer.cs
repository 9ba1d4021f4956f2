namespace EasyWinOpt
{
  partial class PowerSchemeDlg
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSchemeDlg));
      this.PSTB = new System.Windows.Forms.TextBox();
      this.PSL = new System.Windows.Forms.Label();
      this.ChangeB = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // PSTB
      // 
      this.PSTB.Location = new System.Drawing.Point(159, 12);
      this.PSTB.Name = "PSTB";
      this.PSTB.ReadOnly = true;
      this.PSTB.Size = new System.Drawing.Size(339, 22);
      this.PSTB.TabIndex = 0;
      // 
      // PSL
      // 
      this.PSL.AutoSize = true;
      this.PSL.Location = new System.Drawing.Point(12, 15);
      this.PSL.Name = "PSL";
      this.PSL.Size = new System.Drawing.Size(141, 16);
      this.PSL.TabIndex = 1;
      this.PSL.Text = "Active Power Scheme:";
      // 
      // ChangeB
      // 
      this.ChangeB.Cursor = System.Windows.Forms.Cursors.Hand;
      this.ChangeB.Location = new System.Drawing.Point(15, 40);
      this.ChangeB.Name = "ChangeB";
      this.ChangeB.Size = new System.Drawing.Size(483, 23);
      this.ChangeB.TabIndex = 2;
      this.ChangeB.Text = "Change to EasyWinOpt Power Scheme";
      this.ChangeB.UseVisualStyleBackColor = true;
      this.ChangeB.Click += new System.EventHandler(this.ChangeB_Click);
      // 
      // PowerSchemeDlg
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(508, 67);
      this.Controls.Add(this.ChangeB);
      this.Controls.Add(this.PSL);
      this.Controls.Add(this.PSTB);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PowerSchemeDlg";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Power Scheme";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox PSTB;
    private System.Windows.Forms.Label PSL;
    private System.Windows.Forms.Button ChangeB;
  }
}
