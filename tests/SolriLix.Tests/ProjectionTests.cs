/*
 * Tests UnixLib's two OOSA projection calls. LLDRV_OOSA turns latitude and longitude into x and y,
 * and XYDRV_OOSA turns them back, checked for one point in each of three projection codes. An
 * unknown code must return false both ways. The last test runs a full load and checks the
 * positions stored for headers that carry only x and y.
 */
using System.Linq;
using EgDbMgrCommon;
using Xunit;
using static SolriLix.Tests.TestHelper;

namespace SolriLix.Tests
{
    public class ProjectionTests
    {
        // expected values from the projections' ellipsoidal formulas on Clarke 1866
        [Theory]
        [InlineData(3, 29.5, -90.5, 2265101.832, 304003.112)]     // LA_S, Lambert conformal conic, US feet
        [InlineData(5036, 30.0, -88.5, 605516.677, 121370.620)]   // MI_E, Transverse Mercator, US feet
        [InlineData(115, 29.0, -92.0, 597404.484, 3208221.793)]   // TM_15, UTM zone 15, metres
        public void KnownPoint_BothDirections(int proj, double lat, double lon, double x, double y)
        {
            var lib = new UnixLib();
            lib.Initialize(true);
            double px = 0, py = 0;
            // The inputs are cast to float, so x and y are held only to 0.5 units and the inverse
            // only to 2e-5 degrees.
            Assert.True(lib.LLDRV_OOSA((float)lat, (float)lon, ref px, ref py, proj, 0));
            Assert.Equal(x, px, 0.5);
            Assert.Equal(y, py, 0.5);
            float plat = 0, plon = 0;
            Assert.True(lib.XYDRV_OOSA(ref plat, ref plon, x, y, proj, 0));
            Assert.Equal(lat, plat, 2e-5);
            Assert.Equal(lon, plon, 2e-5);
        }

        [Fact]
        public void UnknownCode_IsFalse()
        {
            var lib = new UnixLib();
            lib.Initialize(true);
            float lat = 0, lon = 0;
            double x = 0, y = 0;
            // Code 4 is rejected in both directions.
            Assert.False(lib.XYDRV_OOSA(ref lat, ref lon, 2000000, 0, 4, 0));
            Assert.False(lib.LLDRV_OOSA(29.5f, -90.5f, ref x, ref y, 4, 0));
        }

        [Fact]
        public void Load_HeaderWithXYOnly_ComputesLatLon()
        {
            NewDataset("PJ1");
            // Both headers leave latitude and longitude blank. The first, x 2000000 and y 0 in
            // LA_S, must land at 28.66667, -91.33333 with bottom equal to surface. The second has
            // the LA_S x and y of 29.5, -90.5 under the text "NOPE", and that same point is still
            // expected.
            string file = OosaSample.Write(new[] {
                OosaSample.Header("177154000100", "C", "", "", x: "2000000", y: "0", projection: "LA_S"),
                OosaSample.Header("177154000200", "C", "", "", x: "2265101.83", y: "304003.11", projection: "NOPE") });
            Load("PJ1", file).Close();

            Assert.Equal(1, Count("pj1_well_loc", "abs(surf_lat - 28.66667) < 1e-4 and abs(surf_long + 91.33333) < 1e-4 "
                + "and bott_lat = surf_lat and bott_long = surf_long"));
            Assert.Equal(1, Count("pj1_well_loc", "abs(surf_lat - 29.5) < 1e-4 and abs(surf_long + 90.5) < 1e-4"));
        }
    }
}
