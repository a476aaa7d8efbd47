/*
 * Builds OOSA text lines and files for the tests. Line lays values into fixed columns after a
 * 23-character prefix, and Header and Well fill in complete records of each type. Write saves the
 * lines to a file in a new temporary folder and returns its path. Header's oldFormat flag moves
 * latitude and longitude one column to the left, which is what IsOldFormat is tested against.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SolriLix.Tests
{
    // builds OOSA well-scout lines: each value at its 0-based column
    static class OosaSample
    {
        /// <summary>
        /// columnValues alternates column and text, as in 23, "EI", 28, "330A", so the pairs must
        /// be complete. The prefix is six zeros, the two-character type, "001" and the API; with a
        /// 12-character API the first free column is 23.
        /// </summary>
        public static string Line(string type, string api, params object[] columnValues)
        {
            var line = new StringBuilder("000000" + type + "001" + api);
            for (int i = 0; i < columnValues.Length; i += 2)
            {
                int column = (int)columnValues[i];
                string value = (string)columnValues[i + 1];
                // Pads with spaces when a value ends past the line, e.g. length 23 with "330A" at
                // 28 appends 9 spaces to reach 32. An empty value still pads up to its column.
                // Remove then Insert overwrite in place, so a later pair at the same columns
                // replaces the text rather than shifting it.
                if (line.Length < column + value.Length)
                {
                    line.Append(' ', column + value.Length - line.Length);
                }
                line.Remove(column, value.Length).Insert(column, value);
            }
            return line.ToString();
        }

        // a header in the new format (latitude/longitude at 393 and 406) or the old one (392 and 405)
        public static string Header(string api, string activity, string lat, string lon, bool oldFormat = false,
            string x = "", string y = "", string projection = "LA_S")
        {
            return Line("01", api, 23, "EI", 28, "330A", 35, "12345", 40, "A001", 46, "OI", 48, activity,
                49, "G01234", 56, "F", 57, "EUGENE ISLAND", 87, "P1234", 97, "WK01", 107, "20230105", 115, "20230301",
                123, "20230401", 139, "012000", 145, "012500", 151, "011000", 211, "YNNN", 215, "RIG OPERATOR",
                235, "RIG NAME", 255, "250", 260, "85", 264, "kb", 266, "1200", 271, "N", 272, "3400", 277, "E",
                317, "20230201", 325, "20240131", 360, "1500", 365, "S", 366, "2000", 371, "W", 372, x, 382, y,
                oldFormat ? 392 : 393, lat, oldFormat ? 405 : 406, lon, 479, projection, 489, "77",
                493, "PROSPECT ONE", 542, "HEADER REMARK");
        }

        // a well: header, 03, 04, 05, 06 and 07 records; the 07 remark is 250 characters long
        public static IEnumerable<string> Well(string api, string activity, string header = null)
        {
            // A supplied header replaces the default one, pairing a custom 01 record with the
            // standard 03 to 07 records.
            yield return header ?? Header(api, activity, "28.500000", "-91.500000");
            yield return Line("03", api, 23, "EI", 28, "331", 35, "900", 40, "N", 41, "800", 46, "E",
                47, "28.510000", 60, "-91.510000", 73, "PROPOSED BH");
            yield return Line("04", api, 23, "EI", 28, "331B", 35, "00", 37, "013000", 43, "012800", 49, "950",
                54, "S", 55, "850", 60, "W", 61, "28.520000", 74, "-91.520000", 87, "ACTUAL BH");
            yield return Line("05", api, 23, "SC", 25, "13.375", 32, "0", 38, "3000", 44, "50", 50, "1200",
                83, "CASING REMARK");
            yield return Line("06", api, 23, "PR", 25, "20230401", 33, "COMP NAME", 53, "SAND A", 73, "11000",
                79, "11050", 85, "1500", 159, "35.5", 164, "24", 193, "COMPLETION REMARK");
            yield return Line("07", api, 23, "20230110", 31, "DR", 33, "5000", 39, "OH", 41, "10.5",
                46, new string('R', 250));
        }

        public static string Write(IEnumerable<string> lines)
        {
            // Each call makes its own folder, so files from different tests do not collide.
            string file = Path.Combine(TestHelper.NewFolder(), "oosa.txt");
            File.WriteAllLines(file, lines);
            return file;
        }
    }
}
