/*
 * Checks the time cross-section window, timeprofile, built either directly or by a C_Calsaza
 * layer. Section writes three files 12 h apart for station 54511 with T and Td shifted by 0, 2 and
 * 4. It then sets the station, folder and date range, and calls initFromCalsaza, prepareData and
 * drawProfile in that order. Private state such as time.ListTimeShow, bmp, YMin and YMax is read
 * by reflection. Other tests cover reopening through the layer, a non-numeric Y bound, saving as
 * PNG and the disposePanel event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using renvofen.micaps3;
using Xunit;

namespace Tests
{
    public class TimeSectionTests
    {
        /// <summary>
        /// The other files are written 12 h and 24 h before this time.
        /// </summary>
        static readonly DateTime Newest = new DateTime(2024, 3, 16, 8, 0, 0);

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Three files of station 54511, 12 h apart, read for the given station as the host does.</summary>
        static timeprofile Section(int station)
        {
            Soundings.InstallSettings();
            string dir = Soundings.NewFolder();
            for (int k = 0; k < 3; k++)
                Soundings.Write(dir, Newest.AddHours(-12 * k), new Soundings.Station(54511, 116.47, 39.8, 2 * k));
            var w = new timeprofile();
            w.sProperty.站点号 = station;
            w.sProperty.选择文件路径 = dir;
            // temperature isolines: blue in timesection.ini, where nothing else is blue (wind is not plotted)
            w.sProperty.温度的等值线显示 = true;
            // The range runs from three days before Newest up to Newest, so all three files fall
            // inside it.
            w.dateTimePicker2.Value = Newest;
            w.dateTimePicker1.Value = Newest.AddDays(-3);
            w.initFromCalsaza();
            w.prepareData();
            w.drawProfile();
            return w;
        }

        /// <summary>The window's picture.</summary>
        static IEnumerable<Color> Pixels(timeprofile w)
        {
            var bmp = (Bitmap)Field(w, "bmp");
            RectangleF frame = w.XOYR;
            // Scans the frame plus a margin of 30 pixels to the right and 50 pixels below it.
            for (int x = 0; x < frame.Right + 30; x++)
                for (int y = 0; y < frame.Bottom + 50; y++)
                    yield return bmp.GetPixel(x, y);
        }

        [Fact]
        public void ThreeFilesGiveThreeTimesWithTheirLevelsAndIsolines()
        {
            using (timeprofile w = Section(54511))
            {
                var show = ((IList)Field(Field(w, "time"), "ListTimeShow")).Cast<ShowDataStruct>().ToList();
                // Times appear newest first, matching newest on the left.
                Assert.Equal(new[] { Newest, Newest.AddHours(-12), Newest.AddHours(-24) }, show.Select(s => s.dataDT).Distinct());
                // Three times × 9 levels = 27 points.
                Assert.Equal(3 * Soundings.Levels.Length, show.Count);
                // newest time on the left edge of the frame, oldest on the right
                RectangleF frame = w.XOYR;
                Assert.Equal(frame.Left, show.First().X, 1);
                Assert.Equal(frame.Right, show.Last().X, 1);
                // More than 50 strongly blue pixels count as the isolines being drawn.
                Assert.True(Pixels(w).Count(c => c.B > 150 && c.R < 100 && c.G < 100) > 50);
            }
        }

        [Fact]
        public void AStationInNoFileGivesOnlyFrameAndAxes()
        {
            // 58362 appears in none of the three files.
            using (timeprofile w = Section(58362))
            {
                Assert.Empty((IList)Field(Field(w, "time"), "ListTimeShow"));
                // At least one darker pixel shows the frame was drawn.
                Assert.Contains(Pixels(w), c => c.R < 200);
                // frame and axes are grey: no plotted value, isoline or title in colour
                Assert.DoesNotContain(Pixels(w), c => c.R != c.G || c.G != c.B);
            }
        }

        [Fact]
        public void TheWindowOpenedAgainFromTheLayerFollowsANewerFileAndTheHoveredStation()
        {
            Soundings.InstallSettings();
            string dir = Soundings.NewFolder();
            // The first station uses the home station id, parsed as an int; the second is 57083.
            var stations = new[] { new Soundings.Station(int.Parse(GlobalRes.homeStationID), 116.47, 39.8), new Soundings.Station(57083, 113.65, 34.72) };
            Soundings.Write(dir, Newest.AddHours(-12), stations);
            Soundings.Write(dir, Newest, stations);
            var view = new Panel { Size = new Size(1400, 1000) };
            var layer = new C_Calsaza { map = new C_Map(view) };
            layer.setInifile("calsaza.ini");
            // the plug-in takes the folder before the last backslash, as on Windows
            layer.ReadFile(dir + "\\" + Newest.AddHours(-12).ToString("yyMMddHH") + ".000");
            ((C_Calsaza_Property)layer.GetPropertyInstance()).显示时间剖面 = true;
            // Cleared so the next Draw has to open a new window.
            MireTia.tdis = null;
            using (Graphics g = view.CreateGraphics())
            {
                layer.Draw(g);
                // hidden by the space or T-lnP window, then ticked again
                MireTia.tdis.Visible = false;
                layer.Draw(g);
            }
            // A newer file is read after the window has been reopened.
            layer.ReadFile(dir + "\\" + Newest.ToString("yyMMddHH") + ".000");
            float x = 0, y = 0;
            // Converts 57083's coordinates to screen pixels so the mouse can hover over it.
            layer.map.ScrTY(113.65f, 34.72f, ref x, ref y);
            layer.ProcessMouseMove(0, 0, 0, (int)Math.Round(x), (int)Math.Round(y));

            var show = ((IList)Field(Field(MireTia.tdis, "time"), "ListTimeShow")).Cast<ShowDataStruct>();
            // Both files now appear, newest first, and every point belongs to the hovered station.
            Assert.Equal(new[] { Newest, Newest.AddHours(-12) }, show.Select(s => s.dataDT).Distinct());
            Assert.All(show, s => Assert.Equal(57083, s.staID));
            // Closed here because MireTia.tdis keeps the window after the test.
            MireTia.tdis.Close();
        }

        [Fact]
        public void ANonNumericYBoundLeavesTheRange()
        {
            using (timeprofile w = Section(54511))
            {
                w.sProperty.Y轴最小值 = "abc";
                // changYMinMax is private, so it is invoked by reflection.
                typeof(timeprofile).GetMethod("changYMinMax", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, null);
                // Field returns a boxed float, so the expected values are float literals.
                Assert.Equal(100f, Field(w, "YMax"));
                Assert.Equal(1000f, Field(w, "YMin"));
            }
        }

        [Fact]
        public void SavingAsPngWritesAPng()
        {
            using (timeprofile w = Section(54511))
            {
                string dir = Soundings.NewFolder();
                // Type 2 is the second entry in the dialog's file-type list, expected to be PNG.
                Soundings.SaveAs(() => typeof(timeprofile).GetMethod("button1_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(w, new object[] { null, EventArgs.Empty }), 2, System.IO.Path.Combine(dir, "section"));
                using (Image saved = Image.FromFile(System.IO.Directory.GetFiles(dir).Single()))
                    Assert.Equal("Png", new ImageFormatConverter().ConvertToString(saved.RawFormat));
            }
        }

        [Fact]
        public void ClosingTellsTheLayerWithPanel2()
        {
            Soundings.InstallSettings();
            var w = new timeprofile();
            // A value of (false, -1) means the event never fired.
            var got = Tuple.Create(false, -1);
            w.disposePanel += (disposed, from) => got = Tuple.Create(disposed, from);
            w.Show();
            w.Close();
            // Closing must raise disposePanel with true and 2.
            Assert.Equal(Tuple.Create(true, 2), got);
        }
    }
}
