/*
 * Wraps the Windows power-scheme API from PowrProf, called through Vanara's P/Invoke bindings,
 * behind methods that take and return scheme GUIDs as strings. Each public operation reports its
 * outcome as a string: "OK" on success, otherwise a message with the Win32 error or the exception
 * text, with any out parameters left empty. GetEasyWinOptSchemeGuid calls EnumeratePowerSchemes to
 * find a scheme by the name that CopyScheme writes. A caller can therefore duplicate a scheme
 * once, find it again later by name, make it active and change its AC settings. No state is kept
 * between calls, and Open and Close only reach private helpers with empty bodies.
 */
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.Kernel32;
using static Vanara.PInvoke.PowrProf;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace EasyWinOpt
{
    /// <summary>
    /// Instances hold no fields, so one instance can serve any sequence of calls; the scheme-name
    /// constant is the only shared setting.
    /// </summary>
    public class PwrMgr
    {
        //
        // Power Scheme name to be used when creating one by copying an existing one
        //
        public const String EASYWINOPT_SCHEMENAME = "EasyWinOpt Power Scheme";

        //
        // Constructor: Initializes member variables
        //
        public PwrMgr()
        {
            // DoClose has an empty body, so building an instance does no work with the power API.
            DoClose();
        }


        //
        // Open Power Manager
        //
        public void Open()
        {
            // Calling DoClose before DoOpen means a repeated Open first undoes the previous one;
            // both helpers are empty, so neither call has an effect yet.
            DoClose();
            DoOpen();
        }


        //
        // Close Power Manager
        //
        public void Close()
        {
            DoClose();
        }


        //
        // Power Scheme enumeration
        //
        public String EnumeratePowerSchemes(List<string> Names, List<string> GUIDs)
        {
            // Both lists are cleared first, so on success they hold only the current schemes;
            // after an exception they keep whatever was added before it.
            Names.Clear();
            GUIDs.Clear();

            try
            {
                // PowerEnumerate with a null scheme and a null subgroup lists the power schemes
                // themselves. A name and its GUID are appended in the same iteration, so entries
                // at the same index describe the same scheme.
                foreach (Guid g in
                    PowrProf.PowerEnumerate<Guid>(null, null))
                {
                    string Name = PowrProf.PowerReadFriendlyName(g);
                    Names.Add(Name);
                    // Guid.ToString gives the 36-character hyphenated lowercase form, which the
                    // Guid constructor used by the other methods accepts back.
                    GUIDs.Add(g.ToString());
                }
            }
            catch (System.Exception ex)
            {
                return "Could not Enumerate Power Schemes.\nException:\n" + ex.Message;
            }
            return "OK";
        }


        //
        // Get Active Power Scheme
        //
        public String GetActivePowerScheme(out String SchemeName, out String SchemeGUID)
        {
            // The outputs are emptied first so that every failure path, including the early return
            // on an API error, leaves them empty.
            SchemeName = "";
            SchemeGUID = "";

            try
            {
                //
                // Get Guid of Active Power Scheme
                //
                Win32Error dwRet = PowrProf.PowerGetActiveScheme(out Guid SchemeGuid);
                if (dwRet != Win32Error.ERROR_SUCCESS)
                    return "Could not Get Active Power Scheme:\n" + dwRet.ToString();

                //
                // Get Name of Active Power Scheme
                //
                SchemeName = PowrProf.PowerReadFriendlyName(SchemeGuid);
                SchemeGUID = SchemeGuid.ToString();
            }
            catch (System.Exception ex)
            {
                return "Could not Get Active Power Scheme.\nException:\n" + ex.Message;
            }
            return "OK";
        }


        //
        // Set Active Power Scheme
        //
        public String SetActivePowerScheme(String SchemeGUID)
        {
            try
            {
                // A string that does not parse makes the Guid constructor throw FormatException,
                // and null throws ArgumentNullException; both are caught and returned as the
                // exception message.
                Guid SchemeGuid = new Guid(SchemeGUID);

                // As in every PowrProf call here, the root power key argument is IntPtr.Zero.
                Win32Error dwRet = PowrProf.PowerSetActiveScheme(IntPtr.Zero, ref SchemeGuid);
                if (dwRet != Win32Error.ERROR_SUCCESS)
                    return "Could not Set Active Power Scheme:\n" + dwRet.ToString();
            }
            catch (System.Exception ex)
            {
                return "Could not Set Active Power Scheme.\nException:\n" + ex.Message;
            }
            return "OK";
        }


        //
        // Copy Power Scheme
        //
        public String CopyScheme(String SchemeGUID, out String NewGUID, out String NewName)
        {
            NewGUID = "";
            NewName = "";

            try
            {
                //
                // Get Guid of Specified Power Scheme
                //
                Win32Error dwRet;
                Guid SchemeGuid = new Guid(SchemeGUID);
                // PowerDuplicateScheme fills this handle with memory it allocates to hold the GUID
                // of the new scheme; SafeLocalHandle owns that memory.
                SafeLocalHandle DestSchemeGuidPtr = null;

                //
                // Make a copy of the Power Scheme
                //
                dwRet = PowrProf.PowerDuplicateScheme(IntPtr.Zero, ref SchemeGuid, ref DestSchemeGuidPtr);
                if (dwRet != Win32Error.ERROR_SUCCESS)
                    return "Could not copy Power Scheme:\n" + dwRet.ToString();
                //
                // Read the new Scheme Guid from the SafeLocalHandle
                //
                Guid NewSchemeGuid = DestSchemeGuidPtr.ToStructure<Guid>();
                NewGUID = NewSchemeGuid.ToString();

                //
                // Copy the new Guid to unmanaged memory
                //
                byte[] GuidBytes = NewSchemeGuid.ToByteArray();
                // This binding of PowerWriteFriendlyName takes the scheme GUID as a raw pointer,
                // so the bytes are copied into unmanaged memory. That memory is freed before the
                // result is checked, so it is released whether or not the call succeeds.
                IntPtr NewGuidPtr = Marshal.AllocHGlobal(GuidBytes.Length);
                Marshal.Copy(GuidBytes, 0, NewGuidPtr, GuidBytes.Length);

                //
                // Replace the name of the new Power Scheme
                //
                String NewFriendlyName = EASYWINOPT_SCHEMENAME;
                // The size is in bytes of UTF-16 text with its terminator: the 23-character
                // scheme name gives 48.
                UInt32 NameSize = (UInt32)(2 * (NewFriendlyName.Length + 1));
                // A null subgroup and a null setting make the friendly name apply to the scheme
                // itself rather than to one of its settings.
                dwRet = PowrProf.PowerWriteFriendlyName(IntPtr.Zero, NewGuidPtr, IntPtr.Zero, IntPtr.Zero, NewFriendlyName, NameSize);
                Marshal.FreeHGlobal(NewGuidPtr);
                if (dwRet != Win32Error.ERROR_SUCCESS)
                    return "Could not set Friendly Name for Power Scheme:\n" + dwRet.ToString();
                //
                // Retrieve the friendly name for the new power scheme
                //
                NewName = PowrProf.PowerReadFriendlyName(NewSchemeGuid);
            }
            catch (System.Exception ex)
            {
                return "Could not copy Power Scheme.\nException:\n" + ex.Message;
            }
            return "OK";
        }


        //
        // Get EasyWinOpt Scheme Guid
        //
        public String GetEasyWinOptSchemeGuid(out String GUID)
        {
            // GUID stays empty when no scheme has the name, yet the method still returns "OK".
            // Callers must test GUID, not the return value, to learn whether the scheme exists.
            GUID = "";
            List<string> Names = new List<string>();
            List<string> GUIDs = new List<string>();

            string ret = EnumeratePowerSchemes(Names, GUIDs);
            // An enumeration failure is passed on with its message unchanged.
            if (ret != "OK")
            {
                Names.Clear();
                Names = null;
                GUIDs.Clear();
                GUIDs = null;
                return ret;
            }

            int ind, max;
            max = Names.Count;

            for (ind = 0; ind < max; ++ind)
            {
                // The comparison is exact and case-sensitive, and the first match wins. If several
                // copies share the name, only the GUID enumerated first is returned.
                if (Names[ind] == EASYWINOPT_SCHEMENAME)
                {
                    GUID = GUIDs[ind];
                    break;
                }
            } // loop for all power schemes

            return "OK";
        }


        //
        // Delete Power Scheme
        //
        public String DeletePowerScheme(String GUID)
        {
            try
            {
                Guid g = new Guid(GUID);

                Win32Error dwRet = PowrProf.PowerDeleteScheme(IntPtr.Zero, ref g);
                if (dwRet != Win32Error.ERROR_SUCCESS)
                    return "Could not delete Power Scheme:\n" + dwRet.ToString();
            }
            catch (System.Exception ex)
            {
                return "Could not delete Power Scheme.\nException:\n" + ex.Message;
            }
            return "OK";
        }


        //
        // Set value for AC Power Settings
        //
        public String SetACValue(String SchemeGUID, String SubGroupOfPowerSettingsGUID, String PowerSettingGUID, Int32 Value)
        {
            try
            {
                IntPtr pRootPowerKey = IntPtr.Zero;
                Guid g1 = new Guid(SchemeGUID);
                Guid g2 = new Guid(SubGroupOfPowerSettingsGUID);
                Guid g3 = new Guid(PowerSettingGUID);
                // The cast keeps the bits, so a negative Value such as -1 is written as 4294967295
                // instead of failing.
                UInt32 Val = (UInt32)Value;

                // Only the AC index of one setting in the given scheme is written; the DC index is
                // left as it was. If the scheme is active, the change takes effect only after
                // PowerSetActiveScheme is called again.
                Win32Error dwRet = PowrProf.PowerWriteACValueIndex(pRootPowerKey, ref g1, ref g2, ref g3, Val);
                if (dwRet != Win32Error.ERROR_SUCCESS)
                    return "Could not Set AC Value:\n" + dwRet.ToString();
            }
            catch (System.Exception ex)
            {
                return "Could not Set AC Value.\nException:\n" + ex.Message;
            }
            return "OK";
        }

        //
        // Open Power Manager
        //
        private void DoOpen()
        {
        }

        //
        // Close Power Manager
        //
        private void DoClose()
        {
        }
    }
}
