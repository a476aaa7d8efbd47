/*
 * Unit tests drive one OOSA_IO directly through its fixed-column field parsers and record parsers,
 * then read back the error log file to see what each bad value wrote. The constructor points an
 * EgLog at a fresh temporary folder before the reader sets up its loader log, so each test reads
 * its own EG_RULE.ERR. Each parser gets the whole line, a start column and a width. The tests
 * check the return value, the out or ref value left behind, and the logged text.
 */
using System.IO;
using EgDbMgrCommon;
using EgDbMgrCommon.CommonType;
using Xunit;
using static SolriLix.Tests.TestHelper;

namespace SolriLix.Tests
{
    // the field helpers and record rules of OOSA_IO; each invalid value writes a line to the error log
    public class OosaRuleTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own
        /// folder and reader and never reads another test's log.
        /// </summary>
        readonly string folder = NewFolder();
        readonly OOSA_IO reader = new OOSA_IO();

        public OosaRuleTests()
        {
            // ErrorLog looks for EG_RULE.ERR inside folder, so this path is set before
            // Setup_DbLoaderLog("RULE") creates the reader's log.
            new EgLog(false, "EG_RULE", "LOG").UserPath = folder;
            reader.Setup_DbLoaderLog("RULE");
            reader.Startup();
            // The table key is set before any parse; the well ID test expects "WEH_HDR" in its
            // logged line.
            reader.CurrTableKey = "WEH_HDR";
        }

        /// <summary>
        /// Returns the whole error log, or "" while nothing has been logged and no file exists, so
        /// Contains checks fail as assertions instead of throwing on a missing file.
        /// </summary>
        string ErrorLog()
        {
            string file = Path.Combine(folder, "EG_RULE.ERR");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        [Fact]
        public void ParseInt_BlankValidInvalid()
        {
            int value;
            // Start 2 and width 5 cover columns 2 to 6 ("     " here). A blank field returns false
            // with value -121212, and the last assertion shows it logs nothing carrying its
            // "blank" label.
            Assert.False(reader.ParseInt("AB     CD", 2, 5, out value, "blank"));
            Assert.Equal(-121212, value);
            // The spaces around 123 in " 123 " do not stop the parse.
            Assert.True(reader.ParseInt("AB 123 CD", 2, 5, out value, "valid"));
            Assert.Equal(123, value);
            Assert.False(reader.ParseInt("AB 1X3 CD", 2, 5, out value, "invalid"));
            Assert.Equal(-121212, value);
            Assert.Contains("Invalid Integer", ErrorLog());
            Assert.DoesNotContain("blank", ErrorLog());
        }

        [Fact]
        public void ParseDouble_BlankValidInvalid()
        {
            // value starts at 1 to show that a failed ParseDouble, unlike ParseInt, leaves the ref
            // value as it was.
            double value = 1;
            // "AB" ends before column 2, so the field is empty: the call returns false and value
            // stays 1.
            Assert.False(reader.ParseDouble("AB", 2, 5, ref value, "blank"));
            Assert.Equal(1, value);
            Assert.True(reader.ParseDouble("AB13.375", 2, 6, ref value, "valid"));
            Assert.Equal(13.375, value);
            // A comma is not taken as a decimal point; the call fails and value keeps 13.375 from
            // the call before.
            Assert.False(reader.ParseDouble("AB13,375", 2, 6, ref value, "invalid"));
            Assert.Equal(13.375, value);
            Assert.Contains("Invalid Float", ErrorLog());
        }

        [Fact]
        public void ParseLatLon_BlankValidOutOfRange()
        {
            float lat = 1, lon = 2;
            // Latitude occupies columns 0 to 12 and longitude starts at 13; each value here is
            // padded to 13 characters, making a 26-character line.
            Assert.False(reader.ParseLatLon(new string(' ', 26), 0, 13, ref lat, ref lon, "blank"));
            Assert.True(reader.ParseLatLon("28.5         -91.25       ", 0, 13, ref lat, ref lon, "valid"));
            Assert.Equal(new[] { 28.5f, -91.25f }, new[] { lat, lon });
            // A latitude of 123.0 lies beyond 90 degrees, so the pair is rejected and both ref
            // values keep 28.5 and -91.25 from the earlier call.
            Assert.False(reader.ParseLatLon("123.0        -91.25       ", 0, 13, ref lat, ref lon, "invalid"));
            Assert.Equal(new[] { 28.5f, -91.25f }, new[] { lat, lon });
            Assert.Contains("Invalid Lat Long", ErrorLog());
        }

        [Fact]
        public void ParseDate_BlankValidInvalid()
        {
            string date;
            Assert.False(reader.ParseDate("        ", 0, 8, out date, "blank"));
            // A failed date comes back as the text "NULL", not as null or an empty string.
            Assert.Equal("NULL", date);
            // 2024 is a leap year, so 20240229 is valid and is returned unchanged.
            Assert.True(reader.ParseDate("20240229", 0, 8, out date, "valid"));
            Assert.Equal("20240229", date);
            Assert.False(reader.ParseDate("20231345", 0, 8, out date, "invalid"));
            Assert.Equal("NULL", date);
            Assert.Contains("Invalid Date", ErrorLog());
        }

        /// <summary>
        /// The field splits into leading digits and the rest: "330A" gives 330 and "A", digits
        /// alone give the extension "NULL", no leading digits give -121212 with the text as
        /// extension, and all blanks give -121212 and "NULL".
        /// </summary>
        [Theory]
        [InlineData("330A   ", 330, "A")]
        [InlineData("331    ", 331, "NULL")]
        [InlineData("X      ", -121212, "X")]
        [InlineData("       ", -121212, "NULL")]
        public void SplitBlkExt_DigitsThenExtension(string field, int block, string ext)
        {
            int blk;
            string extension;
            // The "ABC" prefix places the 7-character field at start 3, width 7.
            reader.SplitBlkExt("ABC" + field, 3, 7, out blk, out extension);
            Assert.Equal(block, blk);
            Assert.Equal(ext, extension);
        }

        [Fact]
        public void ParseSubString_CutsAtLineEnd()
        {
            // With 5 as the line length, start 2 and width 10 run past the end, and the result
            // stops at the last character: "CDE".
            Assert.Equal("CDE", reader.ParseSubString("ABCDE", 5, 2, 10, ""));
            Assert.Equal("NULL", reader.GetSubString("ABCDE", 5, 5, 2));
        }

        [Fact]
        public void IsOldFormat_LooksAtColumn418OfFirstHeader()
        {
            // A 07 record comes first, so the check must find the header rather than read line
            // one. The new header's -91.123456789 at 406 runs through column 418, while the old
            // header's -91.5 at 405 ends at 409 and leaves 418 blank.
            string newFormat = OosaSample.Write(new[] { OosaSample.Line("07", "177154000100", 23, "20230110"),
                OosaSample.Header("177154000100", "C", "28.5", "-91.123456789") });
            string oldFormat = OosaSample.Write(new[] { OosaSample.Header("177154000100", "C", "28.5", "-91.5", oldFormat: true) });
            Assert.False(reader.IsOldFormat(newFormat));
            Assert.True(reader.IsOldFormat(oldFormat));
        }

        [Fact]
        public void Remark_LongerThanItsField_LogsLessRemarkSpace()
        {
            string remark;
            // Width 8 from column 2 holds "  REMARK", which comes back trimmed as "REMARK".
            reader.ParseRemarkString("AB  REMARK  ", 2, 8, out remark, "fits");
            Assert.Equal("REMARK", remark);
            Assert.DoesNotContain("Not Enough", ErrorLog());
            // The same field, but the line continues with "  MORE" past the field's width, and
            // that overflow is what logs the missing-space message.
            reader.ParseRemarkString("AB  REMARK  MORE", 2, 8, out remark, "spills");
            Assert.Contains("Not Enough EG Space For Storing OOSA Remark", ErrorLog());
        }

        [Fact]
        public void ShortLine_LogsBufferLengthTooShort_AndReadsWhatIsThere()
        {
            WEH_CASE_INFO_STRUCT casing;
            // The 05 line ends with "0" at column 32, 33 characters in all, so the parser logs
            // that the input is short. It still returns true with the size read and SACKS at
            // -121212.
            Assert.True(reader.Parse_OOSA_WEH_CASE_INFO(OosaSample.Line("05", "177154000100", 23, "SC", 25, "13.375", 32, "0"), out casing));
            Assert.Equal(13.375, casing.SIZE_AT_BASE);
            Assert.Equal(-121212, casing.SACKS);
            Assert.Contains("Lengh of Input Data too Short", ErrorLog());
        }

        [Fact]
        public void WellHeader_InvalidWellID_IsLoggedAndReturnsFalse()
        {
            WEH_HDR_STRUCT header;
            // The "A" inside the 12-character API makes the ID invalid. The expected log line
            // starts with the ID, followed by WEH_HDR.
            Assert.False(reader.Parse_WEH_HDR(OosaSample.Header("17715400A100", "C", "28.5", "-91.5"), out header));
            Assert.Contains("17715400A100 WEH_HDR Invalid Well ID", ErrorLog());
        }
    }
}
