/*
 * Exercises the plug-in's readers and helpers directly: C_Calsaza.ReadFile on two file layouts and
 * on a missing file, SpaceSection.readFile through reflection, IsoLine contouring onto a bitmap,
 * and an IniIO write read back by a new SpaceProperty. Every file path passes through WindowsPath
 * first. The tests share the spacesection.ini collection with SpaceSectionTests, so xUnit runs
 * them one at a time, because both rewrite the settings in the startup folder.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using renvofen.micaps3;
using Xunit;

namespace Tests
{
    /// <summary>The native stand-ins under stubs/native, through the plug-in code that calls them.</summary>
    [Collection("spacesection.ini")]
    public class NativeStandInTests
    {
        /// <summary>
        /// File names are built from this time as yyMMddHH.000.
        /// </summary>
        static readonly DateTime Time = new DateTime(2024, 3, 15, 8, 0, 0);
        /// <summary>
        /// The -3 and +2 shifts give the second and third stations their own T and Td, which the
        /// SpaceSection test checks level by level.
        /// </summary>
        static readonly Soundings.Station[] Stations =
        {
            new Soundings.Station(54511, 116.47, 39.8), new Soundings.Station(53772, 112.55, 37.78, -3),
            new Soundings.Station(57083, 113.65, 34.72, 2),
        };

        /// <summary>The plug-in takes the name after the last backslash, as on Windows (MONO_IOMAP finds the file).</summary>
        public static string WindowsPath(string path)
        {
            // On Linux, "/tmp/d/24031508.000" becomes "/tmp/d\24031508.000". On Windows the path
            // comes back unchanged.
            return Path.GetDirectoryName(path) + "\\" + Path.GetFileName(path);
        }

        /// <summary>
        /// Ids are compared as strings and coordinates as floats, in file order. Equal lengths are
        /// required, so a successful read must leave arrays of exactly three entries.
        /// </summary>
        static void AssertStations(C_Calsaza layer)
        {
            Assert.Equal(Stations.Select(s => s.Id.ToString()), layer.calsazaStation);
            Assert.Equal(Stations.Select(s => (float)s.Lon), layer.calsazaLon);
            Assert.Equal(Stations.Select(s => (float)s.Lat), layer.calsazaLat);
        }

        [Fact]
        public void ReadFileGivesTheStationsOfADiamond5File()
        {
            var layer = new C_Calsaza();
            // "Sucess" is the exact return string for a successful read, spelled as the plug-in
            // returns it.
            Assert.Equal("Sucess", layer.ReadFile(WindowsPath(Soundings.Write(Soundings.NewFolder(), Time, Stations))));
            AssertStations(layer);
        }

        [Fact]
        public void ReadFileTakesTheOtherLayoutWithItsDerivedValues()
        {
            // The diamond 5 layout without its first line, each station followed by its 19 derived values.
            var sb = new StringBuilder("24 03 15 08 3\n");
            foreach (Soundings.Station s in Stations)
            {
                // Header per station: id, lon, lat, 31, then the value count, 9 levels × 6 = 54.
                sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} 31 {3}", s.Id, s.Lon, s.Lat, Soundings.Levels.Length * 6));
                foreach (double[] l in Soundings.Levels)
                    sb.AppendLine(string.Join(" ", l.Select(v => v.ToString(CultureInfo.InvariantCulture))));
                // Nineteen values, 1 to 19, follow each station's level rows.
                sb.AppendLine(string.Join(" ", Enumerable.Range(1, 19)));
            }
            string file = Path.Combine(Soundings.NewFolder(), "24031508.000");
            File.WriteAllText(file, sb.ToString());

            var layer = new C_Calsaza();
            Assert.Equal("Sucess", layer.ReadFile(WindowsPath(file)));
            // After reading the same file twice, AssertStations still sees three stations, not
            // six.
            Assert.Equal("Sucess", layer.ReadFile(WindowsPath(file)));   // a second file replaces the first
            AssertStations(layer);
        }

        [Fact]
        public void SpaceSectionReadsTheSameStationsAndLevels()
        {
            // SpaceSection is not used by its type here; it is looked up by name in C_Calsaza's
            // assembly, and its readFile and ListCalsaza are reached by name too.
            object space = Activator.CreateInstance(typeof(C_Calsaza).Assembly.GetType("renvofen.micaps3.SpaceSection"));
            space.GetType().GetMethod("readFile").Invoke(space, new object[] { WindowsPath(Soundings.Write(Soundings.NewFolder(), Time, Stations)) });

            var list = ((ArrayList)space.GetType().GetField("ListCalsaza").GetValue(space)).Cast<newCalsazaDataStruct>().ToList();
            Assert.Equal(Stations.Select(s => s.Id), list.Select(s => s.staID));
            // Each station's data is its 9 levels flattened into 54 floats, with T and Td shifted.
            // For example, 53772 at 1000 hPa gives 1000, 11, 25, 21, 180, 4.
            for (int i = 0; i < Stations.Length; i++)
                Assert.Equal(Soundings.Levels.SelectMany(l => new[] { l[0], l[1], l[2] + Stations[i].Shift, l[3] + Stations[i].Shift, l[4], l[5] }).Select(v => (float)v),
                    list[i].data);
        }

        [Fact]
        public void AMissingFileReadsNothing()
        {
            // The fresh folder holds no such file.
            string missing = WindowsPath(Path.Combine(Soundings.NewFolder(), "24031508.000"));
            var layer = new C_Calsaza();
            Assert.Equal("File Not Exist", layer.ReadFile(missing));
            // The reader's NULL makes the layer's own reader return before it sizes the station list.
            layer.readCalsaza5(missing);
            layer.readCalsazaFile(missing);
            // Zero stations and an array still 5000 long show that neither reader resized the
            // station list.
            Assert.Equal(0, layer.calsazaStationSum);
            Assert.Equal(5000, layer.calsazaStation.Length);
        }

        [Fact]
        public void IsoLineDrawsTheContourOfAValueWhereItLies()
        {
            // Temperature rises with x (T = x) over a 10 x 8 grid of points; contours every 100 from 0.
            var points = new ArrayList();
            // X equals T, so a contour of value v should fall at x = v. Points run from 20 to 380
            // in x and from 20 to 300 in y; 9999 fills the other fields.
            for (int i = 0; i < 10; i++)
                for (int j = 0; j < 8; j++)
                    points.Add(new ShowDataStruct { X = 20 + 40 * i, Y = 20 + 40 * j, T = 20 + 40 * i, H = 9999, LT = 9999, FS = 9999, WLC = 9999 });
            var isoline = new IsoLine();
            isoline.property.温度的等值线显示 = true;
            isoline.property.温度增量 = 100;
            isoline.property.温度下限 = 0;

            using (var bmp = new Bitmap(400, 320))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    isoline.isoLanalysis(g, points, points.Count, 2);
                }
                Func<int, int, bool> drawn = (x, y) => bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                // Columns v-1 and v allow for rounding. Columns v±20, halfway to the neighbouring
                // grid columns, must stay blank. The y range 60 to 260 keeps clear of the grid's
                // edges.
                foreach (int v in new[] { 100, 200, 300 })
                    for (int y = 60; y <= 260; y += 20)
                    {
                        Assert.True(drawn(v - 1, y) || drawn(v, y), "contour " + v + " at y " + y);
                        Assert.False(drawn(v - 20, y) || drawn(v + 20, y), "beside contour " + v + " at y " + y);
                    }
            }
        }

        [Fact]
        public void IniIOWritesValuesThatANewSpacePropertyReadsBack()
        {
            // SpaceProperty reads its settings from the startup folder, so the shipped files are
            // copied there first. The finally block copies them again, undoing this test's writes
            // for later tests.
            Soundings.InstallSettings();
            string ini = Application.StartupPath + "\\modual\\calsaza\\spacesection.ini";
            try
            {
                var written = new SpaceProperty();
                // True once the settings file has been found and read.
                Assert.True(written.iniOK);
                written.温度的等值线显示 = true;
                written.温度的填图显示 = false;
                written.温度增量 = 4;
                written.温度等值线颜色 = Color.FromArgb(0x12, 0x34, 0x56);
                written.Y轴最小值 = "200";
                Assert.True(IniIO.setIni(ini, written));

                var read = new SpaceProperty();
                Assert.True(read.iniOK);
                Assert.True(read.温度的等值线显示);
                Assert.False(read.温度的填图显示);
                Assert.Equal(4, read.温度增量);
                Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), read.温度等值线颜色.ToArgb());
                Assert.Equal("200", read.Y轴最小值);
                // 高度增量 was never set, so the round trip must keep whatever value was loaded.
                Assert.Equal(written.高度增量, read.高度增量);
            }
            finally
            {
                Soundings.InstallSettings();
            }
        }
    }
}
