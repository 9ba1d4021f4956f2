namespace EasyWinOpt
{
  partial class LicMgrF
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
      this.KeyTB = new System.Windows.Forms.TextBox();
      this.KeyL = new System.Windows.Forms.Label();
      this.RegisterB = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // KeyTB
      // 
      this.KeyTB.Location = new System.Drawing.Point(104, 12);
      this.KeyTB.Name = "KeyTB";
      this.KeyTB.Size = new System.Drawing.Size(394, 22);
      this.KeyTB.TabIndex = 0;
      // 
      // KeyL
      // 
      this.KeyL.AutoSize = true;
      this.KeyL.Location = new System.Drawing.Point(12, 15);
      this.KeyL.Name = "KeyL";
      this.KeyL.Size = new System.Drawing.Size(86, 16);
      this.KeyL.TabIndex = 1;
      this.KeyL.Text = "Licence Key:";
      // 
      // RegisterB
      // 
      this.RegisterB.Cursor = System.Windows.Forms.Cursors.Hand;
      this.RegisterB.Location = new System.Drawing.Point(15, 40);
      this.RegisterB.Name = "RegisterB";
      this.RegisterB.Size = new System.Drawing.Size(483, 23);
      this.RegisterB.TabIndex = 2;
      this.RegisterB.Text = "Register";
      this.RegisterB.UseVisualStyleBackColor = true;
      this.RegisterB.Click += new System.EventHandler(this.RegisterB_Click);
      // 
      // LicMgrF
      // 
      this.AcceptButton = this.RegisterB;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(508, 67);
      this.Controls.Add(this.RegisterB);
      this.Controls.Add(this.KeyL);
      this.Controls.Add(this.KeyTB);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LicMgrF";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Licence Manager";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox KeyTB;
    private System.Windows.Forms.Label KeyL;
    private System.Windows.Forms.Button RegisterB;
  }
}
