/*
 * Parses the fixed-column lines of an OOSA well-scout file into the CommonType structs, with one
 * Parse_ method per record type. Shared helpers read each field by 0-based start offset and width.
 * Blank or missing fields get markers (INT_NULL, FLOAT_NULL, the text "NULL"); bad values are
 * logged and counted in m_nInvalid, and most Parse_ methods report success by comparing that count
 * before and after. Startup and Setup_DbLoaderLog must run before anything can log, and the REFNUM
 * properties must be set before each record because they are copied into the structs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using EgDbMgrCommon.CommonType;

namespace EgDbMgrCommon
{
    // reads an OOSA well-scout text file: one line a record, fixed columns
    public class OOSA_IO
    {
        /// <summary>
        /// Stored where an integer field is blank, past the line's end, not a number, or a block
        /// with no leading digits.
        /// </summary>
        private const int INT_NULL = -121212;
        /// <summary>
        /// Stored where a float or a lat/long is blank or bad. It survives ParseFloat's
        /// float-to-double-to-float round trip exactly, so equality tests against it hold.
        /// </summary>
        private const float FLOAT_NULL = -1212.1212f;

        private string m_strUID;
        private string m_strPW;
        private string m_strServer;

        private EgLog m_cEgLogErr;
        /// <summary>
        /// Filled by Startup; WriteErrorLogToFile looks up its text by key, so logging before
        /// Startup, or with an unknown key, throws.
        /// </summary>
        private Dictionary<string, string> m_Message_Dictionary;
        /// <summary>
        /// Set by ParseWellID and reset by INITIALIZE. It prefixes each log line, so lines logged
        /// before a well's WEH_HDR parse carry the previous well's id.
        /// </summary>
        private string m_CurrWellID = "";
        /// <summary>
        /// A running count of logged invalid values that is never reset; the Parse_ methods only
        /// compare it before and after one record.
        /// </summary>
        private int m_nInvalid;

        public string Filename { get; set; }
        public string Dataset { get; set; }
        public string CurrTableKey { get; set; }
        public int WEH_HDR_REFNUM { get; set; }
        public int WELL_HDR_REFNUM { get; set; }
        /// <summary>
        /// A struct property: reading it returns a copy, so a field is changed by assigning a whole
        /// modified LDW_STRUCT back.
        /// </summary>
        public LDW_STRUCT LDW { get; set; }

        public void Setup_DbLoaderLog(string FileName)
        {
            // Creates m_cEgLogErr, which WriteErrorLogToFile writes to, so this must run before
            // any parse that can log.
            m_cEgLogErr = new EgLog(false, "EG_" + FileName, "ERR");
            m_cEgLogErr.Diagnostics = true;
        }

        public void SetLogin(string szUID, string szPW, string szServer)
        {
            m_strUID = szUID;
            m_strPW = szPW;
            m_strServer = szServer;
        }

        public void Startup()
        {
            m_Message_Dictionary = new Dictionary<string, string>();
            m_Message_Dictionary.Add("MultipleRec", "Multiple Record Found");
            m_Message_Dictionary.Add("LessRemarkSpace", "Not Enough EG Space For Storing OOSA Remark");
            m_Message_Dictionary.Add("InvalidINTEGER", "Invalid Integer");
            m_Message_Dictionary.Add("InvalidFLOAT", "Invalid Float");
            m_Message_Dictionary.Add("InvalidLATLON", "Invalid Lat Long");
            m_Message_Dictionary.Add("InvalidDATE", "Invalid Date");
            m_Message_Dictionary.Add("InvalidWellID", "Invalid Well ID");
            m_Message_Dictionary.Add("ParseError", "Error in Parsing Data");
            m_Message_Dictionary.Add("Exception", "-Exception-");
            m_Message_Dictionary.Add("General", "-General-");
            m_Message_Dictionary.Add("ItemNotFound", "-No Item Found in DB-");
            m_Message_Dictionary.Add("DataError", "-Error in data-");
            m_Message_Dictionary.Add("BHLatLonMissing", "-Missing BH Lat Lon-");
            m_Message_Dictionary.Add("BufferLengthTooShort", "-Lengh of Input Data too Short-");
        }

        public void INITIALIZE()
        {
            m_CurrWellID = "";
        }

        /// <summary>
        /// The order matches m_OOSA_Tables in DBMgrOracle, and DeleteExistingRecord picks the WEH
        /// or WELL group out of this list by prefix.
        /// </summary>
        public List<string> GetDSPrefix(LoadType eLoadType)
        {
            return new List<string> { "WELL_HDR", "WELL_LOC", "WELL_OFFSHORE", "WEH_HDR", "WEH_MAINT", "WEH_DRLG",
                "WEH_COMP_INFO", "WEH_CASE_INFO", "WEH_SPBHLOC", "WEH_ABHLOC", "WEH_CASCOMP" };
        }

        private static bool IsWellHeader(string szLine)
        {
            // Columns 6-7 hold the record type, and "01" starts a well; lines shorter than 8
            // characters are never headers.
            return szLine.Length >= 8 && szLine.Substring(6, 2) == "01";
        }

        // the number of wells (type-01 lines) in Filename
        public int Get_NumberWellRecords()
        {
            int nWells = 0;
            // Filename must be set first; ReadLines streams the file one line at a time.
            foreach (string szLine in File.ReadLines(Filename))
            {
                if (IsWellHeader(szLine))
                {
                    nWells++;
                }
            }
            return nWells;
        }

        // true when the first 01 line is blank at column 418 or ends before it
        public bool IsOldFormat(string szFile)
        {
            foreach (string szLine in File.ReadLines(szFile))
            {
                if (IsWellHeader(szLine))
                {
                    // Only the first 01 line decides. Index 418 is the 419th character, so a line
                    // of 418 characters or fewer counts as old. A file with no 01 line gives
                    // false.
                    return szLine.Length <= 418 || szLine[418] == ' ';
                }
            }
            return false;
        }

        public string GetToday()
        {
            // The local date, in the same yyyyMMdd form that ParseDate accepts.
            return DateTime.Today.ToString("yyyyMMdd");
        }

        public LAT_LON_STRUCT GetLatLonFromPBHLoc(List<LAT_LON_STRUCT> eStruct)
        {
            int nSize = eStruct.Count;
            LAT_LON_STRUCT eNew;
            eNew.LAT = FLOAT_NULL;
            eNew.LON = FLOAT_NULL;

            // Scans from the last entry back and stops at the first one with both coordinates set.
            // Example: [A valid, B missing LAT] returns A. If no entry has both, eNew ends as
            // element 0, which may hold one valid coordinate; an empty list gives both FLOAT_NULL.
            for (int i = nSize - 1; i >= 0; i--)
            {
                eNew = eStruct[i];

                if (eNew.LAT != FLOAT_NULL && eNew.LON != FLOAT_NULL)
                {
                    break;
                }
            }
            return eNew;
        }

        // one line: well id, table, the text for MsgKey padded to nSpace, the message; WOption is the log level
        public void WriteErrorLogToFile(string MsgKey, int nSpace, string szMsg, int iMsgTotal, int WOption)
        {
            // nSpace pads the message text so that the values after it line up in the log.
            m_cEgLogErr.LogMsg(m_CurrWellID + " " + CurrTableKey + " " + m_Message_Dictionary[MsgKey].PadRight(nSpace) + " " + szMsg, WOption);
        }

        private void LogInvalid(string MsgKey, string szMsg, string szValue)
        {
            // Counting before logging is what lets each Parse_ method detect a bad value by
            // comparing m_nInvalid.
            m_nInvalid++;
            WriteErrorLogToFile(MsgKey, 10, szMsg + " [" + szValue + "]", 1, 1);
        }

        private void CheckLength(string szBuffer, int nLastEnd)
        {
            // This is only logged, not counted, so a short line alone does not make a Parse_
            // method return false; its missing fields fall back to markers.
            if (szBuffer.Length < nLastEnd)
            {
                WriteErrorLogToFile("BufferLengthTooShort", 10, szBuffer.Length + " < " + nLastEnd, 1, 1);
            }
        }

        public string GetSubString(string strIN, int strLen, int from, int to)
        {
            return ParseSubString(strIN, strLen, from, to, "GetSubString");
        }

        // the text, cut at the line's end; "NULL" when the line ends before from
        public string ParseSubString(string strIN, int strLen, int from, int to, string szLogInfo)
        {
            // to is a width, not an end column. Example with strLen 20: from 15 and to 3 gives
            // characters 15-17, from 15 and to 10 is cut to 5 characters, and from 20 gives
            // "NULL".
            if (from + to <= strLen)
            {
                return strIN.Substring(from, to);
            }
            if (from < strLen)
            {
                return strIN.Substring(from, strLen - from);
            }
            return "NULL";
        }

        // the trimmed text of the columns; "NULL" when the line ends before them
        private string ParseText(string szBuffer, int from, int to)
        {
            // Trim leaves "NULL" as it is, so a text field past the line's end stores the literal
            // marker, while a blank field within the line gives "".
            return ParseSubString(szBuffer, szBuffer.Length, from, to, "ParseText").Trim();
        }

        // the trimmed text of the columns, "" when blank or past the line's end
        private string ParseValue(string szBuffer, int from, int to)
        {
            // Unlike ParseText, a field past the end gives "", so the number and date parsers
            // treat it as blank and log nothing.
            return from < szBuffer.Length ? ParseText(szBuffer, from, to) : "";
        }

        public bool ParseInt(string szBuffer, int from, int to, out int nValue, string szMsg)
        {
            // Blank input returns false with INT_NULL and is not counted.
            nValue = INT_NULL;
            string szValue = ParseValue(szBuffer, from, to);
            if (szValue.Length == 0)
            {
                return false;
            }
            // NumberStyles.Integer accepts surrounding spaces and a sign; "1,200" or "12.5" fail
            // and are logged.
            if (!int.TryParse(szValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue))
            {
                nValue = INT_NULL;
                LogInvalid("InvalidINTEGER", szMsg, szValue);
                return false;
            }
            return true;
        }

        public bool ParseDouble(string szBuffer, int from, int to, ref double dValue, string szMsg)
        {
            // dValue is written only on success, so each caller presets its own missing-value
            // marker.
            string szValue = ParseValue(szBuffer, from, to);
            if (szValue.Length == 0)
            {
                return false;
            }
            double dRead;
            // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
            // separator; the invariant culture keeps '.' as the decimal point.
            if (!double.TryParse(szValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dRead))
            {
                LogInvalid("InvalidFLOAT", szMsg, szValue);
                return false;
            }
            dValue = dRead;
            return true;
        }

        private float ParseFloat(string szBuffer, int from, int to, string szMsg)
        {
            // Preset so that a blank or a bad field both leave FLOAT_NULL; only the bad one is
            // logged.
            double dValue = FLOAT_NULL;
            ParseDouble(szBuffer, from, to, ref dValue, szMsg);
            return (float)dValue;
        }

        // decimal degrees in 13 columns each; valid only within +-90 and +-180
        public bool ParseLatLon(string szBuffer, int latFrom, int lonFrom, ref float fLat, ref float fLon, string szMsg)
        {
            string szLat = ParseValue(szBuffer, latFrom, 13);
            string szLon = ParseValue(szBuffer, lonFrom, 13);
            // Both blank gives a silent false. One blank fails TryParse and is logged, e.g.
            // latitude "29.5" with an empty longitude.
            if (szLat.Length == 0 && szLon.Length == 0)
            {
                return false;
            }
            double dLat, dLon;
            // Out-of-range values such as a latitude of 95 are logged, and fLat and fLon stay
            // untouched on every false path.
            if (!double.TryParse(szLat, NumberStyles.Float, CultureInfo.InvariantCulture, out dLat)
                || !double.TryParse(szLon, NumberStyles.Float, CultureInfo.InvariantCulture, out dLon)
                || Math.Abs(dLat) > 90 || Math.Abs(dLon) > 180)
            {
                LogInvalid("InvalidLATLON", szMsg, szLat + " " + szLon);
                return false;
            }
            fLat = (float)dLat;
            fLon = (float)dLon;
            return true;
        }

        // yyyymmdd, a real date; "NULL" otherwise
        public bool ParseDate(string szBuffer, int from, int to, out string szDate, string szMsg)
        {
            szDate = "NULL";
            string szValue = ParseValue(szBuffer, from, to);
            if (szValue.Length == 0)
            {
                return false;
            }
            DateTime dtValue;
            // TryParseExact also rejects impossible days, such as a 31st in a 30-day month, and
            // all zeros.
            if (!DateTime.TryParseExact(szValue, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue))
            {
                LogInvalid("InvalidDATE", szMsg, szValue);
                return false;
            }
            // The trimmed text is kept as read, not reformatted.
            szDate = szValue;
            return true;
        }

        // leading digits are the block, the rest the extension
        public void SplitBlkExt(string szBuffer, int from, int to, out int nBlk, out string szExt)
        {
            string szValue = ParseValue(szBuffer, from, to);
            int nDigits = 0;
            // Examples: "123A" gives 123 and "A"; "A12" gives INT_NULL and "A12"; blank gives
            // INT_NULL and "NULL". The callers' 7-column width keeps the digits within int range.
            while (nDigits < szValue.Length && char.IsDigit(szValue[nDigits]))
            {
                nDigits++;
            }
            nBlk = nDigits > 0 ? int.Parse(szValue.Substring(0, nDigits), CultureInfo.InvariantCulture) : INT_NULL;
            szExt = szValue.Substring(nDigits).Trim();
            if (szExt.Length == 0)
            {
                szExt = "NULL";
            }
        }

        public void ParseRemarkString(string szBuffer, int from, int to, out string szRemark, string szMsg)
        {
            szRemark = ParseValue(szBuffer, from, to);
            if (szRemark.Length == 0)
            {
                szRemark = "NULL";
            }
            // Any non-blank text after the from+to window is logged but not counted, and the
            // remark keeps only the window; for a 07 line, that is text past column 406.
            if (ParseValue(szBuffer, from + to, szBuffer.Length).Length > 0)
            {
                WriteErrorLogToFile("LessRemarkSpace", 10, szMsg, 1, 1);
            }
        }

        // the well id in 11/12: twelve digits
        private string ParseWellID(string szBuffer)
        {
            string szWellID = ParseText(szBuffer, 11, 12);
            // Recorded before validation, so even an invalid id labels the log lines that follow.
            m_CurrWellID = szWellID;
            long nWellID;
            // NumberStyles.None admits only digits, so a sign, an inner space or an id shortened
            // by trimming fails the twelve-digit test.
            if (szWellID.Length != 12 || !long.TryParse(szWellID, NumberStyles.None, CultureInfo.InvariantCulture, out nWellID))
            {
                LogInvalid("InvalidWellID", "WELL_ID", szWellID);
            }
            return szWellID;
        }

        public bool Parse_WEH_HDR(string szBuffer, out WEH_HDR_STRUCT eNew)
        {
            // A snapshot for the comparison in the return; an invalid well id counts as well.
            int nInvalid = m_nInvalid;
            eNew = new WEH_HDR_STRUCT();
            eNew.REFNUM = WEH_HDR_REFNUM;
            eNew.WELL_ID = ParseWellID(szBuffer);
            // 215 is the end of PLUG, the last column read.
            CheckLength(szBuffer, 215);
            ParseInt(szBuffer, 8, 3, out eNew.SEQNUM, "WEH_HDR.SEQNUM");
            eNew.FIELD_DESC = ParseText(szBuffer, 57, 30);
            eNew.PERMIT_NUM = ParseText(szBuffer, 87, 10);
            eNew.WELLKEY = ParseText(szBuffer, 97, 10);
            ParseDate(szBuffer, 115, 8, out eNew.TD_DATE, "WEH_HDR.TD_DATE");
            ParseDate(szBuffer, 131, 8, out eNew.SUSP_DATE, "WEH_HDR.SUSP_DATE");
            ParseInt(szBuffer, 139, 6, out eNew.PROP_TVD, "WEH_HDR.PROP_TVD");
            ParseInt(szBuffer, 145, 6, out eNew.PROP_MD, "WEH_HDR.PROP_MD");
            ParseInt(szBuffer, 151, 6, out eNew.ATD_OH, "WEH_HDR.ATD_OH");
            ParseInt(szBuffer, 157, 6, out eNew.ATD_ST1, "WEH_HDR.ATD_ST1");
            ParseInt(szBuffer, 163, 6, out eNew.ATD_ST2, "WEH_HDR.ATD_ST2");
            ParseInt(szBuffer, 169, 6, out eNew.ATD_ST3, "WEH_HDR.ATD_ST3");
            ParseInt(szBuffer, 175, 6, out eNew.ATD_ST4, "WEH_HDR.ATD_ST4");
            ParseInt(szBuffer, 181, 6, out eNew.ATD_ST5, "WEH_HDR.ATD_ST5");
            ParseInt(szBuffer, 187, 6, out eNew.ATD_ST6, "WEH_HDR.ATD_ST6");
            ParseInt(szBuffer, 193, 6, out eNew.PLGBK_TD, "WEH_HDR.PLGBK_TD");
            ParseInt(szBuffer, 199, 6, out eNew.DEEPEST_MD, "WEH_HDR.DEEPEST_MD");
            ParseInt(szBuffer, 205, 6, out eNew.PRES_ATD, "WEH_HDR.PRES_ATD");
            eNew.HORIZONTAL = ParseText(szBuffer, 211, 1);
            eNew.SUBSALT = ParseText(szBuffer, 212, 1);
            eNew.EXPLORATRY = ParseText(szBuffer, 213, 1);
            eNew.PLUG = ParseText(szBuffer, 214, 1);
            return m_nInvalid == nInvalid;
        }

        public bool Parse_WELL_HDR(string szBuffer, out WELL_HDR_STRUCT eNew)
        {
            int nInvalid = m_nInvalid;
            eNew = new WELL_HDR_STRUCT();
            CheckLength(szBuffer, 333);
            eNew.REFNUM = WELL_HDR_REFNUM;
            // Read without ParseWellID, so the id is not validated here and m_CurrWellID is not
            // updated.
            eNew.WELL_ID = ParseText(szBuffer, 11, 12);
            ParseInt(szBuffer, 35, 5, out eNew.OPERATOR_CODE, "WELL_HDR.OPERATOR_CODE");
            eNew.WELL_NUMBER = ParseText(szBuffer, 40, 6);
            eNew.WELL_TYPE = ParseText(szBuffer, 46, 2);
            string szActivity = ParseValue(szBuffer, 48, 1);
            // ParseValue gives "" when the column is blank or past the end, and that maps to a
            // space, since a char cannot be empty.
            eNew.ACTIVITY = szActivity.Length > 0 ? szActivity[0] : ' ';
            eNew.FIELD_NAME = ParseText(szBuffer, 57, 30);
            ParseDate(szBuffer, 107, 8, out eNew.SPUD_DATE, "WELL_HDR.SPUD_DATE");
            ParseDate(szBuffer, 123, 8, out eNew.COMP_DATE, "WELL_HDR.COMP_DATE");
            eNew.RIGOPER = ParseText(szBuffer, 215, 20);
            eNew.RIGNAME = ParseText(szBuffer, 235, 20);
            ParseDate(szBuffer, 325, 8, out eNew.REVISION_DATE, "WELL_HDR.REVISION_DATE");
            // These are constants and the load date, not values read from the line.
            eNew.DEPTH_UNIT = "F";
            eNew.SOURCE = "OOSA";
            eNew.ENTRY_DATE = GetToday();
            return m_nInvalid == nInvalid;
        }

        public bool Parse_WELL_OFFSHORE(string szBuffer, out WELL_OFFSHORE_STRUCT eNew)
        {
            int nInvalid = m_nInvalid;
            eNew = new WELL_OFFSHORE_STRUCT();
            CheckLength(szBuffer, 372);
            eNew.REFNUM = WELL_HDR_REFNUM;
            eNew.SURF_AREA = ParseText(szBuffer, 23, 5);
            // The 7-column block field yields both the block number and its extension.
            SplitBlkExt(szBuffer, 28, 7, out eNew.SURF_BLOCK, out eNew.SURF_BEXT);
            eNew.LEASE_NUMBER = ParseText(szBuffer, 49, 7);
            eNew.LEASE_TYPE = ParseText(szBuffer, 56, 1);
            ParseInt(szBuffer, 255, 5, out eNew.WATER_DEPTH, "WELL_OFFSHORE.WATER_DEPTH");
            ParseInt(szBuffer, 260, 4, out eNew.DRILLING_ELEVATION, "WELL_OFFSHORE.DRILLING_ELEVATION");
            eNew.ELEVATION_DATUM = ParseText(szBuffer, 264, 2);
            ParseInt(szBuffer, 266, 5, out eNew.SURF_NS_OFFSET, "WELL_OFFSHORE.SURF_NS_OFFSET");
            eNew.SURF_NS_TEXT = ParseText(szBuffer, 271, 1);
            ParseInt(szBuffer, 272, 5, out eNew.SURF_EW_OFFSET, "WELL_OFFSHORE.SURF_EW_OFFSET");
            eNew.SURF_EW_TEXT = ParseText(szBuffer, 277, 1);

            // the bottom starts as the proposed bottom hole of the header
            eNew.BOTT_AREA = eNew.SURF_AREA;
            // Must follow SplitBlkExt above, which fills the surface values being copied.
            eNew.BOTT_BLOCK = eNew.SURF_BLOCK;
            eNew.BOTT_BEXT = eNew.SURF_BEXT;
            ParseInt(szBuffer, 360, 5, out eNew.BOTT_NS_OFFSET, "WELL_OFFSHORE.BOTT_NS_OFFSET");
            eNew.BOTT_NS_TEXT = ParseText(szBuffer, 365, 1);
            ParseInt(szBuffer, 366, 5, out eNew.BOTT_EW_OFFSET, "WELL_OFFSHORE.BOTT_EW_OFFSET");
            eNew.BOTT_EW_TEXT = ParseText(szBuffer, 371, 1);
            eNew.DEPTH_UNIT = "F";
            eNew.ELEVATION_UNIT = "F";
            return m_nInvalid == nInvalid;
        }

        // 03 proposed bottom hole; returns what ParseLatLon returned
        public bool Parse_OOSA_WEH_SPBHLOC(string szBuffer, out WEH_SPBHLOC_STRUCT eNew)
        {
            eNew = new WEH_SPBHLOC_STRUCT();
            // 73 is where the remark starts; the remark itself may be absent.
            CheckLength(szBuffer, 73);
            eNew.REFNUM = WEH_HDR_REFNUM;
            ParseInt(szBuffer, 8, 3, out eNew.REC_SEQ, "WEH_SPBHLOC.REC_SEQ");
            // The record-type columns double as the location type.
            eNew.LOC_TYPE = ParseText(szBuffer, 6, 2);
            eNew.AREA_CODE = ParseText(szBuffer, 23, 5);
            SplitBlkExt(szBuffer, 28, 7, out eNew.BLK_NUM, out eNew.BLK_EXT);
            ParseInt(szBuffer, 35, 5, out eNew.NS_OFFSET, "WEH_SPBHLOC.NS_OFFSET");
            eNew.NS_DIR = ParseText(szBuffer, 40, 1);
            ParseInt(szBuffer, 41, 5, out eNew.EW_OFFSET, "WEH_SPBHLOC.EW_OFFSET");
            eNew.EW_DIR = ParseText(szBuffer, 46, 1);
            // Preset because ParseLatLon writes only on success.
            eNew.LAT27 = eNew.LON27 = FLOAT_NULL;
            bool bLatLon = ParseLatLon(szBuffer, 47, 60, ref eNew.LAT27, ref eNew.LON27, "WEH_SPBHLOC.LatLon");
            ParseRemarkString(szBuffer, 73, 126, out eNew.REMARK, "WEH_SPBHLOC.REMARK");
            // Returns only the lat/long result: a line with a bad offset or sequence is logged but
            // can still return true, and a good line with blank coordinates returns false.
            return bLatLon;
        }

        // 04 actual bottom hole; returns what ParseLatLon returned
        public bool Parse_OOSA_WEH_ABHLOC(string szBuffer, out WEH_ABHLOC_STRUCT eNew)
        {
            eNew = new WEH_ABHLOC_STRUCT();
            CheckLength(szBuffer, 87);
            eNew.REFNUM = WEH_HDR_REFNUM;
            ParseInt(szBuffer, 8, 3, out eNew.REC_SEQ, "WEH_ABHLOC.REC_SEQ");
            eNew.AREA_CODE = ParseText(szBuffer, 23, 5);
            SplitBlkExt(szBuffer, 28, 7, out eNew.BLK_NUM, out eNew.BLK_EXT);
            eNew.HOLE_ID = ParseText(szBuffer, 35, 2);
            ParseInt(szBuffer, 37, 6, out eNew.ABHL_MD, "WEH_ABHLOC.ABHL_MD");
            ParseInt(szBuffer, 43, 6, out eNew.ABHL_TVD, "WEH_ABHLOC.ABHL_TVD");
            ParseInt(szBuffer, 49, 5, out eNew.NS_OFFSET, "WEH_ABHLOC.NS_OFFSET");
            eNew.NS_DIR = ParseText(szBuffer, 54, 1);
            ParseInt(szBuffer, 55, 5, out eNew.EW_OFFSET, "WEH_ABHLOC.EW_OFFSET");
            eNew.EW_DIR = ParseText(szBuffer, 60, 1);
            // Preset because ParseLatLon writes only on success; as in SPBHLOC, the return value
            // reflects only the coordinates.
            eNew.LAT27 = eNew.LON27 = FLOAT_NULL;
            bool bLatLon = ParseLatLon(szBuffer, 61, 74, ref eNew.LAT27, ref eNew.LON27, "WEH_ABHLOC.LatLon");
            ParseRemarkString(szBuffer, 87, 126, out eNew.REMARK, "WEH_ABHLOC.REMARK");
            return bLatLon;
        }

        // 05 casing
        public bool Parse_OOSA_WEH_CASE_INFO(string szBuffer, out WEH_CASE_INFO_STRUCT eNew)
        {
            int nInvalid = m_nInvalid;
            eNew = new WEH_CASE_INFO_STRUCT();
            CheckLength(szBuffer, 56);
            eNew.REFNUM = WEH_HDR_REFNUM;
            eNew.CASING_TYPE = ParseText(szBuffer, 23, 2);
            // The marker kept when the size is blank or bad, since ParseDouble then leaves it as
            // set.
            eNew.SIZE_AT_BASE = -1212.1212;
            ParseDouble(szBuffer, 25, 7, ref eNew.SIZE_AT_BASE, "WEH_CASE_INFO.SIZE_AT_BASE");
            ParseInt(szBuffer, 32, 6, out eNew.DEPTH_AT_TOP, "WEH_CASE_INFO.DEPTH_AT_TOP");
            ParseInt(szBuffer, 38, 6, out eNew.DEPTH_AT_BASE, "WEH_CASE_INFO.DEPTH_AT_BASE");
            ParseInt(szBuffer, 44, 6, out eNew.PENETRATION_DEPTH, "WEH_CASE_INFO.PENETRATION_DEPTH");
            ParseInt(szBuffer, 50, 6, out eNew.SACKS, "WEH_CASE_INFO.SACKS");
            return m_nInvalid == nInvalid;
        }

        // 06 completion
        public bool Parse_OOSA_WEH_COMP_INFO(string szBuffer, out WEH_COMP_INFO_STRUCT eNew)
        {
            int nInvalid = m_nInvalid;
            eNew = new WEH_COMP_INFO_STRUCT();
            CheckLength(szBuffer, 169);
            eNew.REFNUM = WEH_HDR_REFNUM;
            eNew.STATUS = ParseText(szBuffer, 23, 2);
            ParseDate(szBuffer, 25, 8, out eNew.COMP_DATE, "WEH_COMP_INFO.COMP_DATE");
            eNew.COMP_NAME = ParseText(szBuffer, 33, 20);
            eNew.SAND_NAME = ParseText(szBuffer, 53, 20);
            // Each float field falls back to FLOAT_NULL through ParseFloat.
            eNew.TOP_OF_PERF = ParseFloat(szBuffer, 73, 6, "WEH_COMP_INFO.TOP_OF_PERF");
            eNew.BASE_OF_PERF = ParseFloat(szBuffer, 79, 6, "WEH_COMP_INFO.BASE_OF_PERF");
            eNew.INITIAL_PROD_GAS = ParseFloat(szBuffer, 85, 8, "WEH_COMP_INFO.INITIAL_PROD_GAS");
            eNew.INITIAL_PROD_OIL = ParseFloat(szBuffer, 93, 8, "WEH_COMP_INFO.INITIAL_PROD_OIL");
            eNew.INITIAL_PROD_COND = ParseFloat(szBuffer, 101, 8, "WEH_COMP_INFO.INITIAL_PROD_COND");
            eNew.INITIAL_PROD_SEDIMENT = ParseFloat(szBuffer, 109, 8, "WEH_COMP_INFO.INITIAL_PROD_SEDIMENT");
            eNew.INITIAL_PROD_WATER = ParseFloat(szBuffer, 117, 8, "WEH_COMP_INFO.INITIAL_PROD_WATER");
            eNew.FLOWING_TUBING_PRESSURE = ParseFloat(szBuffer, 125, 6, "WEH_COMP_INFO.FLOWING_TUBING_PRESSURE");
            eNew.SHUT_IN_TUBING_PRESSURE = ParseFloat(szBuffer, 131, 6, "WEH_COMP_INFO.SHUT_IN_TUBING_PRESSURE");
            eNew.CASING_PRESSURE = ParseFloat(szBuffer, 137, 6, "WEH_COMP_INFO.CASING_PRESSURE");
            eNew.GAS_OIL_RATIO = ParseFloat(szBuffer, 143, 8, "WEH_COMP_INFO.GAS_OIL_RATIO");
            eNew.GAS_CONDENSATE_RATIO = ParseFloat(szBuffer, 151, 8, "WEH_COMP_INFO.GAS_CONDENSATE_RATIO");
            eNew.GRAVITY = ParseFloat(szBuffer, 159, 5, "WEH_COMP_INFO.GRAVITY");
            eNew.CHOKE_SIZE = ParseFloat(szBuffer, 164, 5, "WEH_COMP_INFO.CHOKE_SIZE");
            return m_nInvalid == nInvalid;
        }

        // the remark of a 05 or 06 line; true only when it is not blank
        public bool Parse_OOSA_WEH_CASCOMP_INFO(string szBuffer, int RemFrom, int RemTo, out WEH_CASCOMP_STRUCT eNew)
        {
            eNew = new WEH_CASCOMP_STRUCT();
            eNew.REFNUM = WEH_HDR_REFNUM;
            ParseInt(szBuffer, 8, 3, out eNew.REC_SEQ, "WEH_CASCOMP.REC_SEQ");
            // RemFrom and RemTo come from the caller, so one method serves both 05 and 06 lines.
            ParseRemarkString(szBuffer, RemFrom, RemTo, out eNew.REMARK, "WEH_CASCOMP.REMARK");
            // False for a blank remark; a remark that reads exactly NULL cannot be told apart and
            // also gives false.
            return eNew.REMARK != "NULL";
        }

        // 07 drilling report
        public bool Parse_OOSA_WEH_DRLG(string szBuffer, out WEH_DRLG_INFO_STRUCT eNew)
        {
            int nInvalid = m_nInvalid;
            eNew = new WEH_DRLG_INFO_STRUCT();
            // 46 covers only the fixed fields; the remark from column 46 may be anywhere up to 360
            // wide.
            CheckLength(szBuffer, 46);
            eNew.REFNUM = WEH_HDR_REFNUM;
            ParseDate(szBuffer, 23, 8, out eNew.SCOUT_DATE, "WEH_DRLG.SCOUT_DATE");
            eNew.ACTIVITY = ParseText(szBuffer, 31, 2);
            ParseInt(szBuffer, 33, 6, out eNew.PRESDEP, "WEH_DRLG.PRESDEP");
            eNew.HOLE_IND = ParseText(szBuffer, 39, 2);
            // MUD_WT is read as a float and falls back to FLOAT_NULL.
            eNew.MUD_WT = ParseFloat(szBuffer, 41, 5, "WEH_DRLG.MUD_WT");
            ParseRemarkString(szBuffer, 46, 360, out eNew.REMARK, "WEH_DRLG.REMARK");
            return m_nInvalid == nInvalid;
        }
    }
}
