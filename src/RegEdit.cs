/*
 * Reads, writes and deletes values and subkeys under HKEY_LOCAL_MACHINE, and walks the device tree
 * below a root path given by the caller to find registry keys for the first disk. Every method is
 * static and returns "OK" or an error message instead of throwing. Values travel as lists of
 * strings. ReadValue appends one string per element and reports the kind by its enum name, and
 * WriteValue takes that same name and those strings back. SearchForDiskSubPath first calls
 * GetDiskLevel2SubPath, which turns the caption of drive 0 into vendor and product fragments and
 * finds a matching device key under an IDE or SCSI branch; it then searches below that key.
 * SearchForDiskValuePaths instead scans every device under those branches.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Vanara.PInvoke;

namespace EasyWinOpt
{
    /// <summary>
    /// Holds no state; each call opens the keys it needs by full path from HKEY_LOCAL_MACHINE.
    /// </summary>
    public class RegEdit
    {
        /// <summary>
        /// KeyPath is relative to HKEY_LOCAL_MACHINE. Values is appended to and never cleared, so a
        /// caller that reuses a list must empty it first. A missing key makes OpenSubKey return
        /// null and the next call throw, and a missing value makes GetValueKind throw; both are
        /// caught and returned as an error message.
        /// </summary>
        public static String ReadValue(String KeyPath, String ValueName, out String ValueKind, List<string> Values)
        {
            ValueKind = "";
            RegistryKey rk1 = null;

            try
            {
                rk1 = Registry.LocalMachine.OpenSubKey(KeyPath);
                RegistryValueKind ValKind = rk1.GetValueKind(ValueName);
                ValueKind = ValKind.ToString();
                // DoNotExpandEnvironmentNames returns ExpandString data as stored, with its %NAME%
                // references intact, so writing it back through WriteValue keeps it unchanged.
                Object Val = rk1.GetValue(ValueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);

                switch (ValKind)
                {
                    // These kinds add nothing, so the caller gets the kind name with an empty
                    // list.
                    case RegistryValueKind.None:
                    case RegistryValueKind.Unknown:
                        break;

                    case RegistryValueKind.String:
                    case RegistryValueKind.ExpandString:
                        {
                            Values.Add((String)Val);
                        }
                        break;

                    case RegistryValueKind.Binary:
                        {
                            // Binary data becomes one decimal string per byte; for example, bytes
                            // 0x0A and 0xFF become "10" and "255", the form WriteValue parses
                            // back.
                            byte[] Bytes = ((byte[])Val);
                            int ind;
                            int max = Bytes.Length;
                            for (ind = 0; ind < max; ++ind)
                                Values.Add(Bytes[ind].ToString());
                            break;
                        }

                    case RegistryValueKind.DWord:
                        {
                            // A DWORD comes back boxed as a signed int, so values above 0x7FFFFFFF
                            // look negative: 0xFFFFFFFF reads as "-1". int.TryParse in WriteValue
                            // accepts that text again.
                            Values.Add(((int)Val).ToString());
                            break;
                        }

                    case RegistryValueKind.MultiString:
                        {
                            foreach (String s in (String[])Val)
                                Values.Add(s);
                            break;
                        }

                    case RegistryValueKind.QWord:
                        {
                            // A QWORD likewise comes back as a signed long, so values with the top
                            // bit set are shown as negative numbers.
                            Values.Add(((long)Val).ToString());
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                return "Error reading Key. Exception: " + ex.Message;
            }
            finally
            {
                if (rk1 != null)
                    rk1.Close();
            }
            return "OK";
        }


        /// <summary>
        /// ValueKind must be a RegistryValueKind name exactly as ReadValue reports it, matched
        /// case-sensitively. The string kinds, DWord and QWord use only Values[0], so an empty list
        /// throws ArgumentOutOfRangeException, which the catch returns as a message.
        /// </summary>
        public static String WriteValue(String KeyPath, String ValueName, String ValueKind, List<string> Values)
        {
            RegistryKey rk1 = null;

            try
            {
                // The key is opened for writing before the kind is checked, so even a rejected
                // kind opens the key, and the finally block then closes it. A missing key gives
                // null here and fails on the first SetValue.
                rk1 = Registry.LocalMachine.OpenSubKey(KeyPath, true);

                switch (ValueKind)
                {
                    case "None":
                        {
                            // None and Unknown have no data form to write, so they are refused
                            // before anything is stored.
                            return "Error: Could not Set Value for \"None\" Value Kind.";
                        }

                    case "Unknown":
                        {
                            return "Error: Could not Set Value for \"Unknown\" Value Kind.";
                        }

                    case "String":
                        {
                            rk1.SetValue(ValueName, Values[0], RegistryValueKind.String);
                            break;
                        }

                    case "ExpandString":
                        {
                            rk1.SetValue(ValueName, Values[0], RegistryValueKind.ExpandString);
                            break;
                        }

                    case "Binary":
                        {
                            int ind;
                            int max = Values.Count;
                            // Each entry must parse as a decimal byte from 0 to 255. The first
                            // entry that fails, such as "256" or "0x1F", ends the method before
                            // SetValue, so nothing is stored. An empty list writes a zero-length
                            // binary value.
                            byte[] bytes = new byte[max];
                            for (ind = 0; ind < max; ++ind)
                            {
                                byte b;
                                if (!byte.TryParse(Values[ind], out b))
                                {
                                    bytes = null;
                                    return "Error: Could not Set Binary Value: Error Parsing byte.";
                                }
                                bytes[ind] = b;
                            }
                            rk1.SetValue(ValueName, bytes, RegistryValueKind.Binary);
                            bytes = null;
                            break;
                        }

                    case "DWord":
                        {
                            int iVal;
                            // The text is parsed as a signed 32-bit number, so "-1" stores
                            // 0xFFFFFFFF, while "4294967295" does not parse and is rejected.
                            if (!int.TryParse(Values[0], out iVal))
                                return "Error: Could not Set DWord Value: Error Parsing int.";

                            rk1.SetValue(ValueName, iVal, RegistryValueKind.DWord);
                            break;
                        }

                    case "MultiString":
                        {
                            int ind;
                            int max = Values.Count;
                            // Each list entry becomes one string of the multi-string, in order; an
                            // empty list writes an empty multi-string.
                            String[] strings = new String[max];
                            for (ind = 0; ind < max; ++ind)
                                strings[ind] = Values[ind];
                            rk1.SetValue(ValueName, strings, RegistryValueKind.MultiString);
                            strings = null;
                            break;
                        }

                    case "QWord":
                        {
                            long lVal;
                            // The signed 64-bit parse works as for DWord: "-1" stores all bits
                            // set, and values above Int64.MaxValue are rejected.
                            if (!long.TryParse(Values[0], out lVal))
                                return "Error: Could not Set QWord Value: Error Parsing Int64.";

                            rk1.SetValue(ValueName, lVal, RegistryValueKind.QWord);
                            break;
                        }

                    default:
                        {
                            return "Error: Could not Set Value for undefined Value Kind.";
                        }
                } // switch (ValueKind)
            }
            catch (Exception ex)
            {
                return "Error reading Key. Exception: " + ex.Message;
            }
            finally
            {
                if (rk1 != null)
                    rk1.Close();
            }
            return "OK";
        }


        /// <summary>
        /// RegistryKey.DeleteValue throws when the value is absent, so deleting a value that does
        /// not exist returns an error message, not "OK".
        /// </summary>
        public static String DeleteValue(String KeyPath, String ValueName)
        {
            try
            {
                using (RegistryKey rk1 = Registry.LocalMachine.OpenSubKey(KeyPath, true))
                {
                    rk1.DeleteValue(ValueName);
                }
            }
            catch (Exception ex)
            {
                return "Error deleting Value. Exception: " + ex.Message;
            }
            return "OK";
        }


        public static String DeleteSubKey(String KeyPath, String SubKeyName)
        {
            try
            {
                using (RegistryKey rk1 = Registry.LocalMachine.OpenSubKey(KeyPath, true))
                {
                    // DeleteSubKey throws when the subkey is missing or still has subkeys of its
                    // own; both cases come back as the message.
                    rk1.DeleteSubKey(SubKeyName);
                }
            }
            catch (Exception ex)
            {
                return "Error deleting SubKey. Exception: " + ex.Message;
            }
            return "OK";
        }


        public static String CreateSubKey(String KeyPath, String SubKeyName)
        {
            try
            {
                using (RegistryKey rk1 = Registry.LocalMachine.OpenSubKey(KeyPath, true))
                {
                    // CreateSubKey opens the subkey if it already exists, so a repeated call still
                    // returns "OK". The handle it returns is closed at once.
                    rk1.CreateSubKey(SubKeyName).Close();
                }
            }
            catch (Exception ex)
            {
                return "Error creating SubKey. Exception: " + ex.Message;
            }
            return "OK";
        }


        /// <summary>
        /// Searches two levels below the device key found by GetDiskLevel2SubPath. For each
        /// instance key it looks for a child named ParentKeyName, then below that for KeyName, and
        /// reads two values there. SubPath is set as soon as ParentKeyName is found, and the search
        /// stops at that instance. Values are cast to int, so they must be DWORDs; any other kind
        /// throws, and the method reports failure.
        /// </summary>
        public static String SearchForDiskSubPath(String RootPath, String ParentKeyName, String KeyName, String ValueName1, String ValueName2,
                                           out String SubPath, out bool KeyExists, out bool Value1Exists, out int Value1, out bool Value2Exists, out int Value2)
        {
            String DiskLevel2SubPath;

            SubPath = "";
            KeyExists = false;
            Value1Exists = false;
            Value1 = 0;
            Value2Exists = false;
            Value2 = 0;

            //
            // Get the Disk Level 2 SubPath
            //
            String ret = GetDiskLevel2SubPath(RootPath, out DiskLevel2SubPath);
            // A failure to find the device key is returned with its message unchanged.
            if (ret != "OK")
                return ret;

            try
            {
                // RootPath joined with the device path names the device key; its children are the
                // instance keys searched next.
                RegistryKey rk1 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + DiskLevel2SubPath);
                RegistryKey rk2, rk3, rk4;
                String[] names1, names2, names3, names4;
                int sk1Count = rk1.SubKeyCount;
                names1 = rk1.GetSubKeyNames();
                for (int sk1Ind = 0; sk1Ind < sk1Count; ++sk1Ind)
                {
                    String keyName1 = names1[sk1Ind];
                    rk2 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + DiskLevel2SubPath + "\\" + keyName1);
                    int sk2Count = rk2.SubKeyCount;
                    if (sk2Count == 0)
                        continue;
                    names2 = rk2.GetSubKeyNames();
                    for (int sk2Ind = 0; sk2Ind < sk2Count; ++sk2Ind)
                    {
                        String keyName2 = names2[sk2Ind];
                        // Key names are matched ignoring case, as the registry itself does.
                        if (String.Compare(keyName2, ParentKeyName, StringComparison.OrdinalIgnoreCase) != 0)
                            continue;
                        // SubPath is recorded before KeyName is looked up. A parent with no
                        // matching child still ends in "OK", with KeyExists false.
                        SubPath = DiskLevel2SubPath + "\\" + keyName1 + "\\" + keyName2;
                        rk3 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + DiskLevel2SubPath + "\\" + keyName1 + "\\" + keyName2);
                        int sk3Count = rk3.SubKeyCount;
                        // An empty parent key ends the search of this instance; SubPath is already
                        // set, so the outer loop stops as well.
                        if (sk3Count == 0)
                            break;
                        names3 = rk3.GetSubKeyNames();
                        for (int sk3Ind = 0; sk3Ind < sk3Count; ++sk3Ind)
                        {
                            String keyName3 = names3[sk3Ind];
                            if (String.Compare(keyName3, KeyName, StringComparison.OrdinalIgnoreCase) != 0)
                                continue;
                            KeyExists = true;
                            rk4 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + DiskLevel2SubPath + "\\" + keyName1 + "\\" + keyName2 + "\\" + keyName3);
                            int vc4 = rk4.ValueCount;
                            // A KeyName key with no values leaves both Exists flags false.
                            if (vc4 == 0)
                                continue;
                            names4 = rk4.GetValueNames();
                            for (int vc4ind = 0; vc4ind < vc4; ++vc4ind)
                            {
                                // Value names are compared exactly and case-sensitively, unlike
                                // the key names above, so a name that differs only in case is not
                                // found.
                                if (names4[vc4ind] == ValueName1)
                                {
                                    Value1Exists = true;
                                    Value1 = (int)rk4.GetValue(ValueName1);
                                }
                                if (names4[vc4ind] == ValueName2)
                                {
                                    Value2Exists = true;
                                    Value2 = (int)rk4.GetValue(ValueName2);
                                }
                            } // loop for all Value Names
                        }
                        // Sibling key names are unique regardless of case, so once the parent has
                        // matched there is nothing left to look for in this instance.
                        break;
                    }
                    // Only the first instance that holds ParentKeyName is used, even if later
                    // instances also hold it.
                    if (SubPath != "")
                        break;
                }
            }
            catch (System.Exception ex)
            {
                return "Could not find Disk SubPath.\nException:\n" + ex.Message;
            }

            // Reached without an exception only when no instance has a child named ParentKeyName.
            if (SubPath == "")
                return "Could not find Disk SubPath.";

            return "OK";
        }

        /// <summary>
        /// Expects IDE and SCSI branches directly below RootPath, matched regardless of case.
        /// Device keys below them are checked against the caption of the first disk, and
        /// Level2SubPath becomes branch\devicekey for the first key that matches.
        /// </summary>
        public static String GetDiskLevel2SubPath(String RootPath, out String Level2SubPath)
        {
            String DiskCaption;
            char[] delimiters = { ' ' };
            String[] words;

            Level2SubPath = "";

            //
            // Get Disk Caption
            //
            DiskCaption = GetDiskCaption();
            // An empty caption means no drive with index 0 was found, so there is nothing to match
            // against.
            if (DiskCaption == "")
                return "Can't get Disk Caption";

            //
            // Split into separate words in the Disk Caption
            //
            words = DiskCaption.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            // For a caption such as "ABC D123 SSD", the pair to find together is "Disk&Ven_ABC"
            // and "Prod_D123", and the fallback is "Prod_ABC".
            String KeyName1 = "Disk&Ven_" + words[0];
            String KeyName2;
            String KeyName3;
            // With a single word, both product fragments take a fixed literal instead of a Prod_
            // value. Only a key containing the vendor and that literal, or the literal alone, can
            // then match.
            if (words.Length > 1)
                KeyName2 = "Prod_" + words[1];
            else
                KeyName2 = "fucking_murcielago";
            if (words.Length > 1)
                KeyName3 = "Prod_" + words[0];
            else
                KeyName3 = "fucking_murcielago";

            try
            {
                RegistryKey rk1 = Registry.LocalMachine.OpenSubKey(RootPath);
                RegistryKey rk2;
                String[] names1, names2;

                int sk1Count = rk1.SubKeyCount;
                names1 = rk1.GetSubKeyNames();
                // The subkey names are copied before the key is closed, so the loop works from
                // that snapshot.
                rk1.Close();
                for (int sk1Ind = 0; sk1Ind < sk1Count; ++sk1Ind)
                {
                    // Only the IDE and SCSI branches are searched; any other child of RootPath is
                    // skipped.
                    if (names1[sk1Ind].ToUpperInvariant() != "IDE" && names1[sk1Ind].ToUpperInvariant() != "SCSI")
                        continue;

                    String keyName1 = names1[sk1Ind];
                    rk2 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + keyName1);
                    int sk2Count = rk2.SubKeyCount;
                    names2 = rk2.GetSubKeyNames();
                    rk2.Close();
                    if (sk2Count == 0)
                        continue;
                    for (int sk2Ind = 0; sk2Ind < sk2Count; ++sk2Ind)
                    {
                        String keyName2 = names2[sk2Ind];
                        // Matching is by substring and ignores case, as the registry does. A key with both vendor and
                        // product matches first; otherwise a key holding "Prod_" followed by the
                        // first word is accepted.
                        if (keyName2.ToUpperInvariant().Contains(KeyName1.ToUpperInvariant()) && keyName2.ToUpperInvariant().Contains(KeyName2.ToUpperInvariant()))
                        {
                            Level2SubPath = keyName1 + "\\" + keyName2;
                            break;
                        }
                        // Both tests run on each key in enumeration order. A fallback match on an
                        // earlier key is therefore taken before a full vendor-and-product match on
                        // a later key.
                        if (keyName2.ToUpperInvariant().Contains(KeyName3.ToUpperInvariant()))
                        {
                            Level2SubPath = keyName1 + "\\" + keyName2;
                            break;
                        }
                    }
                    // The first branch that yields a match ends the search; which of IDE or SCSI
                    // is tried first depends on enumeration order.
                    if (Level2SubPath != "")
                        break;
                }
            }
            catch (System.Exception ex)
            {
                return "Could not find Disk Level2 SubPath.\nException:\n" + ex.Message;
            }

            if (Level2SubPath == "")
                return "Could not find Disk Level2 SubPath";

            return "OK";
        }


        /// <summary>
        /// Asks the Hardware.Info library for the drive list and takes the drive whose Index is 0,
        /// using its Caption or, when that is empty, its Model. If no drive has index 0 the result
        /// is empty, which GetDiskLevel2SubPath treats as failure. If several drives matched, the
        /// last one listed would win.
        /// </summary>
        private static String GetDiskCaption()
        {
            String DiskCaption;

            var hw = new Hardware.Info.HardwareInfo();
            hw.RefreshDriveList();

            DiskCaption = "";

            foreach (Hardware.Info.Drive d in hw.DriveList)
            {
                if (d.Index == 0)
                {
                    if (d.Caption != "")
                        DiskCaption = d.Caption;
                    else
                        DiskCaption = d.Model;
                }
            }

            return DiskCaption;
        }


        /// <summary>
        /// Does not narrow the search to one disk. It visits every device key and instance under
        /// the IDE and SCSI branches of RootPath, then descends into children named Level4Name and
        /// then Level5Name, matched regardless of case. For each key holding a value named
        /// ValueName, it appends the five-part path relative to RootPath. SubPaths is never
        /// cleared, and finding nothing still returns "OK" with the list unchanged.
        /// </summary>
        public static String SearchForDiskValuePaths(String RootPath, String Level4Name, String Level5Name, String ValueName, List<string> SubPaths)
        {
            try
            {
                RegistryKey rk1 = Registry.LocalMachine.OpenSubKey(RootPath);
                RegistryKey rk2, rk3, rk4, rk5, rk6;
                String[] names1, names2, names3, names4, names5, names6;

                int sk1Count = rk1.SubKeyCount;
                names1 = rk1.GetSubKeyNames();
                for (int sk1Ind = 0; sk1Ind < sk1Count; ++sk1Ind)
                {
                    if (names1[sk1Ind].ToUpperInvariant() != "IDE" && names1[sk1Ind].ToUpperInvariant() != "SCSI")
                        continue;

                    String keyName1 = names1[sk1Ind];
                    rk2 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + keyName1);
                    int sk2Count = rk2.SubKeyCount;
                    if (sk2Count == 0)
                        continue;
                    names2 = rk2.GetSubKeyNames();
                    for (int sk2Ind = 0; sk2Ind < sk2Count; ++sk2Ind)
                    {
                        String keyName2 = names2[sk2Ind];

                        rk3 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + keyName1 + "\\" + keyName2);
                        int sk3Count = rk3.SubKeyCount;
                        if (sk3Count == 0)
                            continue;
                        names3 = rk3.GetSubKeyNames();
                        for (int sk3Ind = 0; sk3Ind < sk3Count; ++sk3Ind)
                        {
                            String keyName3 = names3[sk3Ind];

                            rk4 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + keyName1 + "\\" + keyName2 + "\\" + keyName3);
                            int sk4Count = rk4.SubKeyCount;
                            if (sk4Count == 0)
                                continue;
                            names4 = rk4.GetSubKeyNames();
                            // SubPath1 is reset for each instance, so at most one path is added
                            // per instance, and every instance is searched.
                            String SubPath1 = "";
                            for (int sk4Ind = 0; sk4Ind < sk4Count; ++sk4Ind)
                            {
                                String keyName4 = names4[sk4Ind];
                                if (String.Compare(keyName4, Level4Name, StringComparison.OrdinalIgnoreCase) != 0)
                                    continue;
                                rk5 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + keyName1 + "\\" + keyName2 + "\\" + keyName3 + "\\" + keyName4);
                                int sk5Count = rk5.SubKeyCount;
                                if (sk5Count == 0)
                                    continue;
                                names5 = rk5.GetSubKeyNames();
                                for (int sk5Ind = 0; sk5Ind < sk5Count; ++sk5Ind)
                                {
                                    String keyName5 = names5[sk5Ind];
                                    if (String.Compare(keyName5, Level5Name, StringComparison.OrdinalIgnoreCase) != 0)
                                        continue;
                                    rk6 = Registry.LocalMachine.OpenSubKey(RootPath + "\\" + keyName1 + "\\" + keyName2 + "\\" + keyName3 + "\\" + keyName4 + "\\" + keyName5);
                                    int vc6 = rk6.ValueCount;
                                    if (vc6 == 0)
                                        continue;
                                    names6 = rk6.GetValueNames();
                                    for (int vc6ind = 0; vc6ind < vc6; ++vc6ind)
                                    {
                                        // The value name is compared exactly and case-sensitively;
                                        // the first match records the path and ends the value
                                        // loop.
                                        if (names6[vc6ind] == ValueName)
                                        {
                                            SubPath1 = keyName1 + "\\" + keyName2 + "\\" + keyName3 + "\\" + keyName4 + "\\" + keyName5;
                                            SubPaths.Add(SubPath1);
                                            break;
                                        }
                                    } // loop for all Value Names
                                    // A recorded path ends the search of this instance, and the
                                    // outer loops then move on to the next instance.
                                    if (SubPath1 != "")
                                        break;
                                }
                                if (SubPath1 != "")
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                return "Error searching Value Path: " + ex.Message;
            }

            return "OK";
        }
    }
}
