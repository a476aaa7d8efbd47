/*
 * Reads one string value from the registry, under the current user's hive or the machine's, for
 * EgDbUtility's saved login.
 */
using Microsoft.Win32;

namespace EgDbMgrCommon
{
    public static class EgUtRegistry
    {
        public const string HomePath = "SOFTWARE\\NORTHWIND SOFTWARE\\INTELLEX";
        public const string HomeKey = "HOME";

        // "" when the key or the value is absent
        public static string S_GetRegistry(string szPath, string szKey, bool bCurrentUser)
        {
            RegistryKey regRoot = bCurrentUser ? Registry.CurrentUser : Registry.LocalMachine;
            // OpenSubKey opens the key read-only and returns null for a missing key; non-string
            // values come back through ToString.
            using (RegistryKey regK = regRoot.OpenSubKey(szPath))
            {
                if (regK == null || regK.GetValue(szKey) == null)
                {
                    return "";
                }
                return regK.GetValue(szKey).ToString();
            }
        }
    }
}
