using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using renvofen.micaps3;
using ZalneTix.CalsaZaData.ReadBasic;

namespace Tests
{
    /// <summary>
    /// The indices of the test sounding (Soundings.Levels) as the plug-in reads a diamond 5 file. The expected
    /// values are worked out by hand with the library's own formulas and steps: parcel from the 1000 hPa level,
    /// dry in 10 hPa steps to saturation (q at Td), then SteA kept constant in 2 hPa steps; areas by the trapezoid
    /// rule in ln p times R = 287.3; rounding half away from zero.
    /// </summary>
    /// <remarks>The station data and the selected index are static (CalsazaDT.CalsazaData): tests that read or draw
    /// them share one collection, so that they don't run at the same time.</remarks>
    [Collection("CalsazaDT.CalsazaData")]
    public class IndexTests
    {
        private static CSingleStationData ReadStation()
        {
            string file = Soundings.Write(Soundings.NewFolder(), new DateTime(2024, 3, 15, 8, 0, 0), new Soundings.Station(54511, 116.47, 39.8));
            var tester = new MireTia();
            tester.TestFormatByFileName(file);
            tester.TestFormatByHeader(File.ReadAllLines(file)[0]);
            return CalsazaDT.CalsazaData.StationData[0];
        }

        /// <summary>Pixels of the layer drawn on a white bitmap, or of the station dot and text drawn as Draw draws them.</summary>
        private static int[] Pixels(Action<Graphics> draw)
        {
            using (var bitmap = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    draw(g);
                }
                var pixels = new int[bitmap.Width * bitmap.Height];
                for (int i = 0; i < pixels.Length; i++)
                    pixels[i] = bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb();
                return pixels;
            }
        }

        [Theory]
        [InlineData("K指数", 37)]            // 20 + 8 + 17 - (10 - 2)
        [InlineData("总指数", 53)]           // 20 + 17 - 2 * (-8)
        [InlineData("沙氏指数", -5.25)]      // -8 - (-2.754): parcel lifted from 850 (LCL 813 hPa) to 500 hPa
        [InlineData("显示CAPE", 2143.8)]     // one area, 808 to 186 hPa
        [InlineData("最大上升速度", 65.5)]   // sqrt(2 * CAPE)
        [InlineData("对流抑制能量", 240.9)]  // |parcel T - environment Tv| from 1000 to 808 hPa, Tv at 1000 hPa 31.44 °C
        [InlineData("风暴强度指数", 271.6)]  // 100 * (2 + 0.276 ln 2.807 + 2.011e-4 * CAPE), shear of 0 to 3657.6 m
        [InlineData("抬升凝结高度", 940)]    // first 10 hPa step where the parcel's saturation q is at most q(1000, 24)
        [InlineData("自由对流高度", 808)]    // first 2 hPa step warmer than the environment (17.40 > 17.39 °C)
        [InlineData("平衡高度", 186)]        // first step above it colder again
        [InlineData("零度层高度", 4627.8)]   // between 700 (3100 m, 10 °C) and 500 hPa (5850 m, -8 °C)
        public void TickingAGridIndexDrawsItsValueAtTheStationAndUntickingClearsIt(string flag, double value)
        {
            Soundings.InstallSettings();
            CSingleStationData station = ReadStation();
            var layer = new C_Calsaza();
            layer.setInifile("calsaza.ini");
            layer.map = new C_Map(new Control { Size = new Size(400, 300) });
            var property = (C_Calsaza_Property)layer.GetPropertyInstance();
            float x = 0, y = 0;
            layer.map.MemTY(station.fLong, station.fLat, ref x, ref y);

            typeof(C_Calsaza_Property).GetProperty(flag).SetValue(property, true);
            Assert.Equal(new[] { flag }, typeof(C_Calsaza_Property).GetProperties()
                .Where(p => ((CategoryAttribute)Attribute.GetCustomAttribute(p, typeof(CategoryAttribute)))?.Category == "物理量填图")
                .Where(p => (bool)p.GetValue(property)).Select(p => p.Name));
            Assert.True(Pixels(layer.Draw).SequenceEqual(Pixels(g =>
            {
                g.FillEllipse(new SolidBrush(Color.Black), x - 2.0f, y - 2.0f, 4.0f, 4.0f);
                g.DrawString(value.ToString(), property.Font, new SolidBrush(Color.Red), x, y);
            })), flag + " does not draw " + value + " at the station");

            typeof(C_Calsaza_Property).GetProperty(flag).SetValue(property, false);
            Assert.True(Pixels(layer.Draw).SequenceEqual(Pixels(g => { })), flag + " stays on the map");
        }

        [Fact]
        public void AnotherFileReadIntoTheLayerDrawsItsOwnIndexValues()
        {
            // As the host steps to the next time: the format test and ReadFile of one file, then ReadFile of the
            // next on the same layer. Its T and Td are 1 degree warmer, so K = 37 + 1.
            Soundings.InstallSettings();
            string dir = Soundings.NewFolder();
            var time = new DateTime(2024, 3, 15, 8, 0, 0);
            string first = Soundings.Write(dir, time, new Soundings.Station(54511, 116.47, 39.8)).Replace('/', '\\');
            string next = Soundings.Write(dir, time.AddHours(12), new Soundings.Station(54511, 116.47, 39.8, 1)).Replace('/', '\\');
            var tester = new MireTia();
            tester.TestFormatByFileName(first);
            tester.TestFormatByHeader(File.ReadAllLines(first)[0]);
            var layer = new C_Calsaza();
            layer.map = new C_Map(new Control { Size = new Size(400, 300) });
            layer.setInifile("calsaza.ini");
            layer.ReadFile(first);
            layer.ReadFile(next);
            var property = (C_Calsaza_Property)layer.GetPropertyInstance();
            property.显示站号 = false;
            property.K指数 = true;
            float x = 0, y = 0;
            layer.map.MemTY(116.47f, 39.8f, ref x, ref y);

            Assert.True(Pixels(layer.Draw).SequenceEqual(Pixels(g =>
            {
                g.FillEllipse(new SolidBrush(Color.Black), x - 2.0f, y - 2.0f, 4.0f, 4.0f);
                g.DrawString("38", property.Font, new SolidBrush(Color.Red), x, y);
            })), "the K value drawn is not the next file's");
        }

        [Fact]
        public void CondensationFunctionOfALevelUsesItsOwnPressureInGramsPerGram()
        {
            // 850 hPa, Td 17: qs = 14.31 g/kg, L = 587.68 cal/g; t1 = qs (0.622 L / (0.24 Tdk) - 1) / (P - 0.378 e) = 0.07217,
            // t2 = L² qs/1000 P / (0.02644 Tdk² (P - 0.378 e)) = 2.2399; 100 t1 / (1 + t2) = 2.2275 g/kg per 100 hPa.
            Assert.Equal(2.2275, ReadStation().Cen[2].F, 4);
        }
    }
}
