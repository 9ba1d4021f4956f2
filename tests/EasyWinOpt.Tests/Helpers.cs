using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyWinOpt;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.AssemblyFixture(typeof(EasyWinOpt.Tests.RegistrySettled))]

namespace EasyWinOpt.Tests
{
  /// <summary>
  /// Shared by the tests: Mono's registry (HKEY_LOCAL_MACHINE in the MONO_REGISTRY_PATH folder) reset
  /// and seeded, the exe folder, private members of the forms, and closing message boxes.
  /// </summary>
  static class Helpers
  {
    public const string FILESYSTEM = "SYSTEM\\CurrentControlSet\\Control\\FileSystem";
    public const string PRIORITY = "SYSTEM\\CurrentControlSet\\Control\\PriorityControl";
    public const string ENUM = "SYSTEM\\CurrentControlSet\\Enum";
    public const string DISK0 = ENUM + "\\SCSI\\Disk&Ven_Samsung&Prod_SSD_860_EVO\\4&1a2b&0&000000\\Device Parameters";
    public const string SCHEMES = "SYSTEM\\CurrentControlSet\\Control\\Power\\User\\PowerSchemes";
    public const string BALANCED = "381b4222-f694-41f0-9685-ff5bb260df2e";

    public static readonly string ExePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

    /// <summary>
    /// Drops HKLM\SYSTEM; with Seed, adds the steps' keys (Win32PrioritySeparation = 2,
    /// NtfsDisableLastAccessUpdate missing) and disk 0 with a StorPort key holding
    /// EnableIdlePowerManagement = 1 and no "Disk" key. The power scheme "Balanced" comes on first use.
    /// </summary>
    public static void ResetRegistry(bool Seed)
    {
      Registry.LocalMachine.DeleteSubKeyTree("SYSTEM", false);
      if (!Seed) return;
      Registry.LocalMachine.CreateSubKey(FILESYSTEM);
      Registry.LocalMachine.CreateSubKey(PRIORITY).SetValue("Win32PrioritySeparation", 2);
      Registry.LocalMachine.CreateSubKey(DISK0 + "\\StorPort").SetValue("EnableIdlePowerManagement", 1);
      Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Services\\disk\\Enum").SetValue("0", "SCSI\\Disk&Ven_Samsung&Prod_SSD_860_EVO\\4&1a2b&0&000000");
    }

    public static object Value(string KeyPath, string ValueName)
    {
      RegistryKey rk = Registry.LocalMachine.OpenSubKey(KeyPath);
      return rk == null ? null : rk.GetValue(ValueName);
    }

    public static T Get<T>(object Owner, string Name)
    {
      return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);
    }

    public static void Call(object Owner, string Name)
    {
      Owner.GetType().GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Owner, null);
    }

    /// <summary>
    /// Runs Action while a timer closes every dialog it opens; returns the dialogs' captions.
    /// </summary>
    public static List<string> CloseDialogs(Action Action)
    {
      List<string> Captions = new List<string>();
      Timer T = new Timer { Interval = 200 };
      T.Tick += (s, e) =>
      {
        foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
          if (F.Modal) { Captions.Add(F.Text); F.Close(); }
      };
      T.Start();
      try { Action(); }
      finally { T.Stop(); T.Dispose(); }
      Application.DoEvents();
      return Captions;
    }
  }

  /// <summary>
  /// Mono's registry flushes each changed key from a timer 3 s after the change. Mono can fail the
  /// run when it shuts down while such a timer is due, so the run ends only after they have fired.
  /// </summary>
  public sealed class RegistrySettled : IDisposable
  {
    public void Dispose()
    {
      System.Threading.Thread.Sleep(3500);
    }
  }
}
