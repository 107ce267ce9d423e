// Stand-in for the host meteorological workstation's library, which cannot be had here.
// It holds only the types and members that the plug-in uses, doing their plain work:
// the layer base class, the map projection, the global resources, the INI reader and the
// format-test base class. It is not the host; it lets the plug-in's own code run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace renvofen.micaps3.TestFormat
{
    /// <summary>Base of a plug-in's file-format tester.</summary>
    public class TestFormatClass
    {
        public string deployPath;
        public string registeredName;

        public virtual string TestFormatByFileName(string filename) { return "no"; }
        public virtual string TestFormatByXmlFlag(string xmlFlag) { return "no"; }
        public virtual string TestFormatByHeader(string header) { return "no"; }

        /// <summary>Splits on white space: [0] is the token count, the tokens follow from [1].</summary>
        public static string[] ToStringArray(string line)
        {
            string[] tokens = (line ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string[] items = new string[tokens.Length + 1];
            items[0] = tokens.Length.ToString();
            tokens.CopyTo(items, 1);
            return items;
        }
    }
}

namespace renvofen.micaps3
{
    public delegate void UIMessage(string type, object param);

    /// <summary>What the host calls on a plug-in's user-interface object.</summary>
    public interface IUserMessageHandler
    {
        event UIMessage createdMessages;
        void InitializedUI(C_Map map0, Panel viewArea, MenuStrip ms, ToolStrip ts, ref ArrayList userAddedTool);
        void Resize(int width, int height);
        void SectionButtonClicked(object sender, EventArgs e);
    }

    /// <summary>The data a "DataReady" message hands to the host.</summary>
    public class UIPara3
    {
        public string filename;
        public string inifile;
        public bool refreash;
    }

    public struct FPoint
    {
        public float X, Y;
    }

    /// <summary>A layer and its place in the host's drawing order.</summary>
    public class LayerZOrder
    {
        public object obj;
        public int zOrder;
    }

    /// <summary>A plain linear lon/lat projection fitted to its view control.</summary>
    public class C_Map
    {
        public Control ViewWidget;
        public float West = 70, East = 140, South = 10, North = 60;

        public C_Map(Control view) { ViewWidget = view; }

        /// <summary>lon/lat to a pixel of the surface that layers draw on (the view's size).</summary>
        public void MemTY(float lon, float lat, ref float x, ref float y)
        {
            x = (lon - West) / (East - West) * ViewWidget.ClientSize.Width;
            y = (North - lat) / (North - South) * ViewWidget.ClientSize.Height;
        }

        /// <summary>lon/lat to a pixel of the view.</summary>
        public void ScrTY(float lon, float lat, ref float x, ref float y) { MemTY(lon, lat, ref x, ref y); }

        /// <summary>A pixel of the view back to lon/lat.</summary>
        public void RevScrTY(float x, float y, ref float lon, ref float lat)
        {
            lon = West + x / ViewWidget.ClientSize.Width * (East - West);
            lat = North - y / ViewWidget.ClientSize.Height * (North - South);
        }
    }

    /// <summary>Reads a key of an INI file (UTF-8); the default when the file or key is missing.</summary>
    public class IniFile
    {
        private string path;

        public IniFile(string path) { this.path = path; }

        public string ReadString(string section, string key, string defaultValue)
        {
            string file = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(file)) return defaultValue;
            string current = null;
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (current == section && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == key)
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return defaultValue;
        }
    }

    /// <summary>The host's shared resources.</summary>
    public static class GlobalRes
    {
        private static string programFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

        public static string currentToolBarRegisterModualName;
        public static TextWriter micapsLog = Console.Out;
        public static bool popFormDisplayAlone = false;
        public static bool popFormDisplayScn2 = false;
        public static bool noMessageBox = false;
        public static bool saveWMF = true;
        public static Screen[] screens = Screen.AllScreens;
        public static int screenNum = screens.Length;
        public static int vireAreaHeight;   // the map view's height, kept by the host window
        // The host's own setting, [host] homeStationID in host.ini next to the program.
        public static string homeStationID = new IniFile(Path.Combine(programFolder, "host.ini")).ReadString("host", "homeStationID", "54511");
        public static Dictionary<string, string> DeployModual = new Dictionary<string, string>
        {
            { "RENVOFEN_MICAPS3_CALSAZA", programFolder + @"\modual\calsaza" }
        };

        public static string[] ToStringArray(string line) { return TestFormat.TestFormatClass.ToStringArray(line); }
    }

    /// <summary>Base of a layer's settings object shown in the host's property grid.</summary>
    public class C_ChartBase_Property
    {
        public virtual string SetProperty(string key, string value) { return ""; }
    }

    /// <summary>Base of a map layer that draws one data file.</summary>
    public abstract class C_ChartBase
    {
        public DateTime DeadDateTime;
        public string RegisteredName;
        public string iniFileName;
        public string cb_filename;
        public int cb_fileType;
        public C_Map map;

        public virtual int Z_Order { get; set; }
        public virtual void beforeDispose() { }
        public virtual object GetPropertyInstance() { return null; }
        public virtual string Description() { return ""; }
        public virtual void setInifile(string filename) { iniFileName = filename; }
        public virtual void Draw(Graphics pDC) { }
        public virtual DateTime NextDateTime() { return DateTime.MinValue; }
        public virtual DateTime PreviousDateTime() { return DateTime.MinValue; }
        public virtual string ReadXmlFile(string filename) { return ""; }
        public virtual string ReadFile(string filename) { return ""; }
        public virtual string ReadDB(object obj) { return ""; }
        public virtual void AddLayer(ArrayList list) { }
        public virtual DateTime getDateTimeFromFilename(string filename, out DateTime basetime, out int fcstminutes)
        {
            basetime = DateTime.MinValue; fcstminutes = 0; return DateTime.MinValue;
        }
        public virtual string getFilenameByTimeInterval(string fullPathFile, int prevOrNext, DateTime specialTime, out double realInterval)
        {
            realInterval = 0; return null;
        }
        public virtual void ProcessMouseMove(int mouseId, int statusId, int KEYStatus, int x, int y) { }
        public virtual void ProcessMouseDown(int mouseId, int statusId, int KEYStatus, int x, int y) { }
    }
}
