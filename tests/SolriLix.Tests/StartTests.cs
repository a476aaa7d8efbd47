/*
 * Drives the main SolriLixForm through reflection: each test opens the window, reads private
 * controls by field name and calls handlers by method name. Modal dialogs are answered through
 * Answer, which must be armed before the click or start that opens them. The login comes from the
 * saved login parameters and the current user's registry key, so tests needing a bad or missing
 * login overwrite or delete it before OpenForm. Database effects are checked with direct SQL.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EgDbMgrCommon;
using Microsoft.Win32;
using Xunit;
using static SolriLix.Tests.TestHelper;

namespace SolriLix.Tests
{
    // the start, Login..., Create DS / Recreate DS, the dataset choice and the log folder
    public class StartTests
    {
        /// <summary>
        /// Returns the dataset combo's items as text, the list the checks compare against.
        /// </summary>
        static string[] Datasets(SolriLixForm form)
        {
            return Get<ComboBox>(form, "comboBoxDS").Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        static void AnswerLogin(string uid, string pw, string server)
        {
            // Arms a timer that fills user, password and server and presses OK once a visible
            // FormLogIn appears; call it before whatever opens the dialog.
            Answer("FormLogIn", dialog =>
            {
                dialog.Controls["tbUID"].Text = uid;
                dialog.Controls["tbPW"].Text = pw;
                dialog.Controls["tbServer"].Text = server;
                ((Button)dialog.Controls["buOK"]).PerformClick();
            });
        }

        [Fact]
        public void Start_WithSavedLogin_ListsDatasetsAndWritesLogs()
        {
            NewDataset("ST1");
            // A two-row pipearea table is created so the start writes it to EgAreaCode.CONFIG,
            // where each row is expected back as its five values joined by spaces.
            Exec("drop table if exists pipearea; create table pipearea (scout_area varchar(5), blockext varchar(3), "
                + "minblock integer, maxblock integer, sccode varchar(5)); "
                + "insert into pipearea values ('EI', 'A', 1, 100, 'EI1'), ('SS', 'B', 101, 200, 'SS2')");
            try
            {
                var form = OpenForm();
                // The window is closed right away; the controls are still read from the closed
                // form object below.
                form.Close();
                string folder = Get<TextBox>(form, "tbLogFolder").Text;
                Assert.Equal(Server, Get<TextBox>(form, "tb_Database").Text);
                Assert.Contains("ST1", Datasets(form));
                Assert.True(File.Exists(Path.Combine(folder, "EG_OOSA.LOG")));
                string areaLog = File.ReadAllText(Path.Combine(folder, "EgAreaCode.CONFIG"));
                Assert.Contains("EI A 1 100 EI1", areaLog);
                Assert.Contains("SS B 101 200 SS2", areaLog);
            }
            finally
            {
                // Dropped in finally so a failed assertion does not leave the table for later
                // tests.
                Exec("drop table pipearea");
            }
        }

        [Fact]
        public void Start_WithoutSavedLogin_ShowsLoginDialogFirst()
        {
            // Deletes the saved login key, without error if it is absent, so the start has no
            // login and must show the dialog.
            Registry.CurrentUser.DeleteSubKeyTree(EgUtRegistry.HomePath, false);
            // Armed before OpenForm because the modal login dialog opens during start-up.
            AnswerLogin(UID, PW, Server);
            var form = OpenForm(saveLogin: false);
            form.Close();
            Assert.Equal(Server, Get<TextBox>(form, "tb_Database").Text);
            // The server typed into the dialog is written back to the registry.
            Assert.Equal(Server, EgUtRegistry.S_GetRegistry(EgUtRegistry.HomePath, "SERVER", true));
        }

        [Fact]
        public void Start_WithWrongPassword_LeavesListEmpty()
        {
            // A saved bad password makes the start's connection fail: no dataset is listed and
            // Login stays enabled.
            new EgDbUtility().SetLoginParameter(true, UID, "wrong", Server);
            var form = OpenForm(saveLogin: false);
            form.Close();
            Assert.Empty(Datasets(form));
            Assert.True(Get<Button>(form, "buLogin").Enabled);
        }

        [Fact]
        public void Login_SavesTypedValuesAndListsDatasets()
        {
            NewDataset("LG1");
            new EgDbUtility().SetLoginParameter(true, UID, "wrong", Server);
            var form = OpenForm(saveLogin: false);
            // The dialog answer supplies the right password; the Login click then lists datasets
            // and saves the new values, read back below.
            AnswerLogin(UID, PW, Server);
            Click(form, "buLogin_Click");
            form.Close();
            Assert.Contains("LG1", Datasets(form));
            string uid = null, pw = null, server = null;
            Assert.True(new EgDbUtility().GetLoginParameter(true, ref uid, ref pw, ref server));
            Assert.Equal(new[] { UID, PW, Server }, new[] { uid, pw, server });
        }

        [Fact]
        public void CreateDS_ThenRecreate_LeavesElevenEmptyTables()
        {
            var form = OpenForm();
            // An unused name plus Yes creates the dataset. The second click on the same name comes
            // after a row is inserted, and is a recreate, also confirmed with Yes.
            Get<ComboBox>(form, "comboBoxDS").Text = "CDS1";
            Answer("MessageBoxForm", dialog => dialog.DialogResult = DialogResult.Yes);
            Click(form, "buttonCreateDS_Click");
            Exec("insert into cds1_well_hdr (refnum) values (1)");
            Answer("MessageBoxForm", dialog => dialog.DialogResult = DialogResult.Yes);
            Click(form, "buttonCreateDS_Click");
            // Refreshes the combo so the new dataset appears in the list.
            form.PopulateDS();
            form.Close();

            // Eleven cds1_ tables exist and well_hdr is empty again, so the recreate removed the
            // inserted row. The backslash makes _ literal in LIKE.
            Assert.Equal(11, Count("information_schema.tables", "table_name like 'cds1\\_%'"));
            Assert.Equal(0, Count("cds1_well_hdr"));
            Assert.Contains("CDS1", Datasets(form));
        }

        [Fact]
        public void ChoosingExistingDataset_ButtonReadsRecreate()
        {
            NewDataset("CH1");
            var form = OpenForm();
            // Selecting a name that already exists switches the button text.
            Get<ComboBox>(form, "comboBoxDS").SelectedItem = "CH1";
            form.Close();
            Assert.Equal("Recreate DS", Get<Button>(form, "buttonCreateDS").Text);
        }

        [Fact]
        public void LogFolder_Select_NextLoadLogsThere()
        {
            NewDataset("LF1");
            string folder = NewFolder();
            var form = OpenForm();
            // SelectedPath is set before the browser opens, and the dialog is answered with OK, so
            // the handler takes this folder.
            Get<FolderBrowserDialog>(form, "folderBrowserDialog").SelectedPath = folder;
            Answer("DialogForm", dialog => dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
            Click(form, "buLogFolder_Click");
            Assert.Equal(folder, Get<TextBox>(form, "tbLogFolder").Text);

            // A load into the same window must write EG_OOSA.LOG and EG_OOSA.SQL into the chosen
            // folder.
            Load("LF1", OosaSample.Write(new[] { OosaSample.Header("177154000100", "C", "28.5", "-91.5") }), form);
            form.Close();
            Assert.True(File.Exists(Path.Combine(folder, "EG_OOSA.LOG")));
            Assert.True(File.Exists(Path.Combine(folder, "EG_OOSA.SQL")));
        }
    }
}
