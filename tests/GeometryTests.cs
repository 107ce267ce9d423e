using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;
using ZalneTix.DrawGeometry;

namespace Tests
{
    /// <summary>The library's two geometry folders: CGeometry, which the T-lnP chart draws with, and its twin DrawGeometry.</summary>
    public class GeometryTests
    {
        /// <summary>Calls a method of DrawGeometry's internal Geometry class.</summary>
        private static object DrawGeometryCall(string name, params object[] args)
        {
            return typeof(CLines).Assembly.GetType("ZalneTix.DrawGeometry.Geometry").GetMethod(name, args.Select(a => a.GetType()).ToArray()).Invoke(null, args);
        }

        /// <summary>No point of line BC lies at distance 3 from A when C is farther than that: both twins give (0,0).</summary>
        [Fact]
        public void ThePointAtAGivenDistanceIsNoneWhenTheNearVertexIsFartherThanThat()
        {
            PointF a = new PointF(0, 0), b = new PointF(10, 5), c = new PointF(5, 5);

            Assert.Equal(PointF.Empty, new ZalneTix.CGeometry.CSanJueA(a, b, c, 3).PointD);
            Assert.Equal(PointF.Empty, new CSanJueA(a, b, c, 3).PointD);
        }

        /// <summary>
        /// The line y = 0 across a polyline that meets it at its vertex (5,0) and crosses it again at (12.5,0): a crossing
        /// at the vertex counts once, a touch there not at all, and the scan goes on past it. Both twins.
        /// </summary>
        [Theory]
        [InlineData(-1f, new[] { 5f, 12.5f })]
        [InlineData(1f, new[] { 12.5f })]
        public void ALineThroughAVertexOfAPolylineCrossesItThereOnlyWhenItPassesBetweenTheNeighbours(float firstY, float[] crossingsX)
        {
            var polyline = new List<PointF> { new PointF(0, firstY), new PointF(5, 0), new PointF(10, 1), new PointF(15, -1) };
            PointF from = new PointF(-10, 0), to = new PointF(20, 0);
            IEnumerable<PointF> expected = crossingsX.Select(x => new PointF(x, 0));

            Assert.Equal(expected, ZalneTix.CGeometry.Geometry.LineJiaoLines(from, to, polyline));
            Assert.Equal(expected, (List<PointF>)DrawGeometryCall("LineJiaoLines", from, to, polyline));
        }

        [Fact]
        public void APolylineCutAtAPointKeepsItsVerticesOnTheirSidesOfTheGap()
        {
            var line = new List<PointF> { new PointF(0, 0), new PointF(10, 0), new PointF(20, 0), new PointF(30, 0) };

            var pieces = (List<List<PointF>>)DrawGeometryCall("LinesByPointf", new PointF(15, 0), 4f, line);

            Assert.Equal(new[] { new PointF(0, 0), new PointF(10, 0), new PointF(13, 0) }, pieces[0]);
            Assert.Equal(new[] { new PointF(17, 0), new PointF(20, 0), new PointF(30, 0) }, pieces[1]);
        }

        [Fact]
        public void RemovingOrReplacingAPointByIndexLeavesAnEqualEarlierPointAlone()
        {
            var points = new CLines();
            foreach (PointF p in new[] { new PointF(1, 1), new PointF(2, 2), new PointF(1, 1), new PointF(2, 2), new PointF(3, 3) })
                points.AddPointF(p);

            points.ReplacePointF(2, new PointF(9, 9));
            points.RemovePointF(3);

            Assert.Equal(new[] { new PointF(1, 1), new PointF(2, 2), new PointF(9, 9), new PointF(3, 3) }, points.Cast<PointF>());
        }
    }
}
