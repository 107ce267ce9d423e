// Stand-in for the host meteorological workstation's main window, which cannot be had here.
// It does the host's part for the sounding plug-in and no more: it hands the plug-in its map,
// view, menu and toolbar, opens a sounding file as a C_Calsaza layer, paints a plain lon/lat grid
// and the layer, shows the layer's settings in a property grid, and passes on the mouse, the
// section button and the previous/next time steps.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace renvofen.micaps3
{
    public class HostWindow : Form
    {
        private MireTia mireTia = new MireTia();
        private Panel view = new Panel();
        private PropertyGrid grid = new PropertyGrid();
        private MenuStrip menuStrip = new MenuStrip();
        private ToolStrip toolStrip = new ToolStrip();
        private C_Map map;
        private ArrayList layers = new ArrayList();
        private C_Calsaza layer;

        public HostWindow()
        {
            Text = "探空（宿主替身）";
            Size = Screen.PrimaryScreen.WorkingArea.Size - new Size(40, 40);
            view.Dock = DockStyle.Fill;
            view.BackColor = Color.White;
            grid.Dock = DockStyle.Right;
            grid.Width = 260;
            ToolStripMenuItem fileMenu = new ToolStripMenuItem("文件");
            fileMenu.DropDownItems.Add("打开...", null, delegate { OpenWithDialog(); });
            menuStrip.Items.Add(fileMenu);
            toolStrip.Items.Add("剖面", null, mireTia.SectionButtonClicked);
            toolStrip.Items.Add("上一时次", null, delegate { StepTime(-1); });
            toolStrip.Items.Add("下一时次", null, delegate { StepTime(1); });
            Controls.Add(view);
            Controls.Add(grid);
            Controls.Add(toolStrip);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;

            map = new C_Map(view);
            GlobalRes.vireAreaHeight = view.Height;
            mireTia.createdMessages += new UIMessage(OnMessage);
            ArrayList userAddedTool = new ArrayList();
            mireTia.InitializedUI(map, view, menuStrip, toolStrip, ref userAddedTool);

            view.Paint += new PaintEventHandler(PaintView);
            view.Resize += delegate
            {
                GlobalRes.vireAreaHeight = view.Height;
                mireTia.Resize(view.Width, view.Height);
                view.Invalidate();
            };
            view.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                if (layer != null) layer.ProcessMouseMove(0, 0, 0, e.X, e.Y);
            };
            view.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                if (layer == null) return;
                if (e.Button == MouseButtons.Left) layer.ProcessMouseDown(0, 0, 0, e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    layer.ProcessMouseDown(2, 0, 0, e.X, e.Y);
                    // Only a closed route changes what the layer draws; a repaint after a left click
                    // would wipe the route the plug-in is drawing straight onto the view.
                    view.Invalidate();
                }
            };
            grid.PropertyValueChanged += delegate { view.Invalidate(); };
        }

        /// <summary>The path as the host on Windows hands it over: full, with backslashes.</summary>
        private static string WindowsPath(string path)
        {
            return Path.GetFullPath(path.Replace('\\', '/')).Replace('/', '\\');
        }

        private void OpenWithDialog()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK) OpenFile(dialog.FileName);
        }

        /// <summary>Asks the plug-in whether it reads the file, then opens it as a layer.</summary>
        public void OpenFile(string path)
        {
            string file = WindowsPath(path);
            string header;
            try
            {
                using (StreamReader reader = new StreamReader(file, Encoding.Default)) header = reader.ReadLine();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Text);
                return;
            }
            mireTia.TestFormatByFileName(file);
            if (mireTia.TestFormatByHeader(header) != "yes")
            {
                MessageBox.Show("不是探空文件：" + file, Text);
                return;
            }
            OpenLayer(file, "calsaza.ini");
        }

        private void OpenLayer(string file, string iniFile)
        {
            if (layer != null) layer.beforeDispose();
            layers.Clear();
            layer = new C_Calsaza();
            layer.map = map;
            layer.setInifile(iniFile);
            layer.ReadFile(file);
            layer.AddLayer(layers);
            grid.SelectedObject = layer.GetPropertyInstance();
            ShowFileName();
        }

        /// <summary>The plug-in's "DataReady": open the file it names as a layer with its settings.</summary>
        private void OnMessage(string type, object param)
        {
            UIPara3 para = param as UIPara3;
            if (type == "DataReady" && para != null && para.filename != null) OpenLayer(WindowsPath(para.filename), para.inifile);
        }

        /// <summary>The file of the layer's time -12 h (-1) or +12 h (1), read into the same layer.</summary>
        private void StepTime(int prevOrNext)
        {
            if (layer == null) return;
            DateTime basetime;
            int fcstminutes;
            double realInterval;
            DateTime time = layer.getDateTimeFromFilename(layer.cb_filename, out basetime, out fcstminutes);
            string file = layer.getFilenameByTimeInterval(layer.cb_filename, prevOrNext, time.AddHours(12 * prevOrNext), out realInterval);
            layer.ReadFile(file);
            ShowFileName();
        }

        private void ShowFileName()
        {
            Text = "探空（宿主替身） " + layer.Description() + "  " + layer.cb_filename;
            view.Invalidate();
        }

        private void PaintView(object sender, PaintEventArgs e)
        {
            if (view.Width < 1 || view.Height < 1) return;
            using (Bitmap memory = new Bitmap(view.Width, view.Height))
            using (Graphics g = Graphics.FromImage(memory))
            {
                g.Clear(Color.White);
                float x0 = 0, y0 = 0, x1 = 0, y1 = 0;
                for (int lon = (int)map.West; lon <= map.East; lon += 10)
                {
                    map.MemTY(lon, map.South, ref x0, ref y0);
                    map.MemTY(lon, map.North, ref x1, ref y1);
                    g.DrawLine(Pens.LightGray, x0, y0, x1, y1);
                    g.DrawString(lon + "°E", Font, Brushes.Gray, x0 + 2, y0 - 16);
                }
                for (int lat = (int)map.South; lat <= map.North; lat += 10)
                {
                    map.MemTY(map.West, lat, ref x0, ref y0);
                    map.MemTY(map.East, lat, ref x1, ref y1);
                    g.DrawLine(Pens.LightGray, x0, y0, x1, y1);
                    g.DrawString(lat + "°N", Font, Brushes.Gray, x0 + 2, y0 + 2);
                }
                foreach (LayerZOrder l in layers) ((C_ChartBase)l.obj).Draw(g);
                e.Graphics.DrawImage(memory, 0, 0);
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            HostWindow window = new HostWindow();
            string file = args.Length > 0 ? Path.GetFullPath(args[0]) : null;
            // The host runs in its program folder, where calsaza.ini's 文件路径 (tlogp) is.
            Directory.SetCurrentDirectory(Application.StartupPath);
            if (file != null) window.Shown += delegate { window.OpenFile(file); };
            Application.Run(window);
        }
    }
}
