/*
 * Builds a table of ProjNet transforms from NAD27 geographic coordinates to a set of projected
 * systems, keyed by an integer code, and converts points through it in both directions. Initialize
 * fills the table through AddLambert and AddTransverseMercator, which both pass their parameter
 * lists to AddProjection. XYDRV_OOSA and LLDRV_OOSA then look a code up and run its transform
 * inverted or forward. Initialize must run before either converter, since the table is null until
 * then.
 */
using System.Collections.Generic;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace EgDbMgrCommon
{
    // NAD27 projections of the OOSA files, through ProjNET
    public class UnixLib
    {
        private const string NAD27 = "GEOGCS[\"NAD27\",DATUM[\"North_American_Datum_1927\",SPHEROID[\"Clarke 1866\",6378206.4,294.9786982]]," +
            "PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";

        /// <summary>
        /// Maps a projection code to its forward transform, from NAD27 longitude/latitude in
        /// degrees to projected easting/northing; null until Initialize runs.
        /// </summary>
        private Dictionary<int, MathTransform> m_Projection_Table;
        private CoordinateSystemFactory m_csFactory;
        private GeographicCoordinateSystem m_gcsNAD27;

        // builds the projection table; a later call with false keeps it
        public void Initialize(bool bNew)
        {
            // With bNew true, the current table, factory and datum are thrown away and all are
            // built again.
            if (m_Projection_Table != null && !bNew)
            {
                return;
            }
            m_Projection_Table = new Dictionary<int, MathTransform>();
            m_csFactory = new CoordinateSystemFactory();
            m_gcsNAD27 = (GeographicCoordinateSystem)m_csFactory.CreateFromWkt(NAD27);

            // Angles are degrees plus minutes over 60, so 27 + 50 / 60.0 gives 27.8333; west
            // longitudes are negated, as -(98 + 30 / 60.0) = -98.5.
            AddLambert(1, "TX_SC", 27 + 50 / 60.0, -99, 28 + 23 / 60.0, 30 + 17 / 60.0);
            AddLambert(2, "TX_S", 25 + 40 / 60.0, -(98 + 30 / 60.0), 26 + 10 / 60.0, 27 + 50 / 60.0);
            AddLambert(3, "LA_S", 28 + 40 / 60.0, -(91 + 20 / 60.0), 29 + 18 / 60.0, 30 + 42 / 60.0);
            AddTransverseMercator(5036, "MI_E", 29 + 40 / 60.0, -(88 + 50 / 60.0), 0.99996, 500000, LinearUnit.USSurveyFoot);
            AddTransverseMercator(5002, "AB_W", 30, -87.5, 0.999933333, 500000, LinearUnit.USSurveyFoot);
            // Zones 14 to 19 get codes 114 to 119 with central meridian 6 * zone - 183, so zone 14
            // is centred on -99 and zone 19 on -69, measured in metres.
            for (int nZone = 14; nZone <= 19; nZone++)
            {
                AddTransverseMercator(100 + nZone, "TM_" + nZone, 0, nZone * 6 - 183, 0.9996, 500000, LinearUnit.Metre);
            }
        }

        private void AddLambert(int nCode, string szName, double dLat0, double dLon0, double dParallel1, double dParallel2)
        {
            List<ProjectionParameter> lisParameter = new List<ProjectionParameter>();
            lisParameter.Add(new ProjectionParameter("latitude_of_origin", dLat0));
            lisParameter.Add(new ProjectionParameter("central_meridian", dLon0));
            lisParameter.Add(new ProjectionParameter("standard_parallel_1", dParallel1));
            lisParameter.Add(new ProjectionParameter("standard_parallel_2", dParallel2));
            // Every Lambert entry shares a false easting of 2000000, measured in US survey feet.
            lisParameter.Add(new ProjectionParameter("false_easting", 2000000));
            lisParameter.Add(new ProjectionParameter("false_northing", 0));
            AddProjection(nCode, szName, "lambert_conformal_conic_2sp", lisParameter, LinearUnit.USSurveyFoot);
        }

        private void AddTransverseMercator(int nCode, string szName, double dLat0, double dLon0, double dScale, double dFalseEasting, LinearUnit unit)
        {
            List<ProjectionParameter> lisParameter = new List<ProjectionParameter>();
            lisParameter.Add(new ProjectionParameter("latitude_of_origin", dLat0));
            lisParameter.Add(new ProjectionParameter("central_meridian", dLon0));
            lisParameter.Add(new ProjectionParameter("scale_factor", dScale));
            lisParameter.Add(new ProjectionParameter("false_easting", dFalseEasting));
            lisParameter.Add(new ProjectionParameter("false_northing", 0));
            AddProjection(nCode, szName, "transverse_mercator", lisParameter, unit);
        }

        private void AddProjection(int nCode, string szName, string szClass, List<ProjectionParameter> lisParameter, LinearUnit unit)
        {
            IProjection projection = m_csFactory.CreateProjection(szName, szClass, lisParameter);
            ProjectedCoordinateSystem pcs = m_csFactory.CreateProjectedCoordinateSystem(szName, m_gcsNAD27, projection, unit,
                new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
            // Dictionary.Add throws on a repeated code, so each code added in Initialize must be
            // distinct; the stored transform runs from geographic to projected.
            m_Projection_Table.Add(nCode, new CoordinateTransformationFactory().CreateFromCoordinateSystems(m_gcsNAD27, pcs).MathTransform);
        }

        // projected X/Y to NAD27 latitude/longitude in degrees; false for a code not in the table
        public bool XYDRV_OOSA(ref float fLat, ref float fLon, double x, double y, int nProj, int nDatum)
        {
            MathTransform transform;
            // An unknown code returns false and leaves fLat and fLon as they were.
            if (!m_Projection_Table.TryGetValue(nProj, out transform))
            {
                return false;
            }
            // The stored transform is inverted to go from X/Y back to degrees; ProjNet returns
            // longitude first and latitude second, and both are narrowed to float.
            double[] dLonLat = transform.Inverse().Transform(new double[] { x, y });
            fLon = (float)dLonLat[0];
            fLat = (float)dLonLat[1];
            return true;
        }

        // NAD27 latitude/longitude in degrees to projected X/Y; false for a code not in the table
        public bool LLDRV_OOSA(float fLat, float fLon, ref double x, ref double y, int nProj, int nDatum)
        {
            MathTransform transform;
            if (!m_Projection_Table.TryGetValue(nProj, out transform))
            {
                return false;
            }
            // Points go to ProjNet longitude first; the float inputs are widened to double.
            double[] dXY = transform.Transform(new double[] { fLon, fLat });
            x = dXY[0];
            y = dXY[1];
            return true;
        }
    }
}
