/*
 * Reads string settings from a fixed subkey of HKEY_CURRENT_USER, using the owning Program only to
 * log failures through its log manager instead of throwing them.
 */
using System;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

namespace DetectorThinClient
{
    /// <summary>
    /// Reads the program's settings kept in the registry (HKEY_CURRENT_USER\Software\DetectorThinClient).
    /// </summary>
    public class RegManager
    {
        private Program owner;
        public string RegPath = @"Software\DetectorThinClient";

        public RegManager(Program obj)
        {
            owner = obj;
        }

        /// <summary>
        /// Reads a string entry.
        /// </summary>
        /// <returns>true when the entry was read</returns>
        public bool GetRegEntryS(string name, ref string value, ref bool valueExist)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegPath))
                {
                    // A missing subkey gives a null key and a missing entry a null value, and both
                    // end with valueExist false.
                    object o = key == null ? null : key.GetValue(name);
                    valueExist = o != null;
                    if (valueExist)
                    {
                        // The ref value changes only when the entry exists, so the caller's
                        // default is kept otherwise; a non-string entry goes through ToString.
                        value = o.ToString();
                    }
                    return valueExist;
                }
            }
            catch (Exception ex)
            {
                owner.myLogManager.AddLine2LogFile(ex.Message, GetType().Name, MethodBase.GetCurrentMethod().Name, 4, Thread.CurrentThread.Name);
                return false;
            }
        }
    }
}
