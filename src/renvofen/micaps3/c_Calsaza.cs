/*
 * Displays sounding data as a map layer. ReadFile picks one of two native readers based on the
 * first line of the file. Each reader turns the float buffer returned by a native DLL into a
 * linked list of stations headed by startNode, plus station-id, longitude and latitude arrays.
 * Draw dots and labels those stations and prints one chosen index per station from the shared
 * CalsazaData.StationData. Draw also creates, places and hides three companion windows held in
 * MireTia (profile, time section, TlnP), following flags on the property object. The mouse
 * handlers hit-test stations and collect clicked vertices for a profile path, so setInifile must
 * run before Draw or the mouse handlers.
 */
namespace renvofen.micaps3 {
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using ZalneTix.CPhysics;
    using ZalneTix.CalsaZaData.ReadBasic;
    using static ZalneTix.CalsaZaData.ReadBasic.CalsazaDT;
    using ZalneTix.CalsazaLogicAnlysis;

    /// <summary>
    /// 探空数据显示模块
    /// </summary>
    public class C_Calsaza : C_ChartBase {
        #region 全局变量
        /// <summary>
        /// 绘图Z坐标变量初始化
        /// </summary>
        protected static int z_order = 150;
        private static bool haveReadFile = false;
        /// <summary>
        /// Created only in setInifile. Draw, the mouse handlers and HandleMessageFromPanel all read
        /// its flags, and GetPropertyInstance returns it, so until setInifile has run this field is
        /// null.
        /// </summary>
        private C_Calsaza_Property property;
        /// <summary>
        /// 探空文件时间
        /// </summary>
        private DateTime fileDate = DateTime.MinValue;
        /// <summary>
        /// 探空文件年份时间
        /// </summary>
        public int iyear;
        /// <summary>
        /// 探空文件月份时间
        /// </summary>
        public int imonth;
        /// <summary>
        /// 探空文件日期时间
        /// </summary>
        public int iday;
        /// <summary>
        /// 探空文件小时
        /// </summary>
        public int ihour;
        /// <summary>
        /// 探空格式文件中包含的站点总数
        /// </summary>
        public int total_stations;
        /// <summary>
        /// 探空文件中的描述信息
        /// </summary>
        public string file_description;
        /// <summary>
        /// 探空格式站点数目
        /// </summary>
        public int calsazaStationSum;
        /// <summary>
        /// 探空格式站点号的数组
        /// </summary>
        public string[] calsazaStation = new String[5000];
        /// <summary>
        /// 探空格式站点经度数组
        /// </summary>
        public float[] calsazaLon = new float[5000];
        /// <summary>
        /// 探空格式站点纬度数组
        /// </summary>
        public float[] calsazaLat = new float[5000];
        /// <summary>
        /// 读取探空数据结构体的头指针
        /// </summary>
        calsazaDataStruct startNode;
        /// <summary>
        /// 读取探空数据结构体
        /// </summary>
        calsazaDataStruct calsazaNode;
        /// <summary>
        /// 读取探空数据结构体
        /// </summary>
        calsazaDataStruct calsazaNodeT;
        #endregion

        #region 剖面变量
        /// <summary>
        /// 剖面图转折点绘制
        /// </summary>
        private PointF[] profileRoad = new PointF[20];
        /// <summary>
        /// 当前绘制点数
        /// </summary>
        private int currentPntNum4Profile;
        /// <summary>
        /// 最后绘制点数
        /// </summary>
        private int lastPntNum4Profile;
        #endregion

        #region 外部读取函数
        /// <summary>
        /// Each native reader takes a file path and returns a pointer to a float buffer. The
        /// readers below treat slot 0 as the number of floats, slot 5 as the station count, and
        /// slot 6 onward as station records. A null pointer makes each reader return early.
        /// </summary>
        [DllImport("readdata5.dll", EntryPoint = "readMicaps5Only", CallingConvention = CallingConvention.StdCall)]
        public static extern unsafe float* readMicaps5Only(string filename);
        [DllImport("readdata5.dll", EntryPoint = "readMicapsData5", CallingConvention = CallingConvention.StdCall)]
        public static extern unsafe float* readMicapsData5(string filename);
        /// <summary>
        /// readTexingData feeds readCalsazaFile, whose station records carry 19 extra floats after
        /// the level rows, compared with the records read through readMicaps5Only.
        /// </summary>
        [DllImport("readdata5.dll", EntryPoint = "readTexingData", CallingConvention = CallingConvention.StdCall)]
        public static extern unsafe float* readTexingData(string filename);
        /// <summary>
        /// Takes two longitude and latitude pairs by value and returns three values through its out
        /// parameters.
        /// </summary>
        [DllImport("micapsBaseA.dll", EntryPoint = "FJJS2", CallingConvention = CallingConvention.StdCall)]
        public static extern void FJJS2(float lon0, float lat0, float lon1, float lat1, out float a0, out float bt, out float s);
        #endregion

        /// <summary>
        /// Besides naming the layer, the constructor claims the global toolbar slot by writing this
        /// module's registered name into GlobalRes.currentToolBarRegisterModualName. beforeDispose
        /// hands the slot back to the main module only if it still holds this name.
        /// file_description starts as TlogP and is replaced when ReadFile recognises the V5.1
        /// layout.
        /// </summary>
        public C_Calsaza() {
            this.DeadDateTime = DateTime.MinValue;
            this.RegisteredName = "RENVOFEN_MICAPS3_CALSAZA";
            this.file_description = "TlogP";

            GlobalRes.currentToolBarRegisterModualName = "RENVOFEN_MICAPS3_CALSAZA";
        }
        /// <summary>
        /// 绘图组件--Z坐标
        /// </summary>
        public override int Z_Order {
            // z_order is static, so getting or setting Z_Order on any instance reads or changes
            // the value shared by every C_Calsaza. AddLayer does not read it and registers the
            // literal 150.
            get {
                return z_order;
            }
            set {
                z_order = value;
            }
        }
        ~C_Calsaza() { }
        /// <summary>
        /// 程序层次关系变动前释放图层杯操作
        /// </summary>
        public override void beforeDispose() {
            // The TlnP panel is only hidden and stays referenced in MireTia, so a later Draw can
            // show the same instance again. The profile and time-section windows below are
            // disposed, and Draw builds new ones because it tests IsDisposed as well as null.
            if ((MireTia.calsazaPanel != null) && (!MireTia.calsazaPanel.IsDisposed)) {
                MireTia.calsazaPanel.Visible = false;
            }

            // The main module's toolbar name is restored only if no other module has taken the
            // slot since this constructor set it.
            if (GlobalRes.currentToolBarRegisterModualName == "RENVOFEN_MICAPS3_CALSAZA") {
                GlobalRes.currentToolBarRegisterModualName = "RENVOFEN_MICAPS3_MAIN";
            }

            if ((MireTia.pdis != null) && (!MireTia.pdis.IsDisposed)) {
                MireTia.pdis.Visible = false;
                MireTia.pdis.Dispose();
            }

            if ((MireTia.tdis != null) && (!MireTia.tdis.IsDisposed)) {
                MireTia.tdis.Visible = false;
                MireTia.tdis.Dispose();
            }
        }
        /// <summary>
        /// 获取探空关键字绘制对话框的实例
        /// </summary>
        /// <returns></returns>
        public override object GetPropertyInstance() {
            // Returns the object built by setInifile, so the result is null until setInifile has
            // been called.
            return this.property;
        }
        /// <summary>
        /// 获取探空格式描述信息
        /// </summary>
        /// <returns></returns>
        public override String Description() {
            // Returns TlogP until a V5.1 file has been read, and after that the fourth token of
            // that file's first line.
            return file_description;
        }

        /// <summary>
        /// 读取探空绘图
        /// </summary>
        /// <param name="filename"></param>
        public override void setInifile(string filename) {
            // Every call replaces both the ini path and the property object, so flags set on the
            // earlier property object are lost and Draw starts from whatever the new object loads
            // from the file.
            iniFileName = filename;
            property = new C_Calsaza_Property(iniFileName);
        }

        /// <summary>
        /// 处理探空UI界面数据
        /// </summary>
        /// <param name="disposedPnael"></param>
        /// <param name="fromPanel"></param>
        public void HandleMessageFromPanel(bool disposedPnael, int fromPanel) {
            // Wired to the disposePanel event of each companion window in Draw. Clearing the
            // matching display flag matters because Draw rebuilds any window whose flag is still
            // set when it finds the window null or disposed, so a closed window would reopen on
            // the next repaint. fromPanel 1 is the profile window, 0 the TlnP panel, and any other
            // value the time section. A false disposedPnael changes nothing.
            if (disposedPnael) {
                //剖面窗口
                if (fromPanel == 1) {
                    property.显示剖面窗口 = false;
                    if (GlobalRes.micapsLog != null) {
                        GlobalRes.micapsLog.WriteLine("TLNP设置属性--剖面窗口_显示剖面窗口 = false" + System.DateTime.Now.ToLongTimeString());
                    }
                }
                //TlnP图
                else if (fromPanel == 0) {
                    property.显示Tlnp窗口 = false;
                    if (GlobalRes.micapsLog != null) {
                        GlobalRes.micapsLog.WriteLine("TLNP设置属性--TlnP窗口" + System.DateTime.Now.ToLongTimeString());
                    }
                }
                //时间剖面
                else {
                    property.显示时间剖面 = false;
                }
            }
        }
        /// <summary>
        /// 探空绘图操作
        /// </summary>
        /// <param name="pDC"></param>
        public override void Draw(Graphics pDC) {
            #region 画剖面图
            // The profile, time-section and TlnP modes are kept exclusive: whichever branch runs
            // clears the other two flags and hides the other two windows. The profile flag is
            // tested first, so if several flags are set at once the profile wins. The TlnP block
            // further down then finds its flag already cleared and only hides its panel.
            if (this.property.显示剖面窗口) {
                // First creation. The window gets the current file name, is initialised from
                // sounding data and reads the file before the close handler is attached. It is
                // then placed by one of three layouts chosen from GlobalRes: second screen,
                // primary screen corner, or embedded in the map.
                if (MireTia.pdis == null) {
                    MireTia.pdis = new profileDisplay();
                    MireTia.pdis.sProperty.选择文件 = cb_filename;
                    MireTia.pdis.initFromCalsaza();
                    MireTia.pdis.readFile();
                    MireTia.pdis.disposePanel += new UIPanel(HandleMessageFromPanel);
                    if (GlobalRes.popFormDisplayAlone) {
                        MireTia.pdis.TopLevel = true;
                        MireTia.pdis.TopMost = true;
                        // In the second-screen layout the window is placed and maximized only when
                        // more than one screen exists. With a single screen it is neither placed
                        // nor shown here, and only the Visible assignment after this block brings
                        // it up at its default location.
                        if (GlobalRes.popFormDisplayScn2) {
                            if (GlobalRes.screenNum > 1) {
                                MireTia.pdis.Location = new Point(GlobalRes.screens[1].WorkingArea.Left, GlobalRes.screens[1].WorkingArea.Top);
                                MireTia.pdis.WindowState = FormWindowState.Maximized;
                                MireTia.pdis.Show();
                            }
                        } else {
                            // Puts the window at the bottom-right corner of the primary screen's
                            // working area. For example, a 1920 by 1040 working area and a 400 by
                            // 300 window give location (1520, 740).
                            MireTia.pdis.Location = new Point(GlobalRes.screens[0].WorkingArea.Width - MireTia.pdis.Width, GlobalRes.screens[0].WorkingArea.Height - MireTia.pdis.Height);
                            MireTia.pdis.TopLevel = true;
                            MireTia.pdis.Show();
                        }
                    } else {
                        // Embedded mode: the window becomes a non-top-level child of the map
                        // widget, anchored at the left edge with its bottom 24 pixels above the
                        // view height stored in GlobalRes.vireAreaHeight.
                        MireTia.pdis.Location = new Point(0, GlobalRes.vireAreaHeight - MireTia.pdis.Height - 24);
                        MireTia.pdis.TopLevel = false;
                        MireTia.pdis.Parent = map.ViewWidget;
                        MireTia.pdis.BringToFront();
                    }
                }
                // A window the user closed is disposed but still referenced, which the null test
                // above does not catch. The same setup is therefore repeated on a new instance,
                // including attaching a fresh close handler.
                if (MireTia.pdis.IsDisposed) {
                    MireTia.pdis = new profileDisplay();
                    MireTia.pdis.sProperty.选择文件 = cb_filename;
                    MireTia.pdis.initFromCalsaza();
                    MireTia.pdis.readFile();
                    MireTia.pdis.disposePanel += new UIPanel(HandleMessageFromPanel);
                    if (GlobalRes.popFormDisplayAlone) {
                        MireTia.pdis.TopLevel = true;
                        MireTia.pdis.TopMost = true;
                        if (GlobalRes.popFormDisplayScn2) {
                            if (GlobalRes.screenNum > 1) {
                                MireTia.pdis.Location = new Point(GlobalRes.screens[1].WorkingArea.Left, GlobalRes.screens[1].WorkingArea.Top);
                                MireTia.pdis.WindowState = FormWindowState.Maximized;
                                MireTia.pdis.Show();
                            }
                        } else {
                            MireTia.pdis.Location = new Point(GlobalRes.screens[0].WorkingArea.Width - MireTia.pdis.Width, GlobalRes.screens[0].WorkingArea.Height - MireTia.pdis.Height);
                            MireTia.pdis.TopLevel = true;
                            MireTia.pdis.Show();
                        }
                    } else {
                        MireTia.pdis.Location = new Point(0, GlobalRes.vireAreaHeight - MireTia.pdis.Height - 24);
                        MireTia.pdis.TopLevel = false;
                        MireTia.pdis.Parent = map.ViewWidget;
                        MireTia.pdis.BringToFront();
                    }
                }

                // Runs on every repaint while the profile flag is set, so the profile window is
                // kept visible and in front even when it already existed.
                MireTia.pdis.Visible = true;
                MireTia.pdis.BringToFront();

                if (MireTia.calsazaPanel != null) {
                    MireTia.calsazaPanel.Visible = false;
                }
                if (MireTia.tdis != null) {
                    MireTia.tdis.Visible = false;
                }

                this.property.显示Tlnp窗口 = false;
                this.property.显示时间剖面 = false;

                int i;
                float x0 = 0.0f, y0 = 0.0f, x1 = 0.0f, y1 = 0.0f;
                // A single space matches no case in the index switch at the end of Draw, so no
                // index labels are drawn while the profile view is active.
                CalsazaData.CurrPhyfic = " ";   //绘制探空等值线线 
                // Redraws the last finished profile path in blue on every repaint.
                // ProcessMouseDown sets lastPntNum4Profile when it finishes a path, and segments
                // join consecutive vertices, so 3 stored vertices give 2 segments and fewer than 2
                // give none. Vertices still being clicked in are not drawn here.
                if (lastPntNum4Profile > 1) {
                    // MemTY converts stored map coordinates into the drawing coordinates used by
                    // pDC. The converted end of each segment is carried forward in x0 and y0, so
                    // each vertex is converted only once.
                    map.MemTY(profileRoad[0].X, profileRoad[0].Y, ref x0, ref y0);
                    for (i = 1; i < lastPntNum4Profile; i++) {
                        map.MemTY(profileRoad[i].X, profileRoad[i].Y, ref x1, ref y1);
                        pDC.DrawLine(new Pen(Color.Blue, 2), x0, y0, x1, y1);
                        x0 = x1;
                        y0 = y1;
                    }
                }
            }
            #endregion
            #region 画时间剖面
            /// <summary>
            /// 绘制时间剖面
            /// </summary>
            else if (this.property.显示时间剖面) {
                // isFirstOpen records whether a new time-section window was built on this call,
                // because only a new window is placed and shown below. On later repaints it is
                // only made visible.
                bool isFirstOpen = false;
                if (MireTia.tdis == null) {
                    isFirstOpen = true;
                    MireTia.tdis = new timeprofile();
                    MireTia.tdis.disposePanel += new UIPanel(HandleMessageFromPanel);
                    // A new window starts on the home station and, when ReadFile parsed a time
                    // from the file name, ends at that time. The start picker is always set three
                    // days before the end picker, so without a file time the range ends at the
                    // picker's own default.
                    MireTia.tdis.sProperty.站点号 = Convert.ToInt32(GlobalRes.homeStationID);
                    if (fileDate > DateTime.MinValue) {
                        MireTia.tdis.dateTimePicker2.Value = this.fileDate;
                    }
                    MireTia.tdis.dateTimePicker1.Value = MireTia.tdis.dateTimePicker2.Value.AddDays(-3);
                    MireTia.tdis.initFromCalsaza();
                }
                if (MireTia.tdis.IsDisposed) {
                    isFirstOpen = true;
                    MireTia.tdis = new timeprofile();
                    MireTia.tdis.disposePanel += new UIPanel(HandleMessageFromPanel);
                    MireTia.tdis.sProperty.站点号 = Convert.ToInt32(GlobalRes.homeStationID);
                    if (fileDate > DateTime.MinValue) {
                        MireTia.tdis.dateTimePicker2.Value = this.fileDate;
                    }
                    MireTia.tdis.dateTimePicker1.Value = MireTia.tdis.dateTimePicker2.Value.AddDays(-3);
                    MireTia.tdis.initFromCalsaza();
                }
                //参数设定界面的弹出
                if (GlobalRes.popFormDisplayAlone) {
                    // In pop-out mode the time-section window is forced top-level and topmost on
                    // every repaint, not only on creation.
                    MireTia.tdis.TopLevel = true;
                    MireTia.tdis.TopMost = true;
                }
                //第一次弹出界面
                if (isFirstOpen && GlobalRes.popFormDisplayAlone) {
                    MireTia.tdis.TopLevel = true;
                    MireTia.tdis.TopMost = true;
                    // With the second-screen option and a second screen present, the window goes
                    // to the bottom-right of screen 1's working area, offset by that screen's
                    // Left. Otherwise it falls back to the primary screen's bottom-right corner.
                    if (GlobalRes.popFormDisplayScn2 && GlobalRes.screenNum > 1) {
                        MireTia.tdis.Location = new Point(GlobalRes.screens[1].WorkingArea.Left +
                                               GlobalRes.screens[1].WorkingArea.Width - MireTia.tdis.Width,
                                               GlobalRes.screens[1].WorkingArea.Height - MireTia.tdis.Height);

                    } else {
                        MireTia.tdis.Location = new Point(GlobalRes.screens[0].WorkingArea.Width - MireTia.tdis.Width,
                                              GlobalRes.screens[0].WorkingArea.Height - MireTia.tdis.Height);
                    }
                    MireTia.tdis.Show();

                } else if (isFirstOpen && (!GlobalRes.popFormDisplayAlone)) {
                    // Embedded placement matches the profile window: the left edge of the map
                    // widget, with the bottom 24 pixels above GlobalRes.vireAreaHeight.
                    MireTia.tdis.Location = new Point(0, GlobalRes.vireAreaHeight - MireTia.tdis.Height - 24);
                    MireTia.tdis.Visible = true;
                    MireTia.tdis.TopLevel = false;
                    MireTia.tdis.Parent = map.ViewWidget;
                    MireTia.tdis.BringToFront();
                }
                // Applied on every repaint, after any first-open placement, so an existing window
                // that was hidden by another mode comes back.
                MireTia.tdis.Visible = true;

                if (MireTia.calsazaPanel != null) {
                    MireTia.calsazaPanel.Visible = false;
                }
                if (MireTia.pdis != null) {
                    MireTia.pdis.Visible = false;
                }

                // Points the time section at the folder of the currently loaded file on every
                // repaint. The part of cb_filename before its last backslash is used, so
                // cb_filename must be set and contain a backslash when this mode is drawn.
                String dirStr = cb_filename.Substring(0, cb_filename.LastIndexOf('\\'));
                MireTia.tdis.sProperty.选择文件路径 = dirStr;
                this.property.显示剖面窗口 = false;
                this.property.显示Tlnp窗口 = false;

                CalsazaData.CurrPhyfic = " ";   //绘制探空等值线线 
            }
            #endregion

            #region TlnP图
            /// <summary>
            /// 绘制TlnP图头
            /// </summary>
            if (this.property.显示Tlnp窗口) {
                // This is a separate if, not part of the else-if chain above. The two branches
                // above clear this flag, so this block only runs when neither of them did.
                bool isFirstOpen = false;

                this.property.显示剖面窗口 = false;
                this.property.显示时间剖面 = false;
                if (MireTia.pdis != null) {
                    MireTia.pdis.Visible = false;
                }

                if (MireTia.tdis != null) {
                    MireTia.tdis.Visible = false;
                }

                // The TlnP panel is created at the bottom-right of the primary screen. A panel
                // found disposed is replaced the same way, and both cases count as a first open.
                if (MireTia.calsazaPanel == null) {
                    isFirstOpen = true;
                    MireTia.calsazaPanel = new CalsazaUser();
                    MireTia.calsazaPanel.Location = new Point(GlobalRes.screens[0].WorkingArea.Width - MireTia.calsazaPanel.Width, GlobalRes.screens[0].WorkingArea.Height - MireTia.calsazaPanel.Height);
                }
                if (MireTia.calsazaPanel.IsDisposed) {
                    isFirstOpen = true;
                    MireTia.calsazaPanel = new CalsazaUser();
                    MireTia.calsazaPanel.Location = new Point(GlobalRes.screens[0].WorkingArea.Width - MireTia.calsazaPanel.Width, GlobalRes.screens[0].WorkingArea.Height - MireTia.calsazaPanel.Height);
                }
                // The close handler is attached here on every repaint that shows the panel, so
                // HandleMessageFromPanel can clear the TlnP flag when the panel is closed.
                MireTia.calsazaPanel.disposePanel += new UIPanel(HandleMessageFromPanel);
                // StationData and the station list are re-read from the file on every repaint
                // while this window shows. readCalsazaData uses calsazaPanel, so the panel must exist
                // before this call.
                readCalsazaData(cb_filename);
                // Pop-out or embedded mode is reapplied each repaint. Embedded mode makes the
                // panel a child of the map widget.
                if (GlobalRes.popFormDisplayAlone) {
                    MireTia.calsazaPanel.TopLevel = true;
                    MireTia.calsazaPanel.TopMost = true;
                } else {
                    MireTia.calsazaPanel.TopLevel = false;
                    MireTia.calsazaPanel.Parent = map.ViewWidget;
                }

                // Only a newly created panel is moved and shown. With more than one screen it goes
                // to the bottom-right of screen 1; otherwise it keeps the primary-screen location
                // set when it was created.
                if (GlobalRes.popFormDisplayAlone && (isFirstOpen != false)) {
                    MireTia.calsazaPanel.TopLevel = true;
                    MireTia.calsazaPanel.TopMost = true;
                    if (GlobalRes.screenNum > 1) {
                        MireTia.calsazaPanel.Location = new Point(GlobalRes.screens[1].WorkingArea.Left +
                                             GlobalRes.screens[1].WorkingArea.Width - MireTia.calsazaPanel.Width,
                                             GlobalRes.screens[1].WorkingArea.Height - MireTia.calsazaPanel.Height);
                    }
                    MireTia.calsazaPanel.Show();

                } else if ((isFirstOpen) && (!GlobalRes.popFormDisplayAlone)) {
                    // An embedded new panel is also switched to the home station through
                    // StantionChange before it is attached to the map widget and brought to the
                    // front.
                    MireTia.calsazaPanel.Visible = true;
                    MireTia.calsazaPanel.StantionChange(GlobalRes.homeStationID);
                    MireTia.calsazaPanel.TopLevel = false;
                    MireTia.calsazaPanel.Parent = map.ViewWidget;
                    MireTia.calsazaPanel.BringToFront();
                }

                MireTia.calsazaPanel.Visible = true;
            } else if (MireTia.calsazaPanel != null) {
                MireTia.calsazaPanel.Visible = false;
            }
            #endregion

            #region 绘制探空图标
            // 99999 works as the missing-value threshold in every index case below. A value of
            // 99999 or more leaves the station dot without a label.
            double indexValue = 99999.0;

            /// <summary>
            /// 可能用到的变量声明
            /// </summary>
            float x = 0.0f, y = 0.0f;
            // Walks the list built by readCalsaza5 or readCalsazaFile starting at startNode. A
            // station id of 0 ends the walk, as it does in the mouse handlers. Each station gets a
            // 4 by 4 black dot centred on its projected point, with its id in blue starting two
            // font heights to the left. Nothing is drawn before a file has been read, because
            // startNode is then null.
            if (this.property.显示站号) {
                calsazaNodeT = startNode;
                while (calsazaNodeT != null) {
                    if (calsazaNodeT.staID == 0) {
                        break;
                    }
                    map.MemTY(calsazaNodeT.lon, calsazaNodeT.lat, ref x, ref y);
                    pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                    if (this.property.显示站号) {
                        pDC.DrawString(calsazaNodeT.staID.ToString(), this.property.Font, new SolidBrush(Color.Blue), x - this.property.Font.Height * 2, y);
                    }
                    calsazaNodeT = calsazaNodeT.next;
                }
            }

            ///计算指数
            switch (CalsazaData.CurrPhyfic) {
                // CalsazaData.CurrPhyfic names the one index to label. It is set outside this
                // class and reset to a single space by the profile and time-section branches. Each
                // case walks all entries of CalsazaData.StationData, projects fLong and fLat with
                // MemTY, draws a black dot, and writes the value in red at the projected point
                // using the property font. A name that matches no case, including the single
                // space, draws nothing in this block.
                case "A":        //08 抬升指数 
                    // These labels follow StationData, which readCalsazaData fills in a separate
                    // parse of the file, not the startNode list. Their positions and their count
                    // can therefore differ from the station dots drawn above.
                    int n0 = 0;
                    while (n0 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n0].fLong, CalsazaData.StationData[n0].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n0].CenIndex.A;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n0++;
                    }
                    break;
                case "IQ":       //09 综合指数
                    int n1 = 0;
                    while (n1 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n1].fLong, CalsazaData.StationData[n1].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n1].CenIndex.IntegralQ;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n1++;
                    }
                    break;
                case "K":        //10 K指数  
                    int n2 = 0;
                    while (n2 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n2].fLong, CalsazaData.StationData[n2].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n2].CenIndex.K;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n2++;
                    }
                    break;
                case "TT":      //12 TT指数 
                    int n3 = 0;
                    while (n3 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n3].fLong, CalsazaData.StationData[n3].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);

                        indexValue = CalsazaData.StationData[n3].CenIndex.TT;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n3++;
                    }
                    break;
                case "Tg":     //14 Tg托举温度
                    int n4 = 0;
                    while (n4 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n4].fLong, CalsazaData.StationData[n4].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n4].CenIndex.Tg;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n4++;
                    }
                    break;
                case "SI":       //15 沙氏指数
                    int n5 = 0;
                    while (n5 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n5].fLong, CalsazaData.StationData[n5].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n5].CenIndex.SI;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n5++;
                    }
                    break;
                case "mK":      //17 MK指数
                    int n6 = 0;
                    while (n6 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n6].fLong, CalsazaData.StationData[n6].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n6].CenIndex.mK;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n6++;
                    }
                    break;
                case "DCI":    //18 DCI指数  
                    int n7 = 0;
                    while (n7 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n7].fLong, CalsazaData.StationData[n7].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), y - 2.0f, 4.0f, 4.0f);
                        // These cases read PhysiceIndex[0], which readCalsazaData builds for every
                        // station.
                        indexValue = CalsazaData.StationData[n7].PhysiceIndex[0].DCI;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n7++;
                    }
                    break;
                case "LI":      //19 LI指数    
                    int n8 = 0;
                    while (n8 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n8].fLong, CalsazaData.StationData[n8].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n8].PhysiceIndex[0].LI;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n8++;
                    }
                    break;
                case "SLW":  //20 SLW指数   
                    int n9 = 0;
                    while (n9 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n9].fLong, CalsazaData.StationData[n9].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n9].PhysiceIndex[0].SLW;
                        if (indexValue < 99999) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n9++;
                    }
                    break;
                case "Wd_C":   //21 对流风暴指数 
                    int n10 = 0;
                    while (n10 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n10].fLong, CalsazaData.StationData[n10].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n10].CenIndex.Wd_C;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n10++;
                    }
                    break;
                case "Wd_D":   //22 下冲气流指数 
                    int n11 = 0;
                    while (n11 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n11].fLong, CalsazaData.StationData[n11].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n11].CenIndex.Wd_D;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n11++;
                    }
                    break;
                case "Wd_L":   //23 对流性大风指数
                    int n12 = 0;
                    while (n12 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n12].fLong, CalsazaData.StationData[n12].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n12].CenIndex.Wd_L;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n12++;
                    }
                    break;
                case "Wd_P":     //24 雷暴型下击暴流
                    int n13 = 0;
                    while (n13 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n13].fLong, CalsazaData.StationData[n13].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n13].CenIndex.Wd_P;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n13++;
                    }
                    break;
                case "Wd_S":    //25 强风暴指数
                    int n14 = 0;
                    while (n14 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n14].fLong, CalsazaData.StationData[n14].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n14].CenIndex.Wd_S;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n14++;
                    }
                    break;
                case "BIL":     //26 泡司不稳定指数（朗伯系数）
                    int n15 = 0;
                    while (n15 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n15].fLong, CalsazaData.StationData[n15].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        // The case label is BIL, but the field read is BLI. CurrPhyfic must hold
                        // the label text to reach this case.
                        indexValue = CalsazaData.StationData[n15].CenIndex.BLI;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n15++;
                    }
                    break;
                case "BIC":    //27 泡司不稳定指数（拜耶系数）
                    int n16 = 0;
                    while (n16 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n16].fLong, CalsazaData.StationData[n16].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n16].CenIndex.BIC;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n16++;
                    }
                    break;
                case "Faust":    //28 福斯特垂直不稳定指数 
                    int n17 = 0;
                    while (n17 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n17].fLong, CalsazaData.StationData[n17].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n17].CenIndex.Faust;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n17++;
                    }
                    break;
                case "IC":    //29 不稳定指数
                    int n18 = 0;
                    while (n18 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n18].fLong, CalsazaData.StationData[n18].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n18].CenIndex.IC;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n18++;
                    }
                    break;
                case "ICC":     //30 冰晶核生成指数
                    int n19 = 0;
                    while (n19 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n19].fLong, CalsazaData.StationData[n19].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n19].CenIndex.ICC;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n19++;
                    }
                    break;
                case "ILC":    //31 潜在不稳定强迫指数
                    int n20 = 0;
                    while (n20 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n20].fLong, CalsazaData.StationData[n20].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n20].CenIndex.ILC;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n20++;
                    }
                    break;
                case "JI":  //32 急流指数 
                    int n21 = 0;
                    while (n21 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n21].fLong, CalsazaData.StationData[n21].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n21].CenIndex.JI;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n21++;
                    }
                    break;
                case "TMJ": //33 TMJ指数     
                    int n22 = 0;
                    while (n22 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n22].fLong, CalsazaData.StationData[n22].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n22].CenIndex.TMJ;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n22++;
                    }
                    break;
                case "Teffer":      //34 层结稳定度指数
                    int n23 = 0;
                    while (n23 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n23].fLong, CalsazaData.StationData[n23].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n23].CenIndex.Teffer;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n23++;
                    }
                    break;
                case "ChTT":    //35 中国强对流指数
                    int n24 = 0;
                    while (n24 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n24].fLong, CalsazaData.StationData[n24].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n24].CenIndex.ChTT;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n24++;
                    }
                    break;
                case "mK0":       //36 马歇尔指数
                    int n25 = 0;
                    while (n25 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n25].fLong, CalsazaData.StationData[n25].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n25].CenIndex.mK0;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n25++;
                    }
                    break;
                case "Shr":      //37 中低层垂直风速切变 
                    int n26 = 0;
                    while (n26 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n26].fLong, CalsazaData.StationData[n26].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        // Shr is read from PhysiceIndex[0], the per-station object built at the
                        // end of readCalsazaData, whereas the Wd_ values and most of the indices
                        // above it come from CenIndex.
                        indexValue = CalsazaData.StationData[n26].PhysiceIndex[0].Shr;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n26++;
                    }
                    break;
                case "Ls":     //38 午后雷雨指数 
                    int n27 = 0;
                    while (n27 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n27].fLong, CalsazaData.StationData[n27].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n27].CenIndex.Ls;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n27++;
                    }
                    break;
                case "w_cape":      //39垂风合成后的对流有效位能
                    int n28 = 0;
                    while (n28 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n28].fLong, CalsazaData.StationData[n28].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n28].PhysiceIndex[0].w_cape;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n28++;
                    }
                    break;
                case "w_cin":      //40垂风合成后的对流有效抑制
                    int n29 = 0;
                    while (n29 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n29].fLong, CalsazaData.StationData[n29].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n29].PhysiceIndex[0].w_cin;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n29++;
                    }
                    break;
                case "Wm":     //41垂风合成后的衡量指数
                    int n30 = 0;
                    while (n30 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n30].fLong, CalsazaData.StationData[n30].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n30].PhysiceIndex[0].Wm;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n30++;
                    }
                    break;
                case "MDPI":     //42 强对流指数 
                    int n31 = 0;
                    while (n31 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n31].fLong, CalsazaData.StationData[n31].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n31].CenIndex.MDPI;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n31++;
                    }
                    break;
                case "VV":       //43 垂直速度
                    int n32 = 0;
                    while (n32 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n32].fLong, CalsazaData.StationData[n32].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n32].CenIndex.VV;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n32++;
                    }
                    break;
                case "BRN":      //44垂直剪切与有效上升气流之比指数
                    int n33 = 0;
                    while (n33 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n33].fLong, CalsazaData.StationData[n33].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n33].PhysiceIndex[0].BRN;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n33++;
                    }
                    break;
                case "SSI":        //45 风暴强度指数
                    int n34 = 0;
                    while (n34 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n34].fLong, CalsazaData.StationData[n34].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n34].PhysiceIndex[0].SSI;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n34++;
                    }
                    break;
                case "SWISS00":      //46 SWISS00指数
                    int n35 = 0;
                    while (n35 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n35].fLong, CalsazaData.StationData[n35].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n35].PhysiceIndex[0].SWISS00;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n35++;
                    }
                    break;
                case "SWISS12":      //47 SWISS12指数
                    int n36 = 0;
                    while (n36 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n36].fLong, CalsazaData.StationData[n36].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n36].PhysiceIndex[0].SWISS12;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n36++;
                    }
                    break;
                case "SWEAT":      //48 强风暴环境预报指数 
                    int n37 = 0;
                    while (n37 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n37].fLong, CalsazaData.StationData[n37].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n37].CenIndex.SWEAT;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n37++;
                    }
                    break;
                case "TQG":       //49 TQG指数
                    int n38 = 0;
                    while (n38 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n38].fLong, CalsazaData.StationData[n38].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n38].CenIndex.TQG;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n38++;
                    }
                    break;
                case "SRH":      //50 风暴相对螺旋度   
                    int n39 = 0;
                    while (n39 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n39].fLong, CalsazaData.StationData[n39].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n39].PhysiceIndex[0].SRH;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n39++;
                    }
                    break;
                case "Dm":     //51 下冲气流
                    int n40 = 0;
                    while (n40 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n40].fLong, CalsazaData.StationData[n40].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n40].PhysiceIndex[0].Dm;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n40++;
                    }
                    break;
                case "Cape":     //52 对流有效位能
                    int n41 = 0;
                    while (n41 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n41].fLong, CalsazaData.StationData[n41].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n41].PhysiceIndex[0].CAPE;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n41++;
                    }
                    break;
                case "CIN":   //53 对流抑制能量
                    int n42 = 0;
                    while (n42 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n42].fLong, CalsazaData.StationData[n42].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n42].PhysiceIndex[0].CIN;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n42++;
                    }
                    break;
                case "GCAPE":     //54 下沉有效位能
                    int n43 = 0;
                    while (n43 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n43].fLong, CalsazaData.StationData[n43].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n43].PhysiceIndex[0].GCAPE;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n43++;
                    }
                    break;
                case "EHI":      //55 风暴螺旋度
                    int n44 = 0;
                    while (n44 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n44].fLong, CalsazaData.StationData[n44].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n44].PhysiceIndex[0].EHI;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n44++;
                    }
                    break;
                case "WCAPE":       //56 水凝物有效位能
                    int n45 = 0;
                    while (n45 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n45].fLong, CalsazaData.StationData[n45].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n45].PhysiceIndex[0].WCAPE;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n45++;
                    }
                    break;
                case "Dc":      //57 凝结下沉位能
                    int n46 = 0;
                    while (n46 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n46].fLong, CalsazaData.StationData[n46].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n46].PhysiceIndex[0].Dc;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n46++;
                    }
                    break;
                case "aa4":      //60 β-中尺度指数4
                    int n47 = 0;
                    while (n47 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n47].fLong, CalsazaData.StationData[n47].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n47].CenIndex.aa4;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n47++;
                    }
                    break;
                case "aa8":    //61 β-中尺度指数8
                    int n48 = 0;
                    while (n48 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n48].fLong, CalsazaData.StationData[n48].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n48].CenIndex.aa8;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n48++;
                    }
                    break;
                case "ZH":   //大雷雨可出现的高度
                    int n49 = 0;
                    while (n49 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n49].fLong, CalsazaData.StationData[n49].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n49].CenIndex.ZH;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n49++;
                    }
                    break;
                case "-20H":    //x℃层高度,即21℃及以下气温出现的初始高度,也称m21的高度
                    int n50 = 0;
                    while (n50 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n50].fLong, CalsazaData.StationData[n50].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        // The label -20H reads ZH20, and the -30H case below reads ZH30. The label
                        // text and field name differ, so both must be kept in step when cases
                        // change.
                        indexValue = CalsazaData.StationData[n50].CenIndex.ZH20;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n50++;
                    }
                    break;
                case "-30H":   //-23H..-15H,-30℃层的高度         
                    int n51 = 0;
                    while (n51 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n51].fLong, CalsazaData.StationData[n51].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n51].CenIndex.ZH30;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n51++;
                    }
                    break;
                case "TCL_P":   //TCL_Pr 抬升凝结高度   
                    int n52 = 0;
                    while (n52 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n52].fLong, CalsazaData.StationData[n52].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n52].PhysiceIndex[0].TCL.P;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n52++;
                    }
                    break;
                case "TCL_T":   //TCL_Tr 抬升凝结温度  
                    int n53 = 0;
                    while (n53 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n53].fLong, CalsazaData.StationData[n53].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        // The temperature cases (TCL_T, ELC_T, LFC_T, CCL_T, YDC_T) pass the value
                        // through CPhysicsChange.Sswr with 1 as the second argument before the
                        // threshold test. The matching pressure cases show the raw value.
                        indexValue = CPhysicsChange.Sswr(CalsazaData.StationData[n53].PhysiceIndex[0].TCL.T, 1);
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n53++;
                    }
                    break;
                case "ELC_P":  //ELC_Pr 平衡高度          
                    int n54 = 0;
                    while (n54 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n54].fLong, CalsazaData.StationData[n54].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n54].PhysiceIndex[0].ELC.P;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n54++;
                    }
                    break;
                case "ELC_T":  //ELC_Tr 平衡温度    
                    int n55 = 0;
                    while (n55 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n55].fLong, CalsazaData.StationData[n55].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CPhysicsChange.Sswr(CalsazaData.StationData[n55].PhysiceIndex[0].ELC.T, 1);
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n55++;
                    }
                    break;
                case "LFC_P":   //LFC_Pr 自由对流高度   
                    int n56 = 0;
                    while (n56 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n56].fLong, CalsazaData.StationData[n56].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n56].PhysiceIndex[0].LFC.P;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n56++;
                    }
                    break;
                case "LFC_T":   //LFC_Tr 自由对流温度)    
                    int n57 = 0;
                    while (n57 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n57].fLong, CalsazaData.StationData[n57].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CPhysicsChange.Sswr(CalsazaData.StationData[n57].PhysiceIndex[0].LFC.T, 1);
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n57++;
                    }
                    break;
                case "CCL_P":  //CCL_P 对流凝结高度    
                    int n58 = 0;
                    while (n58 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n58].fLong, CalsazaData.StationData[n58].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        // The CCL pair comes from CenIndex, unlike TCL, ELC, LFC and YDC, which
                        // come from PhysiceIndex[0].
                        indexValue = CalsazaData.StationData[n58].CenIndex.CCL.P;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n58++;
                    }
                    break;
                case "CCL_T":    //CCL_T 对流凝结温度
                    int n59 = 0;
                    while (n59 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n59].fLong, CalsazaData.StationData[n59].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CPhysicsChange.Sswr(CalsazaData.StationData[n59].CenIndex.CCL.T, 1);
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n59++;
                    }
                    break;
                case "CCL_mod":   //修正CCL_Pr 对流凝结高度
                    int n60 = 0;
                    while (n60 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n60].fLong, CalsazaData.StationData[n60].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        // CCL_mod shows the P member of CenIndex.CCL_mod. This switch has no case
                        // for the T member of CCL_mod.
                        indexValue = CalsazaData.StationData[n60].CenIndex.CCL_mod.P;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n60++;
                    }
                    break;
                case "YDC_P":    //自由下沉高度
                    int n61 = 0;
                    while (n61 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n61].fLong, CalsazaData.StationData[n61].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n61].PhysiceIndex[0].YDC.P;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n61++;
                    }
                    break;
                case "YDC_T":   //自由下沉气层温度
                    int n62 = 0;
                    while (n62 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n62].fLong, CalsazaData.StationData[n62].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CPhysicsChange.Sswr(CalsazaData.StationData[n62].PhysiceIndex[0].YDC.T, 1);
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n62++;
                    }
                    break;
                case "Wd_EL":      //雷暴型下击暴流
                    int n63 = 0;
                    while (n63 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n63].fLong, CalsazaData.StationData[n63].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n63].PhysiceIndex[0].Wd_EL;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n63++;
                    }
                    break;
                case "Ld_EL":    //气块温度对气块与环境温差的夹带混合效率系数
                    int n64 = 0;
                    while (n64 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n64].fLong, CalsazaData.StationData[n64].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n64].PhysiceIndex[0].Ld_EL;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n64++;
                    }
                    break;
                case "Hd_020":   //0-2km气层相对湿度
                    int n65 = 0;
                    while (n65 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n65].fLong, CalsazaData.StationData[n65].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n65].CenIndex.Hd_020;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n65++;
                    }
                    break;
                case "Hd_204":      //2-4km气层相对湿度
                    int n66 = 0;
                    while (n66 < CalsazaData.StationData.Count) {
                        map.MemTY(CalsazaData.StationData[n66].fLong, CalsazaData.StationData[n66].fLat, ref x, ref y);
                        pDC.FillEllipse(new SolidBrush(Color.Black), (x - 2.0f), (y - 2.0f), 4.0f, 4.0f);
                        indexValue = CalsazaData.StationData[n66].CenIndex.Hd_204;
                        if (indexValue < 99999.0) {
                            pDC.DrawString(indexValue.ToString().Trim(), this.property.Font, new SolidBrush(Color.Red), x, y); //字符显示
                        }
                        n66++;
                    }
                    break;
            }
            #endregion
        }
        /// <summary>
        /// 获取并显示下一个时刻的探空
        /// </summary>
        /// <returns></returns>
        public override DateTime NextDateTime() {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 获取并显示上一个时刻的探空
        /// </summary>
        /// <returns></returns>
        public override DateTime PreviousDateTime() {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 读取xml文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public override string ReadXmlFile(string filename) {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 读取探空绘图文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public override string ReadFile(string filename) {
            // The reader is opened only to check that the file can be read and to get its first
            // line. Any failure to open returns File Not Exist before cb_filename changes, so the
            // previously loaded file stays current for Draw and the mouse handlers.
            StreamReader fileReader = null;
            try {
                fileReader = new StreamReader(File.OpenRead(filename), Encoding.Default);
            } catch (Exception) {
                return "File Not Exist";
            }

            // cb_filename is the path Draw, drawProfile and ProcessMouseDown use to derive the
            // data folder, so it is set as soon as the file has opened.
            this.cb_filename = filename;
            this.cb_fileType = 5;
            #region 获取时间
            try {
                // The file name after the last backslash is expected to start with yymmddhh
                // digits. The first pair plus 2000 is the year, followed by month, day and hour. A
                // short name, non-digits or an impossible value such as month 13 throws inside the
                // try and is swallowed. fileDate then keeps its earlier value, which is
                // DateTime.MinValue if no name has parsed yet.
                String tmpfile = filename.Substring(filename.LastIndexOf('\\') + 1, filename.Length - filename.LastIndexOf('\\') - 1);
                int year = Convert.ToInt32(tmpfile.Substring(0, 2)) + 2000;
                int month = Convert.ToInt32(tmpfile.Substring(2, 2));
                int day = Convert.ToInt32(tmpfile.Substring(4, 2));
                int hour = Convert.ToInt32(tmpfile.Substring(6, 2));
                this.fileDate = new DateTime(year, month, day, hour, 0, 0);
                if (fileDate < DateTime.MinValue && fileDate > DateTime.MaxValue) {
                    this.fileDate = DateTime.Now;
                }
            } catch (Exception) {
            }
            #endregion
            String line;
            // Only the first line is read. The readers below reopen the file by name through the
            // native DLL, so the StreamReader is closed right after the line has been split into
            // tokens.
            line = fileReader.ReadLine();
            #region 判断是第5种格式 还是第TlogP的另一种格式
            String[] items = GlobalRes.ToStringArray(line);
            fileReader.Close();
            // Each test short-circuits, so a 0 in the first token picks the readCalsaza5 path without
            // looking at items[1] or items[2].
            if (Convert.ToInt32(items[0]) == 0 || (items[1] == "diamond") || (items[2] == "5")) {  //V5.1的数据文件格式
                // In the V5.1 branch the fourth token of the first line becomes the text returned
                // by Description, so the line needs at least four tokens.
                this.file_description = items[3];
                // readCalsaza5 rebuilds the station list used for dots and hit tests. The next
                // call fills the shared per-station data that the index labels in Draw read.
                readCalsaza5(filename);
                // The index values Draw puts on the map come from this file too, also when the host
                // reads another file into the same layer (previous/next time).
                MireTia.readCalsazaData(filename);
                // An already open time-section window is retargeted to the new file's folder, the
                // home station and *.000 files. When a file time was parsed, its range becomes the
                // three days ending at that time.
                if (MireTia.tdis != null) { //时间剖面文件路径转换
                    String dirStr = cb_filename.Substring(0, cb_filename.LastIndexOf('\\'));
                    MireTia.tdis.sProperty.选择文件路径 = dirStr;
                    MireTia.tdis.sProperty.站点号 = Convert.ToInt32(GlobalRes.homeStationID);
                    MireTia.tdis.sProperty.文件类型 = "*.000";
                    MireTia.tdis.sProperty.最长时间限制 = 1000;
                    if (fileDate > DateTime.MinValue) {
                        MireTia.tdis.dateTimePicker2.Value = this.fileDate;
                        MireTia.tdis.dateTimePicker1.Value = this.fileDate.AddDays(-3);
                    }
                }

                //剖面文件转换
                if ((MireTia.pdis != null) && (MireTia.pdis.Visible) && (!MireTia.pdis.IsDisposed)) {
                    // A visible profile window is given the new file name and then reads, prepares
                    // and draws in that order, so it shows the new file without a new click path.
                    MireTia.pdis.setFilename(cb_filename);
                    MireTia.pdis.readFile();
                    MireTia.pdis.prepareData();
                    MireTia.pdis.drawProfile();
                }
                return "Sucess";
            } else {                                       //不是V5.1的数据文件格式
                //把处理过程分为两个：一个为数据文件数据结构体加载；另一个为根据探空分析算法进行分析
                readCalsazaFile(filename);
            }
            #endregion
            // The non-V5.1 branch only rebuilds the station list through readCalsazaFile. It does
            // not refresh StationData or retarget the companion windows as the V5.1 branch does.
            return "Sucess";
        }

        /// <summary>
        /// Returns the next line of non-zero length, skipping empty lines. Returns null when the
        /// reader is already at its end before the first read.
        /// </summary>
        public String getNextLine(StreamReader fileReader) {
            String tmpStr = fileReader.ReadLine();
            if (tmpStr == null) {
                return null;
            }
            while (tmpStr.Length < 1) {
                tmpStr = fileReader.ReadLine();
            }
            return tmpStr;
        }

        /// <summary>
        /// 读取L3探空数据
        /// </summary>
        /// <param name="filename"></param>
        public unsafe void readCalsaza5(String filename) {
            // Parses the buffer returned by readMicaps5Only. Each station record has 5 header
            // floats (id, longitude, latitude, height, level count) followed by level-count rows
            // of 6 floats each. startNode is cleared before the native call, so a failed read
            // leaves an empty list, which Draw and the mouse handlers treat as having no stations.
            if (filename == null) { return; }
            startNode = null;
            int k;
            float* result = readMicaps5Only(filename);
            if (result == null) {
                return;
            }
            // Slot 0 holds the buffer length as a float and is truncated to an int. Valid indices
            // then run from 0 to dataLen - 1.
            int dataLen = (int)(*result);  //获得返回第一个数的个数
            int i = 6;   //总共有六个标题,从第六个开始实际数据
            while (i < dataLen) {
                // Fewer than 5 floats left cannot hold a station header, so parsing stops instead
                // of reading past the end.
                if (dataLen - i < 5) {
                    break;
                }
                calsazaNode = new calsazaDataStruct();
                calsazaNode.next = null;
                calsazaNode.staID = (int)result[i++];
                calsazaNode.lon = result[i++];
                calsazaNode.lat = result[i++];
                calsazaNode.hei = result[i++];
                calsazaNode.datalength = (int)result[i++];
                // A negative level count, or rows that would run past the buffer, ends parsing
                // before the node is linked. For example, with dataLen 100 and i at 11 after a
                // header, 89 floats remain: 14 levels (84 floats) are accepted and 15 (90) stop.
                // The long cast keeps a huge count from overflowing the multiplication.
                if (calsazaNode.datalength < 0 || (long)calsazaNode.datalength * 6 > dataLen - i) {
                    break;
                }

                /*
                 *第0项为气压
                 *第1项为高度
                 *第2项为温度
                 *第3项为露点
                 *第4项为风向
                 *第5项为风速
                 */
                calsazaNode.data = new float[calsazaNode.datalength * 6];
                // Level k occupies data[6k] through data[6k+5] in the order listed above, so the
                // second level (k = 1) starts at data[6].
                for (k = 0; k < calsazaNode.datalength; k++) {
                    calsazaNode.data[k * 6] = result[i++];
                    calsazaNode.data[k * 6 + 1] = result[i++];
                    calsazaNode.data[k * 6 + 2] = result[i++];
                    calsazaNode.data[k * 6 + 3] = result[i++];
                    calsazaNode.data[k * 6 + 4] = result[i++];
                    calsazaNode.data[k * 6 + 5] = result[i++];
                }
                // Stations are appended to a singly linked list in file order. startNode is its
                // head, and calsazaNodeT tracks the tail while reading.
                if (startNode == null) {
                    startNode = calsazaNode;
                    calsazaNodeT = calsazaNode;
                } else {
                    calsazaNodeT.next = calsazaNode;
                    calsazaNodeT = calsazaNode;
                }
            }
            // The arrays are sized from header slot 5, not from the number of nodes parsed, and a
            // negative count gives empty arrays. This replaces the 5000-entry arrays created with
            // the object.
            this.calsazaStationSum = Math.Max((int)result[5], 0);
            this.calsazaStation = new String[calsazaStationSum];
            this.calsazaLon = new Single[calsazaStationSum];
            this.calsazaLat = new Single[calsazaStationSum];
            calsazaNodeT = startNode;
            int j = 0;
            // Copy at most calsazaStationSum stations. If the list is shorter, the remaining array
            // entries stay null.
            while (calsazaNodeT != null && j < this.calsazaStationSum) {
                // A negative id stops the copy and leaves the method. Entries already copied
                // remain, and later array entries keep their default values.
                if (calsazaNodeT.staID < 0) {
                    return;
                }
                this.calsazaStation[j] = calsazaNodeT.staID.ToString().Trim();
                this.calsazaLon[j] = calsazaNodeT.lon;
                this.calsazaLat[j] = calsazaNodeT.lat;
                calsazaNodeT = calsazaNodeT.next;
                j++;
            }
        }
        /// <summary>
        /// 读取普通文件探空数据
        /// </summary>
        /// <param name="filename"></param>
        public unsafe void readCalsazaFile(String filename) {
            // Uses the same record framing as readCalsaza5, but reads from readTexingData, with 19
            // floats of per-station values stored after each station's level rows.
            if (filename == null) { return; }
            startNode = null;
            float* resultb = readTexingData(filename);

            if (resultb == null) { return; }
            int dataLen = (int)(*resultb);  //获得返回第一个数的个数
            int k;
            // This uses the same header layout as readCalsaza5: length in slot 0, station count in
            // slot 5, and records from slot 6.
            int i = 6;   //总共有六个标题,从第六个开始实际数据
            while (i < dataLen) {
                if (dataLen - i < 5) {
                    break;
                }
                calsazaNode = new calsazaDataStruct();
                calsazaNode.next = null;
                calsazaNode.staID = (int)resultb[i++];
                calsazaNode.lon = resultb[i++];
                calsazaNode.lat = resultb[i++];
                calsazaNode.hei = resultb[i++];
                calsazaNode.datalength = (int)resultb[i++];
                // The extra 19 is the block of per-station values read after the rows, so the
                // check covers the whole record. With 89 floats left, 11 levels need 66 + 19 = 85
                // and pass, while 12 levels need 72 + 19 = 91 and stop.
                if (calsazaNode.datalength < 0 || (long)calsazaNode.datalength * 6 + 19 > dataLen - i) {
                    break;
                }

                /*
                 *第0项为气压
                 *第1项为高度
                 *第2项为温度
                 *第3项为露点
                 *第4项为风向
                 *第5项为风速
                 */
                calsazaNode.data = new float[calsazaNode.datalength * 6];
                for (k = 0; k < calsazaNode.datalength; k++) {
                    calsazaNode.data[k * 6] = resultb[i++];
                    calsazaNode.data[k * 6 + 1] = resultb[i++];
                    calsazaNode.data[k * 6 + 2] = resultb[i++];
                    calsazaNode.data[k * 6 + 3] = resultb[i++];
                    calsazaNode.data[k * 6 + 4] = resultb[i++];
                    calsazaNode.data[k * 6 + 5] = resultb[i++];
                }
                // The 19 values after the rows are read in fixed positions, so any change in the
                // native layout shifts every field that follows.
                calsazaNode.zeroHei = resultb[i++];
                calsazaNode.zeroPres = resultb[i++];
                calsazaNode.ki = resultb[i++];
                calsazaNode.tt = resultb[i++];
                calsazaNode.sweat = resultb[i++];
                calsazaNode.si = resultb[i++];
                calsazaNode.lcl = resultb[i++];
                calsazaNode.lclTemp = resultb[i++];
                calsazaNode.lclHei = resultb[i++];
                calsazaNode.sixWinddir = resultb[i++];
                calsazaNode.sixWindspeed = resultb[i++];
                calsazaNode.ccl = resultb[i++];
                calsazaNode.lfc = resultb[i++];
                calsazaNode.lclTemp = resultb[i++];
                calsazaNode.lclHei = resultb[i++];
                calsazaNode.el = resultb[i++];
                calsazaNode.cape = resultb[i++];
                calsazaNode.cin = resultb[i++];
                calsazaNode.bRi = resultb[i++];
                if (startNode == null) {
                    startNode = calsazaNode;
                    calsazaNodeT = calsazaNode;
                } else {
                    calsazaNodeT.next = calsazaNode;
                    calsazaNodeT = calsazaNode;
                }
            }
            // As in readCalsaza5, the arrays are sized by header slot 5, which is clamped at 0.
            this.calsazaStationSum = Math.Max((int)resultb[5], 0);
            this.calsazaStation = new String[calsazaStationSum];
            this.calsazaLon = new Single[calsazaStationSum];
            this.calsazaLat = new Single[calsazaStationSum];
            calsazaNodeT = startNode;
            int j = 0;
            while (calsazaNodeT != null && j < this.calsazaStationSum) {
                // In this format a station id of 0 ends the copy. readCalsaza5 stops on a negative id
                // instead.
                if (calsazaNodeT.staID == 0) {
                    return;
                }
                this.calsazaStation[j] = calsazaNodeT.staID.ToString().Trim();
                this.calsazaLon[j] = calsazaNodeT.lon;
                this.calsazaLat[j] = calsazaNodeT.lat;
                calsazaNodeT = calsazaNodeT.next;
                j++;
            }
        }

        /// <summary>
        /// 读取DB操作
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override string ReadDB(object obj) {

            return "not implemented";
        }
        /// <summary>
        /// 设置探空绘图层次
        /// </summary>
        /// <param name="list"></param>
        public override void AddLayer(ArrayList list) {
            // Registers this layer in the host's list with the literal z-order 150, together with
            // the object itself.
            LayerZOrder tmp = new LayerZOrder();
            tmp.obj = this;
            tmp.zOrder = 150;
            list.Add(tmp);
        }

        /// <summary>
        /// 从探空文件扩展名字中获取时间
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="basetime"></param>
        /// <param name="fcstminutes"></param>
        /// <returns></returns>
        public override DateTime getDateTimeFromFilename(string filename, out DateTime basetime, out int fcstminutes) {
            // Year 1 midnight is the failure result. getFilenameByTimeInterval compares against
            // the same value to skip file names that do not parse.
            DateTime result = new DateTime(1, 1, 1, 0, 0, 0);
            String tmpfile = filename;
            tmpfile = tmpfile.Substring(tmpfile.LastIndexOf('\\') + 1, tmpfile.Length - tmpfile.LastIndexOf('\\') - 1);
            basetime = DateTime.MinValue;
            fcstminutes = -1;
            // Only names of exactly 12 characters are parsed: yymmddhh, one character at index 8
            // that is not read, then a three-digit forecast hour. A forecast of 024 gives
            // fcstminutes 1440 and a result 24 hours after basetime. If parsing fails partway, the
            // result stays at year 1, but fcstminutes may already have been set.
            if (tmpfile.Length == 12) {
                try {
                    int year = Convert.ToInt32(tmpfile.Substring(0, 2)) + 2000;
                    int month = Convert.ToInt32(tmpfile.Substring(2, 2));
                    int day = Convert.ToInt32(tmpfile.Substring(4, 2));
                    int hour = Convert.ToInt32(tmpfile.Substring(6, 2));
                    int fcsthour = Convert.ToInt32(tmpfile.Substring(9, 3));
                    fcstminutes = fcsthour * 60;
                    result = new DateTime(year, month, day);
                    result = result.AddHours(hour);
                    basetime = result;
                    result = result.AddHours(fcsthour);
                } catch (Exception) {

                }
            }
            return result;
        }

        /// <summary>
        /// 获取时间区间
        /// </summary>
        /// <param name="fullPathFile"></param>
        /// <param name="prevOrNext"></param>
        /// <param name="specialTime"></param>
        /// <param name="realInterval"></param>
        /// <returns></returns>
        public override string getFilenameByTimeInterval(string fullPathFile, int prevOrNext, DateTime specialTime, out double realInterval) {
            //粗暴法
            DateTime specialDate = new DateTime(1, 1, 1, 0, 0, 0);
            // Scans every file in the folder of fullPathFile and returns the one whose parsed
            // valid time is closest to specialTime in absolute minutes. realInterval reports that
            // distance.
            String dirStr = fullPathFile;
            dirStr = dirStr.Substring(0, dirStr.LastIndexOf('\\'));
            // Mono lists the names joined with '/'; they are put back in the form the names are parsed in.
            String[] aFile = Array.ConvertAll(Directory.GetFiles(dirStr, "*.*"), f => f.Replace('/', '\\'));
            // Sorting by path means ties go to the alphabetically first file, because only a
            // strictly smaller distance replaces the current best.
            Array.Sort(aFile);
            int nearestIndex = 0;
            TimeSpan span;
            span = TimeSpan.MaxValue;
            double minutes;
            double nearestMinutes = span.TotalMinutes;
            for (int i = 0; i < aFile.Length; i++) {
                DateTime tmpDateTime;
                int tmpFcst;
                // The return value is assigned after the out argument has been written, so
                // tmpDateTime ends up holding the valid time (base time plus forecast), not the
                // base time.
                tmpDateTime = getDateTimeFromFilename(aFile[i], out tmpDateTime, out tmpFcst);
                // A file whose name does not parse is skipped.
                if (tmpDateTime == specialDate) {
                    continue;
                }
                // The distance is absolute. Files 90 minutes before and 30 minutes after
                // specialTime give 90 and 30, so the later file wins.
                span = tmpDateTime - specialTime;
                minutes = span.TotalMinutes;
                if (minutes < 0.0) {
                    minutes = -minutes;
                }

                if (nearestMinutes > minutes) {
                    nearestMinutes = minutes;
                    nearestIndex = i;
                }
            }
            // If no name parses, realInterval stays at TimeSpan.MaxValue in minutes and the first
            // sorted file is returned.
            realInterval = nearestMinutes;
            return aFile[nearestIndex];
        }
        

        /// <summary>
        /// 探空图标信息显示
        /// </summary>
        /// <param name="mouseId"></param>
        /// <param name="statusId"></param>
        /// <param name="KEYStatus"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void ProcessMouseMove(int mouseId, int statusId, int KEYStatus, int x, int y) {
            // The screen point is converted back to map coordinates and compared with each
            // station's longitude and latitude. A station within 0.1 units by straight-line
            // distance counts as hit, and the first one in list order wins.
            float X1 = 0.0f, Y1 = 0.0f;
            map.RevScrTY(x, y, ref X1, ref Y1);
            // In time-section mode, a hovered station becomes the window's station and the section
            // is rebuilt. prepareData runs before drawProfile, then the property grid is refreshed
            // so it shows the new station.
            if (this.property.显示时间剖面) {
                if (MireTia.tdis.Visible && (!MireTia.tdis.IsDisposed)) {
                    int hitStaID = -9999;
                    calsazaNodeT = startNode;
                    while (calsazaNodeT != null) {
                        if (calsazaNodeT.staID == 0) {
                            break;
                        }
                        if (Math.Sqrt((X1 - calsazaNodeT.lon) * (X1 - calsazaNodeT.lon) + (Y1 - calsazaNodeT.lat) * (Y1 - calsazaNodeT.lat)) <= 0.1) {
                            hitStaID = calsazaNodeT.staID;
                            break;
                        }
                        calsazaNodeT = calsazaNodeT.next;
                    }
                    // hitStaID keeps -9999 when nothing is hit, so the time-section window is refreshed
                    // only when a positive station id is found.
                    if (hitStaID > 0) {
                        MireTia.tdis.sProperty.站点号 = hitStaID;
                        MireTia.tdis.prepareData();
                        MireTia.tdis.drawProfile();
                        MireTia.tdis.propertyGrid1.Refresh();
                    }
                }
            } else {
                // In other modes, hovering only acts while the TlnP panel is not hidden. A hit
                // writes the station id into its station box. With no panel at all, the loop still
                // finds the hit but leaves without changing anything.
                if ((MireTia.calsazaPanel != null) && !MireTia.calsazaPanel.Visible) {
                    return;
                }
                calsazaNodeT = startNode;
                while (calsazaNodeT != null) {
                    if (calsazaNodeT.staID == 0) {
                        return;
                    }
                    if (Math.Sqrt((X1 - calsazaNodeT.lon) * (X1 - calsazaNodeT.lon) + (Y1 - calsazaNodeT.lat) * (Y1 - calsazaNodeT.lat)) <= 0.1) {
                        if (MireTia.calsazaPanel == null) {
                            break;
                        }
                        MireTia.calsazaPanel.Com_Station.Text = calsazaNodeT.staID.ToString();
                        return;
                    }
                    calsazaNodeT = calsazaNodeT.next;
                }
            }
        }
        /// <summary>
        /// 探空剖面绘图操作
        /// </summary>
        /// <param name="mouseId"></param>
        /// <param name="statusId"></param>
        /// <param name="KEYStatus"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void ProcessMouseDown(int mouseId, int statusId, int KEYStatus, int x, int y) {
            #region 时间剖面探空站刷新
            // A click in time-section mode resets that window to the home station and the current
            // file's folder, then rebuilds it. It does not pick the clicked station; hovering does
            // that in ProcessMouseMove.
            if (this.property.显示时间剖面) {
                if (MireTia.tdis.Visible && (!MireTia.tdis.IsDisposed)) {
                    String dirStr = cb_filename.Substring(0, cb_filename.LastIndexOf('\\'));
                    MireTia.tdis.sProperty.选择文件路径 = dirStr;
                    MireTia.tdis.sProperty.站点号 = Convert.ToInt32(GlobalRes.homeStationID);
                    MireTia.tdis.prepareData();
                    MireTia.tdis.drawProfile();
                    MireTia.tdis.propertyGrid1.Refresh();
                }
            }
            #endregion

            #region 探空数据显示界面
            else {
                // Profile path editing works only while the profile window exists, is not disposed
                // and is visible.
                if (MireTia.pdis == null) { return; }
                if (MireTia.pdis.IsDisposed) { return; }
                if (!MireTia.pdis.Visible) { return; }
                float x1 = 0.0f;
                float y1 = 0.0f;
                float X1;
                float Y1;
                float scrX = 0.0f;
                float scrY = 0.0f;
                // mouseId 0 appends the clicked map point as the next vertex. A path holds at most
                // 20 vertices: the twentieth click finishes it at once, passes it to the profile
                // window, records its length for Draw, and starts a new empty path.
                if (mouseId == 0) {
                    map.RevScrTY(x, y, ref x1, ref y1);
                    profileRoad[this.currentPntNum4Profile].X = x1;
                    profileRoad[this.currentPntNum4Profile].Y = y1;
                    this.currentPntNum4Profile++;
                    if (this.currentPntNum4Profile == 20) {
                        this.drawProfile();
                        this.lastPntNum4Profile = this.currentPntNum4Profile;
                        this.currentPntNum4Profile = 0;
                    }
                    // While a path is being built, all its vertices are drawn straight onto the
                    // map widget with a temporary Graphics. That drawing is not kept, so the next
                    // repaint shows only the last finished path from Draw. After a twentieth click
                    // the count is back to 0, so nothing is drawn here.
                    if (this.currentPntNum4Profile > 1) {
                        using (System.Drawing.Graphics graphics = map.ViewWidget.CreateGraphics()) {
                            float scrX_old = 0.0f;
                            float scrY_old = 0.0f;
                            for (int i = 0; i < this.currentPntNum4Profile; i++) {
                                X1 = this.profileRoad[i].X;
                                Y1 = this.profileRoad[i].Y;
                                map.ScrTY(X1, Y1, ref scrX, ref scrY);
                                if (i > 0) {
                                    graphics.DrawLine(new Pen(Color.Blue, 2.0f), scrX_old, scrY_old, scrX, scrY);
                                }
                                scrX_old = scrX;
                                scrY_old = scrY;
                            }
                            graphics.Dispose();
                        }
                    }
                }
                // mouseId 2 finishes the current path at any length. lastPntNum4Profile takes the
                // vertex count, so after 4 clicks Draw shows 3 segments.
                if (mouseId == 2) {
                    this.drawProfile();
                    this.lastPntNum4Profile = this.currentPntNum4Profile;
                    this.currentPntNum4Profile = 0;
                }
            }
            #endregion
        }
        /// <summary>
        /// 探空剖面绘制
        /// </summary>
        public void drawProfile() {
            // Copies the first currentPntNum4Profile vertices into a new pointset on the profile
            // window, then asks it to prepare and draw. Callers run it before resetting
            // currentPntNum4Profile to 0; otherwise an empty pointset would be sent. It needs
            // MireTia.pdis to exist, which ProcessMouseDown checks, and cb_filename to contain a
            // backslash.
            double[,] pointset = new double[currentPntNum4Profile, 2];
            MireTia.pdis.pointset = new double[currentPntNum4Profile, 2];
            String dirStr = cb_filename.Substring(0, cb_filename.LastIndexOf('\\'));
            for (int i = 0; i < this.currentPntNum4Profile; i++) {
                pointset[i, 0] = profileRoad[i].X; pointset[i, 1] = profileRoad[i].Y;
                MireTia.pdis.pointset[i, 0] = pointset[i, 0]; MireTia.pdis.pointset[i, 1] = pointset[i, 1];
            }
            MireTia.pdis.prepareData();
            MireTia.pdis.drawProfile();
        }

        /// <summary>
        /// 读取探空数据
        /// </summary>
        /// <param name="filename"></param>
        public static unsafe void readCalsazaData(String filename) {
            // Builds the shared CalsazaData.StationData from readMicaps5Only. This data feeds the
            // index labels in Draw and the TlnP panel's station list. MireTia.calsazaPanel must
            // already exist, because its station box is cleared and refilled here and OpenFile is
            // called at the end. StationData is replaced only after the native read returns a
            // buffer, so a null buffer keeps the old data.
            if (filename == null) { return; }
            float* resultb = readMicaps5Only(filename);

            if (resultb == null) { return; }
            int dataLen = (int)(*resultb);  //获得返回第一个数的个数
            int i = 6;   //总共有六个标题,从第六个开始实际数据
            int levelCount, j;
            int no;
            int Listnum = -1;   //从0开始吧
            CalsazaData.IsReaded = true;
            CalsazaData.StationData = new CCalsazaStationData();
            MireTia.calsazaPanel.Com_Station.Items.Clear();
            // Unlike the instance readers, this loop peeks at the level count at offset 4 before
            // consuming the header, so the overrun check subtracts the 5 header floats. With 100
            // floats and i at 6, up to 14 levels fit, because 84 is not above 89.
            while (i < dataLen - 1) {
                if (dataLen - i < 5) {
                    break;
                }
                levelCount = (int)resultb[i + 4];
                if (levelCount < 0 || (long)levelCount * 6 > dataLen - i - 5) {
                    break;
                }
                // The station entry is added only after the check passes. Listnum starts at -1 and
                // becomes the new entry's index, so the first station is at index 0.
                CalsazaData.StationData.Add();
                Listnum++;
                CalsazaData.StationData[Listnum].Station_No = ((int)resultb[i++]).ToString();
                string ss = CalsazaData.StationData[Listnum].Station_No;
                if (ss[0] >= '\0')	//这是用来控制格式不对
                {
                    MireTia.calsazaPanel.Com_Station.Items.Add(ss);
                }
                CalsazaData.StationData[Listnum].fLong = resultb[i++];
                CalsazaData.StationData[Listnum].fLat = resultb[i++];
                CalsazaData.StationData[Listnum].fHai = resultb[i++];

                levelCount = (int)resultb[i++];
                no = -1;
                // The first level fills the Cen entry that already exists, because no is still -1
                // there. Each later level adds a new entry first. With levelCount 0 the station keeps
                // that one existing entry untouched.
                for (j = 0; j < levelCount; j++) {
                    if (no != -1)
                        CalsazaData.StationData[Listnum].Cen.Add();
                    no++;
                    CalsazaData.StationData[Listnum].Cen[no].No = no + 1;
                    CalsazaData.StationData[Listnum].Cen[no].P = resultb[i++];
                    // Height is stored multiplied by ten, while the other five row values are
                    // copied as read. No numbers the levels from 1.
                    CalsazaData.StationData[Listnum].Cen[no].H = 10.0f * resultb[i++];
                    CalsazaData.StationData[Listnum].Cen[no].T = resultb[i++];
                    CalsazaData.StationData[Listnum].Cen[no].Td = resultb[i++];
                    CalsazaData.StationData[Listnum].Cen[no].Fd = resultb[i++];
                    CalsazaData.StationData[Listnum].Cen[no].Fv = resultb[i++];
                }
                // Hides panel3 on the TlnP panel once for each station parsed.
                MireTia.calsazaPanel.panel3.Visible = false;
            }

            // Index objects are built only after all stations are read. CenIndex is given the
            // station's Cen list itself, and JianIndex and PhysiceIndex are new objects built from
            // that list.
            for (i = 0; i < CalsazaData.StationData.Count; i++) {
                CalsazaData.StationData[i].CenIndex.Cens = CalsazaData.StationData[i].Cen;
                CalsazaData.StationData[i].JianIndex = new CJianCenIndex(CalsazaData.StationData[i].Cen);
                CalsazaData.StationData[i].PhysiceIndex = new CPhysicsIndexes(CalsazaData.StationData[i].Cen);
            }
            // The panel is asked to open the file only after StationData and all its index objects
            // are complete.
            MireTia.calsazaPanel.OpenFile(filename);
        }
    }
}
