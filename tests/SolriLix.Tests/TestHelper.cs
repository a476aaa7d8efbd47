/*
 * Shared helpers: direct SQL to the local database through Npgsql, reflection access to the form's
 * private fields and handlers, and a timer that answers modal dialogs. Load ties them together: it
 * opens or reuses a window, selects the dataset, answers the file dialog, clicks Load and pumps
 * messages until the loader thread ends. The assembly attribute turns off parallel runs, as the
 * tests share one database, the saved login and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EgDbMgrCommon;
using Npgsql;
using SolriLix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolriLix.Tests
{
    // the test database: role and database oosa on this machine (.ci/run creates them)
    static class TestHelper
    {
        public const string UID = "oosa";
        public const string PW = "oosa";
        public const string Server = "localhost";
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Scalar(string sql)
        {
            // The connection string names no database, so Npgsql falls back to its default for the
            // user.
            using (var conn = new NpgsqlConnection("Host=" + Server + ";Username=" + UID + ";Password=" + PW))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Runs the SQL and drops its result; several statements separated by semicolons may go in
        /// one call.
        /// </summary>
        public static void Exec(string sql)
        {
            Scalar(sql);
        }

        public static long Count(string table, string where = "true")
        {
            // where is pasted into the SQL as text; the default "true" counts every row.
            return Convert.ToInt64(Scalar("select count(*) from " + table + " where " + where));
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "solrilix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static T Get<T>(object o, string name)
        {
            // The flags reach private and static members; a wrong name leaves GetField returning
            // null, and the call throws.
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        public static void Click(object form, string handler)
        {
            // Handlers are invoked like a UI event, with a null sender and EventArgs.Empty.
            Call(form, handler, null, EventArgs.Empty);
        }

        // opens the main window as the program does, with logs in a new folder
        public static SolriLixForm OpenForm(bool saveLogin = true)
        {
            if (saveLogin)
            {
                new EgDbUtility().SetLoginParameter(true, UID, PW, Server);
            }
            // Each window logs to its own new temporary folder.
            new EgLog(false, "EG_TEST", "LOG").UserPath = NewFolder();
            var form = new SolriLixForm();
            form.Show();
            // Handles pending messages so start-up work queued by Show runs before the test reads
            // controls.
            Application.DoEvents();
            return form;
        }

        // answers the next modal dialog of type TForm (by name) with the action, from a timer in its modal loop
        public static void Answer(string formType, Action<Form> action)
        {
            // A Windows Forms timer ticks on the UI thread, so it fires even inside a modal
            // dialog's own message loop. It checks every 100 ms and stops before acting, so the
            // action runs only once.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    action(dialog);
                }
            };
            timer.Start();
        }

        // Data File selection: picks the file in the open dialog
        public static void ChooseFile(SolriLixForm form, string file)
        {
            Answer("DialogForm", dialog =>
            {
                // The path is typed into the dialog's editable combo and confirmed with Open.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            Click(form, "buttonFileBrowser_Click");
        }

        public static void NewDataset(string ds)
        {
            // Drops any earlier dataset of that name and creates it again, failing the test if
            // connecting or creating fails.
            var db = new DBMgrOracle(UID, PW, Server);
            Assert.True(db.MakeOracleConnection());
            db.DropOOSADataset(ds, new OOSA_IO().GetDSPrefix(EgDbMgrCommon.CommonType.LoadType.OOSA));
            Assert.True(db.Create_OOSA_Dataset(ds));
            db.Close();
        }

        // opens the window, picks the dataset and the file, runs Load to its end
        public static SolriLixForm Load(string ds, string file, SolriLixForm form = null)
        {
            form = form ?? OpenForm();
            Get<ComboBox>(form, "comboBoxDS").SelectedItem = ds;
            ChooseFile(form, file);
            Click(form, "button_Load_Click");
            // The load runs on the form's thOOSA thread; waiting until it ends marks the end of
            // the load.
            WaitFor(() => !Get<Thread>(form, "thOOSA").IsAlive);
            return form;
        }

        public static void WaitFor(Func<bool> done, int seconds = 60)
        {
            // The check runs on every pass, so a hang fails after 60 seconds by default. DoEvents
            // keeps the window responsive, and Sleep(20) keeps the loop from spinning.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
