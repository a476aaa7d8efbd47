/*
 * Loads a fixed-width well file into per-dataset Oracle tables: the Load button starts a worker
 * thread running LoadSolriLix, which reads the file line by line. A type-1 line starts a new well,
 * whose header, offshore, location and maintenance fields Parse_OOSA_Well_Header keeps in form
 * fields, and lines of types 3 to 7 append detail rows to per-well lists. At the next header or at
 * end of file, Load_Data deletes any stored copy of that well and the Load_* methods insert SQL
 * text built with AddField. Worker-side UI updates marshal through Invoke, and the static
 * m_bCancel flag stops the reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.Common;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Threading;
using EgDbMgrCommon;
using EgDbMgrCommon.CommonType;

namespace SolriLix
{
    public partial class SolriLixForm : Form
    {
        /// <summary>
        /// Native entry point that copies the stored login string into lpBuffer; nSize carries the
        /// buffer length, which GetLoginInfoLength supplies first.
        /// </summary>
        [DllImport("NewIeDbMgr.dll")]
        static extern bool GetLoginInfo([MarshalAs(UnmanagedType.LPArray)]byte[] lpBuffer, [MarshalAs(UnmanagedType.LPArray)] int[] nSize);
        /// <summary>
        /// Native call that reports in nSize[0] how many bytes GetLoginInfo will need, so the
        /// caller can size its buffer before fetching.
        /// </summary>
        [DllImport("NewIeDbMgr.dll")]
        static extern bool GetLoginInfoLength([MarshalAs(UnmanagedType.I4)]int lpBuffer, [MarshalAs(UnmanagedType.LPArray)] int[] nSize);
        /// <summary>
        /// Native call that opens the database connection; MakeOracleConnection passes true to ask
        /// for a new connection.
        /// </summary>
        [DllImport("NewIeDbMgr.dll")]
        static extern bool EGLib_ConnectDB(bool bNewConnect);

        /// <summary>
        /// Builds the controls and stores today's date as yyyymmdd text in m_Todate before any
        /// event handler can run.
        /// </summary>
        public SolriLixForm()
        {
            InitializeComponent();
            m_Todate = GetToday();
         }

        /// <summary>
        /// Parser and helper object shared with the worker thread; this form pushes login, dataset,
        /// file name, REFNUMs and the current table key into it, and it does the field-level
        /// parsing of each line.
        /// </summary>
        private OOSA_IO m_eSolriLix = new OOSA_IO();
        private EgDbUtility m_Utility = new EgDbUtility();

        /// <summary>
        /// Worker thread started by button_Load_Click; FormClosed waits for it to finish.
        /// </summary>
        Thread thOOSA;
        /// <summary>
        /// Single-argument callback type, so each UI update method can re-run itself on the UI
        /// thread through Invoke.
        /// </summary>
        private delegate void ObjectDelegate(object obj);
        private ObjectDelegate del_SetProgress;
        private ObjectDelegate del_SetStop;
        private ObjectDelegate del_SetControl;
        private ObjectDelegate del_SetStatus;

        /// <summary>
        /// Credentials and server, set from stored login parameters, from the login dialog or by
        /// MakeOracleConnection; they are forwarded to m_eSolriLix and used to build m_dbOracle.
        /// </summary>
        private string m_strUID;
        private string m_strPW;
        private string m_strServer;

        private List<EG_AREACODE_STRUCT> lisEG_AREACODE = new List<EG_AREACODE_STRUCT>();
        /// <summary>
        /// Chooses which table prefixes and which file filter apply; the form keeps it at OOSA, so
        /// the open dialog offers all files.
        /// </summary>
        private LoadType m_eLoadType = LoadType.OOSA;

        /// <summary>
        /// Coordinate conversion library; Initialize is called with true on form load and with
        /// false in Startup, and ComputeLatLonByXY and ComputeXYByLatLon call its converters.
        /// </summary>
        private UnixLib m_EgLibWell;

        private DBMgrOracle m_dbOracle;
        /// <summary>
        /// Dataset names returned for the first prefix; comboBoxDS_SelectedIndexChanged checks the
        /// chosen name against this list to label the create button.
        /// </summary>
        private List<string> m_strListDS;
        /// <summary>
        /// Table-name prefixes of a dataset; Load_Data passes them in this order when deleting an
        /// existing WELL record and in reversed order, through m_listPrefix_Reverse, when deleting
        /// an existing WEH record.
        /// </summary>
        private List<string> m_listPrefix;
        private List<string> m_listPrefix_Reverse;


        /// <summary>
        /// General log and SQL log; each failing insert writes a short note to the first and the
        /// exception plus the statement to the second.
        /// </summary>
        protected EgLog m_cEgLog;
        protected EgLog m_cEgLogSQL;
        /// <summary>
        /// Configuration log that receives every area-code key added to m_AREACODE_LookUp.
        /// </summary>
        protected EgLog m_cEgAreaLookup;
        // local structures to hold temp records
        private WEH_HDR_STRUCT m_weh_hdr;
        /// <summary>
        /// Header, offshore, location and maintenance rows of the well being parsed; each Load_*
        /// method reads them when the well is flushed.
        /// </summary>
        private WELL_HDR_STRUCT m_well_hdr;
        private WELL_LOC_STRUCT m_well_loc;
        private WELL_OFFSHORE_STRUCT m_well_offshore;
        private WEH_MAINT_STRUCT m_weh_maint;
        // different data sets for a record
        private List<WEH_CASCOMP_STRUCT> m_weh_cascomp;
        /// <summary>
        /// Detail lists for the current well, filled by record types 3 to 7 and, for SPBHLOC, also
        /// by one surface row built from the header line; INITIALIZE empties them when a new header
        /// arrives.
        /// </summary>
        private List<WEH_SPBHLOC_STRUCT> m_weh_spbhloc;
        private List<WEH_ABHLOC_STRUCT> m_weh_abhloc;
        private List<WEH_CASE_INFO_STRUCT> m_weh_case;
        private List<WEH_COMP_INFO_STRUCT> m_weh_comp;
        private List<WEH_DRLG_INFO_STRUCT> m_weh_drlg;
        /// <summary>
        /// Bottom-hole lat/lon pairs collected from successfully parsed SPBHLOC and ABHLOC lines;
        /// Load_WELL_LOC picks the bottom point of WELL_LOC from these.
        /// </summary>
        private List<LAT_LON_STRUCT> m_lis_LatLon_spbhloc;
        private List<LAT_LON_STRUCT> m_lis_LatLon_abhloc;
        private bool m_bNeedBottLoc = true;

        /// <summary>
        /// Scratch list shared by the remark-splitting loads; each of them clears it before
        /// splitting a new remark.
        /// </summary>
        private List<string> lisRemark = new List<string>();

        private bool m_bDSExisted;
        /// <summary>
        /// Counts of loaded wells by ACTIVITY letter (C, A, N, S), zeroed on each Load click and
        /// shown by SetStatus.
        /// </summary>
        private LOAD_RESULT_STRUCT m_LoadResult = new LOAD_RESULT_STRUCT();
        private bool m_bFileReady;
        private bool m_bLoadReady;
        /// <summary>
        /// True when the dataset's header tables were empty at load start, or after a successful
        /// create; copied into m_ldw.fresh_load, which turns off the search for an existing
        /// WELL_ID.
        /// </summary>
        private bool m_bFreshTable;
        private bool m_bApendData;

        /// <summary>
        /// Number of type-1 header lines read in the current run; used as the progress value and
        /// printed in each well's log banner.
        /// </summary>
        private int nOOSA = 0;
        /// <summary>
        /// Set when a parsed header is ready to insert; the next header line or the end of file
        /// triggers Load_Data only while it is true.
        /// </summary>
        public bool m_bLoadData = false;
        /// <summary>
        /// Set when the current header's WELL_ID was already seen in this run; while true,
        /// non-header lines are skipped and Load_Data returns at once.
        /// </summary>
        private bool m_bSkip = false;
        /// <summary>
        /// Whether the file uses the old layout, which moves the surface lat/lon columns one
        /// position earlier in Parse_OOSA_Well_Header.
        /// </summary>
        private bool bOldFmt = false;
        private string m_Dataset;
        private string m_strFileName;
        /// <summary>
        /// Next free REFNUM of WEH_HDR and WELL_HDR, the current maximum plus one, read again for
        /// every header line.
        /// </summary>
        private int m_nMaxRefNum_WEH;
        private int m_nMaxRefNum_WELL;
        /// <summary>
        /// Well record count reported by the parser for the chosen file; it is the progress bar
        /// maximum.
        /// </summary>
        private int m_nRecords;
        private string m_Todate;

        /// <summary>
        /// WELL_ID of the well being parsed, read from the header line and used for the repeat
        /// check and the lookup of stored rows.
        /// </summary>
        private string m_CurrAPI;
        /// <summary>
        /// Projection code taken from the header line and used by the XY to lat/lon conversion;
        /// names missing from the table map to 3.
        /// </summary>
        private int m_nCurrProj;
        /// <summary>
        /// Record type of the current line; TryParse leaves 0 for a non-numeric field, which falls
        /// into the default case and is ignored.
        /// </summary>
        private int m_iRecType;
 
        /// <summary>
        /// Static, so one cancel flag is shared by every form instance; the read loop tests it
        /// before each line.
        /// </summary>
        private static bool m_bCancel;

        /// <summary>
        /// Per-well load flags and REFNUMs handed to m_eSolriLix; scoChk_weh_xist and
        /// scoChk_well_xist tell Load_Data to delete stored rows first.
        /// </summary>
        LDW_STRUCT m_ldw;


        protected List<EG_AREACODE_STRUCT> m_lisEG_AREACODE;


        /// <summary>
        /// Message key to text table; its keys match those passed to WriteLogToFile, such as
        /// BHLatLonMissing, MultipleRec and Exception.
        /// </summary>
        private Dictionary<string, string> m_Message_Dictionary;
        
        /// <summary>
        /// Area-code table keyed by scout area, block extension and block range, built from the
        /// PIPEAREA table.
        /// </summary>
        private Dictionary<EG_AREACODE_KEY, string> m_AREACODE_LookUp;

        /// <summary>
        /// WELL_IDs already met in this run, recreated at the start of each load so a repeated well
        /// can be detected.
        /// </summary>
        protected List<string> m_APIsInProgress;

        /// <summary>
        /// Projection name to code table filled by SetupProjectionLookup; GetProjectionCode needs
        /// it to be built first.
        /// </summary>
        private Dictionary<string, int> m_Projection_Lookup;



        /// <summary>
        /// Startup order: logs first so later steps can write to them, then credentials (prompting
        /// when none are stored), then the conversion library and the per-well lists, and last
        /// Startup, which needs the credentials to open the database manager.
        /// </summary>
        private void SolriLixForm_Load(object sender, EventArgs e)
        {
            string LogFileName = "OOSA";
            Setup_DbLoaderLog(LogFileName);
            m_eSolriLix.Setup_DbLoaderLog(LogFileName);



            // GetLoginParameter fills the three credential fields by reference; false means
            // nothing usable was stored, so the login dialog is shown instead.
            bool bvalue = m_Utility.GetLoginParameter(true, ref m_strUID, ref m_strPW, ref m_strServer);
            if (!bvalue)
            {
                buLogin_Click(sender, e);
            }

            if (m_EgLibWell == null)
            {
                m_EgLibWell = new UnixLib();
            }
            // Called with true here; Startup calls Initialize(false) on the same object right
            // afterwards.
            m_EgLibWell.Initialize(true);
            m_eSolriLix.SetLogin(m_strUID, m_strPW, m_strServer);
            tb_Database.Text = m_strServer;

            // Creates the per-well lists before anything can append to them.
            INITIALIZE();

            Startup();

        }

        /// <summary>
        /// Raises the cancel flag and keeps pumping window messages until the worker ends. The
        /// pumping matters because the worker's UI updates block in Invoke until the UI thread runs
        /// them; a plain blocking wait here could leave both threads waiting on each other.
        /// </summary>
        private void SolriLixForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bCancel = true;
            // Gives the read loop a moment to see m_bCancel before the wait loop starts.
            Thread.Sleep(1000);

            if (thOOSA != null)
            {
                while (thOOSA.IsAlive)
                {
                    Application.DoEvents();
                }
                thOOSA.Abort();
            }

        }

        /// <summary>
        /// Replaces the credentials only when the dialog returns OK: stores them, reopens the
        /// database manager, refreshes the dataset list and passes the login to the parser. On
        /// Cancel nothing changes.
        /// </summary>
        private void buLogin_Click(object sender, EventArgs e)
        {
            FormLogIn frmLogin = new FormLogIn();
            DialogResult ret = frmLogin.ShowDialog();
            if (ret == DialogResult.OK)
            {
                m_strUID = frmLogin.StrUID;
                m_strPW = frmLogin.StrPW;
                m_strServer = frmLogin.StrServer;

                // Saved so GetLoginParameter can return them on the next start and skip the
                // dialog.
                m_Utility.SetLoginParameter(true, m_strUID, m_strPW, m_strServer);

                // The previous manager is closed before a new one replaces it.
                if (m_dbOracle != null)
                {
                    m_dbOracle.Close();
                }

                m_dbOracle = new DBMgrOracle(m_strUID, m_strPW, m_strServer);
                PopulateDS();
                m_eSolriLix.SetLogin(m_strUID, m_strPW, m_strServer);
                tb_Database.Text = m_strServer;

            }

        }


        /// <summary>
        /// Prepares and starts a run from the UI thread: new logs, zeroed totals, locked inputs,
        /// cleared cancel flag, then the worker thread. The Stop button becomes usable only after
        /// the worker calls SetControl(false).
        /// </summary>
        private void button_Load_Click(object sender, EventArgs e)
        {

            // Setup Log Directories
            m_cEgLog.UserPath = tbLogFolder.Text;
            string LogFileName = "OOSA";
            Setup_DbLoaderLog(LogFileName);
            m_eSolriLix.Setup_DbLoaderLog(LogFileName);

            // Load OOSA structure
            m_LoadResult.nComplete = m_LoadResult.nActive = m_LoadResult.nNew = m_LoadResult.nSuspend = 0;
            // Totals are zeroed before the thread starts so the display shows this run only.
            tb_TotalComplete.Text = m_LoadResult.nComplete.ToString();
            tb_TotalActive.Text = m_LoadResult.nActive.ToString();
            tb_TotalNew.Text = m_LoadResult.nNew.ToString();
            tb_TotalSuspend.Text = m_LoadResult.nSuspend.ToString();

            // Start load
            del_SetProgress = new ObjectDelegate(SetProgress);

            del_SetStop = new ObjectDelegate(SetStop);
            del_SetControl = new ObjectDelegate(SetControl);
            del_SetStatus = new ObjectDelegate(SetStatus);
            // Called directly on the UI thread, so InvokeRequired is false: progress 0 performs
            // one step and shows "0", SetStop enables Load and disables Stop, and SetControl(true)
            // enables every input; the lines that follow then disable the inputs again.
            del_SetProgress(0);
            del_SetStop(0);
            del_SetControl(true);
            m_cEgLog.LogMsg("button_Load_Click-" + m_strFileName, 1);
            // Cleared before the thread starts, since a true left by an earlier Stop would end the
            // new read loop at its first line.
            m_bCancel = false;
            m_bApendData = true;
            button_Load.Enabled = false;
            buttonCreateDS.Enabled = false;
            buLogin.Enabled = false;
            buttonFileBrowser.Enabled = false;
            tbLogFolder.Enabled = false;
            comboBoxDS.Enabled = false;
            richTextFileBrowser.Enabled = false;
            // LoadSolriLix runs on this thread and touches the UI only through the marshalling
            // Set* methods.
            thOOSA = new Thread(this.LoadSolriLix);
            thOOSA.Start();
        }

        /// <summary>
        /// Thread entry that casts its argument to ObjectDelegate and calls it with "OOSA".
        /// </summary>
        private void WorkThread(object obj)
        {
            ObjectDelegate del_Load = (ObjectDelegate)obj;
            del_Load("OOSA");
        }


        /// <summary>
        /// Refills comboBoxDS with the datasets matching the first prefix for the load type and
        /// rebuilds the reversed prefix list used for WEH deletions. Returns true only when the
        /// connection succeeds and at least one dataset is found; Load and Stop stay disabled until
        /// a file is picked.
        /// </summary>
        public bool PopulateDS()
        {
            button_Load.Enabled = false;
            bu_Stop.Enabled = false;
            int nNumDS = 0;

            m_listPrefix = m_eSolriLix.GetDSPrefix(m_eLoadType);
            string szPrefix = null;
            bool bValue = false;
            // A null or empty prefix list leaves szPrefix null, and that null is passed on to
            // GetDatasets.
            if (m_listPrefix != null)
            {
                nNumDS = m_listPrefix.Count;
                if (nNumDS > 0)
                {
                    szPrefix = m_listPrefix[0];
                }
            }
            comboBoxDS.Items.Clear();

            if (m_strListDS != null)
            {
                if (m_strListDS.Count > 0)
                {
                    m_strListDS.Clear();
                }
            }

            // Without a connection the combo box stays empty and the method returns false.
            if (m_dbOracle.MakeOracleConnection())
            {
                m_strListDS = m_dbOracle.GetDatasets(szPrefix);
                nNumDS = m_strListDS.Count;
                if (nNumDS > 0)
                {
                    for (int i = 0; i < nNumDS; i++)
                    {
                        comboBoxDS.Items.Add(m_strListDS[i]);
                    }
                    bValue = true;
                }
            }

            // Reversed copy: Load_Data deletes WEH rows walking the prefixes from last to first.
            m_listPrefix_Reverse = new List<string>();
            m_listPrefix_Reverse.AddRange(m_listPrefix);
            m_listPrefix_Reverse.Reverse();
            return bValue;
        }

        /// <summary>
        /// Creates or recreates the dataset named in the combo box after a Yes/No question that
        /// quotes the button text (Create DS or Recreate DS). Tables of every prefix are dropped
        /// first, then the dataset is created and the result becomes m_bFreshTable. Returns early
        /// without a connection, without prefixes or on No.
        /// </summary>
        private void buttonCreateDS_Click(object sender, EventArgs e)
        {
            bool bConnected = m_dbOracle.MakeOracleConnection();
            if (!bConnected)
            {
                return;
            }

            string strDS = comboBoxDS.Text;

            List<string> lisPrefix = m_eSolriLix.GetDSPrefix(m_eLoadType);
            int nDSPrefix = lisPrefix.Count;

            string szTemp = buttonCreateDS.Text;
            if (nDSPrefix < 1)
            {
                return;
            }
            string szMessage = "Are you sure that you want to " + szTemp + " dataset " + strDS.ToUpper();

            DialogResult dialogResult = MessageBox.Show(szMessage, "Create Dataset", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
            {
                return;
            }


            //if dataset is already exist then drop tables
            m_dbOracle.DropOOSADataset(strDS, lisPrefix);

            // create new dataset
            bool bData = m_dbOracle.Create_OOSA_Dataset(strDS);

            // The typed name becomes the target dataset even when it was not picked from the list.
            m_Dataset = strDS;
            m_bFreshTable = bData;
            this.m_ldw.fresh_load = this.m_bFreshTable;
        }

        /// <summary>
        /// Labels the create button by whether the uppercased text is in the dataset list; for
        /// example typing abc when ABC is listed shows Recreate DS. Nothing happens while the list
        /// has not been loaded.
        /// </summary>
        private void comboBoxDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strDS = comboBoxDS.Text;

            if (m_strListDS != null)
            {
                if (m_strListDS.Contains(strDS.ToUpper()))
                {
                    buttonCreateDS.Text = "Recreate DS";
                    m_bDSExisted = true;
                }
                else
                {
                    buttonCreateDS.Text = "Create DS";
                }
                buttonCreateDS.Enabled = true;
                // Clears the text selection and moves focus to the create button.
                comboBoxDS.Select(0, 0);
                buttonCreateDS.Focus();
                m_Dataset = comboBoxDS.Text;
            }
        }

        /// <summary>
        /// Lets the user pick the input file, asks the parser for its well record count and sets
        /// the progress range to 1 through that count. Load is enabled only when a file was picked;
        /// a cancelled dialog leaves it disabled.
        /// </summary>
        private void buttonFileBrowser_Click(object sender, EventArgs e)
        {
            string startPath = null;
            // Reads a working-directory value from the local machine registry when both the key
            // and the value exist.
            RegistryKey regK = Registry.LocalMachine;
            regK = regK.OpenSubKey("SOFTWARE\\NORTHWIND SOFTWARE\\INTELLEX");
            if (regK != null)
            {
                if (regK.GetValue("WORK_DIR") != null)
                {
                    startPath = regK.GetValue("WORK_DIR").ToString();
                }
                regK.Close();
            }
            
            m_bFileReady = false;
            OpenFileDialog openDlg = new OpenFileDialog();
            // OOSA and EG loads accept any file; other load types show a .SHP filter.
            if (m_eLoadType == LoadType.OOSA || m_eLoadType == LoadType.EG)
            {
                openDlg.Title = "Text Files";
                openDlg.Filter = "All files (*.*)|*.*";
            }
            else
            {
                openDlg.Title = "Shape Files";
                openDlg.Filter = "All files (*.SHP)|*.SHP";
            }
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = openDlg.FileName;
                richTextFileBrowser.Clear();
                // Clear followed by SelectedText leaves the path as the box's only content.
                richTextFileBrowser.SelectedText = fileName;
                m_strFileName = fileName;
                m_bFileReady = true;

                m_eSolriLix.Filename = m_strFileName;
                // A new file resets the processed count shown beside the total.
                nOOSA = 0;
                m_nRecords = m_eSolriLix.Get_NumberWellRecords();
                tbRecords.Text = m_nRecords.ToString();
                tbRecordDone.Text = nOOSA.ToString();
                tbRecords.Update();

                //  setup progress bar range
                progressBar1.Maximum = m_nRecords;
                // Range 1 to m_nRecords with step 1, so every header processed moves the bar by
                // one.
                progressBar1.Minimum = 1;
                progressBar1.Value = 1;
                progressBar1.Step = 1;

            }
            button_Load.Enabled = m_bFileReady;
            bu_Stop.Enabled = false;
        }

        /// <summary>
        /// Refreshes the four ACTIVITY totals on the UI thread. Any argument whose text contains
        /// the digit 0 shows zeros instead of the counts, so "0" resets the display and "1" shows
        /// m_LoadResult.
        /// </summary>
        public void SetStatus(object obj)
        {
            // From the worker, the method re-runs itself on the UI thread through Invoke and waits
            // until it has finished.
            if (InvokeRequired)
            {
                ObjectDelegate del = new ObjectDelegate(SetStatus);
                Invoke(del, new object[] { obj }); // This line is equal to del(obj)
            }

            else
            {
                if (obj.ToString().Contains("0"))
                {
                    tb_TotalComplete.Text = "0";
                    tb_TotalActive.Text = "0";
                    tb_TotalNew.Text = "0";
                    tb_TotalSuspend.Text = "0";
                }
                else
                {
                    tb_TotalComplete.Text = m_LoadResult.nComplete.ToString();
                    tb_TotalActive.Text = m_LoadResult.nActive.ToString();
                    tb_TotalNew.Text = m_LoadResult.nNew.ToString();
                    tb_TotalSuspend.Text = m_LoadResult.nSuspend.ToString();
                }
            }
        }

        /// <summary>
        /// Enables every input control when the argument's text contains TRUE in any letter case,
        /// otherwise disables them; Stop always takes the opposite state, so it is usable only
        /// while the inputs are locked.
        /// </summary>
        public void SetControl(object obj)
        {
            bool bState = false;
            string szState = obj.ToString();
            // Accepts both the bool true, whose text is True, and the string "true".
            if (szState.ToUpper().Contains("TRUE"))
            {
                bState = true;
            }
 
            if (this.InvokeRequired)
            {
                ObjectDelegate del = new ObjectDelegate(SetControl);
                Invoke(del, new object[] { obj }); // This line is equal to del(obj)
            }
            else
            {
                button_Load.Enabled = bState;
                buttonCreateDS.Enabled = bState;
                buLogin.Enabled = bState;
                buttonFileBrowser.Enabled = bState;
                tbLogFolder.Enabled = bState;
                comboBoxDS.Enabled = bState;
                richTextFileBrowser.Enabled = bState;
                buLogFolder.Enabled = bState;
                bu_Stop.Enabled = !bState;
            }
        }

        /// <summary>
        /// A string containing EG resets the bar to its start value 1 with range up to m_nRecords;
        /// any other value advances the bar one step and shows its text as the processed count.
        /// LoadSolriLix sends "EG" once at start and the header count after each header line.
        /// </summary>
        public void SetProgress(object obj)
        {


            if (this.InvokeRequired)
            {
                ObjectDelegate del = new ObjectDelegate(SetProgress);
                Invoke(del, new object[] { obj }); // This line is equal to del(obj)
            }
            else
            {
                string szBuffer = obj.ToString();
                bool bInit = false;
                if (szBuffer.ToUpper().Contains("EG"))
                {
                    bInit = true;
                }
                if (bInit)
                {
                    //  setup progress bar range
                    progressBar1.Maximum = m_nRecords;
                    progressBar1.Minimum = 1;
                    progressBar1.Value = 1;
                    progressBar1.Step = 1;
                    return;
                }
                progressBar1.PerformStep();
                tbRecordDone.Text = szBuffer;
                tbRecordDone.Update();
                progressBar1.Update();
            }
        }

        /// <summary>
        /// Re-enables Load and disables Stop, marshalling to the UI thread when needed.
        /// </summary>
        public void SetStop(object obj)
        {
            if (this.InvokeRequired)
            {
                ObjectDelegate del = new ObjectDelegate(SetStop);
                Invoke(del, new object[] { obj });
            }
            else
            {
                bu_Stop.Enabled = false;
                button_Load.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the current well. Returns at once for a repeated well or when no header was
        /// parsed. When the header lookup found the WELL_ID already stored, the old WEH and WELL
        /// rows are deleted first; then the tables are filled in a fixed order, the ACTIVITY tally
        /// is updated and the totals refreshed.
        /// </summary>
        public void Load_Data()
        {
            if (m_bSkip)
            {
                return;
            }
            if (!m_bLoadData)
            {
                return;
            }

            // Banner with the header count right-aligned to five places (42 becomes three spaces
            // then 42) followed by the WELL_ID.
            m_cEgLog.LogMsg("***********   " + nOOSA.ToString().PadLeft(5, ' ') + "     " + m_CurrAPI.ToString() + "     ***************", 0);
            
                // The REFNUM here is the stored one found by Parse_OOSA_Well_Header, so the new
                // rows replace the old ones under the same number.
                if (m_ldw.scoChk_weh_xist)
                {
                    m_dbOracle.DeleteExistingRecord(this.m_listPrefix_Reverse, this.m_Dataset, "WEH", this.m_weh_hdr.REFNUM);
                }
                if (m_ldw.scoChk_well_xist)
                {
                    m_dbOracle.DeleteExistingRecord(this.m_listPrefix, this.m_Dataset, "WELL", this.m_well_hdr.REFNUM); 
                }
                // Each load catches and logs its own errors, so a failing table does not stop the
                // ones after it.
                this.Load_WELL_HDR();
                this.Load_WEH_HDR();
                this.Load_WELL_OFFSHORE();
                this.Load_WELL_LOC();
                this.Load_WEH_MAINT();
                this.Load_WEH_DRLG();
                this.Load_WEH_COMP_INFO();
                this.Load_WEH_CASE_INFO();
                this.Load_WEH_SPBHLOC();
                this.Load_WEH_ABHLOC();
                this.Load_WEH_CASCOMP_INFO();

                // An ACTIVITY letter other than C, A, N or S is still loaded but not counted.
                if (m_well_hdr.ACTIVITY == 'C')
                {
                    m_LoadResult.nComplete++;
                }
                else if (m_well_hdr.ACTIVITY == 'A')
                {
                    m_LoadResult.nActive++;
                }
                else if (m_well_hdr.ACTIVITY == 'N')
                {
                    m_LoadResult.nNew++;
                }
                else if (m_well_hdr.ACTIVITY == 'S')
                {
                    m_LoadResult.nSuspend++;
                }

                // "1" contains no 0, so SetStatus shows the updated counts.
                this.SetStatus("1");
        }

        /// <summary>
        /// Inserts the single WEH_MAINT row: dates through AddField code 5 (to_date from yyyymmdd,
        /// or NULL), the prospect code through code 1 and the name through code 4. On error the
        /// note, exception and statement are logged and a message box is shown.
        /// </summary>
        public void Load_WEH_MAINT()
        {
            string szTableName = this.m_Dataset + "_WEH_MAINT ";
            string szInsert = "insert into " + szTableName + "(";
            try
            {
                szInsert += "REFNUM, REACTIV_DATE, MAINT_DATE, PROSPECT_CODE, PROSPECT_NAME)";
                szInsert += " values(";
                szInsert += m_weh_maint.REFNUM + ",";
                szInsert += AddField(m_weh_maint.REACTIV_DATE, 5) + ",";
                szInsert += AddField(m_weh_maint.MAINT_DATE, 5) + ",";
                szInsert += AddField(m_weh_maint.PROSPECT_CODE, 1) + ",";
                szInsert += AddField(m_weh_maint.PROSPECT_NAME, 4);
                szInsert += ")";

                m_dbOracle.InsertRecordToTable(szInsert);
            }
            catch (Exception ex)
            {
                m_cEgLog.LogMsg("SQL Error in Load_WEH_MAINT", 0);
                m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                m_cEgLogSQL.LogMsg(szInsert, 0);

                MessageBox.Show(ex.ToString());
            }

        }
        /// <summary>
        /// Inserts the WELL_LOC row after choosing the bottom point. The last valid ABHLOC pair is
        /// tried first, then the last valid SPBHLOC pair; a pair of exactly 0,0 counts as missing.
        /// A found pair is used only if IsLatLon accepts both values; otherwise the bottom point
        /// stays equal to the surface point.
        /// </summary>
        public void Load_WELL_LOC()
        {
            bool bState = false;

            string szInsert = "insert into " + this.m_Dataset + "_WELL_LOC (";
            try
            {
                // Starts from the surface point, so every path that rejects a candidate still
                // writes the surface position as bottom.
                m_well_loc.BOTT_LAT27 = m_well_loc.SURF_LAT27;
                m_well_loc.BOTT_LONG27 = m_well_loc.SURF_LONG27;
                int nsize = m_lis_LatLon_abhloc.Count;
                LAT_LON_STRUCT eNew = new LAT_LON_STRUCT();
                if (nsize > 0)
                {
                    eNew = m_eSolriLix.GetLatLonFromPBHLoc(m_lis_LatLon_abhloc);
                    bState = true;
                    if (eNew.LAT == 0 && eNew.LON == 0)
                    {
                        bState = false;
                    }
                }
                // Reached only when no usable actual bottom location was found.
                if (!bState)
                {
                    nsize = this.m_lis_LatLon_spbhloc.Count;
                    if (nsize > 0)
                    {
                        eNew = m_eSolriLix.GetLatLonFromPBHLoc(m_lis_LatLon_spbhloc);
                        bState = true;
                        if (eNew.LAT == 0 && eNew.LON == 0)
                        {
                            bState = false;
                        }
                    }
                }
                if (bState)
                {
                    // Example: LAT 95.0 fails the -90 to 90 check, so the surface values set above
                    // are kept and no BHLatLonMissing entry is written.
                    if (IsLatLon(1, eNew.LAT) && IsLatLon(2, eNew.LON))
                    {
                        m_well_loc.BOTT_LAT27 = eNew.LAT;
                        m_well_loc.BOTT_LONG27 = eNew.LON;    
                    }
                }
                else
                {
                    // Neither list gave a usable pair, which is logged under BHLatLonMissing.
                    m_well_loc.BOTT_LAT27 = m_well_loc.SURF_LAT27;
                    m_well_loc.BOTT_LONG27 = m_well_loc.SURF_LONG27;
                    this.WriteLogToFile("BHLatLonMissing", 10, "Load_WELL_LOC", 1, 0);
                }


                szInsert += "REFNUM, PRIORITY, LOCATION_TYPE, SOURCE, SURF_LAT, SURF_LONG, BOTT_LAT, BOTT_LONG)";
                szInsert += " values(";
                szInsert += m_well_loc.REFNUM + ",";
                szInsert += m_well_loc.PRIORITY + ",";
                // LOCATION_TYPE and SOURCE are quoted directly, without the NULL marker check of
                // AddField.
                szInsert += "'" + m_well_loc.LOCATION_TYPE + "',";
                szInsert += "'" + m_well_loc.SOURCE + "',";
                szInsert += AddField(m_well_loc.SURF_LAT27, 2) + ",";
                szInsert += AddField(m_well_loc.SURF_LONG27, 2) + ",";
                szInsert += AddField(m_well_loc.BOTT_LAT27, 2) + ",";
                szInsert += AddField(m_well_loc.BOTT_LONG27, 2)

                 + ")";
                m_dbOracle.InsertRecordToTable(szInsert);

            }
            catch (Exception ex)
            {
                m_cEgLog.LogMsg("SQL Error in Load_WELL_LOC", 0);
                m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                m_cEgLogSQL.LogMsg(szInsert, 0);

                MessageBox.Show(ex.ToString());
            }

        }
        /// <summary>
        /// Inserts WEH_CASCOMP rows for casing and completion remarks, splitting a remark longer
        /// than 126 characters over several rows with consecutive REC_SEQ values. Returns at once
        /// on an empty list; one try wraps the loop, so an error stops the remaining rows of this
        /// well.
        /// </summary>
        public void Load_WEH_CASCOMP_INFO()
        {
            int nSize = this.m_weh_cascomp.Count;
            if (nSize < 1)
            {
                return;
            }

            string strTableName = this.m_Dataset + "_WEH_CASCOMP";
            string szInsert = null;

            int iRec_Seq = 0;
            try
            {
                // Reads the highest stored REC_SEQ for this REFNUM; each item below sets iRec_Seq
                // from its own REC_SEQ before using it.
                m_dbOracle.GetIntItem("MAX(REC_SEQ) ",
                    this.m_Dataset + "_WEH_CASCOMP", " where REFNUM=" + this.m_weh_hdr.REFNUM, ref iRec_Seq);


                for (int i = 0; i < nSize; i++)
                {
                    int nNumberRemark = 1;
                    string szTemp = m_weh_cascomp[i].REMARK;
                    int nSizeTemp = szTemp.Length;
                    if (lisRemark.Count > 0)
                    {
                        lisRemark.Clear();
                    }
                    // Example: a 300-character remark gives 300 / 126 + 1 = 3 rows, the first at
                    // the item's REC_SEQ and the others at REC_SEQ + 1 and + 2; lisRemark must
                    // hold that many pieces.
                    if (nSizeTemp > 126)
                    {
                        nNumberRemark = nSizeTemp / 126 + 1;
                        m_Utility.SplitRemarks(m_weh_cascomp[i].REMARK, 126, out lisRemark);
                        szTemp = lisRemark[0];
                    }

                    iRec_Seq = m_weh_cascomp[i].REC_SEQ;
                    // No column list, so values follow the table's column order: REFNUM, REC_SEQ,
                    // DATA_TYPE, remark.
                    szInsert = "insert into " + strTableName + " values(";
                    szInsert += m_weh_cascomp[i].REFNUM + ",";
                    szInsert += m_weh_cascomp[i].REC_SEQ + ",";
                    szInsert += "'" + m_weh_cascomp[i].DATA_TYPE + "',";
                    szInsert += AddField(szTemp, 4);
                    szInsert += ")";
                    m_dbOracle.InsertRecordToTable(szInsert);

                    // Continuation rows repeat REFNUM and DATA_TYPE and carry the next remark
                    // piece.
                    if (nNumberRemark > 1)
                    {
                        for (int j = 1; j < nNumberRemark; j++)
                        {
                            iRec_Seq++;
                            szTemp = lisRemark[j];
                            szInsert = "insert into " + strTableName + " values(";
                            szInsert += m_weh_cascomp[i].REFNUM + ",";
                            szInsert += iRec_Seq + ",";
                            szInsert += "'" + m_weh_cascomp[i].DATA_TYPE + "',";
                            szInsert += AddField(szTemp, 4);
                            szInsert += ")";
                            m_dbOracle.InsertRecordToTable(szInsert);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                m_cEgLog.LogMsg("SQL Error in Load_WEH_CASCOMP_INFO", 0);
                m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                m_cEgLogSQL.LogMsg(szInsert, 0);

                MessageBox.Show(ex.ToString());

            }
        }

        /// <summary>
        /// Inserts one WEH_COMP_INFO row per completion. COMP_DATE is written as NULL when its text
        /// contains NULL and otherwise converted from yyyymmdd; numeric fields use the float marker
        /// of AddField code 2. One try wraps the loop, so an error skips the remaining completions.
        /// </summary>
        public void Load_WEH_COMP_INFO()
        {
            int nSize = this.m_weh_comp.Count;
            if (nSize < 1)
            {
                return;
            }

            string szInsert = null;
            try
            {
                for (int i = 0; i < nSize; i++)
                {
                    szInsert = "insert into " + this.m_Dataset + "_WEH_COMP_INFO ";
                    szInsert += "(REFNUM,STATUS,COMP_DATE,COMP_NAME,SAND_NAME,TOP_OF_PERF, BASE_OF_PERF, INITIAL_PROD_GAS,";
                    szInsert += " INITIAL_PROD_OIL, INITIAL_PROD_COND, INITIAL_PROD_SEDIMENT,";
                    szInsert += " INITIAL_PROD_WATER, FLOWING_TUBING_PRESSURE, SHUT_IN_TUBING_PRESSURE,  CASING_PRESSURE,";
                    szInsert += " GAS_OIL_RATIO,  GAS_CONDENSATE_RATIO, GRAVITY, CHOKE_SIZE";
                    szInsert += ") ";

                    szInsert += "values(";
                    szInsert += m_weh_comp[i].REFNUM + ",";

                    szInsert += "'" + m_weh_comp[i].STATUS + "',";

                    if (m_weh_comp[i].COMP_DATE.Contains("NULL"))
                    {
                        szInsert += "NULL,";
                    }
                    else
                    {
                        szInsert += "to_date('" + m_weh_comp[i].COMP_DATE + "', 'yyyymmdd'),";
                    }

                    szInsert += AddField(m_weh_comp[i].COMP_NAME, 4) + ",";
                    szInsert += AddField(m_weh_comp[i].SAND_NAME, 4) + ",";
                    szInsert += AddField(m_weh_comp[i].TOP_OF_PERF, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].BASE_OF_PERF, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].INITIAL_PROD_GAS, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].INITIAL_PROD_OIL, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].INITIAL_PROD_COND, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].INITIAL_PROD_SEDIMENT, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].INITIAL_PROD_WATER, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].FLOWING_TUBING_PRESSURE, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].SHUT_IN_TUBING_PRESSURE, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].CASING_PRESSURE, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].GAS_OIL_RATIO, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].GAS_CONDENSATE_RATIO, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].GRAVITY, 2) + ",";
                    szInsert += AddField(m_weh_comp[i].CHOKE_SIZE, 2);
                    szInsert += ")";
                    m_dbOracle.InsertRecordToTable(szInsert);
                }
            }
            catch (Exception ex)
            {
                m_cEgLog.LogMsg("SQL Error in Load_WEH_COMP_INFO", 0);
                m_cEgLogSQL.LogMsg(ex.ToString(),0);
                m_cEgLogSQL.LogMsg(szInsert, 0);

                MessageBox.Show(ex.ToString());

            }
        }

        /// <summary>
        /// Inserts one WEH_CASE_INFO row per casing record, each in its own try, so a failing row
        /// is logged and the rest still load. SIZE_AT_BASE uses the double marker (code 3), depths
        /// and sacks the integer marker (code 1).
        /// </summary>
        public void Load_WEH_CASE_INFO()
        {
            int nSize = this.m_weh_case.Count;
            if (nSize < 1)
            {
                return;
            }

            for (int i = 0; i < nSize; i++)
            {
                string szInsert = "insert into " + this.m_Dataset + "_WEH_CASE_INFO ";
                try
                {
                    szInsert += "(REFNUM, CASING_TYPE, SIZE_AT_BASE, DEPTH_AT_TOP,";
                    szInsert += " DEPTH_AT_BASE, PENETRATION_DEPTH, SACKS";
                    szInsert += ") ";

                    szInsert += "values(";
                    szInsert += this.m_weh_case[i].REFNUM + ",";

                    szInsert += AddField(this.m_weh_case[i].CASING_TYPE, 4) + ",";
                    szInsert += AddField(this.m_weh_case[i].SIZE_AT_BASE, 3) + ",";
                    szInsert += AddField(this.m_weh_case[i].DEPTH_AT_TOP, 1) + ",";
                    szInsert += AddField(this.m_weh_case[i].DEPTH_AT_BASE, 1) + ",";
                    szInsert += AddField(this.m_weh_case[i].PENETRATION_DEPTH, 1) + ",";
                    szInsert += AddField(this.m_weh_case[i].SACKS, 1);
                    szInsert += ") ";

                    m_dbOracle.InsertRecordToTable(szInsert);

                }
                catch (Exception ex)
                {
                    m_cEgLog.LogMsg("SQL Error in Load_WEH_CASE_INFO", 0);
                    m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                    m_cEgLogSQL.LogMsg(szInsert, 0);

                    MessageBox.Show(ex.ToString());

                }
            }

        }


        /// <summary>
        /// Normalises and inserts the WELL_OFFSHORE row. Units are forced to F, a blank datum
        /// becomes KB, and one-letter directions expand: N to FNL, S to FSL, E to FEL, W to FWL;
        /// other texts pass through uppercased and the literal NULL stays NULL. Bottom fields come
        /// from the last SPBHLOC or ABHLOC line of this well.
        /// </summary>
        public void Load_WELL_OFFSHORE()
        {
            string strTableName = this.m_Dataset + "_WELL_OFFSHORE ";

            string szInsert = "insert into " + strTableName + "(";
            try
            {
                m_well_offshore.ELEVATION_UNIT = "F";
                m_well_offshore.DEPTH_UNIT = "F";
                // Example: " kb " becomes KB after uppercasing and trimming; an empty datum
                // becomes KB through the check below.
                m_well_offshore.ELEVATION_DATUM = m_well_offshore.ELEVATION_DATUM.ToUpper();
                m_well_offshore.ELEVATION_DATUM = m_well_offshore.ELEVATION_DATUM.Trim();
                int nSize = m_well_offshore.ELEVATION_DATUM.Length;
                if (nSize < 1)
                {
                    m_well_offshore.ELEVATION_DATUM = "KB";
                }


                szInsert += "REFNUM, SURF_AREA, SURF_BLOCK, SURF_BEXT, SURF_NS_OFFSET, SURF_NS_TEXT, SURF_EW_OFFSET, SURF_EW_TEXT,";
                szInsert += "BOTT_AREA, BOTT_BLOCK, BOTT_BEXT, BOTT_NS_OFFSET, BOTT_NS_TEXT, BOTT_EW_OFFSET, BOTT_EW_TEXT,";
                szInsert += "LEASE_NUMBER, LEASE_TYPE, WATER_DEPTH, DRILLING_ELEVATION,";
                szInsert += "ELEVATION_DATUM, DEPTH_UNIT, ELEVATION_UNIT)";
                szInsert += " values(";
                szInsert += m_well_offshore.REFNUM + ",";
                string strTemp = m_well_offshore.SURF_BEXT.Trim();
                strTemp = strTemp.Replace('S', ' ');
                strTemp = strTemp.Replace('L', ' ');
                strTemp = strTemp.Trim();

                string szTemp = "NULL";
                // Compared before uppercasing, so only the exact text NULL is treated as missing.
                if (m_well_offshore.SURF_NS_TEXT != "NULL")
                {
                    szTemp = m_well_offshore.SURF_NS_TEXT.ToUpper();
                    if (szTemp == "N")
                    {
                        szTemp = "FNL";
                    }
                    if (szTemp == "S")
                    {
                        szTemp = "FSL";
                    }
                }
                string sTemp = "NULL";
                if (m_well_offshore.SURF_EW_TEXT != "NULL")
                {
                    sTemp = m_well_offshore.SURF_EW_TEXT.ToUpper();
                    if (sTemp == "E")
                    {
                        sTemp = "FEL";
                    }
                    if (sTemp == "W")
                    {
                        sTemp = "FWL";
                    }
                }

                // Surface area, extension and direction texts use the string marker, block and
                // offsets the integer marker.
                szInsert += AddField(m_well_offshore.SURF_AREA, 4) + ",";
                szInsert += AddField(m_well_offshore.SURF_BLOCK, 1) + ",";
                szInsert += AddField(m_well_offshore.SURF_BEXT, 4) + ",";
                szInsert += AddField(m_well_offshore.SURF_NS_OFFSET, 1) + ",";
                szInsert += AddField(szTemp, 4) + ",";
                szInsert += AddField(m_well_offshore.SURF_EW_OFFSET, 1) + ",";
                szInsert += AddField(sTemp, 4) + ",";

                szTemp = "NULL";
                if (m_well_offshore.BOTT_NS_TEXT != "NULL")
                {
                    szTemp = m_well_offshore.BOTT_NS_TEXT.ToUpper();
                    if (szTemp == "N")
                    {
                        szTemp = "FNL";
                    }
                    if (szTemp == "S")
                    {
                        szTemp = "FSL";
                    }
                }
                sTemp = "NULL";
                if (m_well_offshore.BOTT_EW_TEXT != "NULL")
                {
                    sTemp = m_well_offshore.BOTT_EW_TEXT.ToUpper();
                    if (sTemp == "E")
                    {
                        sTemp = "FEL";
                    }
                    if (sTemp == "W")
                    {
                        sTemp = "FWL";
                    }
                }
                strTemp = m_well_offshore.BOTT_BEXT.Trim();
                strTemp = strTemp.Replace('S', ' ');
                strTemp = strTemp.Replace('L', ' ');
                strTemp = strTemp.Trim();

                // Bottom fields are written in the same pattern as the surface ones.
                szInsert += AddField(m_well_offshore.BOTT_AREA, 4) + ",";
                szInsert += AddField(m_well_offshore.BOTT_BLOCK, 1) + ",";
                szInsert += AddField(m_well_offshore.BOTT_BEXT, 4) + ",";
                szInsert += AddField(m_well_offshore.BOTT_NS_OFFSET, 1) + ",";
                szInsert += AddField(szTemp, 4) + ",";
                szInsert += AddField(m_well_offshore.BOTT_EW_OFFSET, 1) + ",";
                szInsert += AddField(sTemp, 4) + ",";

                szInsert += AddField(m_well_offshore.LEASE_NUMBER, 4) + ",";
                szInsert += AddField(m_well_offshore.LEASE_TYPE, 4) + ",";
                szInsert += AddField(m_well_offshore.WATER_DEPTH, 1) + ",";
                szInsert += AddField(m_well_offshore.DRILLING_ELEVATION, 1) + ",";

                szInsert += AddField(m_well_offshore.ELEVATION_DATUM, 4) + ",";
                szInsert += AddField(m_well_offshore.DEPTH_UNIT, 4) + ",";
                szInsert += AddField(m_well_offshore.ELEVATION_UNIT, 4);
                szInsert += ")";
                m_dbOracle.InsertRecordToTable(szInsert);
            }
            catch (Exception ex)
            {
                m_cEgLog.LogMsg("SQL Error in Load_WELL_OFFSHORE", 0);
                m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                m_cEgLogSQL.LogMsg(szInsert, 0);

                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Inserts WEH_SPBHLOC rows, including the surface row built from the header line. A remark
        /// over 120 characters is split; the first piece goes with the location fields and each
        /// further piece gets its own row with only REFNUM, REC_SEQ, LOC_TYPE and remark. Each item
        /// has its own try.
        /// </summary>
        public void Load_WEH_SPBHLOC()
        {
            int nSize = this.m_weh_spbhloc.Count;
            if (nSize < 1)
            {
                return;
            }

            for (int i = 0; i < nSize; i++)
            {
                int nNumberRemark = 1;
                string szTemp = m_weh_spbhloc[i].REMARK;
                int nSizeTemp = szTemp.Length;
                if (lisRemark.Count > 0)
                {
                    lisRemark.Clear();
                }
                if (nSizeTemp > 120)
                {
                    // Example: 250 characters give 250 / 120 + 1 = 3 rows, numbered REC_SEQ,
                    // REC_SEQ + 1 and REC_SEQ + 2.
                    nNumberRemark = nSizeTemp / 120 + 1;
                    m_Utility.SplitRemarks(m_weh_spbhloc[i].REMARK, 120, out lisRemark);
                    szTemp = lisRemark[0];
                }

                string szInsert = "insert into " + this.m_Dataset + "_WEH_SPBHLOC (";

                int nNum = m_weh_spbhloc[i].REC_SEQ;

                try
                {
                    szInsert += "REFNUM, REC_SEQ, LOC_TYPE, NS_OFFSET, NS_DIR, EW_OFFSET, EW_DIR, AREA_CODE, BLK_NUM, BLK_EXT, REMARK) ";

                    szInsert += " values(";
                    szInsert += m_weh_spbhloc[i].REFNUM + ",";
                    szInsert += nNum + ",";
                    szInsert += "'" + m_weh_spbhloc[i].LOC_TYPE + "',";

                    szInsert += AddField(m_weh_spbhloc[i].NS_OFFSET, 1) + ",";
                    szInsert += AddField(m_weh_spbhloc[i].NS_DIR, 4) + ",";
                    szInsert += AddField(m_weh_spbhloc[i].EW_OFFSET, 1) + ",";
                    szInsert += AddField(m_weh_spbhloc[i].EW_DIR, 4) + ",";
                    szInsert += AddField(m_weh_spbhloc[i].AREA_CODE, 4) + ",";
                    szInsert += AddField(m_weh_spbhloc[i].BLK_NUM, 1) + ",";
                    szInsert += AddField(m_weh_spbhloc[i].BLK_EXT, 4) + ",";
                    szInsert += AddField(szTemp, 4);

                    szInsert += ")";
                    m_dbOracle.InsertRecordToTable(szInsert);

                    if (nNumberRemark > 1)
                    {
                        for (int j = 1; j < nNumberRemark; j++)
                        {
                            nNum++;
                            szTemp = lisRemark[j];
                            szInsert = "insert into " + this.m_Dataset + "_WEH_SPBHLOC (";
                            szInsert += "REFNUM, REC_SEQ, LOC_TYPE, REMARK) ";

                            szInsert += " values(";
                            szInsert += m_weh_spbhloc[i].REFNUM + ",";
                            szInsert += nNum + ",";
                            szInsert += "'" + m_weh_spbhloc[i].LOC_TYPE + "',";
                            szInsert += AddField(szTemp, 4);
                            szInsert += ")";
                            m_dbOracle.InsertRecordToTable(szInsert);
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_cEgLog.LogMsg("SQL Error in Load_WEH_SPBHLOC", 0);
                    m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                    m_cEgLogSQL.LogMsg(szInsert, 0);

                    MessageBox.Show(ex.ToString());
                }
            }
        }

 
        /// <summary>
        /// Inserts every WEH_ABHLOC row; more than one is logged under MultipleRec with its count,
        /// such as "2 Actual WEH_ABHLOC Records", and all are still inserted. No column list, so
        /// values follow the table's column order.
        /// </summary>
        public void Load_WEH_ABHLOC()
        {
            int nSize = this.m_weh_abhloc.Count;

            if (nSize > 1)
            {
                string szInfo = nSize.ToString() + " Actual WEH_ABHLOC Records";
                WriteLogToFile("MultipleRec", 10, szInfo, 1, 0);

            }
            if (nSize < 1)
            {
                return;
            }
            string strTableName = this.m_Dataset + "_WEH_ABHLOC";

            // Each row has its own try, so a failed insert is logged and the following rows are
            // still tried.
            for (int i = 0; i < nSize; i++)
            {
                string szInsert = "insert into " + strTableName + " values(";
                try
                {
                    szInsert += this.m_weh_abhloc[i].REFNUM + ",";
                    szInsert += this.m_weh_abhloc[i].REC_SEQ + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].ABHL_MD, 1) + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].ABHL_TVD, 1) + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].NS_OFFSET, 1) + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].NS_DIR, 4) + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].EW_OFFSET, 1) + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].EW_DIR, 4) + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].REMARK, 4) + ",";
                    szInsert += AddField(this.m_weh_abhloc[i].HOLE_ID, 4);

                    szInsert += ")";
                    m_dbOracle.InsertRecordToTable(szInsert);

                    szInsert = "COMMIT";

                }
                catch (Exception ex)
                {
                    m_cEgLog.LogMsg("SQL Error in Load_WEH_ABHLOC", 0);
                    m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                    m_cEgLogSQL.LogMsg(szInsert, 0);

                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Inserts the WELL_HDR row; a zero MDEPTH or TVD is replaced by -121212 so AddField code 1
        /// writes NULL. Both depths come from the last ABHLOC line when one was parsed.
        /// </summary>
        public void Load_WELL_HDR()
        {
            string szInsert = "insert into " + this.m_Dataset + "_WELL_HDR (";
            try
            {
                szInsert += "REFNUM, WELL_ID, WELL_TYPE, WELL_NUMBER, OPERATOR_CODE, MDEPTH, TVD, DEPTH_UNIT, ";
                szInsert += "COMP_DATE, SPUD_DATE, RIGOPER, RIGNAME, FIELD_NAME, SOURCE, REVISION_DATE, ENTRY_DATE ";
                szInsert += ") values(";

                szInsert += this.m_well_hdr.REFNUM + ",";
                // Example: MDEPTH 0 becomes -121212, its text matches the integer marker and the
                // column gets NULL; the replacement also stays in m_well_hdr.
                if (m_well_hdr.MDEPTH == 0)
                {
                    m_well_hdr.MDEPTH = -121212;
                }
                if (m_well_hdr.TVD == 0)
                {
                    m_well_hdr.TVD = -121212;
                }

                szInsert += AddField(this.m_well_hdr.WELL_ID, 4) + ",";
                szInsert += AddField(this.m_well_hdr.WELL_TYPE, 4) + ",";
                szInsert += AddField(this.m_well_hdr.WELL_NUMBER, 4) + ",";
                szInsert += AddField(this.m_well_hdr.OPERATOR_CODE, 1) + ",";
                szInsert += AddField(this.m_well_hdr.MDEPTH, 1) + ",";
                szInsert += AddField(this.m_well_hdr.TVD, 1) + ",";
                szInsert += AddField(this.m_well_hdr.DEPTH_UNIT, 4) + ",";
                szInsert += AddField(this.m_well_hdr.COMP_DATE, 5) + ",";
                szInsert += AddField(this.m_well_hdr.SPUD_DATE, 5) + ",";
                szInsert += AddField(this.m_well_hdr.RIGOPER, 4) + ",";
                szInsert += AddField(this.m_well_hdr.RIGNAME, 4) + ",";
                szInsert += AddField(this.m_well_hdr.FIELD_NAME, 4) + ",";
                szInsert += AddField(this.m_well_hdr.SOURCE, 4) + ",";
                szInsert += AddField(this.m_well_hdr.REVISION_DATE, 5) + ",";
                szInsert += AddField(this.m_well_hdr.ENTRY_DATE, 5);
                szInsert += ")";
                m_dbOracle.InsertRecordToTable(szInsert);
            }
            catch (Exception ex)
            {
                m_cEgLog.LogMsg("SQL Error in Load_WELL_HDR", 0);
                m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                m_cEgLogSQL.LogMsg(szInsert, 0);

                MessageBox.Show(ex.ToString());

            }
        }

        /// <summary>
        /// Turns one value into SQL text by kind: 1 integer, 2 float, 3 double, 4 quoted string, 5
        /// yyyymmdd date through to_date. A value whose text equals the kind's marker (-121212,
        /// -1212.1212 or NULL) becomes the keyword NULL; for example code 1 with 15 gives 15 and
        /// code 4 with ABC gives 'ABC'. A code outside 1 to 5 returns null.
        /// </summary>
        private string AddField(object obj, int code)
        {
            string returnStr = null;
            string sValue, fValue, dValue, szValue;
            int iValue = -121212;
            sValue = iValue.ToString();
            // The markers are formatted with the same current culture as obj.ToString, so a marker
            // value compares equal to its own text.
            fValue = (-1212.1212f).ToString();
            dValue = (-1212.1212).ToString();
            szValue = "NULL"; 
            switch (code)
            {
                case 1:
                {
                    if (obj.ToString() == sValue)
                    {
                        returnStr = "NULL";
                    }
                    else
                    {
                        returnStr = obj.ToString();
                    }
                    break;
                }
                case 2:
                {
                    if (obj.ToString() == fValue)
                    {
                        returnStr = "NULL";
                    }
                    else
                    {
                        returnStr = obj.ToString();
                    }
                    break;
                }
                case 3:
                    {
                        if (obj.ToString() == dValue)
                        {
                            returnStr = "NULL";
                        }
                        else
                        {
                            returnStr = obj.ToString();
                        }
                        break;
                    }
                case 4:
                    {
                        if (obj.ToString() == szValue)
                        {
                            returnStr = "NULL";
                        }
                        else
                        {
                            // Text is wrapped in single quotes as is; LoadSolriLix replaces
                            // apostrophes in each line with spaces before parsing.
                            returnStr = "'" + obj.ToString() + "'";
                        }
                        break;
                    }
                case 5:
                    {
                        if (obj.ToString() == szValue)
                        {
                            returnStr = "NULL";
                        }
                        else
                        {
                            returnStr = "to_date('" + obj.ToString() + "', 'yyyymmdd')";
                        }
                        break;
                    }
            }
            return returnStr;
        }
        /// <summary>
        /// Inserts the WEH_HDR row without a column list, so the values follow the table's column
        /// order; WELL_ID is quoted directly while the other texts use the NULL marker.
        /// </summary>
        public void Load_WEH_HDR()
        {
            string szTableName = this.m_Dataset + "_WEH_HDR ";

            string szInsert = "insert into " + szTableName;
 
            try
            {
                szInsert += "values(";

                szInsert += m_weh_hdr.REFNUM + ",";
                szInsert += "'" + m_weh_hdr.WELL_ID + "',";
                szInsert += m_weh_hdr.SEQNUM + ",";
                szInsert += AddField(m_weh_hdr.WELLKEY, 4) + ",";
                szInsert += AddField(m_weh_hdr.FIELD_DESC, 4) + ",";
                szInsert += AddField(m_weh_hdr.PERMIT_NUM, 4) + ",";
                szInsert += AddField(m_weh_hdr.TD_DATE, 5) + ",";
                szInsert += AddField(m_weh_hdr.SUSP_DATE, 5) + ",";

                szInsert += AddField(m_weh_hdr.PROP_TVD, 1) + ",";
                szInsert += AddField(m_weh_hdr.ATD_OH, 1) + ",";
                szInsert += AddField(m_weh_hdr.ATD_ST1, 1) + ",";
                szInsert += AddField(m_weh_hdr.ATD_ST2, 1) + ",";
                szInsert += AddField(m_weh_hdr.ATD_ST3, 1) + ",";
                szInsert += AddField(m_weh_hdr.ATD_ST4, 1) + ",";
                szInsert += AddField(m_weh_hdr.ATD_ST5, 1) + ",";
                szInsert += AddField(m_weh_hdr.ATD_ST6, 1) + ",";
                szInsert += AddField(m_weh_hdr.PLGBK_TD, 1) + ",";
                szInsert += AddField(m_weh_hdr.PROP_MD, 1) + ",";
                szInsert += AddField(m_weh_hdr.DEEPEST_MD, 1) + ",";
                szInsert += AddField(m_weh_hdr.PRES_ATD, 1) + ",";

                szInsert += AddField(m_weh_hdr.HORIZONTAL, 4) + ",";
                szInsert += AddField(m_weh_hdr.SUBSALT, 4) + ",";
                szInsert += AddField(m_weh_hdr.EXPLORATRY, 4) + ",";
                szInsert += AddField(m_weh_hdr.PLUG, 4);

                szInsert += ")";

                m_dbOracle.InsertRecordToTable(szInsert);
            }
            catch (Exception ex)
            {
                m_cEgLog.LogMsg("SQL Error in Load_WEH_HDR", 0);
                m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                m_cEgLogSQL.LogMsg(szInsert, 0);

                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts WEH_DRLG rows numbered after the highest REC_SEQ already stored for this REFNUM.
        /// Mud weight is stored as an integer count of tenths, and remarks over 120 characters
        /// continue on extra rows that carry only REFNUM, REC_SEQ and remark. Each item has its own
        /// try.
        /// </summary>
        public void Load_WEH_DRLG()
        {
            int nSize = this.m_weh_drlg.Count;
            if (nSize < 1)
            {
                return;
            }

            string strTableName = this.m_Dataset + "_WEH_DRLG";
            int nRec_Seq = 0;
            m_dbOracle.GetIntItem("MAX(REC_SEQ) ", strTableName, " where REFNUM=" + this.m_weh_hdr.REFNUM, ref nRec_Seq);
            for (int i = 0; i < nSize; i++)
            {
                int nNumberRemark = 1;
                string szTemp = m_weh_drlg[i].REMARK;
                int nSizeTemp = szTemp.Length;
                if (lisRemark.Count > 0)
                {
                    lisRemark.Clear();
                }
                if (nSizeTemp > 120)
                {
                    nNumberRemark = nSizeTemp / 120 + 1;
                    m_Utility.SplitRemarks(m_weh_drlg[i].REMARK, 120, out lisRemark);
                    szTemp = lisRemark[0];
                }

                string szInsert = "insert into " + this.m_Dataset + "_WEH_DRLG ";
                try
                {
                    // Example: a stored maximum of 4 gives REC_SEQ 5 here; a remark split into 3
                    // pieces then uses 6 and 7, and the next drilling item starts at 8.
                    nRec_Seq++;
                    szInsert += "(REFNUM, REC_SEQ, SCOUT_DATE,ACTIVITY, PRESDEP, HOLE_IND, MUD_WT, REMARK)";

                    szInsert += " values(";
                    szInsert += m_weh_drlg[i].REFNUM + ",";
                    szInsert += nRec_Seq + ",";

                    szInsert += AddField(m_weh_drlg[i].SCOUT_DATE, 5) + ",";
                    szInsert += AddField(m_weh_drlg[i].ACTIVITY, 4) + ",";
                    szInsert += AddField(m_weh_drlg[i].PRESDEP, 1) + ",";
                    szInsert += AddField(m_weh_drlg[i].HOLE_IND, 4) + ",";

                    int sTemp = -121212;
                    // Example: MUD_WT 12.5 becomes 125; the float marker maps to the integer
                    // marker -121212, so the column gets NULL.
                    if (m_weh_drlg[i].MUD_WT != -1212.1212f)
                    {
                        float fTemp = m_weh_drlg[i].MUD_WT * 10;
                        sTemp = (int)(fTemp);
                    }

                    szInsert += AddField(sTemp, 1) + ",";
                    szInsert += AddField(szTemp, 4);
                    szInsert += ")";
                    m_dbOracle.InsertRecordToTable(szInsert);
                    
                    if (nNumberRemark > 1)
                    {
                        for (int j = 1; j < nNumberRemark; j++)
                        {
                            nRec_Seq++;
                            szInsert = "insert into " + this.m_Dataset + "_WEH_DRLG ";
                            szTemp = lisRemark[j];
                            szInsert += "(REFNUM, REC_SEQ, REMARK)";

                            szInsert += " values(";
                            szInsert += m_weh_drlg[i].REFNUM + ",";
                            szInsert += nRec_Seq + ",";
                            szInsert += AddField(szTemp, 4);
                            szInsert += ")";
                            m_dbOracle.InsertRecordToTable(szInsert);
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_cEgLog.LogMsg("SQL Error in Load_WEH_DRLG", 0);
                    m_cEgLogSQL.LogMsg(ex.ToString(), 0);
                    m_cEgLogSQL.LogMsg(szInsert, 0);

                    MessageBox.Show(ex.ToString());
                }
            }

        }

        /// <summary>
        /// Worker body. Resets per-run state, opens the file, reads the starting REFNUMs and then
        /// dispatches each line by record type. A type-1 line first flushes the previous well with
        /// Load_Data and then parses the new header; types 3 to 7 add detail rows to the current
        /// well; other types are ignored. After the loop the pending well is written, also when
        /// Stop ended the loop early, and the controls are unlocked.
        /// </summary>
        public void LoadSolriLix()
        {
            bool bSkip = false;

            INITIALIZE();
            // Locks the inputs and enables Stop; these calls run on the worker and marshal to the
            // UI thread.
            SetControl(false);
            SetStatus("0");
            SetProgress("EG");
            this.m_APIsInProgress = new List<string>();
            nOOSA = 0;
            m_bLoadData = m_bSkip = false;

            // Fixes the surface lat/lon column offsets for every header in the file.
            bOldFmt = m_eSolriLix.IsOldFormat(m_strFileName);
            m_eSolriLix.Dataset = m_Dataset;

            string szTime;
            DateTime currentTime = DateTime.Now;
            szTime = currentTime.ToString();
            m_cEgLog.LogMsg("Start Loading SolriLix  at " + szTime, 0);
            m_cEgLogSQL.LogMsg("Start Loading SolriLix  at " + szTime, 0);

            using (FileStream aFile = new FileStream(m_strFileName, FileMode.Open))
            using (TextReader txtReader = new StreamReader(aFile))
            {
                try
                {
                    m_eSolriLix.CurrTableKey = "WEH_HDR";
                    // int.Parse throws on non-numeric text; that is caught below, logged and
                    // reported.
                    m_nMaxRefNum_WEH = int.Parse(m_dbOracle.GetMaxRefnum(this.m_Dataset + "_WEH_HDR")) + 1;
                    m_nMaxRefNum_WELL = int.Parse(m_dbOracle.GetMaxRefnum(this.m_Dataset + "_WELL_HDR")) + 1;

                    m_eSolriLix.WEH_HDR_REFNUM = m_nMaxRefNum_WEH;
                    m_eSolriLix.WELL_HDR_REFNUM = m_nMaxRefNum_WELL;
                    // The dataset counts as fresh when either header table's next REFNUM is 1 or
                    // less, and then no stored WELL_ID lookups are made.
                    this.m_bFreshTable = m_nMaxRefNum_WELL <= 1;
                    this.m_bFreshTable |= m_nMaxRefNum_WEH <= 1;

                    string aLine;
                    // m_bCancel is tested before each line is read.
                    while ((aLine = txtReader.ReadLine()) != null && !m_bCancel)
                    {
                        int nSize = aLine.Length;

                        // Lines of 10 characters or fewer are ignored.
                        if (aLine.Length > 10)
                        {
                            // Apostrophes become spaces because every text value is later placed
                            // inside single-quoted SQL literals.
                            if (aLine.Contains("'"))
                            {
                                aLine = aLine.Replace("'", " ");
                            }
                            // Record type is the field at offset 6, width 2.
                            string strTemp1 = m_eSolriLix.GetSubString(aLine, nSize, 6, 2);

                            int.TryParse(strTemp1, out m_iRecType);

                            // While the current well is a repeat, only the next header line is
                            // processed.
                            if (m_iRecType != 1 && m_bSkip)
                            {
                                continue;
                            }

                            switch (m_iRecType)
                            {
                                case 1:
                                    {
                                        // The first header has nothing to flush; later headers
                                        // write the previous well before the new parse overwrites
                                        // its fields.
                                        if (nOOSA > 0)
                                        {
                                            Load_Data();
                                            m_bLoadData = false;
                                            m_bSkip = false;
                                        }
                                        nOOSA++;
                                        if (bSkip && nOOSA < 19570)
                                        {
                                            m_bSkip = true;
                                        }
                                        SetProgress(nOOSA);
                                        m_eSolriLix.CurrTableKey = "WEH_HDR";
                                        // Parse_OOSA_Well_Header reads these from the database
                                        // again, since Load_Data may just have added rows.
                                        m_eSolriLix.WEH_HDR_REFNUM = m_nMaxRefNum_WEH;
                                        m_eSolriLix.WELL_HDR_REFNUM = m_nMaxRefNum_WELL;
                                        Parse_OOSA_Well_Header(aLine);
                                        break;
                                    }
                                case 3:
                                    {
                                        // A proposed bottom line; the wrapper also copies its
                                        // location into the bottom fields of WELL_OFFSHORE.
                                        m_eSolriLix.CurrTableKey = "WEH_SPBHLOC";
                                        WEH_SPBHLOC_STRUCT eNew;
                                        Parse_OOSA_WEH_SPBHLOC(aLine, out eNew);
                                        m_weh_spbhloc.Add(eNew);

                                        break;
                                    }
                                case 4:
                                    {
                                        // An actual bottom line; the wrapper also sets the
                                        // header's MDEPTH and TVD.
                                        m_eSolriLix.CurrTableKey = "WEH_ABHLOC";
                                        WEH_ABHLOC_STRUCT eNew;
                                        Parse_OOSA_WEH_ABHLOC(aLine, out eNew);
                                        m_weh_abhloc.Add(eNew);

                                        break;
                                    }
                                case 5:
                                    {
                                        // A casing line yields a WEH_CASE_INFO row and, when its
                                        // remark parses, a WEH_CASCOMP row tagged 06 read at
                                        // offsets 83 and 79.
                                        m_eSolriLix.CurrTableKey = "WEH_CASE_INFO";
                                        WEH_CASE_INFO_STRUCT eNew;
                                        m_eSolriLix.Parse_OOSA_WEH_CASE_INFO(aLine, out eNew);
                                        m_weh_case.Add(eNew);

                                        WEH_CASCOMP_STRUCT eNew1 = new WEH_CASCOMP_STRUCT();
                                    
                                          
                                        bool bState;
                                        bState = m_eSolriLix.Parse_OOSA_WEH_CASCOMP_INFO(aLine, 83, 79, out eNew1);
                                        eNew1.DATA_TYPE = "06";
                                        if (bState)
                                        {
                                            m_weh_cascomp.Add(eNew1);
                                        }
                                        break;
                                    }
                                case 6:
                                    {
                                        m_eSolriLix.CurrTableKey = "WEH_COMP_INFO";
                                        WEH_COMP_INFO_STRUCT eNew;
                                        m_eSolriLix.Parse_OOSA_WEH_COMP_INFO(aLine, out eNew);
                                        m_weh_comp.Add(eNew);

                                        m_eSolriLix.CurrTableKey = "WEH_CASCOMP";
                                        WEH_CASCOMP_STRUCT eNew1 = new WEH_CASCOMP_STRUCT();
                                      

                                        bool bState;
                                        // Completion lines tag their WEH_CASCOMP remark 07 and
                                        // read it at offsets 193 and 189.
                                        bState = m_eSolriLix.Parse_OOSA_WEH_CASCOMP_INFO(aLine, 193, 189, out eNew1);
                                        eNew1.DATA_TYPE = "07";
                                        if (bState)
                                        {
                                            m_weh_cascomp.Add(eNew1);
                                        }
                                        break;
                                    }
                                case 7:
                                    {
                                        m_eSolriLix.CurrTableKey = "WEH_DRLG";
                                        WEH_DRLG_INFO_STRUCT eNew = new WEH_DRLG_INFO_STRUCT();

                                        m_eSolriLix.Parse_OOSA_WEH_DRLG(aLine, out eNew);
                                        m_weh_drlg.Add(eNew);
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }

                        }
                    }
                    // Closed before the final flush; the using blocks dispose the stream again
                    // when they exit.
                    txtReader.Close();
                    // The last well has no following header, so it is written here.
                    if (m_bLoadData)
                    {
                        Load_Data();
                    }

                    currentTime = DateTime.Now;
                    szTime = currentTime.ToString();
                    m_cEgLog.LogMsg("Complete Loading LoadSolriLix  at " + szTime, 0);
                    m_cEgLogSQL.LogMsg("Complete Loading LoadSolriLix  at " + szTime, 0);
                }
                catch (Exception ex)
                {
                    // An exception ends the whole run; wells already flushed stay in the tables.
                    currentTime = DateTime.Now;
                    szTime = currentTime.ToString();
                    m_cEgLog.LogMsg("Interupted Loading LoadSolriLix  at " + szTime, 0);
                    m_cEgLogSQL.LogMsg("Interupted Loading LoadSolriLix  at " + szTime, 0);
                    WriteLogToFile("Exception", 10, ex.ToString(), 1, 0);
                    MessageBox.Show(ex.ToString());
                }
            }

            // Runs after both success and failure, unlocking the inputs and disabling Stop.
            SetControl(true);
        }

        /// <summary>
        /// Builds everything that depends on credentials: the message table, a new database
        /// manager, the dataset list, the area-code and projection lookups, the conversion library
        /// and the parser's own startup. Called from form load once login parameters are known.
        /// </summary>
        private void Startup()
        {
            SetupErrorMessageDictionary();

            // create database manager for OOSA
            if (m_dbOracle != null)
            {
                m_dbOracle.Close();
            }
            // Any earlier manager is closed first so only one is held.
            m_dbOracle = new DBMgrOracle(m_strUID, m_strPW, m_strServer);

            PopulateDS();
            
            SetupEgAreaCodeLookUp();

            SetupProjLookupList();

            if (m_EgLibWell == null)
            {
                m_EgLibWell = new UnixLib();
            }
            m_EgLibWell.Initialize(false);          
   

            m_eSolriLix.Startup();

        }

        /// <summary>
        /// Connects through the native library and reads the stored login string, sized by a first
        /// call and filled by a second. The ASCII text is split on backslashes; the first three
        /// parts become user, password and server, and fewer than three parts leave the fields
        /// unchanged. Returns only the connect result.
        /// </summary>
        private bool MakeOracleConnection()
        {
            bool bMake = EGLib_ConnectDB(true);
            int[] nSize = new int[1];
            nSize[0] = 0;
            GetLoginInfoLength(0, nSize);
            byte[] bt_Buffer = new byte[nSize[0]];
            GetLoginInfo(bt_Buffer, nSize);
            string splitter = "\\";
            string UserDBInfo = System.Text.Encoding.ASCII.GetString(bt_Buffer);
            string[] strTemp = UserDBInfo.Split(splitter.ToCharArray());
            if (strTemp.Length >= 3)
            {
                m_strUID = strTemp[0];
                m_strPW = strTemp[1];
                m_strServer = strTemp[2];
            }

            return (bMake);
        }


        /// <summary>
        /// Creates fresh general and SQL logs named EG_ plus the given name, writes a start line to
        /// each, turns diagnostics on and shows the general log's folder in tbLogFolder.
        /// </summary>
        public void Setup_DbLoaderLog(string FileName)
        {
            string strTime;
            DateTime currentTime = DateTime.Now;
            strTime = currentTime.ToString();

            m_cEgLog = new EgLog(false, "EG_" + FileName, "LOG");
            m_cEgLogSQL = new EgLog(false, "EG_" + FileName, "SQL");
            m_cEgLog.LogMsg("Start EG_" + FileName + "OOSA Loader at " + strTime, 1);
            m_cEgLogSQL.LogMsg("Start EG_" + FileName + "OOSA Loader at " + strTime, 1);
            tbLogFolder.Text = m_cEgLog.UserPath;
            m_cEgLog.Diagnostics = true;
            m_cEgLogSQL.Diagnostics = true;
        }

        /// <summary>
        /// Forwards to the parser's error log, so messages from the form and from the parser share
        /// one output.
        /// </summary>
        private void WriteLogToFile(string MsgKey, int nSpace, string szMsg, int iMsgTotal, int WOption)
        {
            m_eSolriLix.WriteErrorLogToFile(MsgKey, nSpace, szMsg, iMsgTotal, WOption);
        }

        /// <summary>
        /// Clears per-well state: a new LDW record, every detail and lat/lon list created on first
        /// use and emptied afterwards, and the parser's own state. Parse_OOSA_Well_Header calls it
        /// for each header, so detail rows do not carry over between wells.
        /// </summary>
        private void INITIALIZE()
        {
            m_ldw = new LDW_STRUCT();
            if (m_weh_spbhloc == null)
            {
                m_weh_spbhloc = new List<WEH_SPBHLOC_STRUCT>();
            }
            if (m_weh_abhloc == null)
            {
                m_weh_abhloc = new List<WEH_ABHLOC_STRUCT>();
            }
            if (m_weh_case == null)
            {
                m_weh_case = new List<WEH_CASE_INFO_STRUCT>();
            }
            if (m_weh_comp == null)
            {
                m_weh_comp = new List<WEH_COMP_INFO_STRUCT>();
            }
            if (m_weh_drlg == null)
            {
                m_weh_drlg = new List<WEH_DRLG_INFO_STRUCT>();
            }
            if (m_weh_cascomp == null)
            {
                m_weh_cascomp = new List<WEH_CASCOMP_STRUCT>();
            }
            if (m_lis_LatLon_spbhloc == null)
            {
                m_lis_LatLon_spbhloc = new List<LAT_LON_STRUCT>();
            }
            if (m_lis_LatLon_abhloc == null)
            {
                m_lis_LatLon_abhloc = new List<LAT_LON_STRUCT>();
            }
            if (m_weh_spbhloc != null)
            {
                if (m_weh_spbhloc.Count > 0)
                {
                    m_weh_spbhloc.Clear();
                }
            }
            if (m_weh_abhloc != null)
            {
                if (m_weh_abhloc.Count > 0)
                {
                    m_weh_abhloc.Clear();
                }
            }
            if (m_weh_case != null)
            {
                if (m_weh_case.Count > 0)
                {
                    m_weh_case.Clear();
                }
            }
            if (m_weh_comp != null)
            {
                if (m_weh_comp.Count > 0)
                {
                    m_weh_comp.Clear();
                }
            }
            if (m_weh_drlg != null)
            {
                if (m_weh_drlg.Count > 0)
                {
                    m_weh_drlg.Clear();
                }
            }
            if (m_weh_cascomp != null)
            {
                if (m_weh_cascomp.Count > 0)
                {
                    m_weh_cascomp.Clear();
                }
            }
            if (m_lis_LatLon_spbhloc != null)
            {
                if (m_lis_LatLon_spbhloc.Count > 0)
                {
                    m_lis_LatLon_spbhloc.Clear();
                }
            }
            if (m_lis_LatLon_abhloc != null)
            {
                if (m_lis_LatLon_abhloc.Count > 0)
                {
                    m_lis_LatLon_abhloc.Clear();
                }
            }

            m_eSolriLix.INITIALIZE();
        }

        /// <summary>
        /// Cuts szStr into pieces of size characters, the last one shorter. Example: 250 characters
        /// with size 120 give 250 / 120 + 1 = 3 pieces of 120, 120 and 10. A length that is an
        /// exact multiple, such as 240, ends with an empty third piece, and an empty input gives
        /// one empty piece.
        /// </summary>
        private void SplitRemark(string szStr, int size, out List<string> lis_Remarks)
        {
            List<string> lis_Remark = new List<string>();
            int nLen = szStr.Length;

            int nFrom = 0;
            int nTo = size;
            string szTempStr;
            int nToLen = size;

            int nNumIteration = nLen / size + 1;
            for (int i = 0; i < nNumIteration; i++)
            {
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

        /// <summary>
        /// Takes to characters starting at from, clipped at strLen. Example with strLen 20: from 15
        /// and to 10 give the 5 characters 15 to 19; from 25 gives the text NULL, which AddField
        /// code 4 turns into SQL NULL.
        /// </summary>
        public string ParseSubString(string strIN, int strLen, int from, int to, string szLogInfo)
        {

            string szTemp;
            if (from + to <= strLen)
            {
                szTemp = strIN.Substring(from, to);
            }
            else if (from < strLen)
            {
                szTemp = strIN.Substring(from, strLen - from);
            }
            else
            {
                szTemp = "NULL";
            }
            return szTemp;
        }

        /// <summary>
        /// Takes the WELL_ID field through the parser, trims it and pads it on the right with zeros
        /// to 12 characters, so "123" becomes "123000000000"; longer values are kept whole. The
        /// return value is false on every path.
        /// </summary>
        public bool ParseWellID(string strIN, int nLen, int fromIdx, int toIdx, ref string WellID)
        {
            bool bValue = false;
            WellID = m_eSolriLix.ParseSubString(strIN, nLen, fromIdx, toIdx, "bool ParseWellID");
            WellID = WellID.Trim().PadRight(12, '0');

            int nSize = WellID.Length;
            if (nSize < 12)
            {
                WellID = WellID.PadRight(12 - nSize, '0');
                // pad right 0
            }
            return bValue;
        }

        private bool IsFloat(float fTemp)
        {
            return (!float.IsNaN(fTemp));
        }

        /// <summary>
        /// Code 1 checks latitude within -90 to 90, code 2 longitude within -180 to 180; NaN or any
        /// other code gives false. The -1212.1212 marker fails both ranges.
        /// </summary>
        private bool IsLatLon(byte code, float fTemp)
        {
            if (!IsFloat(fTemp))
            {
                return (false);
            }
            if (code == 1)
            {
                return ((fTemp <= 90.0) && (fTemp >= -90.0));
            }
            if (code == 2)
            {
                return ((fTemp <= 180.0) && (fTemp >= -180.0));
            }
            return (false);
        }

        private bool IsEGLatLon(float fTemp)
        {
            return (!float.IsNaN(fTemp));
        }

        /// <summary>
        /// Parses X and Y at the given offsets and converts them to lat/lon with m_nCurrProj, which
        /// must already be set from the header. Any failed parse, conversion or range check returns
        /// false with both outputs at -1212.1212.
        /// </summary>
        public bool ComputeLatLonByXY(string szBuffer, int from1, int to1, int from2, int to2, out float fLat, out float fLon, string szMsg)
        {
            float fDefaultLL = -1212.1212f;
            float fResultLat = fDefaultLL;
            float fResultLon = fDefaultLL;
            double x27 = fDefaultLL;
            double y27 = fDefaultLL;

            bool bCheck = m_eSolriLix.ParseDouble(szBuffer, from1, to1, ref x27, szMsg);
            if (!bCheck)
            {
                fResultLat = fDefaultLL;
                fResultLon = fDefaultLL;
            }
            else
            {
                bCheck = m_eSolriLix.ParseDouble(szBuffer, from2, to2, ref y27, szMsg);
            }
             if (!bCheck)
            {
                fResultLat = fDefaultLL;
                fResultLon = fDefaultLL;
            }
            else
            {
                bCheck = m_EgLibWell.XYDRV_OOSA(ref fResultLat, ref fResultLon, x27, y27, m_nCurrProj, 0);

                if (bCheck)
                {

                    bCheck = IsLatLon(1, fResultLat) && IsLatLon(2, fResultLon);
                }
                if (!bCheck)
                {
                    fResultLat = fDefaultLL;
                    fResultLon = fDefaultLL;
                }
            }

            fLat = fResultLat;
            fLon = fResultLon;
            return bCheck;

        }

        /// <summary>
        /// Reverse of ComputeLatLonByXY: parses lat/lon at the given offsets and converts them to X
        /// and Y with m_nCurrProj. A parse failure returns false with marker outputs; after a
        /// conversion the returned values are passed on whatever its result.
        /// </summary>
        public bool ComputeXYByLatLon(string szBuffer, int fromLatIdx, int fromLonIdx, out float fResultX, out float fResultY, string szMsg)
        {

            float fDefaultLatLng = -1212.1212f;

            double dResultX = fDefaultLatLng;
            double dResultY = fDefaultLatLng;

            float fLat27 = fDefaultLatLng;
            float fLon27 = fDefaultLatLng;

            bool bCheck = m_eSolriLix.ParseLatLon(szBuffer, fromLatIdx, fromLonIdx, ref fLat27, ref fLon27, szMsg);
            if (!bCheck)
            {
                fResultX = fDefaultLatLng;
                fResultY = fDefaultLatLng;
                return (false);
            }
            else
            {

                bCheck = m_EgLibWell.LLDRV_OOSA(fLat27, fLon27, ref dResultX, ref dResultY, m_nCurrProj, 0);
                fResultX = (float)dResultX;
                fResultY = (float)dResultY;
            }

            return (bCheck);
        }

        /// <summary>
        /// Walks the list from the end and returns the last pair whose latitude and longitude both
        /// differ from -1212.1212. If none qualifies, the loop ends on index 0 and returns that
        /// first entry as is; an empty list returns the marker pair.
        /// </summary>
        public LAT_LON_STRUCT GetLatLonFromPBHLoc(List<LAT_LON_STRUCT> eStruct)
        {
            int nSize = eStruct.Count;
            LAT_LON_STRUCT eNew;
            eNew.LAT = -1212.1212f;
            eNew.LON = -1212.1212f;

            for (int i = nSize - 1; i >= 0; i--)
            {
                eNew = eStruct[i];

                if (eNew.LAT != -1212.1212f && eNew.LON != -1212.1212f)
                {
                    break;
                }
            }
            return eNew;
        }

        /// <summary>
        /// Fills m_AREACODE_LookUp from the PIPEAREA table when the table exists and returns more
        /// than one row, writing every added key to the EgAreaCode configuration log. A repeated
        /// key keeps the code of its first row.
        /// </summary>
        private void SetupEgAreaCodeLookUp()
        {
            if (m_lisEG_AREACODE == null)
            {
                m_lisEG_AREACODE = new List<EG_AREACODE_STRUCT>();
            }
            else
            {
                m_lisEG_AREACODE.Clear();
            }
            m_AREACODE_LookUp = new Dictionary<EG_AREACODE_KEY, string>();
            bool bexisted = m_dbOracle.IsTableExisted("PIPEAREA");
            if (bexisted)
            {
                string szValue = EgUtRegistry.S_GetRegistry(EgUtRegistry.HomePath, EgUtRegistry.HomeKey, false);


                // retrieve Eg Area code from PIPEAREA table
                m_lisEG_AREACODE = m_dbOracle.GetEgAreacodeLookup();
                int nSize = m_lisEG_AREACODE.Count;
                // A single row is treated the same as a missing table.
                if (nSize > 1)
                {
                    m_cEgAreaLookup = new EgLog(true, "EgAreaCode", "CONFIG");
                    m_cEgAreaLookup.LogMsg("Eg Area Lookup dictionary", 1);
                    m_cEgAreaLookup.Diagnostics = true;
                    for (int i = 0; i < nSize; i++)
                    {
                        EG_AREACODE_KEY eKey = new EG_AREACODE_KEY();

                        eKey.MINBLOCK = m_lisEG_AREACODE[i].MINBLOCK;
                        eKey.MAXBLOCK = m_lisEG_AREACODE[i].MAXBLOCK;
                        eKey.SCOUT_AREA = m_lisEG_AREACODE[i].SCOUT_AREA;
                        eKey.BLOCKEXT = m_lisEG_AREACODE[i].BLOCKEXT;

                        if (!m_AREACODE_LookUp.ContainsKey(eKey))
                        {
                            m_AREACODE_LookUp.Add(eKey, m_lisEG_AREACODE[i].SCCODE);
                            m_cEgAreaLookup.LogMsg(eKey.SCOUT_AREA + " " + eKey.BLOCKEXT + " " + eKey.MINBLOCK + " " + eKey.MAXBLOCK + " " + m_lisEG_AREACODE[i].SCCODE, 0);
                        }
                    }

                    m_cEgAreaLookup.Diagnostics = false;
                }
                else
                {
                    bexisted = false;
                }
            }
            if (!bexisted)
            {
                string szValue = EgUtRegistry.S_GetRegistry(EgUtRegistry.HomePath, EgUtRegistry.HomeKey, false);
            }
        }

        /// <summary>
        /// Unknown projection names fall back to 3, the same code as LA_S.
        /// </summary>
        public int GetProjectionCode(string strProj)
        {
            int nIndex = 3;
            if (!m_Projection_Lookup.TryGetValue(strProj, out nIndex))
            {
                nIndex = 3;
            }
            return nIndex;
            

        }

        /// <summary>
        /// Name to code pairs that GetProjectionCode hands to the coordinate converters.
        /// </summary>
        private void SetupProjectionLookup()
        {
            m_Projection_Lookup = new Dictionary<string, int>();
            m_Projection_Lookup.Add("LA_S", 3);
            m_Projection_Lookup.Add("TM_15", 115);
            m_Projection_Lookup.Add("TX_S", 2);
            m_Projection_Lookup.Add("TX_SC", 1);
            m_Projection_Lookup.Add("TM_14", 114);
            m_Projection_Lookup.Add("MI_E", 5036);
            m_Projection_Lookup.Add("AB_W", 5002);
            m_Projection_Lookup.Add("TM_16", 116);
            m_Projection_Lookup.Add("TM_17", 117);
            m_Projection_Lookup.Add("TM_19", 119);
            m_Projection_Lookup.Add("TM_18", 118);


        }

        /// <summary>
        /// Keys are those given to WriteLogToFile, mapped to their readable text.
        /// </summary>
        private void SetupErrorMessageDictionary()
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

        private void SetupProjLookupList()
        {
            SetupProjectionLookup();
        }

        /// <summary>
        /// yyyymmdd text for today with month and day padded to two digits, so month 3 and day 7
        /// end in 0307.
        /// </summary>
        public string GetToday()
        {
            string todate;
            string sztemp1;
            string sztemp2;
            string sztemp3;

            DateTime currentTime = DateTime.Today;


            sztemp1 = currentTime.Year.ToString();
            sztemp2 = currentTime.Month.ToString();
            sztemp3 = currentTime.Day.ToString();
            sztemp2 = sztemp2.PadLeft(2, '0');
            sztemp3 = sztemp3.PadLeft(2, '0');
            todate = sztemp1 + sztemp2 + sztemp3;
            return todate;
        }



        /// <summary>
        /// Caches the parser's count of well records in m_nRecords.
        /// </summary>
        public int Get_NumberWellRecords()
        {
            m_nRecords = m_eSolriLix.Get_NumberWellRecords();
            return m_nRecords;
        }

        /// <summary>
        /// Thin pass-throughs to the parser's own parse methods.
        /// </summary>
        public bool Parse_OOSA_WEH_DRLG(string szBuffer, out WEH_DRLG_INFO_STRUCT eNewDRLG)
        {

            return m_eSolriLix.Parse_OOSA_WEH_DRLG(szBuffer, out eNewDRLG);
        }

        public bool Parse_OOSA_WEH_COMP_INFO(string szBuffer, out WEH_COMP_INFO_STRUCT eCompInfo)
        {

            return m_eSolriLix.Parse_OOSA_WEH_COMP_INFO(szBuffer, out eCompInfo);
        }

        public bool Parse_OOSA_WEH_CASCOMP_INFO(string szBuffer, int RemFrom, int RemTo, out WEH_CASCOMP_STRUCT eCASCOMP_INFO)
        {

            return m_eSolriLix.Parse_OOSA_WEH_CASCOMP_INFO(szBuffer, RemFrom, RemTo, out eCASCOMP_INFO);
        }

        public bool Parse_OOSA_WEH_CASE_INFO(string szBuffer, out WEH_CASE_INFO_STRUCT eCASE_INFO)
        {
            return m_eSolriLix.Parse_OOSA_WEH_CASE_INFO(szBuffer, out eCASE_INFO);
        }

        /// <summary>
        /// Parses an SPBHLOC line, ties it to the current WEH_HDR REFNUM and copies its area, block
        /// and offsets into the bottom fields of m_well_offshore, so the last such line of a well
        /// sets the bottom position. Its lat/lon joins m_lis_LatLon_spbhloc only when the parse
        /// succeeded.
        /// </summary>
        public bool Parse_OOSA_WEH_SPBHLOC(string szBuffer, out WEH_SPBHLOC_STRUCT eWEH_SPBHLOC)
        {

            bool bChk = m_eSolriLix.Parse_OOSA_WEH_SPBHLOC(szBuffer, out eWEH_SPBHLOC);
            eWEH_SPBHLOC.REFNUM = m_weh_hdr.REFNUM;
            m_well_offshore.BOTT_AREA = eWEH_SPBHLOC.AREA_CODE;
            m_well_offshore.BOTT_BLOCK = eWEH_SPBHLOC.BLK_NUM;
            m_well_offshore.BOTT_BEXT = eWEH_SPBHLOC.BLK_EXT;
            m_well_offshore.BOTT_NS_OFFSET = eWEH_SPBHLOC.NS_OFFSET;
            m_well_offshore.BOTT_NS_TEXT = eWEH_SPBHLOC.NS_DIR;
            m_well_offshore.BOTT_EW_OFFSET = eWEH_SPBHLOC.EW_OFFSET;
            m_well_offshore.BOTT_EW_TEXT = eWEH_SPBHLOC.EW_DIR;
            if (bChk)
            {
            LAT_LON_STRUCT eNew = new LAT_LON_STRUCT();
            eNew.LAT = eWEH_SPBHLOC.LAT27;
            eNew.LON = eWEH_SPBHLOC.LON27;
            m_lis_LatLon_spbhloc.Add(eNew);
            }
            return bChk;
        }

        /// <summary>
        /// Same as the SPBHLOC wrapper for actual bottom lines, and it also sets MDEPTH and TVD of
        /// m_well_hdr, which Load_WELL_HDR writes later.
        /// </summary>
        public bool Parse_OOSA_WEH_ABHLOC(string szBuffer, out WEH_ABHLOC_STRUCT weh_abhloc)
        {
            bool bChk = m_eSolriLix.Parse_OOSA_WEH_ABHLOC(szBuffer, out weh_abhloc);
            weh_abhloc.REFNUM = m_weh_hdr.REFNUM;
            m_well_offshore.BOTT_AREA = weh_abhloc.AREA_CODE;
            m_well_offshore.BOTT_BLOCK = weh_abhloc.BLK_NUM;
            m_well_offshore.BOTT_BEXT = weh_abhloc.BLK_EXT;
            m_well_offshore.BOTT_NS_OFFSET = weh_abhloc.NS_OFFSET;
            m_well_offshore.BOTT_NS_TEXT = weh_abhloc.NS_DIR;
            m_well_offshore.BOTT_EW_OFFSET = weh_abhloc.EW_OFFSET;
            m_well_offshore.BOTT_EW_TEXT = weh_abhloc.EW_DIR;
            m_well_hdr.MDEPTH = weh_abhloc.ABHL_MD;
            m_well_hdr.TVD = weh_abhloc.ABHL_TVD;
            if (bChk)
            {
                LAT_LON_STRUCT eNew = new LAT_LON_STRUCT();
                eNew.LAT = weh_abhloc.LAT27;
                eNew.LON = weh_abhloc.LON27;
                m_lis_LatLon_abhloc.Add(eNew);
            }
            return bChk;

        }







        /// <summary>
        /// Starts a new well from a type-1 line. It clears per-well state, takes the next REFNUMs,
        /// reads WELL_ID at offset 11, width 12, and marks a WELL_ID already seen in this run as
        /// skipped. Unless the dataset is fresh, it looks up stored WEH_HDR and WELL_HDR rows and
        /// reuses their REFNUMs so Load_Data replaces them. It then parses the header tables,
        /// projection, surface SPBHLOC row, WELL_LOC and WEH_MAINT, and sets m_bLoadData last.
        /// </summary>
        public void Parse_OOSA_Well_Header(string szBuffer)
        {

            bool bChk;
            INITIALIZE();
            m_bLoadData = false;

            int nLen = szBuffer.Length;
            // Lines under 12 characters return with m_bLoadData false, so nothing is written for
            // them.
            if (nLen < 12)
            {
                return;
            }
            m_ldw.fresh_load = this.m_bFreshTable;
            m_eSolriLix.CurrTableKey = "WEH_HDR";

            // Read for each header because rows inserted for the previous well raise the maximum.
            m_nMaxRefNum_WEH = int.Parse(m_dbOracle.GetMaxRefnum(this.m_Dataset + "_WEH_HDR")) + 1;
            m_nMaxRefNum_WELL = int.Parse(m_dbOracle.GetMaxRefnum(this.m_Dataset + "_WELL_HDR")) + 1;
            m_weh_hdr.REFNUM = this.m_nMaxRefNum_WEH;
            m_well_hdr.REFNUM = this.m_nMaxRefNum_WELL;
            m_eSolriLix.WEH_HDR_REFNUM = m_weh_hdr.REFNUM;
            m_eSolriLix.WELL_HDR_REFNUM = m_well_hdr.REFNUM;
            this.m_ldw.scoChk_weh_refnum = m_nMaxRefNum_WEH;
            this.m_ldw.scoChk_well_refnum = m_nMaxRefNum_WELL;
            this.m_ldw.scoChk_weh_xist = false;

            this.m_ldw.scoChk_well_xist = false;


            m_CurrAPI = m_eSolriLix.GetSubString(szBuffer, nLen, 11, 12);
            // A repeated WELL_ID sets m_bSkip and returns before any parsing, so its detail lines
            // are ignored as well.
            if (this.m_APIsInProgress.Contains(m_CurrAPI))
            {
                m_bSkip = true;
                return;
            }
            else
            {
                this.m_APIsInProgress.Add(m_CurrAPI);
            }
            // Only non-fresh datasets are searched; the two lookups are independent, so one table
            // may hold the well while the other does not.
            if (!this.m_ldw.fresh_load)
            {
                m_ldw.scoChk_weh_xist = m_dbOracle.IsStringItemExisted("WELL_ID", m_CurrAPI, this.m_Dataset, "_WEH_HDR");
            }
            if (!this.m_ldw.fresh_load)
            {
                m_ldw.scoChk_well_xist = m_dbOracle.IsStringItemExisted("WELL_ID", m_CurrAPI, this.m_Dataset, "_WELL_HDR");

             }
            // Replaces the new REFNUM with the stored one so the rows are rewritten under it.
            if (this.m_ldw.scoChk_weh_xist)
            {
                m_dbOracle.GetIntItem("REFNUM", this.m_Dataset + "_WEH_HDR", " where WELL_ID='" + m_CurrAPI + "'", ref this.m_ldw.scoChk_weh_refnum);
                m_eSolriLix.WEH_HDR_REFNUM = this.m_ldw.scoChk_weh_refnum;
            }
            if (this.m_ldw.scoChk_well_xist)
            {
                m_dbOracle.GetIntItem("REFNUM", this.m_Dataset + "_WELL_HDR", " where WELL_ID='" + m_CurrAPI + "'", ref this.m_ldw.scoChk_well_refnum);
                m_eSolriLix.WELL_HDR_REFNUM = this.m_ldw.scoChk_well_refnum;
            }
            m_weh_hdr.REFNUM = m_ldw.scoChk_weh_refnum;
            m_well_hdr.REFNUM = m_ldw.scoChk_well_refnum;

            // The parser reads the flags and REFNUMs from this copy.
            m_eSolriLix.LDW = m_ldw;

            WEH_HDR_STRUCT eNew;
            eNew = new WEH_HDR_STRUCT();
            bChk = m_eSolriLix.Parse_WEH_HDR(szBuffer, out eNew);
            // The parsed struct replaces the whole header, so REFNUM is set again on the next
            // line.
            m_weh_hdr = eNew;
            m_weh_hdr.REFNUM = m_ldw.scoChk_weh_refnum;
            m_eSolriLix.CurrTableKey = "WELL_HDR";
            WELL_HDR_STRUCT eTemp;
            eTemp = new WELL_HDR_STRUCT();
            // bChk gathers whether any of the three header parses succeeded; it is reset before
            // the location parse below.
            bChk |= m_eSolriLix.Parse_WELL_HDR(szBuffer, out eTemp);
            m_well_hdr = eTemp;
            m_well_hdr.REFNUM = m_ldw.scoChk_well_refnum;

            m_eSolriLix.CurrTableKey = "WELL_OFFSHORE";
            bChk |= m_eSolriLix.Parse_WELL_OFFSHORE(szBuffer, out m_well_offshore);
            m_well_offshore.REFNUM = m_well_hdr.REFNUM;

            // Projection name at offset 479, width 10; it must be resolved before
            // ComputeLatLonByXY below uses m_nCurrProj.
            string szProj = m_eSolriLix.GetSubString(szBuffer, nLen, 479, 10).Trim();
            m_nCurrProj = GetProjectionCode(szProj);

            AreaBlkExt eAreaBlkExt = new AreaBlkExt();
            eAreaBlkExt.Area = m_well_offshore.SURF_AREA;
            eAreaBlkExt.Blk = m_well_offshore.SURF_BLOCK;
            eAreaBlkExt.Ext = m_well_offshore.SURF_BEXT;
            // Hands the surface area, block and extension with the projection to the utility's
            // zone lookup.
            m_Utility.SetZoneLookup(eAreaBlkExt, m_nCurrProj);

            // WEH_SPBHLOC

            m_eSolriLix.CurrTableKey = "WEH_SPBHLOC";
            WEH_SPBHLOC_STRUCT eSPBHLOC = new WEH_SPBHLOC_STRUCT();
            eSPBHLOC.REFNUM = m_weh_hdr.REFNUM;
            // Surface location row built from header fields and tagged LOC_TYPE 02, with its
            // remark read from offset 542, up to 126 characters.
            eSPBHLOC.LOC_TYPE = "02";
            m_eSolriLix.ParseInt(szBuffer, 8, 3, out eSPBHLOC.REC_SEQ, "eSPBHLOC.REC_SEQ");
            m_eSolriLix.ParseInt(szBuffer, 360, 5, out eSPBHLOC.NS_OFFSET, "eSPBHLOC.NS_OFFSET");
            eSPBHLOC.NS_DIR = m_eSolriLix.GetSubString(szBuffer, nLen, 365, 1);
            eSPBHLOC.NS_DIR = eSPBHLOC.NS_DIR.ToUpper();
            m_eSolriLix.ParseInt(szBuffer, 366, 5, out eSPBHLOC.EW_OFFSET, "eSPBHLOC.EW_OFFSET");
            eSPBHLOC.EW_DIR = m_eSolriLix.GetSubString(szBuffer, nLen, 371, 1);
            eSPBHLOC.EW_DIR = eSPBHLOC.EW_DIR.ToUpper();
            eSPBHLOC.AREA_CODE = m_eSolriLix.GetSubString(szBuffer, nLen, 23, 5);
            eSPBHLOC.BLK_NUM = 0;
            eSPBHLOC.BLK_EXT = "   ";
            // Block number and extension are split from the 7 characters at offset 28, replacing
            // the defaults set above.
            m_eSolriLix.SplitBlkExt(szBuffer, 28, 7, out eSPBHLOC.BLK_NUM, out eSPBHLOC.BLK_EXT);

            eSPBHLOC.REMARK = null;
            m_eSolriLix.ParseRemarkString(szBuffer, 542, 126, out eSPBHLOC.REMARK, " eSPBHLOC.REMARK");

            this.m_weh_spbhloc.Add(eSPBHLOC);

            // WELL_LOC;

            m_eSolriLix.CurrTableKey = "WELL_LOC";
            WELL_LOC_STRUCT eWellLoc = new WELL_LOC_STRUCT();
            eWellLoc.REFNUM = m_well_hdr.REFNUM;
            eWellLoc.PRIORITY = 1;
            eWellLoc.LOCATION_TYPE = "OFF";
            eWellLoc.SURF_LAT27 = -1212.1212f;
            eWellLoc.SURF_LONG27 = -1212.1212f;

            eWellLoc.SOURCE = "OOSA";
            bChk = false;
            // Old-format files hold surface lat/lon one position earlier (392 and 405 instead of
            // 393 and 406), and their Y field is 10 characters wide instead of 11.
            if (bOldFmt)
            {
                bChk = m_eSolriLix.ParseLatLon(szBuffer, 392, 405, ref eWellLoc.SURF_LAT27, ref eWellLoc.SURF_LONG27, "WELL_LOC.SURF_LatLon");
                // When no lat/lon is present, X and Y are stored and converted to lat/lon with the
                // current projection.
                if (!bChk)
                {
                    m_eSolriLix.ParseDouble(szBuffer, 372, 10, ref eWellLoc.SURF_X27, " WellLoc.SURF_X27");
                    m_eSolriLix.ParseDouble(szBuffer, 382, 10, ref eWellLoc.SURF_Y27, " WellLoc.SURF_Y27");
                    bChk = this.ComputeLatLonByXY(szBuffer, 372, 10, 382, 10, out eWellLoc.SURF_LAT27, out eWellLoc.SURF_LONG27, "WELL_LOC.SURF_LatLon");
                }
            }
            else
            {
                bChk = m_eSolriLix.ParseLatLon(szBuffer, 393, 406, ref eWellLoc.SURF_LAT27, ref eWellLoc.SURF_LONG27, "WELL_LOC.SURF_LatLon");
                if (!bChk)
                {
                    m_eSolriLix.ParseDouble(szBuffer, 372, 10, ref eWellLoc.SURF_X27, " WellLoc.SURF_X27");
                    m_eSolriLix.ParseDouble(szBuffer, 382, 11, ref eWellLoc.SURF_Y27, " WellLoc.SURF_Y27");
                    bChk = this.ComputeLatLonByXY(szBuffer, 372, 10, 382, 11, out eWellLoc.SURF_LAT27, out eWellLoc.SURF_LONG27, "WELL_LOC.SURF_LatLon");

                }
            }


            // The bottom point starts equal to the surface one; Load_WELL_LOC may replace it.
            eWellLoc.BOTT_LAT27 = eWellLoc.SURF_LAT27;
            eWellLoc.BOTT_LONG27 = eWellLoc.SURF_LONG27;


            m_well_loc = eWellLoc;

            // WEH_MAINT
            m_eSolriLix.CurrTableKey = "WEH_MAINT";
            WEH_MAINT_STRUCT eMAINT = new WEH_MAINT_STRUCT();

            // Reactivation and maintenance dates are read at offsets 317 and 325, 8 characters
            // each; the prospect code at 489 and the name at 493.
            m_eSolriLix.ParseDate(szBuffer, 317, 8, out eMAINT.REACTIV_DATE, "weh_maint.REACTIV_DATE");
            eMAINT.REFNUM = m_weh_hdr.REFNUM;
            m_eSolriLix.ParseInt(szBuffer, 489, 4, out eMAINT.PROSPECT_CODE, " PROSPECT_CODE");

            eMAINT.PROSPECT_NAME = m_eSolriLix.ParseSubString(szBuffer, nLen, 493, 20, " PROSPECT_NAME");
            m_eSolriLix.ParseDate(szBuffer, 325, 8, out eMAINT.MAINT_DATE, "weh_maint.MAINT_DATE");

            m_weh_maint = eMAINT;

            // The flag lets the next header line or the end of file trigger Load_Data for this
            // well.
            if (!m_bSkip)
            {
                m_bLoadData = true;
            }

        }

        /// <summary>
        /// Shows the folder dialog and copies the chosen path into tbLogFolder, which
        /// button_Load_Click uses as the log folder.
        /// </summary>
        private void buLogFolder_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result==DialogResult.OK)
            {
              tbLogFolder.Text=folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Only raises the shared flag; the worker stops before reading its next line and then
        /// writes the well it holds.
        /// </summary>
        private void bu_Stop_Click(object sender, EventArgs e)
        {
            m_bCancel = true;
        }
    }
}
