/*
 * Drives SolriLixForm end to end. OosaSample writes OOSA text files, and the TestHelper calls open
 * the form, choose a file, click handlers by name and read private controls or fields. Count and
 * Scalar then check the rows loaded into a fresh dataset. The tests cover counting wells when a
 * file is chosen, a full load into every table, a repeated load, the older record layout, invalid
 * values, stopping or closing during a load, and loading with no dataset chosen.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EgDbMgrCommon;
using Microsoft.Win32;
using Xunit;
using static SolriLix.Tests.TestHelper;

namespace SolriLix.Tests
{
    public class LoadTests
    {
        /// <summary>
        /// Two well identifiers; files that list API1 twice test how a repeated well is handled.
        /// </summary>
        const string API1 = "177154000100";
        const string API2 = "177154000200";

        [Fact]
        public void DataFileSelection_CountsWells()
        {
            string file = OosaSample.Write(OosaSample.Well(API1, "C").Concat(OosaSample.Well(API2, "A")));
            // Removes the home settings key, where false means no error if it is absent, so the
            // later check can tell whether opening the form and choosing a file creates it.
            Registry.LocalMachine.DeleteSubKeyTree(EgUtRegistry.HomePath, false);
            var form = OpenForm();
            ChooseFile(form, file);
            // With two wells found, Load becomes available.
            Assert.Equal("2", Get<TextBox>(form, "tbRecords").Text);
            Assert.True(Get<Button>(form, "button_Load").Enabled);
            // the machine's settings are only read
            Assert.Null(Registry.LocalMachine.OpenSubKey(EgUtRegistry.HomePath));
            form.Close();
        }

        [Fact]
        public void Load_TwoWells_FillEveryTable()
        {
            NewDataset("LD1");
            string file = OosaSample.Write(OosaSample.Well(API1, "C").Concat(OosaSample.Well(API2, "A"))
                .Concat(OosaSample.Well(API1, "N")));
            var form = Load("LD1", file);
            form.Close();

            // Three well records give two rows per table, since the third repeats API1 and is not
            // loaded again.
            foreach (string table in new[] { "well_hdr", "weh_hdr", "well_offshore", "well_loc", "weh_maint", "weh_abhloc",
                "weh_case_info", "weh_comp_info" })
            {
                Assert.Equal(2, Count("ld1_" + table));
            }
            // The status totals count only the two loaded wells; the skipped repeat adds nothing
            // to New.
            Assert.Equal("1", Get<TextBox>(form, "tb_TotalComplete").Text);
            Assert.Equal("1", Get<TextBox>(form, "tb_TotalActive").Text);
            Assert.Equal("0", Get<TextBox>(form, "tb_TotalNew").Text);

            // Finds the reference number given to API1, and every later check is filtered to that
            // well.
            int refnum = Convert.ToInt32(Scalar("select refnum from ld1_weh_hdr where well_id = '" + API1 + "'"));
            string well = "refnum = " + refnum;
            Assert.Equal(1, Count("ld1_well_hdr", well + " and well_id = '" + API1 + "' and operator_code = 12345 and well_type = 'OI' "
                + "and field_name = 'EUGENE ISLAND' and spud_date = '2023-01-05' and revision_date = '2024-01-31' and source = 'OOSA' "
                + "and mdepth = 13000 and tvd = 12800"));
            Assert.Equal(1, Count("ld1_weh_hdr", well + " and prop_tvd = 12000 and prop_md = 12500 and atd_oh = 11000 "
                + "and horizontal = 'Y' and td_date = '2023-03-01' and susp_date is null"));
            Assert.Equal(1, Count("ld1_well_offshore", well + " and surf_area = 'EI' and surf_block = 330 and surf_bext = 'A' "
                + "and surf_ns_offset = 1200 and surf_ns_text = 'FNL' and surf_ew_text = 'FEL' and bott_block = 331 "
                + "and bott_bext = 'B' and bott_ns_text = 'FSL' and elevation_datum = 'KB' and water_depth = 250"));
            // Coordinates are compared within 1e-4 rather than for equality, since they are stored
            // as floating-point values.
            Assert.Equal(1, Count("ld1_well_loc", well + " and abs(surf_lat - 28.5) < 1e-4 and abs(surf_long + 91.5) < 1e-4 "
                + "and abs(bott_lat - 28.52) < 1e-4 and abs(bott_long + 91.52) < 1e-4"));
            Assert.Equal(1, Count("ld1_weh_maint", well + " and prospect_code = 77 and prospect_name like 'PROSPECT ONE%' "
                + "and reactiv_date = '2023-02-01'"));
            Assert.Equal(2, Count("ld1_weh_spbhloc", well));
            Assert.Equal(1, Count("ld1_weh_spbhloc", well + " and loc_type = '03' and blk_num = 331 and remark = 'PROPOSED BH'"));
            Assert.Equal(1, Count("ld1_weh_case_info", well + " and size_at_base = 13.375 and sacks = 1200"));
            Assert.Equal(1, Count("ld1_weh_comp_info", well + " and comp_date = '2023-04-01' and gravity = 35.5"));
            Assert.Equal(2, Count("ld1_weh_cascomp", well));
            // the 250-character drilling remark takes three rows of at most 120
            Assert.Equal(3, Count("ld1_weh_drlg", well));
            // Only one of those rows carries the mud weight and pressure depth, and it holds a
            // full 120-character remark piece.
            Assert.Equal(1, Count("ld1_weh_drlg", well + " and mud_wt = 105 and presdep = 5000 and length(remark) = 120"));
        }

        [Fact]
        public void Load_SameFileAgain_ReplacesRows()
        {
            NewDataset("LD2");
            // the last well repeats the first: it is skipped, and the next load still reads the first well
            string file = OosaSample.Write(OosaSample.Well(API1, "C").Concat(OosaSample.Well(API2, "A"))
                .Concat(OosaSample.Well(API1, "N")));
            var form = Load("LD2", file);
            object refnum = Scalar("select refnum from ld2_well_hdr where well_id = '" + API2 + "'");
            // Loading the same file again on the same form must leave the row counts per well
            // unchanged and keep the refnum already given to API2.
            Load("LD2", file, form);
            form.Close();

            // The totals show the second load alone and do not add to the first.
            Assert.Equal("1", Get<TextBox>(form, "tb_TotalComplete").Text);

            Assert.Equal(2, Count("ld2_well_hdr"));
            Assert.Equal(2, Count("ld2_weh_hdr"));
            // Spbhloc keeps two rows per well and drlg three per well, the same as after one load,
            // so the rows are replaced and not appended.
            Assert.Equal(4, Count("ld2_weh_spbhloc"));
            Assert.Equal(6, Count("ld2_weh_drlg"));
            Assert.Equal(refnum, Scalar("select refnum from ld2_well_hdr where well_id = '" + API2 + "'"));
        }

        [Fact]
        public void Load_OldFormat_TakesOldLatLonColumns()
        {
            NewDataset("LD3");
            // oldFormat puts the latitude and longitude in the older columns; the "S" status is
            // later counted under tb_TotalSuspend.
            string header = OosaSample.Header(API1, "S", "27.250000", "-90.750000", oldFormat: true);
            var form = Load("LD3", OosaSample.Write(new[] { header }));
            form.Close();

            Assert.Equal(1, Count("ld3_well_loc", "abs(surf_lat - 27.25) < 1e-4 and abs(surf_long + 90.75) < 1e-4"));
            Assert.Equal("1", Get<TextBox>(form, "tb_TotalSuspend").Text);
        }

        [Fact]
        public void Load_BadValues_AreLoggedAndLoadedAsNull()
        {
            NewDataset("LD4");
            // Line places each value at the given offset after record type "01": "12X45" is not an
            // integer, "20231345" has month 13, and the latitude of 123 is out of range.
            string header = OosaSample.Line("01", API1, 35, "12X45", 107, "20231345", 317, "20230201", 393, "123.000000",
                406, "-91.500000", 479, "LA_S");
            var form = Load("LD4", OosaSample.Write(new[] { header }));
            // Errors go to EG_OOSA.ERR in the folder shown in tbLogFolder, which is read before
            // the form closes.
            string log = File.ReadAllText(Path.Combine(Get<TextBox>(form, "tbLogFolder").Text, "EG_OOSA.ERR"));
            form.Close();

            Assert.Contains(API1 + " WELL_HDR Invalid Integer", log);
            Assert.Contains(API1 + " WELL_HDR Invalid Date", log);
            Assert.Contains(API1 + " WELL_LOC Invalid Lat Long", log);
            // Each bad value is loaded as null, while the rest of the row still goes in.
            Assert.Equal(1, Count("ld4_well_hdr", "operator_code is null and spud_date is null"));
            Assert.Equal(1, Count("ld4_well_loc", "surf_lat is null"));
        }

        [Fact]
        public void Stop_EndsLoad_AndNextLoadReadsWholeFile()
        {
            NewDataset("LD5");
            string file = OosaSample.Write(OosaSample.Well(API1, "C").Concat(OosaSample.Well(API2, "A")));
            var form = OpenForm();
            Get<ComboBox>(form, "comboBoxDS").SelectedItem = "LD5";
            ChooseFile(form, file);
            Click(form, "button_Load_Click");
            // Stop is clicked straight after Load, before any well reaches the table.
            Click(form, "bu_Stop_Click");
            // Polls until the thOOSA load thread has ended before the button and rows are checked.
            WaitFor(() => !Get<Thread>(form, "thOOSA").IsAlive);
            Assert.True(Get<Button>(form, "button_Load").Enabled);
            Assert.Equal(0, Count("ld5_well_hdr"));

            // A load after Stop starts over from the first record and inserts both wells.
            Load("LD5", file, form);
            Assert.Equal(2, Count("ld5_well_hdr"));

            // closing the window during a load ends it as Stop does, and the last load's well is not inserted again
            Click(form, "button_Load_Click");
            form.Close();
            // No WaitFor is needed here, because Close has already ended the load thread.
            Assert.False(Get<Thread>(form, "thOOSA").IsAlive);
            Assert.True(Get<Button>(form, "button_Load").Enabled);
            Assert.Equal(2, Count("ld5_well_hdr"));
        }

        [Fact]
        public void Load_WithoutDataset_EndsWithMessage()
        {
            var form = OpenForm();
            ChooseFile(form, OosaSample.Write(OosaSample.Well(API1, "C")));
            // Registers an OK answer for the message box named MessageBoxForm, so the load thread
            // is not left waiting on it.
            Answer("MessageBoxForm", dialog => dialog.DialogResult = DialogResult.OK);
            Click(form, "button_Load_Click");
            WaitFor(() => !Get<Thread>(form, "thOOSA").IsAlive);
            string log = File.ReadAllText(Path.Combine(Get<TextBox>(form, "tbLogFolder").Text, "EG_OOSA.LOG"));
            form.Close();
            Assert.True(Get<Button>(form, "button_Load").Enabled);
            // A load with no dataset selected ends early and records the interruption in
            // EG_OOSA.LOG.
            Assert.Contains("Interupted Loading", log);
        }
    }
}
