/*
 * Drives the space cross-section the way the host does: a C_Calsaza layer on a 700×500 view at 10
 * pixels a degree reads a five-station file, gets 显示剖面窗口 set and draws, which opens the section
 * window reached through MireTia.pdis. Clicks with mouse id 0 add route points and id 2 ends the
 * route. The tests then inspect the window's private fields and picture by reflection. Each test
 * calls beforeDispose in a finally block, and the spacesection.ini collection keeps these tests
 * from running alongside NativeStandInTests.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using renvofen.micaps3;
using Xunit;

namespace Tests
{
    /// <summary>The space cross-section, driven through C_Calsaza as the host drives it.</summary>
    [Collection("spacesection.ini")]
    public class SpaceSectionTests
    {
        /// <summary>
        /// Five stations. The shifts of -3, +2, +4 and -8 make each station's temperatures differ.
        /// </summary>
        static readonly Soundings.Station[] Stations =
        {
            new Soundings.Station(54511, 116.47, 39.8), new Soundings.Station(53772, 112.55, 37.78, -3),
            new Soundings.Station(57083, 113.65, 34.72, 2), new Soundings.Station(58238, 118.8, 32.0, 4),
            new Soundings.Station(50953, 126.77, 45.75, -8),
        };

        /// <summary>
        /// A layer on a 700 x 500 map view (70-140°E, 10-60°N: 10 pixels a degree) with the file read and the
        /// section window open, as after the user ticks 显示剖面窗口.
        /// </summary>
        static C_Calsaza OpenSection()
        {
            // The layer and the window read their ini files from the startup folder, so the
            // settings must be installed before the layer is built.
            Soundings.InstallSettings();
            var layer = new C_Calsaza();
            // Click's pixel formula assumes this 700×500 size and the 70–140°E, 10–60°N extent.
            layer.map = new C_Map(new Control { Size = new Size(700, 500) });
            layer.setInifile("calsaza.ini");
            Assert.Equal("Sucess", layer.ReadFile(File(new DateTime(2024, 3, 15, 8, 0, 0))));
            ((C_Calsaza_Property)layer.GetPropertyInstance()).显示剖面窗口 = true;
            // This draw, with 显示剖面窗口 already set, is what opens the section window the tests then
            // inspect.
            Draw(layer);
            return layer;
        }

        static string File(DateTime time)
        {
            // Each call writes to its own new folder, so files written for different times never
            // share a folder.
            return NativeStandInTests.WindowsPath(Soundings.Write(Soundings.NewFolder(), time, Stations));
        }

        static Bitmap Draw(C_Calsaza layer)
        {
            var map = new Bitmap(700, 500);
            using (Graphics g = Graphics.FromImage(map))
            {
                g.Clear(Color.White);
                layer.Draw(g);
            }
            return map;
        }

        static void Click(C_Calsaza layer, int mouseId, double lon, double lat)
        {
            // Screen y grows downward, so latitude is measured from the 60°N top. For example,
            // 119.2°E 31.6°N maps to x = (119.2-70)×10 = 492 and y = (60-31.6)×10 = 284.
            layer.ProcessMouseDown(mouseId, 0, 0, (int)Math.Round((lon - 70) * 10), (int)Math.Round((60 - lat) * 10));
        }

        static T Field<T>(object o, string name)
        {
            // Finds public and non-public instance fields. GetField returns null for an unknown
            // name, so a wrong name fails with NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>The points of the window's section.</summary>
        static ShowDataStruct[] Section()
        {
            // The window's space field holds the section; its ListSpaceShow holds the plotted
            // points.
            return Field<ArrayList>(Field<object>(MireTia.pdis, "space"), "ListSpaceShow").Cast<ShowDataStruct>().ToArray();
        }

        /// <summary>The stations of the window's section, in the order they stand in it.</summary>
        static int[] SectionStations()
        {
            // Distinct keeps each station's first appearance, so the result follows the order of
            // the section.
            return Section().Select(s => s.staID).Distinct().ToArray();
        }

        /// <summary>A row of the window's grid, as its PropertyValueChanged handler sees it.</summary>
        class Row : GridItem
        {
            readonly string label;
            /// <summary>
            /// Only Label carries information; every other member returns null or false.
            /// </summary>
            public Row(string label) { this.label = label; }
            public override string Label { get { return label; } }
            public override GridItemCollection GridItems { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override GridItem Parent { get { return null; } }
            public override PropertyDescriptor PropertyDescriptor { get { return null; } }
            public override object Value { get { return null; } }
            public override bool Select() { return false; }
        }

        /// <summary>The user types a value into the window's grid.</summary>
        static void Edit(string name, string value)
        {
            // The value is set first and then the handler runs, as when the grid has already
            // stored the user's edit. The old value passed is null.
            typeof(SpaceProperty).GetProperty(name).SetValue(MireTia.pdis.sProperty, value, null);
            typeof(profileDisplay).GetMethod("propertyGrid1_PropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(MireTia.pdis, new object[] { MireTia.pdis.propertyGrid1, new PropertyValueChangedEventArgs(new Row(name), null) });
        }

        /// <summary>Whether a pixel of the window's picture passes the test.</summary>
        static bool Any(Func<Color, bool> test)
        {
            // Only the PictureBox's area is scanned, even if the bitmap is larger.
            Bitmap picture = Field<Bitmap>(MireTia.pdis, "bmp");
            Size size = Field<PictureBox>(MireTia.pdis, "profilePicture").Size;
            for (int x = 0; x < size.Width; x++)
                for (int y = 0; y < size.Height; y++)
                    if (test(picture.GetPixel(x, y))) return true;
            return false;
        }

        /// <summary>
        /// Blue must exceed both red and green by more than 60. Pure blue passes; greys and black
        /// do not.
        /// </summary>
        static bool Bluish(Color c) { return c.B > c.R + 60 && c.B > c.G + 60; }

        /// <summary>
        /// Any grey, including black and white, has a spread of 0 and fails.
        /// </summary>
        static bool Coloured(Color c) { return Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 30; }

        [Fact]
        public void ARouteAcrossThreeStationsShowsThemInRouteOrderWithIsolines()
        {
            C_Calsaza layer = OpenSection();
            try
            {
                // Set directly on the window's property object, before the route is built.
                MireTia.pdis.sProperty.温度的等值线显示 = true;   // blue isolines, ticked in the window's grid
                // Maps to (492,284), a few pixels from 58238 at (488,280). The third click maps to
                // (422,224), near 53772 at about (426,222).
                Click(layer, 0, 119.2, 31.6);    // just past 58238
                Click(layer, 0, 116.47, 39.8);   // 54511
                Click(layer, 0, 112.2, 37.6);    // just past 53772
                Click(layer, 2, 0, 0);

                // The stations must come out in click order, not in file order.
                Assert.Equal(new[] { 58238, 54511, 53772 }, SectionStations());
                Assert.True(Any(Bluish));
                // The pressure axis runs over the range of the settings (spacesection.ini: 100 to 1000 hPa).
                RectangleF frame = MireTia.pdis.XOYR;
                // The 1000 hPa points lie on the frame's bottom edge, within two decimal places.
                Assert.All(Section().Where(p => p.P == 1000), p => Assert.Equal(frame.Bottom, p.Y, 2));
                Assert.All(Section().Where(p => p.P == 100), p => Assert.Equal(frame.Top, p.Y, 2));
            }
            finally
            {
                layer.beforeDispose();
            }
        }

        [Fact]
        public void ARouteThatMeetsNoStationLeavesOnlyTheFrameAndAxes()
        {
            C_Calsaza layer = OpenSection();
            try
            {
                // Maps to (50,50), then 85°E 50°N maps to (150,100); both are far from every
                // station.
                Click(layer, 0, 75, 55);
                Click(layer, 0, 85, 50);
                Click(layer, 2, 0, 0);

                Assert.Empty(SectionStations());
                // Something is drawn, but nothing passes Coloured, so only grey frame and axes
                // remain.
                Assert.True(Any(c => c.ToArgb() != Color.White.ToArgb()));
                Assert.False(Any(Coloured));
            }
            finally
            {
                layer.beforeDispose();
            }
        }

        [Fact]
        public void ANarrowYRangeEditedInTheGridKeepsItsIsobars()
        {
            C_Calsaza layer = OpenSection();
            try
            {
                // Each Edit runs the grid handler, which recomputes the pressure range after each
                // bound.
                Edit("Y轴最小值", "700");
                Edit("Y轴最大值", "1000");

                // 700 and 1000 hPa are the frame's top and bottom; the 850 hPa isobar runs between them.
                RectangleF frame = MireTia.pdis.XOYR;
                Bitmap picture = Field<Bitmap>(MireTia.pdis, "bmp");
                // The middle column is scanned with 3 pixels trimmed at the top and bottom, so the
                // frame's own edges do not count as the isobar.
                Assert.Contains(Enumerable.Range((int)frame.Top + 3, (int)frame.Height - 6),
                    y => picture.GetPixel((int)(frame.X + frame.Width / 2), y).ToArgb() != Color.White.ToArgb());
            }
            finally
            {
                layer.beforeDispose();
            }
        }

        [Fact]
        public void ANonNumericYBoundTypedInTheGridLeavesTheRange()
        {
            C_Calsaza layer = OpenSection();
            try
            {
                Edit("Y轴最小值", "abc");

                // YMax holds the top pressure, 100, and YMin the bottom, 1000: both are still the
                // values from spacesection.ini.
                Assert.Equal(100, Field<float>(MireTia.pdis, "YMax"));
                Assert.Equal(1000, Field<float>(MireTia.pdis, "YMin"));
            }
            finally
            {
                layer.beforeDispose();
            }
        }

        [Theory]
        [InlineData(2, "Png")]
        [InlineData(3, "Gif")]
        [InlineData(4, "Bmp")]
        [InlineData(5, "Jpeg")]
        public void SaveWritesThePictureInTheFormatChosenInTheDialog(int type, string format)
        {
            C_Calsaza layer = OpenSection();
            try
            {
                string dir = Soundings.NewFolder();
                // button1_Click opens the save dialog; SaveAs's timer picks the type and the name
                // "section", then presses the accept button.
                Soundings.SaveAs(() => typeof(profileDisplay).GetMethod("button1_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(MireTia.pdis, new object[] { null, EventArgs.Empty }), type, System.IO.Path.Combine(dir, "section"));

                // Exactly one file must have been written. Its format is taken from the image
                // content, not from its extension.
                using (Image saved = Image.FromFile(System.IO.Directory.GetFiles(dir).Single()))
                    Assert.Equal(format, new ImageFormatConverter().ConvertToString(saved.RawFormat));
            }
            finally
            {
                layer.beforeDispose();
            }
        }

        [Fact]
        public void EachNewFileIsSectionedAlongTheRoute()
        {
            C_Calsaza layer = OpenSection();
            try
            {
                // The route runs from (492,284) to (422,224). 57083 lies about 12 pixels off that
                // line and is not clicked, yet it shows up in the section.
                Click(layer, 0, 119.2, 31.6);
                Click(layer, 0, 112.2, 37.6);
                Click(layer, 2, 0, 0);
                // Two more reads follow. The section must be rebuilt along the same route each
                // time, ending with the newest file.
                layer.ReadFile(File(new DateTime(2024, 3, 15, 20, 0, 0)));
                layer.ReadFile(File(new DateTime(2024, 3, 16, 8, 0, 0)));

                Assert.Equal(new[] { 58238, 57083, 53772 }, SectionStations());
                // Every point carries the last file's time, so no points remain from earlier
                // files.
                Assert.All(Section(), p => Assert.Equal(new DateTime(2024, 3, 16, 8, 0, 0), p.dataDT));
            }
            finally
            {
                layer.beforeDispose();
            }
        }

        [Fact]
        public void TheTwentiethPointClosesTheRouteOnTheMapToo()
        {
            C_Calsaza layer = OpenSection();
            try
            {
                // The clicks fall at x = 100, 125, …, 575. No id-2 click is made; the twentieth
                // point alone must close the route.
                for (int i = 0; i < 20; i++)
                    Click(layer, 0, 80 + 2.5 * i, 20);   // 25 pixels apart on the row y = 400

                using (Bitmap map = Draw(layer))
                    Assert.Contains(new[] { 399, 400, 401 }, y => Bluish(map.GetPixel(112, y)));
            }
            finally
            {
                layer.beforeDispose();
            }
        }
    }
}
