/*
 * Plain value structs that carry one record at a time from OOSA_IO's parsers to the database
 * layer, along with lookup keys and small results. Field names largely follow the columns of the
 * per-dataset tables that DBMgrOracle creates. Missing values arrive as OOSA_IO's markers:
 * INT_NULL for ints, FLOAT_NULL for floats, and the text "NULL" for blank dates and for text past
 * the line's end. Being structs, they are copied on assignment, and the parsers fill them through
 * out parameters.
 */
namespace EgDbMgrCommon.CommonType
{
    public enum LoadType { OOSA, EG }

    /// <summary>
    /// GetLatLonFromPBHLoc treats FLOAT_NULL in either field as no position.
    /// </summary>
    public struct LAT_LON_STRUCT
    {
        public float LAT;
        public float LON;
    }

    public struct LOAD_RESULT_STRUCT
    {
        public int nComplete;
        public int nActive;
        public int nNew;
        public int nSuspend;
    }

    /// <summary>
    /// Held by the OOSA_IO.LDW property, so reading it gives a copy; changing one field means
    /// assigning the whole modified value back.
    /// </summary>
    public struct LDW_STRUCT
    {
        public bool fresh_load;
        public int scoChk_weh_refnum;
        public int scoChk_well_refnum;
        public bool scoChk_weh_xist;
        public bool scoChk_well_xist;
    }

    /// <summary>
    /// One PIPEAREA row as read by GetEgAreacodeLookup; MINBLOCK and MAXBLOCK are ints, so a NULL
    /// in either throws during the read.
    /// </summary>
    public struct EG_AREACODE_STRUCT
    {
        public string SCOUT_AREA;
        public string BLOCKEXT;
        public int MINBLOCK;
        public int MAXBLOCK;
        public string SCCODE;
    }

    public struct EG_AREACODE_KEY
    {
        public string SCOUT_AREA;
        public string BLOCKEXT;
        public int MINBLOCK;
        public int MAXBLOCK;
    }

    /// <summary>
    /// Key of EgDbUtility's zone lookup; default struct equality compares all three fields, and
    /// strings compare case-sensitively, so areas "a" and "A" are different keys.
    /// </summary>
    public struct AreaBlkExt
    {
        public string Area;
        public int Blk;
        public string Ext;
    }

    /// <summary>
    /// Filled by Parse_WEH_HDR; REFNUM is copied from OOSA_IO.WEH_HDR_REFNUM, and the dates hold
    /// yyyymmdd text or "NULL".
    /// </summary>
    public struct WEH_HDR_STRUCT
    {
        public int REFNUM;
        public string WELL_ID;
        public int SEQNUM;
        public string WELLKEY;
        public string FIELD_DESC;
        public string PERMIT_NUM;
        public string TD_DATE;
        public string SUSP_DATE;
        public int PROP_TVD;
        public int ATD_OH;
        public int ATD_ST1;
        public int ATD_ST2;
        public int ATD_ST3;
        public int ATD_ST4;
        public int ATD_ST5;
        public int ATD_ST6;
        public int PLGBK_TD;
        public int PROP_MD;
        public int DEEPEST_MD;
        public int PRES_ATD;
        public string HORIZONTAL;
        public string SUBSALT;
        public string EXPLORATRY;
        public string PLUG;
    }

    public struct WELL_HDR_STRUCT
    {
        public int REFNUM;
        public string WELL_ID;
        public string WELL_TYPE;
        public string WELL_NUMBER;
        public int OPERATOR_CODE;
        public int MDEPTH;
        public int TVD;
        public string DEPTH_UNIT;
        public string COMP_DATE;
        public string SPUD_DATE;
        public string RIGOPER;
        public string RIGNAME;
        public string FIELD_NAME;
        public string SOURCE;
        public string REVISION_DATE;
        public string ENTRY_DATE;
        /// <summary>
        /// A single character; a blank column is stored as a space.
        /// </summary>
        public char ACTIVITY;
    }

    public struct WELL_OFFSHORE_STRUCT
    {
        public int REFNUM;
        public string SURF_AREA;
        public int SURF_BLOCK;
        public string SURF_BEXT;
        public int SURF_NS_OFFSET;
        public string SURF_NS_TEXT;
        public int SURF_EW_OFFSET;
        public string SURF_EW_TEXT;
        /// <summary>
        /// Parse_WELL_OFFSHORE copies the bottom area, block and extension from the surface ones
        /// and reads only the bottom offsets from the line.
        /// </summary>
        public string BOTT_AREA;
        public int BOTT_BLOCK;
        public string BOTT_BEXT;
        public int BOTT_NS_OFFSET;
        public string BOTT_NS_TEXT;
        public int BOTT_EW_OFFSET;
        public string BOTT_EW_TEXT;
        public string LEASE_NUMBER;
        public string LEASE_TYPE;
        public int WATER_DEPTH;
        public int DRILLING_ELEVATION;
        public string ELEVATION_DATUM;
        public string DEPTH_UNIT;
        public string ELEVATION_UNIT;
    }

    public struct WELL_LOC_STRUCT
    {
        public int REFNUM;
        public int PRIORITY;
        public string LOCATION_TYPE;
        public string SOURCE;
        public float SURF_LAT27;
        public float SURF_LONG27;
        public float BOTT_LAT27;
        public float BOTT_LONG27;
        public double SURF_X27;
        public double SURF_Y27;
    }

    public struct WEH_MAINT_STRUCT
    {
        public int REFNUM;
        public string REACTIV_DATE;
        public string MAINT_DATE;
        public int PROSPECT_CODE;
        public string PROSPECT_NAME;
    }

    public struct WEH_SPBHLOC_STRUCT
    {
        public int REFNUM;
        public int REC_SEQ;
        public string LOC_TYPE;
        public int NS_OFFSET;
        public string NS_DIR;
        public int EW_OFFSET;
        public string EW_DIR;
        public string AREA_CODE;
        public int BLK_NUM;
        public string BLK_EXT;
        public string REMARK;
        /// <summary>
        /// Stays FLOAT_NULL unless ParseLatLon read both coordinates.
        /// </summary>
        public float LAT27;
        public float LON27;
    }

    public struct WEH_ABHLOC_STRUCT
    {
        public int REFNUM;
        public int REC_SEQ;
        public int NS_OFFSET;
        public string NS_DIR;
        public int EW_OFFSET;
        public string EW_DIR;
        public string AREA_CODE;
        public int BLK_NUM;
        public string BLK_EXT;
        public string REMARK;
        /// <summary>
        /// Stays FLOAT_NULL unless ParseLatLon read both coordinates.
        /// </summary>
        public float LAT27;
        public float LON27;
        public int ABHL_MD;
        public int ABHL_TVD;
        public string HOLE_ID;
    }

    public struct WEH_CASE_INFO_STRUCT
    {
        public int REFNUM;
        public string CASING_TYPE;
        /// <summary>
        /// A double, unlike the float measures; it holds -1212.1212 when the column is blank or
        /// bad.
        /// </summary>
        public double SIZE_AT_BASE;
        public int DEPTH_AT_TOP;
        public int DEPTH_AT_BASE;
        public int PENETRATION_DEPTH;
        public int SACKS;
    }

    public struct WEH_COMP_INFO_STRUCT
    {
        public int REFNUM;
        public string STATUS;
        public string COMP_DATE;
        public string COMP_NAME;
        public string SAND_NAME;
        /// <summary>
        /// Each float is FLOAT_NULL when its column was blank or could not be read.
        /// </summary>
        public float TOP_OF_PERF;
        public float BASE_OF_PERF;
        public float INITIAL_PROD_GAS;
        public float INITIAL_PROD_OIL;
        public float INITIAL_PROD_COND;
        public float INITIAL_PROD_SEDIMENT;
        public float INITIAL_PROD_WATER;
        public float FLOWING_TUBING_PRESSURE;
        public float SHUT_IN_TUBING_PRESSURE;
        public float CASING_PRESSURE;
        public float GAS_OIL_RATIO;
        public float GAS_CONDENSATE_RATIO;
        public float GRAVITY;
        public float CHOKE_SIZE;
    }

    public struct WEH_DRLG_INFO_STRUCT
    {
        public int REFNUM;
        public string SCOUT_DATE;
        public string ACTIVITY;
        public int PRESDEP;
        public string HOLE_IND;
        public float MUD_WT;
        public string REMARK;
    }

    public struct WEH_CASCOMP_STRUCT
    {
        public int REFNUM;
        public int REC_SEQ;
        public string DATA_TYPE;
        /// <summary>
        /// Remark text of a 05 or 06 line, or "NULL" when blank.
        /// </summary>
        public string REMARK;
    }
}
