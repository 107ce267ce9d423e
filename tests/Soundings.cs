using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Writes small diamond 5 sounding files for the tests.</summary>
    public static class Soundings
    {
        // P, H (dagpm), T, Td, wind direction, wind speed: a moist lower layer, so that CAPE > 0.
        public static readonly double[][] Levels =
        {
            new double[] { 1000, 11, 28, 24, 180, 4 },
            new double[] { 925, 79, 24, 21, 200, 6 },
            new double[] { 850, 150, 20, 17, 220, 8 },
            new double[] { 700, 310, 10, 2, 240, 10 },
            new double[] { 500, 585, -8, -20, 250, 16 },
            new double[] { 400, 755, -18, -30, 260, 20 },
            new double[] { 300, 960, -32, -42, 270, 24 },
            new double[] { 200, 1230, -52, -60, 270, 30 },
            new double[] { 100, 1650, -70, -78, 270, 20 },
        };

        /// <summary>
        /// The plug-in reads its settings from "&lt;Application.StartupPath&gt;\modual\calsaza". Under the test runner
        /// that is the test host's folder, not this output folder: the shipped settings are copied there.
        /// </summary>
        public static void InstallSettings()
        {
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modual", "calsaza");
            string to = Path.Combine(Application.StartupPath, "modual", "calsaza");
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        }

        static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        /// <summary>Runs the action and, in the save dialog it opens, picks the file type (its place in the list, from 1)
        /// and the file name, then saves.</summary>
        public static void SaveAs(Action action, int type, string file)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.AcceptButton != null);
                if (dialog == null) return;
                timer.Stop();
                foreach (ComboBox box in All(dialog).OfType<ComboBox>().Where(b => b.GetType() == typeof(ComboBox)))
                    if (box.DropDownStyle == ComboBoxStyle.DropDownList) box.SelectedIndex = type - 1; else box.Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "soundings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A station: id, lon, lat, and a shift added to T and Td at every level.</summary>
        public struct Station
        {
            public int Id; public double Lon, Lat, Shift;
            public Station(int id, double lon, double lat, double shift = 0) { Id = id; Lon = lon; Lat = lat; Shift = shift; }
        }

        /// <summary>Writes a diamond 5 file named yyMMddHH.000 for the given time and returns its path.</summary>
        public static string Write(string dir, DateTime time, params Station[] stations)
        {
            var sb = new StringBuilder();
            sb.AppendLine("diamond 5 " + time.ToString("yyyy年MM月dd日HH时") + "探空");
            sb.AppendLine(string.Format("{0:yy} {0:MM} {0:dd} {0:HH} {1}", time, stations.Length));
            foreach (Station s in stations)
            {
                sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} 31 {3}", s.Id, s.Lon, s.Lat, Levels.Length * 6));
                foreach (double[] l in Levels)
                    sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}",
                        l[0], l[1], l[2] + s.Shift, l[3] + s.Shift, l[4], l[5]));
            }
            string path = Path.Combine(dir, time.ToString("yyMMddHH") + ".000");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
            return path;
        }
    }
}
