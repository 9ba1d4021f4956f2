using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyWinOpt
{
  public partial class ExecControl : UserControl
  {
    /// <summary>
    /// Folder of the exe file, holding EasyWinOpt.stp. Set by MainF.
    /// </summary>
    public string m_sExePath;
    /// <summary>
    /// The form hosting this control, kept disabled while steps run. Set by MainF.
    /// </summary>
    public Form m_MainF;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ExecControl()
    {
      InitializeComponent();
    }//ExecControl=================================================================

    /// <summary>
    /// Occurs before the control becomes visible: lists the optimization steps.
    /// </summary>
    private void ExecControl_Load(object sender, EventArgs e)
    {
      string sRes;
      List<string> Descriptions = new List<string>();
      StepsExec SE = new StepsExec();
      sRes = SE.Open(m_sExePath);
      if (sRes == "OK") sRes = SE.GetDescriptions(Descriptions);
      SE.Close();
      SE = null;
      foreach (string sDescription in Descriptions) StepsLV.Items.Add(new ListViewItem(new string[] { sDescription, "" }));
      if (sRes != "OK") MessageBox.Show(sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }//ExecControl_Load============================================================

    /// <summary>
    /// Button "Execute the Optimization": executes every step and shows each step's result.
    /// </summary>
    private void ExecB_Click(object sender, EventArgs e)
    {
      string sRes, sFailed = "";
      m_MainF.Enabled = false;
      m_MainF.Cursor = Cursors.WaitCursor;
      StepsExec SE = new StepsExec();
      sRes = SE.Open(m_sExePath);
      if (sRes == "OK")
      {
        // The rows were listed from the same steps file, in step order.
        foreach (ListViewItem LVI in StepsLV.Items)
        {
          LVI.SubItems[1].Text = SE.ExecuteStep(LVI.Index);
          if (LVI.SubItems[1].Text != "OK") sFailed += "\n" + LVI.Text;
          StepsLV.Update();
        }
      }
      SE.Close();
      SE = null;
      m_MainF.Enabled = true;
      m_MainF.Cursor = Cursors.Default;
      if (sRes != "OK") MessageBox.Show(sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
      else if (sFailed != "") MessageBox.Show("These Optimization Steps failed:" + sFailed, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
      else MessageBox.Show("The Optimization was executed successfully.\n\nRestart your computer for the changes to take effect.", "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }//ExecB_Click=================================================================

    /// <summary>
    /// Restores the optimization state from a backup file and clears the shown results.
    /// </summary>
    /// <returns>"OK" or error text.</returns>
    public string RollBack(string FileName)
    {
      string sRes;
      m_MainF.Enabled = false;
      m_MainF.Cursor = Cursors.WaitCursor;
      StepsExec SE = new StepsExec();
      sRes = SE.RollBack(FileName);
      SE = null;
      foreach (ListViewItem LVI in StepsLV.Items) LVI.SubItems[1].Text = "";
      m_MainF.Enabled = true;
      m_MainF.Cursor = Cursors.Default;
      return sRes;
    }//RollBack====================================================================
  }//ExecControl
}//EasyWinOpt
