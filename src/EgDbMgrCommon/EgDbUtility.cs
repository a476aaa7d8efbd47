/*
 * Stores the login in the registry, writing it directly and reading it back through EgUtRegistry
 * under the same HomePath. The class also keeps a per-instance projection map and a fixed-width
 * remark splitter.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using EgDbMgrCommon.CommonType;

namespace EgDbMgrCommon
{
    public class EgDbUtility
    {
        /// <summary>
        /// Filled only through SetZoneLookup; keys compare by value, field by field.
        /// </summary>
        private Dictionary<AreaBlkExt, int> m_Zone_Lookup = new Dictionary<AreaBlkExt, int>();

        // the login saved by SetLoginParameter; false when none is saved
        public bool GetLoginParameter(bool bCurrentUser, ref string szUID, ref string szPW, ref string szServer)
        {
            string szSavedUID = EgUtRegistry.S_GetRegistry(EgUtRegistry.HomePath, "UID", bCurrentUser);
            // An empty UID counts as no saved login, and the ref arguments are then left
            // untouched. PW and SERVER are read on their own and come back as "" when absent.
            if (szSavedUID.Length == 0)
            {
                return false;
            }
            szUID = szSavedUID;
            szPW = EgUtRegistry.S_GetRegistry(EgUtRegistry.HomePath, "PW", bCurrentUser);
            szServer = EgUtRegistry.S_GetRegistry(EgUtRegistry.HomePath, "SERVER", bCurrentUser);
            return true;
        }

        public void SetLoginParameter(bool bCurrentUser, string szUID, string szPW, string szServer)
        {
            // bCurrentUser picks the current user's hive or the machine's; writing under
            // LocalMachine throws when the process lacks the rights.
            RegistryKey regRoot = bCurrentUser ? Registry.CurrentUser : Registry.LocalMachine;
            // CreateSubKey opens the key for writing, or creates it.
            using (RegistryKey regK = regRoot.CreateSubKey(EgUtRegistry.HomePath))
            {
                regK.SetValue("UID", szUID);
                regK.SetValue("PW", szPW);
                regK.SetValue("SERVER", szServer);
            }
        }

        // records the projection of an area, block and extension
        public void SetZoneLookup(AreaBlkExt eAreaBlkExt, int nProj)
        {
            m_Zone_Lookup[eAreaBlkExt] = nProj;
        }

        public void SplitRemarks(string szStr, int size, out List<string> lis_Remarks)
        {
            List<string> lis_Remark = new List<string>();
            int nLen = szStr.Length;

            int nFrom = 0;
            int nTo = size;
            string szTempStr;
            int nToLen = size;

            // Gives nLen/size+1 pieces. With 12 characters and size 5: pieces of 5, 5 and 2. With
            // exactly 10: 5, 5 and a final empty piece. An empty string gives one empty piece, and
            // a size of 0 throws DivideByZeroException.
            int nNumIteration = nLen / size + 1;
            for (int i = 0; i < nNumIteration; i++)
            {
                // The last piece is clamped to the characters left, so Substring stays in range.
                if (nTo > nLen)
                {
                    nToLen = nLen - i * size;
                    nTo = (i * size + nToLen);
                }
                szTempStr = szStr.Substring(nFrom, nToLen);
                lis_Remark.Add(szTempStr);
                nFrom = nTo;
                nTo += size;
            }
            lis_Remarks = lis_Remark;
        }
    }
}
