// Stand-in for Vanara.PInvoke.PowrProf, the wrapper of the Windows power manager (powrprof.dll),
// which no package registry here serves and which needs Windows. It has only the members that
// EasyWinOpt's PwrMgr calls, with the signatures it calls them with, and keeps the power schemes
// where Windows keeps them: in the registry under HKLM\SYSTEM\CurrentControlSet\Control\Power\User\
// PowerSchemes (value ActivePowerScheme, a subkey per scheme GUID with value FriendlyName, and the
// settings as subgroup\setting subkeys with the DWord value ACSettingIndex).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Vanara.InteropServices;

namespace Vanara.PInvoke
{
    public static class PowrProf
    {
        private const String SCHEMES_PATH = "SYSTEM\\CurrentControlSet\\Control\\Power\\User\\PowerSchemes";
        // Windows' default scheme, made as the active one when no schemes are kept yet.
        private const String BALANCED_GUID = "381b4222-f694-41f0-9685-ff5bb260df2e";

        public static IEnumerable<T> PowerEnumerate<T>(Guid? SchemeGuid, Guid? SubGroupOfPowerSettingsGuid)
        {
            // Only the enumeration of the schemes themselves (both GUIDs null) is called.
            List<T> Schemes = new List<T>();
            foreach (String Name in OpenSchemes().GetSubKeyNames())
                Schemes.Add((T)(object)new Guid(Name));
            return Schemes;
        }

        public static String PowerReadFriendlyName(Guid SchemeGuid)
        {
            RegistryKey rk = OpenSchemes().OpenSubKey(SchemeGuid.ToString());
            if (rk == null)
                throw new Win32Exception((int)Win32Error.ERROR_FILE_NOT_FOUND);
            return (String)rk.GetValue("FriendlyName", "");
        }

        public static Win32Error PowerGetActiveScheme(out Guid ActivePolicyGuid)
        {
            ActivePolicyGuid = new Guid((String)OpenSchemes().GetValue("ActivePowerScheme"));
            return Win32Error.ERROR_SUCCESS;
        }

        public static Win32Error PowerSetActiveScheme(IntPtr UserRootPowerKey, ref Guid SchemeGuid)
        {
            RegistryKey Schemes = OpenSchemes();
            if (Schemes.OpenSubKey(SchemeGuid.ToString()) == null)
                return Win32Error.ERROR_FILE_NOT_FOUND;
            Schemes.SetValue("ActivePowerScheme", SchemeGuid.ToString());
            return Win32Error.ERROR_SUCCESS;
        }

        public static Win32Error PowerDuplicateScheme(IntPtr RootPowerKey, ref Guid SourceSchemeGuid, ref SafeLocalHandle DestinationSchemeGuid)
        {
            RegistryKey Schemes = OpenSchemes();
            RegistryKey Source = Schemes.OpenSubKey(SourceSchemeGuid.ToString());
            if (Source == null)
                return Win32Error.ERROR_FILE_NOT_FOUND;
            Guid NewGuid = Guid.NewGuid();
            CopyKey(Source, Schemes.CreateSubKey(NewGuid.ToString()));

            // Windows hands the new GUID back in memory of its own; LocalAlloc is absent here, so the
            // handle wraps memory from AllocHGlobal and does not free it.
            byte[] GuidBytes = NewGuid.ToByteArray();
            IntPtr GuidPtr = Marshal.AllocHGlobal(GuidBytes.Length);
            Marshal.Copy(GuidBytes, 0, GuidPtr, GuidBytes.Length);
            DestinationSchemeGuid = new SafeLocalHandle(GuidPtr, GuidBytes.Length, false);
            return Win32Error.ERROR_SUCCESS;
        }

        public static Win32Error PowerWriteFriendlyName(IntPtr RootPowerKey, IntPtr SchemeGuid, IntPtr SubGroupOfPowerSettingsGuid, IntPtr PowerSettingGuid, String Buffer, UInt32 BufferSize)
        {
            // Only the naming of a scheme (no subgroup, no setting) is called. BufferSize counts
            // bytes of UTF-16 text.
            RegistryKey rk = OpenSchemes().OpenSubKey(Marshal.PtrToStructure<Guid>(SchemeGuid).ToString(), true);
            if (rk == null)
                return Win32Error.ERROR_FILE_NOT_FOUND;
            rk.SetValue("FriendlyName", Buffer.Substring(0, Math.Min(Buffer.Length, (int)BufferSize / 2)));
            return Win32Error.ERROR_SUCCESS;
        }

        public static Win32Error PowerDeleteScheme(IntPtr RootPowerKey, ref Guid SchemeGuid)
        {
            RegistryKey Schemes = OpenSchemes();
            if (Schemes.OpenSubKey(SchemeGuid.ToString()) == null)
                return Win32Error.ERROR_FILE_NOT_FOUND;
            Schemes.DeleteSubKeyTree(SchemeGuid.ToString());
            return Win32Error.ERROR_SUCCESS;
        }

        public static Win32Error PowerWriteACValueIndex(IntPtr RootPowerKey, ref Guid SchemeGuid, ref Guid SubGroupOfPowerSettingsGuid, ref Guid PowerSettingGuid, UInt32 AcValueIndex)
        {
            RegistryKey rk = OpenSchemes().OpenSubKey(SchemeGuid.ToString(), true);
            if (rk == null)
                return Win32Error.ERROR_FILE_NOT_FOUND;
            rk.CreateSubKey(SubGroupOfPowerSettingsGuid + "\\" + PowerSettingGuid).SetValue("ACSettingIndex", unchecked((int)AcValueIndex), RegistryValueKind.DWord);
            return Win32Error.ERROR_SUCCESS;
        }

        private static RegistryKey OpenSchemes()
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(SCHEMES_PATH, true);
            if (rk == null)
            {
                rk = Registry.LocalMachine.CreateSubKey(SCHEMES_PATH);
                rk.CreateSubKey(BALANCED_GUID).SetValue("FriendlyName", "Balanced");
                rk.SetValue("ActivePowerScheme", BALANCED_GUID);
            }
            return rk;
        }

        private static void CopyKey(RegistryKey Source, RegistryKey Destination)
        {
            foreach (String Name in Source.GetValueNames())
                Destination.SetValue(Name, Source.GetValue(Name), Source.GetValueKind(Name));
            foreach (String Name in Source.GetSubKeyNames())
                CopyKey(Source.OpenSubKey(Name), Destination.CreateSubKey(Name));
        }
    }
}
