namespace EasyWinOpt
{
  partial class ExecControl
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

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.StepsLV = new System.Windows.Forms.ListView();
      this.DescriptionCH = new System.Windows.Forms.ColumnHeader();
      this.ResultCH = new System.Windows.Forms.ColumnHeader();
      this.ExecB = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // StepsLV
      // 
      this.StepsLV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DescriptionCH,
            this.ResultCH});
      this.StepsLV.Dock = System.Windows.Forms.DockStyle.Fill;
      this.StepsLV.FullRowSelect = true;
      this.StepsLV.GridLines = true;
      this.StepsLV.HideSelection = false;
      this.StepsLV.Location = new System.Drawing.Point(0, 0);
      this.StepsLV.MultiSelect = false;
      this.StepsLV.Name = "StepsLV";
      this.StepsLV.Size = new System.Drawing.Size(782, 490);
      this.StepsLV.TabIndex = 0;
      this.StepsLV.UseCompatibleStateImageBehavior = false;
      this.StepsLV.View = System.Windows.Forms.View.Details;
      // 
      // DescriptionCH
      // 
      this.DescriptionCH.Text = "Description";
      this.DescriptionCH.Width = 380;
      // 
      // ResultCH
      // 
      this.ResultCH.Text = "Result";
      this.ResultCH.Width = 380;
      // 
      // ExecB
      // 
      this.ExecB.Cursor = System.Windows.Forms.Cursors.Hand;
      this.ExecB.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ExecB.Location = new System.Drawing.Point(0, 490);
      this.ExecB.Name = "ExecB";
      this.ExecB.Size = new System.Drawing.Size(782, 35);
      this.ExecB.TabIndex = 1;
      this.ExecB.Text = "Execute the Optimization";
      this.ExecB.UseVisualStyleBackColor = true;
      this.ExecB.Click += new System.EventHandler(this.ExecB_Click);
      // 
      // ExecControl
      // 
      this.Controls.Add(this.StepsLV);
      this.Controls.Add(this.ExecB);
      this.Name = "ExecControl";
      this.Size = new System.Drawing.Size(782, 525);
      this.Load += new System.EventHandler(this.ExecControl_Load);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ListView StepsLV;
    private System.Windows.Forms.ColumnHeader DescriptionCH;
    private System.Windows.Forms.ColumnHeader ResultCH;
    private System.Windows.Forms.Button ExecB;
  }
}
