using System.IO;
using System.Linq;
using System.Windows.Forms;
using EgDbMgrCommon;
using Microsoft.Win32;
using Xunit;
using static SolriLix.Tests.TestHelper;

namespace SolriLix.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_WithSavedLogin_ListsDatasetsAndWritesLog()
        {
            Exec("drop table if exists st1_well_hdr");
            Exec("create table st1_well_hdr (refnum integer)");
            var form = OpenForm();
            try
            {
                Assert.Equal(Server, Get<TextBox>(form, "tb_Database").Text);
                Assert.Contains("ST1", Get<ComboBox>(form, "comboBoxDS").Items.Cast<object>().Select(o => o.ToString()));
                string folder = Get<TextBox>(form, "tbLogFolder").Text;
                Assert.True(File.Exists(Path.Combine(folder, "EG_OOSA.LOG")));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void CreateDS_MessageBoxYes()
        {
            var form = OpenForm();
            try
            {
                Get<ComboBox>(form, "comboBoxDS").Text = "CDS1";
                Answer("MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
                Click(form, "buttonCreateDS_Click");
                Assert.Equal(0, Count("cds1_weh_cascomp"));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
