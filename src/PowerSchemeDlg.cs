/*
 * Shows the active power scheme and lets the user switch to the scheme named by
 * PwrMgr.EASYWINOPT_SCHEMENAME. The constructor reads the scheme state through the PwrMgr held in
 * m_PM. The owner calls DoClose after the dialog ends, which closes m_PM and drops the lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyWinOpt
{
  public partial class PowerSchemeDlg : Form
  {
    private PwrMgr m_PM;
    /// <summary>
    /// Filled alongside m_PSGUIDs by EnumeratePowerSchemes, so the same index gives a scheme's name
    /// and its GUID.
    /// </summary>
    private List<string> m_PSNames;
    private List<string> m_PSGUIDs;

    public PowerSchemeDlg()
    {
      InitializeComponent();
      m_PM = null;
      m_PSNames = null;
      m_PSGUIDs = null;
      DoClose();
      GetActualPowerScheme();
    }

    public void DoClose()
    {
      if (m_PM != null)
      {
        m_PM.Close();
        m_PM = null;
      }
      if (m_PSNames != null)
      {
        m_PSNames.Clear();
        m_PSNames = null;
      }
      if (m_PSGUIDs != null)
      {
        m_PSGUIDs.Clear();
        m_PSGUIDs = null;
      }
    }

    private void ChangeB_Click(object sender, EventArgs e)
    {
      int iPos;
      string sRes;

      iPos = m_PSNames.IndexOf(PwrMgr.EASYWINOPT_SCHEMENAME);
      // No scheme with that name exists, so there is nothing to switch to.
      if (iPos == -1) return;

      //Change Power Scheme to the one Handled by EasyWinOpt
      sRes = m_PM.SetActivePowerScheme(m_PSGUIDs[iPos]);
      if (sRes != "OK")
      {
        MessageBox.Show(sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else GetActualPowerScheme();
    }

    private void GetActualPowerScheme()
    {
      string s1, s2, sRes;
      m_PM = new PwrMgr();
      sRes = m_PM.GetActivePowerScheme(out s1, out s2);
      if (sRes != "OK") MessageBox.Show(sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
      PSTB.Text = s1;
      m_PSNames = new List<string>();
      m_PSGUIDs = new List<string>();
      sRes = m_PM.EnumeratePowerSchemes(m_PSNames, m_PSGUIDs);
      if (sRes != "OK") MessageBox.Show(sRes, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
      // The button is enabled only when the EasyWinOpt scheme exists and is not already active.
      if (s1 == PwrMgr.EASYWINOPT_SCHEMENAME) ChangeB.Enabled = false;
      else
      {
        if (m_PSNames.Contains(PwrMgr.EASYWINOPT_SCHEMENAME)) ChangeB.Enabled = true;
        else ChangeB.Enabled = false;
      }
    }
  }
}
