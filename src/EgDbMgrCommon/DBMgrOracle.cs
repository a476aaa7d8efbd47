/*
 * Wraps one Npgsql connection: MakeOracleConnection opens it, every query method builds its
 * command on it through NewCommand, and Close drops it. A dataset is a set of tables named
 * <DS>_<suffix>. Create_OOSA_Dataset builds them from m_OOSA_Tables, GetDatasets finds them by
 * suffix, and DropOOSADataset and DeleteExistingRecord remove whole tables or one REFNUM's rows.
 * Table, column and where text are joined into the SQL as given, while compared values go in as
 * parameters. Except for IsTableExisted, every method assumes a successful MakeOracleConnection;
 * no transaction is used, so each statement commits on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using EgDbMgrCommon.CommonType;

namespace EgDbMgrCommon
{
    // The code was written for an Oracle server; PostgreSQL stands in for it here, through Npgsql.
    // Server is the host name, UID/PW the role; the database is the role's own.
    public class DBMgrOracle
    {
        /// <summary>
        /// The login parts are kept from the constructor so that MakeOracleConnection can rebuild
        /// the connection after Close or after a failed connect.
        /// </summary>
        private string m_strUID;
        private string m_strPW;
        private string m_strServer;
        /// <summary>
        /// Null until a connect succeeds, and null again after Close or a failed connect;
        /// IsTableExisted tests it to answer false without a server.
        /// </summary>
        private NpgsqlConnection m_Connection;

        // the OOSA dataset tables: suffix and columns, in the order the form inserts without a column list
        private static readonly string[,] m_OOSA_Tables =
        {
            { "WELL_HDR", "REFNUM integer, WELL_ID varchar(12), WELL_TYPE varchar(2), WELL_NUMBER varchar(6), OPERATOR_CODE integer, " +
                "MDEPTH integer, TVD integer, DEPTH_UNIT varchar(1), COMP_DATE date, SPUD_DATE date, RIGOPER varchar(20), " +
                "RIGNAME varchar(20), FIELD_NAME varchar(30), SOURCE varchar(4), REVISION_DATE date, ENTRY_DATE date" },
            { "WELL_LOC", "REFNUM integer, PRIORITY integer, LOCATION_TYPE varchar(3), SOURCE varchar(4), " +
                "SURF_LAT real, SURF_LONG real, BOTT_LAT real, BOTT_LONG real" },
            { "WELL_OFFSHORE", "REFNUM integer, SURF_AREA varchar(5), SURF_BLOCK integer, SURF_BEXT varchar(7), " +
                "SURF_NS_OFFSET integer, SURF_NS_TEXT varchar(3), SURF_EW_OFFSET integer, SURF_EW_TEXT varchar(3), " +
                "BOTT_AREA varchar(5), BOTT_BLOCK integer, BOTT_BEXT varchar(7), BOTT_NS_OFFSET integer, BOTT_NS_TEXT varchar(3), " +
                "BOTT_EW_OFFSET integer, BOTT_EW_TEXT varchar(3), LEASE_NUMBER varchar(7), LEASE_TYPE varchar(1), " +
                "WATER_DEPTH integer, DRILLING_ELEVATION integer, ELEVATION_DATUM varchar(2), DEPTH_UNIT varchar(1), ELEVATION_UNIT varchar(1)" },
            { "WEH_HDR", "REFNUM integer, WELL_ID varchar(12), SEQNUM integer, WELLKEY varchar(10), FIELD_DESC varchar(30), " +
                "PERMIT_NUM varchar(10), TD_DATE date, SUSP_DATE date, PROP_TVD integer, ATD_OH integer, ATD_ST1 integer, " +
                "ATD_ST2 integer, ATD_ST3 integer, ATD_ST4 integer, ATD_ST5 integer, ATD_ST6 integer, PLGBK_TD integer, " +
                "PROP_MD integer, DEEPEST_MD integer, PRES_ATD integer, HORIZONTAL varchar(1), SUBSALT varchar(1), " +
                "EXPLORATRY varchar(1), PLUG varchar(1)" },
            { "WEH_MAINT", "REFNUM integer, REACTIV_DATE date, MAINT_DATE date, PROSPECT_CODE integer, PROSPECT_NAME varchar(20)" },
            { "WEH_DRLG", "REFNUM integer, REC_SEQ integer, SCOUT_DATE date, ACTIVITY varchar(2), PRESDEP integer, " +
                "HOLE_IND varchar(2), MUD_WT integer, REMARK varchar(120)" },
            { "WEH_COMP_INFO", "REFNUM integer, STATUS varchar(2), COMP_DATE date, COMP_NAME varchar(20), SAND_NAME varchar(20), " +
                "TOP_OF_PERF real, BASE_OF_PERF real, INITIAL_PROD_GAS real, INITIAL_PROD_OIL real, INITIAL_PROD_COND real, " +
                "INITIAL_PROD_SEDIMENT real, INITIAL_PROD_WATER real, FLOWING_TUBING_PRESSURE real, SHUT_IN_TUBING_PRESSURE real, " +
                "CASING_PRESSURE real, GAS_OIL_RATIO real, GAS_CONDENSATE_RATIO real, GRAVITY real, CHOKE_SIZE real" },
            { "WEH_CASE_INFO", "REFNUM integer, CASING_TYPE varchar(2), SIZE_AT_BASE double precision, DEPTH_AT_TOP integer, " +
                "DEPTH_AT_BASE integer, PENETRATION_DEPTH integer, SACKS integer" },
            { "WEH_SPBHLOC", "REFNUM integer, REC_SEQ integer, LOC_TYPE varchar(2), NS_OFFSET integer, NS_DIR varchar(1), " +
                "EW_OFFSET integer, EW_DIR varchar(1), AREA_CODE varchar(5), BLK_NUM integer, BLK_EXT varchar(7), REMARK varchar(126)" },
            { "WEH_ABHLOC", "REFNUM integer, REC_SEQ integer, ABHL_MD integer, ABHL_TVD integer, NS_OFFSET integer, NS_DIR varchar(1), " +
                "EW_OFFSET integer, EW_DIR varchar(1), REMARK varchar(126), HOLE_ID varchar(2)" },
            { "WEH_CASCOMP", "REFNUM integer, REC_SEQ integer, DATA_TYPE varchar(2), REMARK varchar(126)" }
        };

        /// <summary>
        /// Only stores the login; no connection is tried until MakeOracleConnection is called.
        /// </summary>
        public DBMgrOracle(string szUID, string szPW, string szServer)
        {
            m_strUID = szUID;
            m_strPW = szPW;
            m_strServer = szServer;
        }

        // opens the connection, or reuses an open one; false when the server refuses
        public bool MakeOracleConnection()
        {
            // A connection object that exists but is closed or broken is not reused; a new one
            // replaces it.
            if (m_Connection != null && m_Connection.State == ConnectionState.Open)
            {
                return true;
            }
            try
            {
                NpgsqlConnectionStringBuilder csb = new NpgsqlConnectionStringBuilder();
                csb.Host = m_strServer;
                csb.Username = m_strUID;
                csb.Password = m_strPW;
                m_Connection = new NpgsqlConnection(csb.ConnectionString);
                m_Connection.Open();
                return true;
            }
            catch (Exception)
            {
                // Any exception ends here, from a bad host to a refused password. Clearing the
                // field makes later IsTableExisted calls return false instead of failing.
                m_Connection = null;
                return false;
            }
        }

        public void Close()
        {
            if (m_Connection != null)
            {
                m_Connection.Close();
                // Nulling the field lets the next MakeOracleConnection build a fresh connection.
                m_Connection = null;
            }
        }

        private NpgsqlCommand NewCommand(string szSql)
        {
            // The command is bound to the current m_Connection, so executing it before a
            // successful connect throws.
            return new NpgsqlCommand(szSql, m_Connection);
        }

        // upper-case names DS that have a table DS_<prefix>
        public List<string> GetDatasets(string szPrefix)
        {
            List<string> lisDS = new List<string>();
            // Example: prefix "well_hdr" gives suffix "_WELL_HDR", so table TEST_WELL_HDR yields
            // dataset TEST. A prefix such as "HDR" would also match A_WELL_HDR and yield A_WELL.
            string szSuffix = "_" + szPrefix.ToUpper();
            using (NpgsqlCommand cmd = NewCommand("select upper(table_name) from information_schema.tables where table_schema = current_schema()"))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    string szTable = reader.GetString(0);
                    // The strict length test skips a table named exactly like the suffix, which
                    // would otherwise give an empty dataset name.
                    if (szTable.Length > szSuffix.Length && szTable.EndsWith(szSuffix))
                    {
                        lisDS.Add(szTable.Substring(0, szTable.Length - szSuffix.Length));
                    }
                }
            }
            return lisDS;
        }

        public void DropOOSADataset(string szDS, List<string> lisPrefix)
        {
            foreach (string szPrefix in lisPrefix)
            {
                // Runs through InsertRecordToTable, which executes any statement; "if exists" lets
                // a partly created dataset be dropped without errors for its missing tables.
                InsertRecordToTable("drop table if exists " + szDS + "_" + szPrefix);
            }
        }

        public bool Create_OOSA_Dataset(string szDS)
        {
            try
            {
                // Tables are created in array order. On the first failure, the tables made so far
                // remain and false is returned, so a retry with the same name fails on them unless
                // they are dropped first.
                for (int i = 0; i < m_OOSA_Tables.GetLength(0); i++)
                {
                    InsertRecordToTable("create table " + szDS + "_" + m_OOSA_Tables[i, 0] + " (" + m_OOSA_Tables[i, 1] + ")");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // max REFNUM as text, "0" when the table is empty
        public string GetMaxRefnum(string szTable)
        {
            using (NpgsqlCommand cmd = NewCommand("select max(REFNUM) from " + szTable))
            {
                // max over an empty table yields one row holding NULL, which arrives as DBNull and
                // becomes "0"; a missing table throws instead.
                object oValue = cmd.ExecuteScalar();
                return oValue == DBNull.Value ? "0" : oValue.ToString();
            }
        }

        public bool IsStringItemExisted(string szColumn, string szValue, string szDS, string szSuffix)
        {
            // szDS and szSuffix are joined with no separator, so the suffix must carry its own
            // underscore, e.g. "TEST" + "_WELL_HDR".
            using (NpgsqlCommand cmd = NewCommand("select count(*) from " + szDS + szSuffix + " where " + szColumn + " = @value"))
            {
                cmd.Parameters.AddWithValue("value", szValue);
                // count(*) comes back as a 64-bit integer; any match, duplicates included, gives
                // true.
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        // runs "select <column> from <table> <where>"; sets nValue when a value comes back
        public bool GetIntItem(string szColumn, string szTable, string szWhere, ref int nValue)
        {
            // szWhere is appended directly, so it must be empty or start with a space, e.g. "
            // where REFNUM = 5".
            using (NpgsqlCommand cmd = NewCommand("select " + szColumn + " from " + szTable + szWhere))
            {
                object oValue = cmd.ExecuteScalar();
                // ExecuteScalar gives null when no row comes back and DBNull when the first row
                // holds SQL NULL; both cases leave nValue unchanged.
                if (oValue == null || oValue == DBNull.Value)
                {
                    return false;
                }
                // Convert.ToInt32 throws on a value outside the int range or on text that is not a
                // number.
                nValue = Convert.ToInt32(oValue);
                return true;
            }
        }

        // deletes the REFNUM from each table of the group ("WEH" or "WELL")
        public void DeleteExistingRecord(List<string> lisPrefix, string szDS, string szGroup, int nRefnum)
        {
            foreach (string szPrefix in lisPrefix)
            {
                // A prefix match: "WEH" selects the WEH_ tables and "WELL" the WELL_ ones, since
                // the two groups differ at the third letter.
                if (szPrefix.StartsWith(szGroup))
                {
                    // Each delete runs and commits on its own, so a failure midway leaves the
                    // earlier tables already cleared of that REFNUM.
                    using (NpgsqlCommand cmd = NewCommand("delete from " + szDS + "_" + szPrefix + " where REFNUM = @refnum"))
                    {
                        cmd.Parameters.AddWithValue("refnum", nRefnum);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        public void InsertRecordToTable(string szSql)
        {
            using (NpgsqlCommand cmd = NewCommand(szSql))
            {
                // Every statement without a result set goes through here, including the create and
                // drop statements of the dataset methods.
                cmd.ExecuteNonQuery();
            }
        }

        public bool IsTableExisted(string szTable)
        {
            // This is the only method that checks the connection before running a query.
            if (m_Connection == null)
            {
                return false;
            }
            // upper on both sides makes the match case-insensitive; PostgreSQL stores the unquoted
            // names from Create_OOSA_Dataset in lower case.
            using (NpgsqlCommand cmd = NewCommand("select count(*) from information_schema.tables where table_schema = current_schema() and upper(table_name) = upper(@name)"))
            {
                cmd.Parameters.AddWithValue("name", szTable);
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        // the rows of the host table PIPEAREA
        public List<EG_AREACODE_STRUCT> GetEgAreacodeLookup()
        {
            List<EG_AREACODE_STRUCT> lisAreaCode = new List<EG_AREACODE_STRUCT>();
            // PIPEAREA is taken as named, not with a dataset prefix, so it is resolved through the
            // connected role's search path.
            using (NpgsqlCommand cmd = NewCommand("select SCOUT_AREA, BLOCKEXT, MINBLOCK, MAXBLOCK, SCCODE from PIPEAREA"))
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    EG_AREACODE_STRUCT eNew = new EG_AREACODE_STRUCT();
                    // Convert.ToString turns a NULL column into an empty string, but
                    // Convert.ToInt32 throws on a NULL MINBLOCK or MAXBLOCK.
                    eNew.SCOUT_AREA = Convert.ToString(reader[0]);
                    eNew.BLOCKEXT = Convert.ToString(reader[1]);
                    eNew.MINBLOCK = Convert.ToInt32(reader[2]);
                    eNew.MAXBLOCK = Convert.ToInt32(reader[3]);
                    eNew.SCCODE = Convert.ToString(reader[4]);
                    lisAreaCode.Add(eNew);
                }
            }
            return lisAreaCode;
        }
    }
}
