using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace EasyWinOpt
{
  /// <summary>
  /// The optimization engine: reads the optimization steps from EasyWinOpt.stp, executes them
  /// through RegEdit and PwrMgr, and backs up and restores what they change.
  /// Every call returns "OK" on success and otherwise an error text.
  /// </summary>
  public class StepsExec
  {
    /// <summary>
    /// The steps read by Open, each split into its fields:
    /// REG|Description|KeyPath|ValueName|ValueKind|Value[|Value...]
    /// PWR|Description|SubGroupGUID|PowerSettingGUID|ACValue
    /// DISK|Description|RootPath|ParentKeyName|KeyName|ValueName1|ValueName2|DWordValue
    /// DISKS|Description|RootPath|Level4Name|Level5Name|ValueName|ValueKind|Value
    /// </summary>
    private List<string[]> m_Steps = null;

    /// <summary>
    /// Reads the steps from ExePath + "\EasyWinOpt.stp". Empty lines and lines starting with #
    /// are skipped.
    /// </summary>
    public string Open(string ExePath)
    {
      Close();
      try
      {
        List<string[]> Steps = new List<string[]>();
        foreach (string Line in File.ReadAllLines(ExePath + "\\EasyWinOpt.stp"))
        {
          if (Line.Trim() != "" && !Line.StartsWith("#")) Steps.Add(Line.Split('|'));
        }
        m_Steps = Steps;
      }
      catch (Exception ex)
      {
        return "Could not read the Optimization Steps.\nException:\n" + ex.Message;
      }
      return "OK";
    }//Open========================================================================

    /// <summary>
    /// Drops the steps read by Open.
    /// </summary>
    public void Close()
    {
      if (m_Steps != null)
      {
        m_Steps.Clear();
        m_Steps = null;
      }
    }//Close=======================================================================

    /// <summary>
    /// Fills Descriptions (after clearing it) with the description of each step, in step order.
    /// </summary>
    public string GetDescriptions(List<string> Descriptions)
    {
      Descriptions.Clear();
      if (m_Steps == null) return "The Optimization Steps are not open.";
      foreach (string[] Step in m_Steps) Descriptions.Add(Step[1]);
      return "OK";
    }//GetDescriptions=============================================================

    /// <summary>
    /// Executes the step with the given index.
    /// </summary>
    public string ExecuteStep(int Index)
    {
      string sRes;
      try
      {
        string[] Step = m_Steps[Index];
        switch (Step[0])
        {
          case "REG":
            return RegEdit.WriteValue(Step[2], Step[3], Step[4], Values(Step, 5));

          case "PWR":
            {
              //Change the AC value in the EasyWinOpt Power Scheme, made as a copy of the active one
              PwrMgr PM = new PwrMgr();
              string sGUID, sName;
              sRes = PM.GetEasyWinOptSchemeGuid(out sGUID);
              if (sRes == "OK" && sGUID == "")
              {
                sRes = PM.GetActivePowerScheme(out sName, out sGUID);
                if (sRes == "OK") sRes = PM.CopyScheme(sGUID, out sGUID, out sName);
              }
              if (sRes == "OK") sRes = PM.SetACValue(sGUID, Step[2], Step[3], int.Parse(Step[4]));
              if (sRes == "OK") sRes = PM.SetActivePowerScheme(sGUID);
              PM.Close();
              return sRes;
            }

          case "DISK":
            {
              //Write both values into the KeyName key of the first disk, creating the key if needed
              string SubPath;
              bool KeyExists, Value1Exists, Value2Exists;
              int Value1, Value2;
              sRes = RegEdit.SearchForDiskSubPath(Step[2], Step[3], Step[4], Step[5], Step[6], out SubPath, out KeyExists, out Value1Exists, out Value1, out Value2Exists, out Value2);
              if (sRes == "OK" && !KeyExists) sRes = RegEdit.CreateSubKey(Step[2] + "\\" + SubPath, Step[4]);
              if (sRes == "OK") sRes = RegEdit.WriteValue(Step[2] + "\\" + SubPath + "\\" + Step[4], Step[5], "DWord", Values(Step, 7));
              if (sRes == "OK") sRes = RegEdit.WriteValue(Step[2] + "\\" + SubPath + "\\" + Step[4], Step[6], "DWord", Values(Step, 7));
              return sRes;
            }

          case "DISKS":
            {
              //Write the value wherever a disk holds it
              List<string> SubPaths = new List<string>();
              sRes = RegEdit.SearchForDiskValuePaths(Step[2], Step[3], Step[4], Step[5], SubPaths);
              if (sRes == "OK" && SubPaths.Count == 0) sRes = "Could not find any Disk holding " + Step[5] + ".";
              foreach (string SubPath in SubPaths)
              {
                if (sRes == "OK") sRes = RegEdit.WriteValue(Step[2] + "\\" + SubPath, Step[5], Step[6], Values(Step, 7));
              }
              return sRes;
            }

          default:
            return "Unknown Optimization Step: " + Step[0];
        }//switch
      }
      catch (Exception ex)
      {
        return "Could not execute the Optimization Step.\nException:\n" + ex.Message;
      }
    }//ExecuteStep=================================================================

    /// <summary>
    /// Writes to FileName the current state of everything the steps change, one record a line:
    /// PWR|ActiveSchemeGUID, REG|KeyPath|ValueName|ValueKind|Value... (REG|KeyPath|ValueName| when
    /// the value is missing) and KEY|KeyPath|SubKeyName for a key that executing would create.
    /// A step whose disk is not found adds no record.
    /// </summary>
    public string BackUp(string FileName)
    {
      string sRes, sName, sGUID;
      List<string> Records = new List<string>();

      if (m_Steps == null) return "The Optimization Steps are not open.";
      PwrMgr PM = new PwrMgr();
      sRes = PM.GetActivePowerScheme(out sName, out sGUID);
      PM.Close();
      if (sRes != "OK") return sRes;
      Records.Add("PWR|" + sGUID);

      foreach (string[] Step in m_Steps)
      {
        switch (Step[0])
        {
          case "REG":
            Records.Add(BackUpValue(Step[2], Step[3]));
            break;

          case "DISK":
            {
              string SubPath;
              bool KeyExists, Value1Exists, Value2Exists;
              int Value1, Value2;
              if (RegEdit.SearchForDiskSubPath(Step[2], Step[3], Step[4], Step[5], Step[6], out SubPath, out KeyExists, out Value1Exists, out Value1, out Value2Exists, out Value2) != "OK") break;
              string KeyPath = Step[2] + "\\" + SubPath;
              if (!KeyExists) Records.Add("KEY|" + KeyPath + "|" + Step[4]);
              else
              {
                Records.Add("REG|" + KeyPath + "\\" + Step[4] + "|" + Step[5] + "|" + (Value1Exists ? "DWord|" + Value1 : ""));
                Records.Add("REG|" + KeyPath + "\\" + Step[4] + "|" + Step[6] + "|" + (Value2Exists ? "DWord|" + Value2 : ""));
              }
              break;
            }

          case "DISKS":
            {
              List<string> SubPaths = new List<string>();
              RegEdit.SearchForDiskValuePaths(Step[2], Step[3], Step[4], Step[5], SubPaths);
              foreach (string SubPath in SubPaths) Records.Add(BackUpValue(Step[2] + "\\" + SubPath, Step[5]));
              break;
            }
        }//switch
      }

      try
      {
        File.WriteAllLines(FileName, Records);
      }
      catch (Exception ex)
      {
        return "Could not write the Backup File.\nException:\n" + ex.Message;
      }
      return "OK";
    }//BackUp======================================================================

    /// <summary>
    /// Restores the state written by BackUp to FileName: activates the power scheme, writes each
    /// value back or deletes a value that did not exist, and deletes a key that did not exist.
    /// Returns "OK" or the errors joined.
    /// </summary>
    public string RollBack(string FileName)
    {
      string sErrors = "";
      PwrMgr PM = new PwrMgr();

      try
      {
        foreach (string Line in File.ReadAllLines(FileName))
        {
          string sRes = "OK";
          string[] Record = Line.Split('|');
          switch (Record[0])
          {
            case "PWR":
              sRes = PM.SetActivePowerScheme(Record[1]);
              break;

            case "REG":
              if (Record[3] != "") sRes = RegEdit.WriteValue(Record[1], Record[2], Record[3], Values(Record, 4));
              // A value exists now when its record differs from the record of a missing value.
              else if (BackUpValue(Record[1], Record[2]) != Line) sRes = RegEdit.DeleteValue(Record[1], Record[2]);
              break;

            case "KEY":
              if (Registry.LocalMachine.OpenSubKey(Record[1] + "\\" + Record[2]) != null) sRes = RegEdit.DeleteSubKey(Record[1], Record[2]);
              break;
          }//switch
          if (sRes != "OK") sErrors += sRes + "\n";
        }
      }
      catch (Exception ex)
      {
        sErrors += "Could not read the Backup File.\nException:\n" + ex.Message;
      }
      PM.Close();
      return sErrors == "" ? "OK" : sErrors;
    }//RollBack====================================================================

    /// <summary>
    /// The backup record of a value: REG|KeyPath|ValueName|ValueKind|Value..., or
    /// REG|KeyPath|ValueName| when the value is missing.
    /// </summary>
    private static string BackUpValue(string KeyPath, string ValueName)
    {
      string ValueKind;
      List<string> ValueList = new List<string>();
      // Windows reports a missing value as an error, Mono as kind "Unknown".
      if (RegEdit.ReadValue(KeyPath, ValueName, out ValueKind, ValueList) != "OK" || ValueKind == "Unknown")
        return "REG|" + KeyPath + "|" + ValueName + "|";
      ValueList.Insert(0, "REG|" + KeyPath + "|" + ValueName + "|" + ValueKind);
      return string.Join("|", ValueList);
    }//BackUpValue=================================================================

    /// <summary>
    /// The fields of a step or record from index First on.
    /// </summary>
    private static List<string> Values(string[] Fields, int First)
    {
      return new List<string>(Fields).GetRange(First, Fields.Length - First);
    }//Values======================================================================
  }//StepsExec
}//EasyWinOpt
