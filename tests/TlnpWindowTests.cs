using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using renvofen.micaps3;
using Xunit;
using ZalneTix.Calsaza.Basic;
using ZalneTix.CalsaZaData.ReadBasic;
using ZalneTix.CGeometry;
using ZalneTix.NewCalsaza05;

namespace Tests
{
    public class TlnpWindowTests
    {
        /// <summary>Opens a file with two stations (the second 5 degrees warmer) the way the host does.</summary>
        private static CalsazaUser Open()
        {
            string file = Soundings.Write(Soundings.NewFolder(), new DateTime(2024, 3, 15, 8, 0, 0),
                new Soundings.Station(54511, 116.47, 39.8), new Soundings.Station(58362, 121.4, 31.4, 5));
            var reader = new MireTia();
            reader.TestFormatByFileName(file);
            Assert.Equal("yes", reader.TestFormatByHeader(File.ReadLines(file).First()));
            return MireTia.calsazaPanel;
        }

        /// <summary>The chart's pixel at the 850 hPa level with temperature t.</summary>
        private static int PixelAt850(double t)
        {
            PointF p = CCalsaza.XoY.Point_TPtoXY(new PointF((float)t, 850));
            return ((Bitmap)CCalsaza.XoY.PB.Image).GetPixel((int)p.X, (int)p.Y).ToArgb();
        }

        [Fact]
        public void StantionChangeDrawsThatStationsTemperatureCurve()
        {
            CalsazaUser window = Open();
            int curve = CCalsaza.CPen.Color.ToArgb();

            window.StantionChange("58362");
            Assert.Same(CalsazaDT.CalsazaData.StationData.DataFromStation("58362").Cen, CCalsaza.Cen);
            Assert.Equal(curve, PixelAt850(20 + 5));

            window.StantionChange("54511");
            Assert.Same(CalsazaDT.CalsazaData.StationData.DataFromStation("54511").Cen, CCalsaza.Cen);
            Assert.Equal(curve, PixelAt850(20));
            Assert.NotEqual(curve, PixelAt850(20 + 5));
        }

        [Fact]
        public void AnUnknownStationChangesNothing()
        {
            CalsazaUser window = Open();
            window.StantionChange("54511");
            CCens shown = CCalsaza.Cen;

            window.StantionChange("12345");

            Assert.Same(shown, CCalsaza.Cen);
            Assert.Equal("54511", CCalsaza.Station_No);
        }

        [Fact]
        public void ReadingTheFileAgainKeepsTheShownStation()
        {
            CalsazaUser window = Open();
            window.StantionChange("58362");

            Open(); // the host reads the file again on every repaint of the map

            Assert.Equal("58362", CCalsaza.Station_No);
            Assert.Same(CalsazaDT.CalsazaData.StationData.DataFromStation("58362").Cen, CCalsaza.Cen);
        }

        [Fact]
        public void ClosingTellsTheHostTheTlnpWindowIsGone()
        {
            CalsazaUser window = Open();
            bool? disposed = null;
            int from = -1;
            window.disposePanel += (d, f) => { disposed = d; from = f; };
            window.Show();

            window.Close();

            Assert.True(disposed);
            Assert.Equal(0, from);
        }

        /// <summary>
        /// The host draws the layer on every repaint of its map, and the layer sets the window's TopLevel and Parent again:
        /// that must not hide the shown window (it did under Mono, and the host repainted without end, the chart unpainted).
        /// </summary>
        [Fact]
        public void RepaintingTheMapKeepsTheWindowShown()
        {
            Soundings.InstallSettings();
            using (Form host = new Form { Size = new Size(1000, 800) })
            using (Bitmap bitmap = new Bitmap(1000, 800))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Panel view = new Panel { Dock = DockStyle.Fill };
                host.Controls.Add(view);
                host.Show();
                C_Map map = new C_Map(view);
                ArrayList tools = new ArrayList();
                new MireTia().InitializedUI(map, view, new MenuStrip(), new ToolStrip(), ref tools);
                C_Calsaza layer = new C_Calsaza();
                layer.map = map;
                layer.setInifile("calsaza.ini");
                layer.ReadFile(NativeStandInTests.WindowsPath(Soundings.Write(Soundings.NewFolder(), new DateTime(2024, 3, 15, 8, 0, 0), new Soundings.Station(54511, 116.47, 39.8))));
                ((C_Calsaza_Property)layer.GetPropertyInstance()).显示Tlnp窗口 = true;
                layer.Draw(g);
                bool hidden = false;
                MireTia.calsazaPanel.VisibleChanged += delegate { hidden |= !MireTia.calsazaPanel.Visible; };

                layer.Draw(g);

                Assert.False(hidden);
            }
        }

        /// <summary>
        /// Curves are clipped at the chart's frame: a segment leaving it is cut where it crosses an edge, even
        /// when rounding puts the computed crossing a hair outside the segment (it was (0,0), a stray line to
        /// the bitmap's corner).
        /// </summary>
        [Theory]
        [InlineData(134.736908f, 26.6334229f, 134.467529f, 24.99997f, 134.4675f, 25f)]
        [InlineData(83.83333f, 25f, -2.54915237f, 25f, 40f, 25f)]
        public void ASegmentLeavingTheChartIsCutAtTheFrame(float x1, float y1, float x2, float y2, float cutX, float cutY)
        {
            LineD cut = Geometry.LineJiaoRect(new PointF(x1, y1), new PointF(x2, y2), new RectangleF(40, 25, 331, 386));

            Assert.Equal(cutX, cut.P1.X, 2);
            Assert.Equal(cutY, cut.P1.Y, 2);
        }

        /// <summary>A sounding of its own: level 0 blank (as the library's reader leaves it), then (P, T, Fd, Fv) levels.</summary>
        private static CCens Levels(params double[][] levels)
        {
            var cens = new CCens();
            foreach (double[] l in levels)
                cens.Add(new CCen { P = l[0], T = l[1], Fd = l[2], Fv = l[3] });
            return cens;
        }

        /// <summary>Isotherms on a chart skewed 60 degrees run through the chart's points of their temperature, whether
        /// they start on the bottom edge and leave through the right one, or start on the left edge and leave through the top.</summary>
        [Theory]
        [InlineData(30f, 980f)]
        [InlineData(-90f, 450f)]
        public void ASkewedIsothermRunsThroughThePointsOfItsTemperature(float t, float p)
        {
            var chart = new CXoY { BkColor = Color.White, XMin = -80, XMax = 40, YMin = 1050, YMax = 100, TPdu = 60, O = new PointF(40, 560), width = 400, height = 500 };
            chart.Init();
            using (Bitmap bitmap = new Bitmap(600, 600))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                chart.Draw(g);
                PointF at = chart.Point_TPtoXY(new PointF(t, p));
                Assert.Equal(chart.TPen.Color.ToArgb(), bitmap.GetPixel((int)Math.Round(at.X), (int)Math.Round(at.Y)).ToArgb());
            }
        }

        [Fact]
        public void TheInverseDiagonalConversionsGiveBackTemperatureAndPressure()
        {
            var chart = new CXoY { XMin = -80, XMax = 40, YMin = 1050, YMax = 100, O = new PointF(40, 560), width = 400, height = 500 };
            chart.Init();
            PointF back = chart.n_LnPXYChange(chart.LnPXYChange(new PointF(10, 500)));
            PointF back2 = chart.n_LnPXYChange(chart.LnPXYChange(new PointF(10, 500), new PointF(0, 300), 2, 150), new PointF(0, 300), 2, 150);

            Assert.Equal(10, back.X, 2);
            Assert.Equal(500, back.Y, 1);
            Assert.Equal(10, back2.X, 2);
            Assert.Equal(500, back2.Y, 1);
        }

        /// <summary>With the compressed top shown and a chart top that is no level of the sounding, there is no compressed part.</summary>
        [Fact]
        public void TheLevelMarksWithTheCompressedTopAtNoLevelAreDrawn()
        {
            CalsazaUser window = Open();
            window.StantionChange("54511");
            CCalsaza.XoY.IsPuckerShow = true;
            CCalsaza.XoY.YMax = 120;
            try
            {
                CCalsaza.DrawCengJieString(CCalsaza.XoY.pDC);
                CCalsaza.DrawCengJiePoint(CCalsaza.XoY.pDC);
            }
            finally
            {
                CCalsaza.XoY.IsPuckerShow = false;
                CCalsaza.XoY.YMax = 100;
            }
        }

        [Fact]
        public void TheTemperatureCurveStartsAtTheFirstLevelWithATemperature()
        {
            Open();
            CCens shown = CCalsaza.Cen;
            CCalsaza.Cen = Levels(new double[] { 1000, 28, 180, 4 }, new double[] { 850, 20, 220, 8 }, new double[] { 700, 10, 240, 10 });
            try
            {
                CCalsaza.XoY.Draw(CCalsaza.XoY.pDC);
                CCalsaza.DrawCengJie(CCalsaza.XoY.pDC);

                Assert.Equal(CCalsaza.CPen.Color.ToArgb(), PixelAt850(20));
                PointF right = CCalsaza.XoY.Point_TPtoXY(new PointF(34, 1000));
                Assert.DoesNotContain(CCalsaza.CPen.Color.ToArgb(), Enumerable.Range(-1, 3).Select(d => ((Bitmap)CCalsaza.XoY.PB.Image).GetPixel((int)right.X, (int)right.Y + d).ToArgb()));
            }
            finally
            {
                CCalsaza.Cen = shown;
            }
        }

        [Fact]
        public void TheHodographSkipsALevelWhoseWindSpeedIsMissing()
        {
            Open();
            CCens shown = CCalsaza.Cen;
            CCalsaza.Cen = Levels(new double[] { 1000, 28, 270, 10 }, new double[] { 850, 20, 270, 9999 }, new double[] { 700, 10, 270, 20 });
            try
            {
                CYuan yuan = CCalsaza.Yuan;
                using (Bitmap bitmap = new Bitmap((int)(2 * yuan.O.X), (int)(2 * yuan.O.Y)))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    CCalsaza.DrawYuanWind(g);
                    PointF beyond = yuan.RdVToXyPoint(new RdPoint(270, 30));
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel((int)beyond.X, (int)beyond.Y).ToArgb());
                }
            }
            finally
            {
                CCalsaza.Cen = shown;
            }
        }

        /// <summary>A lifted parcel without a state curve (the user's point, not set) leaves the chart as it is.</summary>
        [Fact]
        public void ARiseEntryWithoutAStateCurveLeavesTheOtherCurvesAlone()
        {
            CCalsaza.RisePt = new PointTdP(0, 0, 0);
            CalsazaUser window = Open();
            window.StantionChange("54511");
            Func<byte[]> chart = () => { var png = new MemoryStream(); CCalsaza.XoY.PB.Image.Save(png, ImageFormat.Png); return png.ToArray(); };
            byte[] surfaceOnly = chart();
            CCalsaza.RiseNo.Insert(0, 6);
            try
            {
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                Assert.Equal(surfaceOnly, chart());
            }
            finally
            {
                CCalsaza.RiseNo.Remove(6);
            }
        }

        [Fact]
        public void SmoothingALineLeavesTheCallersPointsAsTheyWere()
        {
            var line = new List<PointF> { new PointF(0, 0), new PointF(10, 5), new PointF(20, 0) };

            Geometry.LineSmooth(line);

            Assert.Equal(new[] { new PointF(0, 0), new PointF(10, 5), new PointF(20, 0) }, line);
        }
    }
}
