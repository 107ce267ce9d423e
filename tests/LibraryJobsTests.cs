using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZalneTix.Calsaza.Basic;
using ZalneTix.CalsaZaData.ReadBasic;
using ZalneTix.CalsaZaData.ReadT213;
using ZalneTix.CalsazaLogicAnlysis;
using ZalneTix.CPhysics;

// The library parses through static state (CstringSpilt, CAnalyseFile, CCalsazaT213Data), so test classes
// that read files must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Library jobs that the plug-in does not call, each through its public entry point.</summary>
    public class LibraryJobsTests
    {
        static string Line(params object[] v) => string.Join(" ", v.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)));

        static string WriteText(string path, params string[] lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Join("\n", lines) + "\n", new UTF8Encoding(false));
            return path;
        }

        /// <summary>A diamond 5 file of station 54511, one level (P, H dagpm, T, Td, Fd, Fv) a line.</summary>
        static CCalsazaSinData ReadDiamond5(params double[][] levels)
        {
            var lines = new[] { "diamond 5 test", "24 03 15 08 1", Line(54511, 116.47, 39.8, 31, levels.Length * 6) }
                .Concat(levels.Select(l => Line(l.Cast<object>().ToArray())));
            var data = new CCalsazaSinData();
            data.FileName = WriteText(Path.Combine(Soundings.NewFolder(), "24031508.000"), lines.ToArray());
            data.ReadFile();
            return data;
        }

        /// <summary>An index of the station by name: a CCensIndex value, else one of the parcel from slot 0.</summary>
        static double Index(CSingleStationData s, string name) =>
            (double)(typeof(CCensIndex).GetProperty(name)?.GetValue(s.CenIndex) ?? typeof(CPhysicsIndex).GetProperty(name).GetValue(s.PhysiceIndex[0]));

        [Theory]
        [InlineData("one level a line")]
        [InlineData("two levels a line")]
        [InlineData("time and station first, 7 values a level")]
        public void TheReaderPutsTheFirstLevelInSlot0InEveryLayout(string layout)
        {
            double[][] l = Soundings.Levels;
            string dir = Soundings.NewFolder(), file = Path.Combine(dir, "24031508.000");
            if (layout == "one level a line")
                Soundings.Write(dir, new DateTime(2024, 3, 15, 8, 0, 0), new Soundings.Station(54511, 116.47, 39.8));
            else if (layout == "two levels a line")
                WriteText(file, new[] { "diamond 5 test", "24 03 15 08 1", Line(54511, 116.47, 39.8, 31, 54) }
                    .Concat(Enumerable.Range(0, 5).Select(i => Line(l.Skip(2 * i).Take(2).SelectMany(v => v).Cast<object>().ToArray()))).ToArray());
            else // P, unused, H in tenths of metres, T, Td, Fd, Fv
                WriteText(file, new[] { Line("24031508", 54511, 116.47, 39.8, 31) }
                    .Concat(l.Select(v => Line(v[0], 0, v[1] * 100, v[2], v[3], v[4], v[5]))).ToArray());
            var data = new CCalsazaSinData();
            data.FileName = file;
            data.ReadFile();

            CCens cen = data.StationData[0].Cen;
            Assert.Equal("54511", data.StationData[0].Station_No);
            Assert.Equal(9, cen.Count);
            Assert.Equal(new double[] { 1000, 110, 28, 24, 180, 4 }, new[] { cen[0].P, cen[0].H, cen[0].T, cen[0].Td, cen[0].Fd, cen[0].Fv });
            Assert.Equal(new double[] { 925, 790 }, new[] { cen[1].P, cen[1].H });
            Assert.Equal(new double[] { 100, 16500, -78 }, new[] { cen[8].P, cen[8].H, cen[8].Td });
            Assert.Equal(1000, data.StationData[0].PhysiceIndex[0].StartPoint.P);
        }

        [Fact]
        public void StepsByDayAndByTwelveHoursThroughTheFolder()
        {
            // Year "00" is 2000, a leap year: 28 Feb 08 -> 29 Feb 08 -> 29 Feb 20 -> 28 Feb 20 -> 28 Feb 08.
            string dir = Soundings.NewFolder();
            var start = new DateTime(2000, 2, 28, 8, 0, 0);
            Soundings.Write(dir, start, new Soundings.Station(1, 116.47, 39.8));
            Soundings.Write(dir, start.AddHours(12), new Soundings.Station(2, 116.47, 39.8));
            Soundings.Write(dir, start.AddHours(24), new Soundings.Station(3, 116.47, 39.8));
            Soundings.Write(dir, start.AddHours(36), new Soundings.Station(4, 116.47, 39.8));
            var data = new CCalsazaSinData();
            data.FileName = Path.Combine(dir, "00022808.000");
            data.ReadFile();
            Assert.Equal("1", data.StationData[0].Station_No);

            data.NextDay();
            Assert.Equal("3", data.StationData[0].Station_No);
            data.NextCi();
            Assert.Equal("4", data.StationData[0].Station_No);
            data.PreviousDay();
            Assert.Equal("2", data.StationData[0].Station_No);
            data.PreviousCi();
            Assert.Equal("1", data.StationData[0].Station_No);
        }

        [Fact]
        public void ReadsTheSurfaceFilesOfTheSoundingsTimeAndDay()
        {
            // id lon lat alt level N Fd Fv P dP3 WI1 WI2 R6 CL NH Hd Td vis WW T CM CH and 4 more.
            string root = Soundings.NewFolder(), plot = Path.Combine(root, "surface", "plot");
            string[] lines =
            {
                "diamond 1 2024年03月15日地面", "24 03 15 20 3",
                "54511 116.47 39.8 31 1 8 180 4 985 -12 0 0 0.5 3 5 25 15.2 10 60 20.5 2 1 0 0 -1.5 1",
                "54401 115.0 40.0 200 1 2 90 2 132 5 0 0 0 0 0 0 -3 20 0 1 0 0 0 0 0 0",
                "54342 123.4 41.7 40 1 9999 9999 9999 9999 9999 0 0 0 0 0 0 9999 20 0 9999 0 0 0 0 0 0",
            };
            WriteText(Path.Combine(plot, "24031508.000"), lines);
            string file20 = WriteText(Path.Combine(plot, "24031520.000"), lines);
            string sounding = Path.Combine(root, "high", "tlogp", "24031520.000");
            var hour = new CCalsazaSinData { FileName = sounding };
            hour.ReadSurfaceFileA();
            var day = new CCalsazaSinData { FileName = sounding };
            day.ReadSurfaceFile();

            Assert.Equal(new[] { "08", "20" }, new[] { day.SurfaceData[0].Str_Hours, day.SurfaceData[1].Str_Hours });
            foreach (CSingleTimeSurData t in new[] { hour.SurfaceData.DataFromTime("20"), day.SurfaceData.DataFromTime("20") })
            {
                // Coded pressure in tenths: 985 -> 998.5, 132 -> 1013.2; 9999 is missing.
                Assert.Equal(998.5, t.StationSurData.DataFromStation("54511").P, 6);
                Assert.Equal(1013.2, t.StationSurData.DataFromStation("54401").P, 6);
                Assert.Equal(99999, t.StationSurData.DataFromStation("54342").P);
                Assert.Equal(new double[] { 20.5, 15.2, 180, 4 }, new[] { t.StationSurData.DataFromStation("54511").T,
                    t.StationSurData.DataFromStation("54511").Td, t.StationSurData.DataFromStation("54511").Fd, t.StationSurData.DataFromStation("54511").Fv });
            }
            File.Open(file20, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose(); // the readers closed it
        }

        [Fact]
        public void ReadsModelGridsOfEveryForecastTimeAndTakesTheColumnAtAPoint()
        {
            // 2 x 2 grids (lon 110..111, lat 31..30) at 850 and 500 hPa for forecast times 000 and 012. The
            // point (30 N, 111 E) is the last grid value; the range reaches 33 N, north of the grid, and 29 N and
            // 112 E, south and east of it. The north-west RH at 850 hPa is missing (9999).
            string root = Soundings.NewFolder();
            string xml = WriteText(Path.Combine(root, "t213.xml"), "<Config><Calsaza Mode=\"T213Mode\">",
                "<TimeForcast><T>000</T><T>012</T></TimeForcast><Layer><L>850</L><L>500</L></Layer>",
                "<Range><North_latitude>33</North_latitude><South_latitude>29</South_latitude>",
                "<West_longitude>110</West_longitude><East_longitude>112</East_longitude></Range></Calsaza></Config>");
            foreach (string fcst in new[] { "000", "012" })
                foreach (var lv in new[] { new { P = 850, H = fcst == "000" ? 150 : 152, T = 0, RH = 50, Fd = 250, Fv = 12 },
                                           new { P = 500, H = 584, T = -20, RH = 100, Fd = 270, Fv = 30 } })
                {
                    string name = "24031508." + fcst;
                    Func<string, double, string> grid = (type, v) => WriteText(Path.Combine(root, type, lv.P.ToString(), name),
                        "diamond 4 " + type, Line(24, 3, 15, 8, fcst, lv.P, 1, -1, 110, 111, 31, 30, 2, 2),
                        Line(type == "RH" && lv.P == 850 ? 9999 : v - 3, v - 2), Line(v - 1, v));
                    grid("Height", lv.H);
                    grid("Temper", lv.T);
                    grid("RH", lv.RH);
                    WriteText(Path.Combine(root, "Wind", lv.P.ToString(), name), "diamond 2 Wind", // latitude fastest
                        Line(1, 110, 31, 0, lv.P, 0, 0, 0, 0, 1), Line(2, 110, 30, 0, lv.P, 0, 0, 0, 90, 2),
                        Line(3, 111, 31, 0, lv.P, 0, 0, 0, 180, 3), Line(4, 111, 30, 0, lv.P, 0, 0, 0, lv.Fd, lv.Fv));
                }
            CCalsazaT213Data.LoadXml(xml);
            CCalsazaT213Data.SetT213Path = root;
            CCalsazaT213Data.SetDate = new DateTime(2024, 3, 15);
            CCalsazaT213Data.SetStartTime = "08";
            CCalsazaT213Data.PBar = new ProgressBar();
            CCalsazaT213Data.InitObject();
            CCalsazaT213Data.ReadAllTimeFile();

            CCens cen = CCalsazaT213Data.ForeData[1].TypeData.FindOfPointCen(30f, 111f);
            // Td from RH: 6.112*10^(9.5*Td/(265.5+Td)) = 0.5*E(0) = 3.056 gives Td = -8.15; RH 100% gives Td = T.
            Assert.Equal(new double[] { 850, 152, 0, -8.15, 250, 12 }, new[] { cen[0].P, cen[0].H, cen[0].T, Math.Round(cen[0].Td, 2), cen[0].Fd, cen[0].Fv });
            Assert.Equal(new double[] { 500, 584, -20, -20, 270, 30 }, new[] { cen[1].P, cen[1].H, cen[1].T, Math.Round(cen[1].Td, 2), cen[1].Fd, cen[1].Fv });
            Assert.Equal(2, CCalsazaT213Data.ForeData[1].TypeData.FindOfPointCen(33f, 110f).Count); // north of the grid
            foreach (float[] p in new[] { new[] { 31f, 112f }, new[] { 29f, 110f } }) // east and south of it: no neighbour's value
            {
                CCens off = CCalsazaT213Data.ForeData[1].TypeData.FindOfPointCen(p[0], p[1]);
                Assert.Equal(new double[] { 0, 0, 0, 0 }, new[] { off[0].H, off[0].T, off[0].Fd, off[0].Fv });
            }
            foreach (string type in new[] { "Height", "Wind" }) // the readers closed their files
                File.Open(Path.Combine(root, type, "500", "24031508.012"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

            CCalsazaT213Data.ForeData.CurrentIndex = 1; // the last forecast time steps back to the first, and no further
            Assert.Same(CCalsazaT213Data.ForeData[1], CCalsazaT213Data.ForeData.PreviousTimeData());
            Assert.Null(CCalsazaT213Data.ForeData.PreviousTimeData());
            Assert.Equal("000", CCalsazaT213Data.ForeData.CurrentTimeData().strForeTime);
        }

        [Theory]
        [InlineData(1, 825)] // max θ: the first level above which θ falls (825 -> 800)
        [InlineData(2, 975)] // max θse: the first level above which θse falls (975 -> 950)
        [InlineData(3, 800)] // min θse, below the top level (which has no layer above it)
        [InlineData(4, 750)] // lowest inversion: warmer than the levels on both sides
        [InlineData(5, 850)]
        [InlineData(6, 975)] // the custom point CCalsaza.RisePt
        public void EachParcelStartPointIsFoundInTheWholeSounding(int slot, double startP)
        {
            // θ and θse (°C): 1000 20.0 41.8, 975 20.6 53.6, 950 21.3 37.8, ... 825 25.5 39.1, 800 22.3 23.3,
            // 775 23.9 25.0, 750 28.9 30.7, ... 500 20.9 21.1. The sounding ends at 500 hPa.
            ZalneTix.NewCalsaza05.CCalsaza.RisePt = new PointTdP(975, 18.5, 16);
            var data = ReadDiamond5(
                new double[] { 1000, 11, 20, 10, 270, 5 }, new double[] { 975, 33, 18.5, 16, 270, 5 },
                new double[] { 950, 55, 17, 5, 270, 5 }, new double[] { 925, 77, 15.5, 4, 270, 5 },
                new double[] { 900, 99, 14, 3, 270, 5 }, new double[] { 875, 122, 12.5, 2, 270, 5 },
                new double[] { 850, 146, 11, 1, 270, 5 }, new double[] { 825, 170, 9.5, 0, 270, 5 },
                new double[] { 800, 195, 4, -30, 270, 5 }, new double[] { 775, 220, 3, -30, 270, 5 },
                new double[] { 750, 246, 5, -25, 270, 5 }, new double[] { 700, 300, 2, -30, 270, 5 },
                new double[] { 600, 420, -6, -35, 270, 5 }, new double[] { 500, 560, -32, -60, 270, 5 });

            int areas = data.StationData[0].PhysiceIndex[slot].NengArea.Count;
            Assert.Equal(startP, data.StationData[0].PhysiceIndex[slot].StartPoint.P);
            Assert.Equal(areas, data.StationData[0].PhysiceIndex[slot].NengArea.Count);
        }

        [Theory]
        [InlineData("MaxLiSt", 925)]  // θ never falls upward: level 1
        [InlineData("MaxLiSte", 925)] // θ never above the next level's θse: level 1
        [InlineData("MinLi", 925)]    // no level warmer than both neighbours; 500 is as warm as 600 hPa
        [InlineData("MinSte", 700)]   // θse (°C) 925 64.55, 850 47.69, 700 36.84, 600 49.32
        [InlineData("MinSteNo", 700)]
        public void LevelSearchesOfASoundingEndingAt500hPaFindTheirLevelAndTheLowestThetaSe(string search, double p)
        {
            CCens cen = ReadDiamond5(new double[] { 1000, 11, 24, 20, 270, 5 }, new double[] { 925, 79, 20, 17, 270, 5 },
                new double[] { 850, 150, 15, 5, 270, 5 }, new double[] { 700, 310, 4, -20, 270, 5 },
                new double[] { 600, 440, -2, -10, 270, 5 }, new double[] { 500, 585, -2, -20, 270, 5 }).StationData[0].Cen;

            object found = typeof(CCens).GetProperty(search).GetValue(cen);
            Assert.Equal(p, found is int no ? cen[no].P : ((PointTdP)found).P);
        }

        [Theory]
        [InlineData("AvgSur100", 900, 15, 9)] // 950 and 850 hPa; 900 hPa has no Td
        [InlineData("AvgSur200", 850, 13, 7)] // and 750 hPa
        public void MeansOfTheLowestLayerTakeTheLevelsWithTAndTdWithinItsDepth(string mean, double p, double t, double td)
        {
            CCens cen = ReadDiamond5(new double[] { 1000, 11, 20, 14, 270, 5 }, new double[] { 950, 54, 18, 12, 270, 5 },
                new double[] { 900, 99, 15, 9999, 270, 5 }, new double[] { 850, 146, 12, 6, 270, 5 },
                new double[] { 750, 250, 9, 3, 270, 5 }, new double[] { 500, 560, -10, -20, 270, 5 }).StationData[0].Cen;

            var a = (PointTdP)typeof(CCens).GetProperty(mean).GetValue(cen);
            Assert.Equal(new[] { p, t, td }, new[] { a.P, a.T, a.Td });
        }

        [Fact]
        public void VapourPressureOfALevelIsAtItsDewPointAndSaturationPressureAtItsTemperature()
        {
            CCen cen = ReadDiamond5(new double[] { 850, 150, 20, 17, 220, 8 }).StationData[0].Cen[0];

            // E(17) = 19.389, E(20) = 23.397 hPa; D = E(Td) - E(T).
            Assert.Equal(new[] { 19.389, 23.397, -4.008 }, new[] { cen.e, cen.es, cen.D }.Select(v => Math.Round(v, 3)));
        }

        [Theory]
        [InlineData(270)]
        [InlineData(45)]
        public void ALevelInterpolatedBetweenReadLevelsHasTheirWindDirectionInDegrees(double fd)
        {
            CCens cen = ReadDiamond5(new double[] { 1000, 11, 20, 10, fd, 10 }, new double[] { 900, 99, 15, 5, fd, 10 }).StationData[0].Cen;

            Assert.Equal(fd, cen.FindCenFromP(950).Fd, 3);
        }

        [Theory]
        [InlineData("tR1", 334.134)]
        [InlineData("SteA2", 334.130)]
        [InlineData("Ste2", 334.130)]
        [InlineData("SteA3", 334.160)]
        public void EquivalentPotentialTemperaturesOfSaturatedAirTakeTheMixingRatioInKgPerKg(string formula, double kelvin)
        {
            // 1000 hPa, T = Td = 20: E = 23.397 hPa, rs = 14.90 g/kg; T (1000 / (P - e))^κ exp(L rs / (cp T)).
            var m = typeof(CPhysicsChange).GetMethod(formula);
            Assert.Equal(kelvin, (double)m.Invoke(null, new object[] { 1000d, 20d, 20d }.Take(m.GetParameters().Length).ToArray()), 3);
        }

        [Fact]
        public void ShearAndRichardsonNumberBetweenStandardLevels()
        {
            // 900 hPa is not a standard level. θ = 20.00, 23.47, 29.34 °C at 1000, 850, 700 hPa; wind from 270.
            var data = ReadDiamond5(new double[] { 1000, 10, 20, 10, 270, 4 }, new double[] { 900, 100, 15, 5, 270, 6 },
                new double[] { 850, 150, 10, 0, 270, 10 }, new double[] { 700, 310, 0, -10, 270, 20 });

            var j = data.StationData[0].JianIndex;
            Assert.Equal(2, j.Count);
            Assert.Equal(new object[] { "地面-850", 999, 850 }, new object[] { j[0].Caption, j[0].StartCenP, j[0].EndCenP });
            Assert.Equal(new object[] { "850-700", 850, 700 }, new object[] { j[1].Caption, j[1].StartCenP, j[1].EndCenP });
            // Vi = |dV| / dz = 6 / 1400 and 10 / 1600.
            Assert.Equal(0.004286, j[0].Vi, 6);
            Assert.Equal(0.00625, j[1].Vi, 6);
            // Ri = g dθ dz / (θmean[K] dV²) = 9.80665 * 3.472 * 1400 / (294.90 * 36) and 9.80665 * 5.864 * 1600 / (299.56 * 100).
            Assert.Equal(4.49, j[0].Ri, 2);
            Assert.Equal(3.07, j[1].Ri, 2);
        }

        [Theory]
        [InlineData("Faust", -15.5)] // 850 hPa lifted with the mean Td -0.33: LCL 631.5 hPa, -3.88 °C, then the moist curve to 500 hPa
        [InlineData("ICC", 21.6)]    // θse mean of 925, 850, 825 hPa (80.35, 76.51, 72.95) less that of 500, 600 hPa (54.63, 55.37)
        [InlineData("Shr", 7.9)]     // density-weighted mean speed up to 6110 m, with the last piece from 500 hPa (5850 m), less 0.5 * (5.42 + 4)
        public void IndicesOfTheTestSoundingCountEachLevelOnceAndFollowTheParcelsCurve(string index, double value)
        {
            Assert.Equal(value, Index(ReadDiamond5(Soundings.Levels).StationData[0], index));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(90)]
        [InlineData(180)]
        [InlineData(270)]
        public void StormRelativeHelicityOfTheLowest3kmDoesNotDependOnWhereAllWindsComeFrom(double turn)
        {
            // Mean 850-400 hPa wind 13.13 m/s from 247.5° (turned with the winds); the storm moves at 75 % of it, from
            // 40° to the right. 1000 to 700 hPa (3100 m) lie below 3110 m, and the closing term runs from 700 hPa to
            // 3110 m: 87.25 m²/s², times 0.01.
            double[][] levels = Soundings.Levels.Select(l => new[] { l[0], l[1], l[2], l[3], (l[4] + turn) % 360, l[5] }).ToArray();
            Assert.Equal(0.9, ReadDiamond5(levels).StationData[0].PhysiceIndex[0].SRH);
        }

        [Theory]
        [InlineData("mK0", true)]      // 500 hPa T missing
        [InlineData("TMJ", true)]      // JI needs the 500 hPa T
        [InlineData("MDCI", true)]     // LI needs it too
        [InlineData("SWISS12", false)] // SI is there, but no dew point at 650 hPa
        public void AnIndexWhoseInputIsMissingStaysMissing(string index, bool no500T)
        {
            double[][] levels = Soundings.Levels.Select(l => (double[])l.Clone()).ToArray();
            for (int i = 4; i < levels.Length; i++)
                levels[i][3] = 9999; // no dew point from 500 hPa up
            if (no500T)
                levels[4][2] = 9999;
            Assert.Equal(99999, Index(ReadDiamond5(levels).StationData[0], index));
        }

        [Theory]
        [InlineData("qSte", "SteWdAreas")]
        [InlineData("qSteA", "SteAWdAreas")]
        [InlineData("qTt", "TtWdAreas")]
        [InlineData("qTts", "TtsWdAreas")]
        public void TheMoistureOfALayerOpenAtTheTopSumsItsOwnLevelsOnly(string index, string areas)
        {
            // The sounding ends at 500 hPa, and each value still falls there: the layer runs from 925 to 500 hPa.
            CSingleStationData s = ReadDiamond5(Soundings.Levels.Take(5).ToArray()).StationData[0];
            TWDArea area = ((CWDAreas)typeof(CCensIndex).GetProperty(areas).GetValue(s.CenIndex))[1];
            double sum = 0;
            for (int j = area.StartNo; j < area.EndNo; j++)
                sum += (s.Cen[j].q + s.Cen[j + 1].q) * (s.Cen[j + 1].H - s.Cen[j].H) / 200;
            Assert.Equal(new[] { 1, 4 }, new[] { area.StartNo, area.EndNo });
            Assert.Equal(Math.Round(sum, 2), Index(s, index));
        }

        [Fact]
        public void TheModifiedConvectiveCondensationLevelTakesTheMoistureOfTheLowest150hPa()
        {
            // The mean q of 1000 and 925 hPa at 1000 hPa (Td 24, 21) meets the environment T at 847 hPa; drier air from
            // 850 hPa up changes nothing.
            double[][] dry = Soundings.Levels.Select(l => new[] { l[0], l[1], l[2], l[0] > 850 ? l[3] : l[3] - 10, l[4], l[5] }).ToArray();
            Assert.Equal(847, ReadDiamond5(Soundings.Levels).StationData[0].CenIndex.CCL_mod.P);
            Assert.Equal(847, ReadDiamond5(dry).StationData[0].CenIndex.CCL_mod.P);
        }

        [Fact]
        public void APositiveAreasMeanWidthIsPositiveAndScaledByItsLargestWidth()
        {
            CNengArea area = ReadDiamond5(Soundings.Levels).StationData[0].PhysiceIndex[0].NengArea[1];
            Assert.InRange(area.AverageWidth(), 0.1, area.MaxWidth());
            Assert.Equal(area.AverageWidth() / area.MaxWidth(), area.ScaleWidth(), 6);
        }

        [Theory]
        [InlineData(150, 750, 10, 2700)]
        [InlineData(120, 180, 10, 90)]       // within one layer
        [InlineData(150, 750, 99999, 2700)]  // the top point is missing
        public void IntegratesAlongAHeightProfile(double startH, double endH, double top, double integral)
        {
            // Value = H / 100 at H = 0, 100, ..., 1000: the integral from 150 to 750 is (750² - 150²) / 200 = 2700,
            // over points 1 to 4 (0 to 300) it is 450.
            CIntegral.clear();
            for (int h = 0; h <= 1000; h += 100)
                CIntegral.HPoint.Add(new THPoint { H = h, Value = h == 1000 ? top : h / 100.0 });

            Assert.Equal(integral, CIntegral.Value(startH, endH), 6);
            Assert.Equal(450, CIntegral.Value(1, 3), 6);
        }
    }
}
