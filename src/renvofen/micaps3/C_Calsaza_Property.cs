/*
 * Holds the display settings for a sounding chart and exposes them, grouped by category, as
 * properties a property grid can edit. Each constructor looks up the module's deployment
 * directory, reads the font, panel and station-number flags from an INI file there, then runs
 * Initialize. The physical-quantity flags form a one-of-many choice: every setter clears them all
 * through hideAllIndex and writes the chosen code into CalsazaData.CurrPhyfic, which lives outside
 * this instance. Turning one panel flag on likewise switches the other two off. The font and
 * IsInitialized are static, so every instance shares them.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace renvofen.micaps3
{
    /// <summary>
    /// Constructing any instance overwrites the static font and, on success, the static
    /// IsInitialized, so the latest construction decides what all instances see.
    /// </summary>
    public class C_Calsaza_Property : C_ChartBase_Property
    {
        #region 构造函数

        /// <summary>
        /// Reads its settings from calsaza.ini in the directory registered for the
        /// RENVOFEN_MICAPS3_CALSAZA module.
        /// </summary>
        public C_Calsaza_Property()
        {
            appVersion = "1.0";
            // "error" is the sentinel for an absent path. On the early return the flags keep their
            // default false, font keeps whatever value it already had, and neither Initialize nor
            // IsInitialized runs.
            string strProjectPath = "error";
            GlobalRes.DeployModual.TryGetValue("RENVOFEN_MICAPS3_CALSAZA", out strProjectPath);
            if (strProjectPath == "error")
            {
                return;
            }
            IniFile iniFile = new IniFile(strProjectPath + @"\calsaza.ini");
            // The INI entry is a font description string passed to the Font type converter. If
            // conversion yields null, the 9-point regular 宋体 font below takes its place.
            font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(iniFile.ReadString("字体设置", "字体字号", ""));
            if (font == null)
            {
                font = new Font("宋体", 9.0F, FontStyle.Regular);
            }

            string strValue;
            // Each bool entry goes through the Boolean converter. An empty or unparseable entry
            // throws, and the catch turns that into false, so a missing key simply hides that
            // item.
            strValue = iniFile.ReadString("设置", "显示TlnP", "");
            try
            {
                dispalCalsazaPanel = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(strValue);
            }
            catch (Exception)
            {
                dispalCalsazaPanel = false;
            }

            strValue = iniFile.ReadString("设置", "显示剖面", "");
            try
            {
                dispalProfilePanel = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(strValue);
            }
            catch (Exception)
            {
                dispalProfilePanel = false;
            }

            strValue = iniFile.ReadString("设置", "显示站号", "");
            try
            {
                displayStaID = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(strValue);
            }
            catch (Exception)
            {
                displayStaID = false;
            }
            appVersion = "1.0";

            // Initialize writes a single space into CurrPhyfic. That puts the shared quantity
            // selection into a known state before any index setter runs.
            Initialize();

            IsInitialized = true;
        }

        /// <summary>
        /// Does the same as the parameterless constructor, with three differences: the INI file
        /// name can be chosen, the time-profile flag is read, and the Tlnp panel overrides the
        /// profile panel.
        /// </summary>
        public C_Calsaza_Property(string inputIniFileName)
        {
            appVersion = "1.0";
            // Setting the fallback font before the deployment lookup means a failed lookup still
            // leaves a usable font, which the parameterless constructor does not do.
            font = new Font("宋体", 9.0F, FontStyle.Regular);
            string strProjectPath = "error";
            GlobalRes.DeployModual.TryGetValue("RENVOFEN_MICAPS3_CALSAZA", out strProjectPath);
            if (strProjectPath == "error")
            {
                return;
            }
            // A null name falls back to calsaza.ini, so passing null behaves like the
            // parameterless constructor's file choice.
            if (inputIniFileName == null)
            {
                inputIniFileName = "calsaza.ini";
            }
            IniFile iniFile = new IniFile(strProjectPath + @"\" + inputIniFileName);
            font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(iniFile.ReadString("字体设置", "字体字号", ""));
            if (font == null)
            {
                font = new Font("宋体", 9.0F, FontStyle.Regular);
            }

            string strValue;
            strValue = iniFile.ReadString("设置", "显示TlnP", "");
            try
            {
                dispalCalsazaPanel = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(strValue);
            }
            catch (Exception)
            {
                dispalCalsazaPanel = false;
            }

            strValue = iniFile.ReadString("设置", "显示剖面", "");
            try
            {
                dispalProfilePanel = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(strValue);
                // The Calsaza panel takes priority over the profile panel.
                if (dispalCalsazaPanel == true)
                    dispalProfilePanel = false;
            }
            catch (Exception)
            {
                // When the profile entry cannot be parsed, dispalProfilePanel keeps its field
                // default of false. The override is repeated here so the Tlnp-wins rule also holds
                // on this path.
                if (dispalCalsazaPanel == true)
                    dispalProfilePanel = false;
            }
            strValue = iniFile.ReadString("设置", "显示时间剖面", "");
            try
            {
                displayTprofilePanel = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(strValue);
                if (displayTprofilePanel == true)
                    displayTprofilePanel = false;
            }
            catch (Exception)
            {
                displayTprofilePanel = false;
            }

            // Station numbers are independent of the panel and index choices, so no other flag is
            // touched here.
            strValue = iniFile.ReadString("设置", "显示站号", "");
            try
            {
                displayStaID = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(strValue);
            }
            catch (Exception)
            {
                displayStaID = false;
            }
            appVersion = "1.0";
            Initialize();

            IsInitialized = true;
        }
        #endregion
        /// <summary>
        /// Called at the end of both constructors, and only after the INI settings have been read.
        /// </summary>
        private void Initialize()
        {
            ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = " ";
            IsInitialized = true;
        }

        /// <summary>
        /// Static and public, so it reports whether any instance has finished construction, not
        /// whether this particular one has.
        /// </summary>
        public static bool IsInitialized;
        /// <summary>
        /// Only two keys are recognised. "color" returns "implemented" for any value but changes
        /// color only when the value is "black"; "font" returns "implemented" and changes nothing.
        /// Every other key returns "not implemented".
        /// </summary>
        public override string SetProperty(string key, string value)
        {
            string result = "implemented";

            if (key == "color")
            {
                if (value == "black")
                    color = Color.Black;
            }
            else if (key == "font")
            {
            }
            else
                result = "not implemented";
           
            return result;
        }

        /// <summary>
        /// DefaultValue only tells designers such as PropertyGrid what the reset value is. The
        /// level field starts at 0 until something sets it.
        /// </summary>
        [DefaultValue(1), Category("设置")]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// Assigning here replaces the static font, so the change shows up in every instance.
        /// </summary>
        [Category("字体设置")]
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// Clears all twelve index flags, including displayA, which no property here exposes. Each
        /// index setter calls it first, and that is what keeps at most one index selected.
        /// </summary>
        private void hideAllIndex()
        {
            displayCape = false;
            displayK = false;
            displayTT = false;
            displayA = false;
            displaySI = false;
            displayw_Cape = false;
            displayCIN = false;
            displaySSI = false;
            displayTCLP = false;
            displayLFCP = false;
            displayELCP = false;
            displayZH = false;

        }
        /// <summary>
        /// Example: setting this to true clears the other flags and sets CurrPhyfic to "K". Setting
        /// it to false afterwards, or setting any other index to false, clears every flag and
        /// leaves CurrPhyfic as "".
        /// </summary>
        [Category("物理量填图")]
        public bool K指数
        {
            get
            {
                return displayK;
            }
            set
            {
                hideAllIndex();
                displayK = value;
                if (displayK == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "K";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }

        [Category("物理量填图")]
        public bool 总指数
        {
            get
            {
                return displayTT;
            }
            set
            {
                hideAllIndex();
                displayTT = value;
                if (displayTT == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "TT";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        [Category("物理量填图")]
        public bool 沙氏指数
        {
            get
            {
                return displaySI;
            }
            set
            {
                hideAllIndex();
                displaySI = value;
                if (displaySI == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "SI";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        /// <summary>
        /// After 显示CAPE = true following K指数 = true, displayK is false and CurrPhyfic changes from
        /// "K" to "Cape", because hideAllIndex runs before the new flag is stored.
        /// </summary>
        [Category("物理量填图")]
        public bool 显示CAPE
        {
            get
            {
                return displayCape;
            }
            set
            {
                hideAllIndex();
                displayCape = value;
                if (displayCape == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "Cape";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        [Category("物理量填图")]
        public bool 最大上升速度
        {
            get
            {
                return displayw_Cape;
            }
            set
            {
                hideAllIndex();
                displayw_Cape = value;
                if (displayw_Cape == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "w_cape";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        [Category("物理量填图")]
        public bool 对流抑制能量
        {
            get
            {
                return displayCIN;
            }
            set
            {
                hideAllIndex();
                displayCIN = value;
                if (displayCIN == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "CIN";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        [Category("物理量填图")]
        public bool 风暴强度指数
        {
            get
            {
                return displaySSI;
            }
            set
            {
                hideAllIndex();
                displaySSI = value;
                if (displaySSI == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "SSI";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }

        [Category("物理量填图")]
        public bool 抬升凝结高度
        {
            get
            {
                return displayTCLP;
            }
            set
            {
                hideAllIndex();
                displayTCLP = value;
                if (displayTCLP == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "TCL_P";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        [Category("物理量填图")]
        public bool 自由对流高度
        {
            get
            {
                return displayLFCP;
            }
            set
            {
                hideAllIndex();
                displayLFCP = value;
                if (displayLFCP == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "LFC_P";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        [Category("物理量填图")]
        public bool 平衡高度
        {
            get
            {
                return displayELCP;
            }
            set
            {
                hideAllIndex();
                displayELCP = value;
                if (displayELCP == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "ELC_P";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }
        /// <summary>
        /// Like every index setter, this writes its own fixed code ("ZH") into CurrPhyfic. Any
        /// consumer matching on those codes depends on their exact spelling and case, for example
        /// "w_cape" versus "Cape".
        /// </summary>
        [Category("物理量填图")]
        public bool 零度层高度
        {
            get
            {
                return displayZH;
            }
            set
            {
                hideAllIndex();
                displayZH = value;
                if (displayZH == true)
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "ZH";
                }
                else
                {
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.CurrPhyfic = "";
                }
            }
        }

        /// <summary>
        /// ReadOnly(true) only stops editing in the property grid. Code can still assign through
        /// the public setter.
        /// </summary>
        [Category("Tlog及P剖面 版本1.0")]
        [DefaultValue("1.0"), ReadOnly(true)]
        public string AppVersion
        {
            get { return appVersion; }
            set { appVersion = value; }
        }
        /// <summary>
        /// Turning this on switches off both profile panels. Turning it off touches nothing else,
        /// so all three panel flags can end up false together.
        /// </summary>
        [Category("设置")]
        public bool 显示Tlnp窗口
        {
            get { return dispalCalsazaPanel; }
            set
            {
                dispalCalsazaPanel = value;
                if (value)
                {
                    dispalProfilePanel = false;
                    displayTprofilePanel = false;
                }

            }
        }
        /// <summary>
        /// Mirrors the Tlnp setter: true here clears the Tlnp and time-profile flags.
        /// </summary>
        [Category("设置")]
        public bool 显示剖面窗口
        {
            get { return dispalProfilePanel; }
            set
            {
                dispalProfilePanel = value;
                if (value)
                {
                    dispalCalsazaPanel = false;
                    displayTprofilePanel = false;
                }
            }
        }
        /// <summary>
        /// True here clears the Tlnp and profile flags, keeping at most one of the three panels on
        /// after any setter call.
        /// </summary>
        [Category("设置")]
        public bool 显示时间剖面
        {
            get { return displayTprofilePanel; }
            set
            {
                displayTprofilePanel = value;
                if (value)
                {
                    dispalCalsazaPanel = false;
                    dispalProfilePanel = false;
                }
            }
        }
        /// <summary>
        /// A plain pass-through with no side effects, unlike the index and panel setters.
        /// </summary>
        [Category("设置")]
        public bool 显示站号
        {
            get { return displayStaID; }
            set { displayStaID = value; }
        }

        /// <summary>
        /// Static, so it is shared by every instance and by both constructors.
        /// </summary>
        private static Font font;
        /// <summary>
        /// Only SetProperty assigns it in this class.
        /// </summary>
        private Color color;
        private string appVersion;
        private int level;

        private bool displayStaID;
        private bool displayCape;
        private bool displayK;
        private bool displaySI;
        private bool displayTT;
        bool displayA;

        private bool displayw_Cape;
        private bool displayCIN;
        private bool displaySSI;
        private bool displayTCLP;
        private bool displayLFCP;
        private bool displayELCP;
        private bool displayZH;

        /// <summary>
        /// These three flags are kept mutually exclusive by the three panel setters above; the
        /// constructors enforce only part of that rule.
        /// </summary>
        private bool dispalCalsazaPanel;
        private bool dispalProfilePanel;
        private bool displayTprofilePanel;

    }
}
