/*
 * Exercises the plug-in the way a host joins it: a format check by file name and then by header, a
 * sounding file opened into a C_Calsaza layer tied to a C_Map, the layer drawn onto a bitmap, and
 * stepping to the file 12 hours before or after. Files come from the Soundings helper, and each
 * test starts after Soundings.InstallSettings has run in the constructor. A layer gets its map and
 * calsaza.ini before ReadFile, and OpenLayer keeps that order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using renvofen.micaps3;
using Xunit;

namespace Tests
{
    /// <summary>The plug-in as the host joins it: format test, a file opened as a layer, previous/next time.</summary>
    public class HostJoinTests
    {
        /// <summary>
        /// Base time of the written files; the previous/next test expects the names 24031508.000
        /// and 24031608.000, twelve hours either side of it.
        /// </summary>
        static readonly DateTime Time = new DateTime(2024, 3, 15, 20, 0, 0);

        /// <summary>
        /// xUnit builds a new instance for each test, so the settings are installed again before
        /// every test.
        /// </summary>
        public HostJoinTests() { Soundings.InstallSettings(); }

        /// <summary>The host hands paths in Windows form.</summary>
        static string WindowsPath(string path) { return path.Replace('/', '\\'); }

        /// <summary>Opens the file as the host does: a layer with its map, calsaza.ini, then the file.</summary>
        static C_Calsaza OpenLayer(string file, C_Map map)
        {
            C_Calsaza layer = new C_Calsaza();
            layer.map = map;
            layer.setInifile("calsaza.ini");
            // ReadFile reports success with the exact string "Sucess", which is compared as it
            // stands.
            Assert.Equal("Sucess", layer.ReadFile(WindowsPath(file)));
            return layer;
        }

        [Theory]
        [InlineData("diamond 5 2024年03月15日20时探空", "yes")]
        [InlineData("diamond 4 2024年03月15日20时地面填图", "no")]
        public void TheFormatTestAcceptsTheDiamond5HeaderOnly(string header, string answer)
        {
            string file = Soundings.Write(Soundings.NewFolder(), Time, new Soundings.Station(54511, 116.47, 39.8));
            MireTia mireTia = new MireTia();
            // The file-name test runs first, as the host does, and only then is the header judged.
            mireTia.TestFormatByFileName(WindowsPath(file));
            Assert.Equal(answer, mireTia.TestFormatByHeader(header));
        }

        [Fact]
        public void DrawPutsTheStationDotsAtTheirMapPositions()
        {
            Soundings.Station[] stations = { new Soundings.Station(54511, 116.47, 39.8), new Soundings.Station(57494, 114.05, 30.6), new Soundings.Station(52681, 103.08, 38.63) };
            string file = Soundings.Write(Soundings.NewFolder(), Time, stations);
            C_Map map = new C_Map(new Panel { Size = new Size(700, 500) });
            C_Calsaza layer = OpenLayer(file, map);
            ((C_Calsaza_Property)layer.GetPropertyInstance()).显示站号 = true;

            using (Bitmap bitmap = new Bitmap(700, 500))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    layer.Draw(g);
                }
                foreach (Soundings.Station s in stations)
                {
                    float x = 0, y = 0;
                    // MemTY turns the station's longitude and latitude into the map's pixel
                    // coordinates, where Draw put the dot.
                    map.MemTY((float)s.Lon, (float)s.Lat, ref x, ref y);
                    // The dot is 4 pixels wide around (x, y); the station id is written from y downwards.
                    Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel((int)x, (int)y - 1).ToArgb());
                }
            }
        }

        [Theory]
        [InlineData(-1, "24031508.000", null)]
        [InlineData(1, "24031608.000", null)]
        [InlineData(1, "24031608.000", "0readme.txt")]   // a file of another name, sorted first, is passed over
        public void PreviousAndNextTimePickTheFile12HoursAway(int prevOrNext, string expected, string otherFile)
        {
            string dir = Soundings.NewFolder();
            // A name like "0readme.txt" sorts before the time-named files, so the search has to
            // pass over it.
            if (otherFile != null) File.WriteAllText(Path.Combine(dir, otherFile), "");
            Soundings.Station station = new Soundings.Station(54511, 116.47, 39.8);
            Soundings.Write(dir, Time.AddHours(-12), station);
            string file = Soundings.Write(dir, Time, station);
            Soundings.Write(dir, Time.AddHours(12), station);
            // A file 48 hours on lies beyond the 12-hour one, so only the nearest file in the
            // chosen direction matches the expected name.
            Soundings.Write(dir, Time.AddHours(48), station);
            C_Calsaza layer = OpenLayer(file, new C_Map(new Panel()));

            DateTime basetime;
            int fcstminutes;
            double realInterval;
            DateTime time = layer.getDateTimeFromFilename(layer.cb_filename, out basetime, out fcstminutes);
            // The target time is 12 hours on in the chosen direction; realInterval, checked below,
            // is 0 when a file sits at exactly that time.
            string found = layer.getFilenameByTimeInterval(layer.cb_filename, prevOrNext, time.AddHours(12 * prevOrNext), out realInterval);

            Assert.Equal(WindowsPath(Path.Combine(dir, expected)), found);
            Assert.Equal(0, realInterval);
        }
    }
}
