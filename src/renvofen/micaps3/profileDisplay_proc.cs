/*
 * Draws a vertical cross-section of sounding stations onto a screen-sized bitmap shown in the
 * picture box, with the vertical axis on a log scale over a chosen span of the eleven levels in
 * PY. The flow is: initFromCalsaza creates the SpaceSection, the caller sets pointset and the
 * file, readFile loads it, prepareData maps stations into the plot rectangle, and drawProfile
 * paints. Grid edits, resizing and loading rerun parts of that chain. Nearly every step is gated
 * on sProperty.iniOK and a non-null space. Saving redraws the same picture onto an image or
 * metafile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.IO;


namespace renvofen.micaps3
{
    public partial class profileDisplay : Form
    {

        /// <summary>
        /// Set from outside; prepareData passes Length / 2 as the station count, which is the row
        /// count when the array has two columns.
        /// </summary>
        public double[,] pointset;  //查询到计算数据
        /// <summary>
        /// Text after the last backslash of pathFileName; passed to space.Geo.
        /// </summary>
        private string FileName;
        private string pathFileName;
        /// <summary>
        /// Screen-sized so any picture-box size fits; g draws on it, and profilePicture shows it.
        /// </summary>
        private Bitmap bmp;
        private Graphics g;
        public SpaceProperty sProperty;//空间剖面配置文件类
        /// <summary>
        /// Null until initFromCalsaza runs; replaced by a fresh one whenever the grid's file
        /// changes.
        /// </summary>
        private SpaceSection space;  //空间剖面各站点的类
        /// <summary>
        /// Axis levels in ascending order; beginIndex..endIndex picks the drawn span.
        /// </summary>
        private int[] PY;
        private int beginIndex;
        private int endIndex;
        private int sum;
        /// <summary>
        /// Plot rectangle from initRectangle: 30 px margin at left, top and right, 50 px at the
        /// bottom.
        /// </summary>
        public RectangleF XOYR;   //坐标外边矩形
        public PointF O;   //x,y轴交点坐标（原始）
        /// <summary>
        /// Recomputed in drawCoordinate and drawCoordinateFont before each use.
        /// </summary>
        protected float kx;    //显示比例尺x轴
        protected float ky;    //显示比例尺y轴
        /// <summary>
        /// YMax is the level at the top of the plot and YMin the one at the bottom, so YMax is the
        /// smaller number: 75 and 1060 by default.
        /// </summary>
        private float YMax;//Y轴最大值
        private float YMin;//Y轴最小值
        private float XMax;//X轴最大值
        private float XMin;//X轴最小值
        /// <summary>
        /// 面板是否最大化/最小化
        /// </summary>
        private bool IsPropertiesPanel = false;

        #region 空间剖面
        /// <summary>
        /// 构造函数
        /// </summary>
        public profileDisplay()
        {
            // Eleven levels; changYMinMax can only pick two of these as ends, never a value in
            // between.
            PY = new int[11];
            PY[0] = 75;
            PY[1] = 100;
            PY[2] = 150;
            PY[3] = 200;
            PY[4] = 300;
            PY[5] = 400;
            PY[6] = 500;
            PY[7] = 700;
            PY[8] = 850;
            PY[9] = 1000;
            PY[10] = 1060;

            // Full span by default; changYMinMax narrows it from the settings.
            beginIndex = 0;
            endIndex = 10;
            YMax = 75f;
            YMin = 1060f;

            // 将屏幕宽度/高度将作为矩阵的大小
            bmp = new Bitmap(
                Screen.PrimaryScreen.WorkingArea.Width,
                   Screen.PrimaryScreen.WorkingArea.Height);
            // High-quality smoothing is set on this Graphics, so every on-screen drawing inherits
            // it.
            g = Graphics.FromImage(bmp);

            //设置为高质量呈现
            g.SmoothingMode = SmoothingMode.HighQuality;
            // After the fields above: the layout in InitializeComponent can already resize the picture
            // box (autoscaling to the system font), and its Resize handler draws the axes on g.
            InitializeComponent();
            // The picture box shows the bitmap itself, so drawing on g followed by Refresh updates
            // the screen.
            profilePicture.Image = bmp;
            // Loaded after InitializeComponent, so resizes during layout see a null sProperty and
            // draw only axes and frame.
            this.sProperty = new SpaceProperty();
            if (sProperty.iniOK) changYMinMax();
        }
        /// <summary>
        /// 读取数据文件
        /// </summary>
        public void readFile()
        {
            // Without loaded settings there is no file property to read, so the user is warned
            // instead.
            if (sProperty != null && sProperty.iniOK)
            {
                this.pathFileName = sProperty.选择文件;
                if(pathFileName!=null)
                {
                    // For "C:\\data\\a.000" this gives "a.000"; with no backslash, LastIndexOf
                    // returns -1 and the whole path is kept.
                    this.FileName = this.pathFileName.Substring(this.pathFileName.LastIndexOf('\\') + 1, this.pathFileName.Length - this.pathFileName.LastIndexOf('\\') - 1);
                    // With no SpaceSection yet, only the names are stored and nothing is read.
                    if (space != null)
                    {
                        space.readFile(pathFileName);
                    }
                }
            }
            else
            {
                if (GlobalRes.micapsLog != null)
                {
                    GlobalRes.micapsLog.WriteLine("LOG_86_您尚未选择文件");
                }
                // noMessageBox suppresses the dialog while the log line is still written.
                if (!GlobalRes.noMessageBox)
                {
                    System.Windows.Forms.MessageBox.Show("您尚未选择探空（第5类）文件");
                }
            }
        }
        /// <summary>
        /// 画空间剖面前要做的准备工作
        /// </summary>
        public void prepareData()
        {
            // Rebuilt first so xyChange maps stations into the picture's current size.
            this.initRectangle();
            if (space != null)
            {
                // 在这里对数据进行检查:属性表未被初始化
                if (sProperty != null && sProperty.iniOK)
                {
                    if (this.pointset != null
                       && this.pointset.Length > 0)
                    {

                        // 直接取得站号
                        space.Geo(pointset, pointset.Length / 2, FileName);
                        // Must follow Geo; it maps the stations onto XOYR between the bottom level
                        // YMin and the top level YMax.
                        space.xyChange(XOYR, this.YMin, this.YMax);
                    }
                }
            }
        }
        /// <summary>
        /// 实际画空间剖面图
        /// </summary>
        public void drawProfile()
        {
            drawProfileGra(g);
        }
        /// <summary>
        /// 实际画空间剖面图
        /// </summary>
        private void drawProfileGra(Graphics grap)
        {
            // Clip to the picture box's own size, as the target may be the larger screen-sized
            // bitmap.
            Point[] clipPoints = new Point[4];
            clipPoints[0] = new Point(0, 0);
            clipPoints[1] = new Point(0, this.profilePicture.Height);
            clipPoints[2] = new Point(this.profilePicture.Width, this.profilePicture.Height);
            clipPoints[3] = new Point(this.profilePicture.Width, 0);
            GraphicsPath RPath = new GraphicsPath();
            RPath.AddPolygon(clipPoints);
            Region clipRegion = new Region(RPath);

            grap.Clip = clipRegion;

            grap.Clear(System.Drawing.Color.White);
            RPath = null;
            clipRegion = null;

            // The frame is drawn before the data checks, so it appears even when there is nothing
            // to plot.
            this.drawFrame(grap);

            Brush textbrush = new SolidBrush(Color.DimGray);
            Pen pen_order = new Pen(Color.DimGray, 2);

            Pen pen = new Pen(Color.DarkGray);
            
            // Grid lines and level labels are shown when no settings are loaded or when the
            // helper-line option is on.
            if (sProperty == null || !sProperty.iniOK
               || sProperty.辅助线显示)
            {
                this.drawCoordinate(grap);
                this.drawCoordinateFont(grap);
            }
            if (space != null)
            {
                // 在这里对数据进行检查:属性表未被初始化
                if (sProperty != null && sProperty.iniOK
                    && pointset != null)
                {

                    // With no stations to show, only the frame and axes reach the screen.
                    if (space.ListSpaceShow == null
                          || space.ListSpaceShow.Count < 1)
                    {
                        profilePicture.Refresh();
                        return;
                    }
                    int i;
                    for (i = 0; i < space.ListSpaceShow.Count; i++)
                    {
                        string st = Convert.ToString(((ShowDataStruct)space.ListSpaceShow[i]).staID);
                        grap.MeasureString(st, new Font("宋体", 9, FontStyle.Regular)); 
                        // A tick from 2 to 10 px below the plot's bottom edge at each station's x
                        // position.
                        grap.DrawLine(pen_order, ((ShowDataStruct)space.ListSpaceShow[i]).X, this.XOYR.Y + this.XOYR.Height + 2, ((ShowDataStruct)space.ListSpaceShow[i]).X, this.XOYR.Y + this.XOYR.Height + 10);
                        Matrix martix = new Matrix();
                        // Translate, then rotate, so the station number is drawn slanted about a
                        // point 5 px under the axis, starting 40 units back along the turned
                        // baseline.
                        martix.Translate(((ShowDataStruct)space.ListSpaceShow[i]).X, this.XOYR.Y + this.XOYR.Height + 5);
                        martix.Rotate(300);//垂直方向向上写
                        grap.Transform = martix;
                        grap.DrawString(st, new System.Drawing.Font("楷体", 9, FontStyle.Regular), textbrush, -40, 0);
                        // Undoing the rotation and then the translation returns the matrix to
                        // identity, so the next station starts from an unrotated transform.
                        martix.Rotate(-300);
                        martix.Translate(-((ShowDataStruct)space.ListSpaceShow[i]).X, -(this.XOYR.Y + this.XOYR.Height + 5));
                        grap.Transform = martix;
                        martix.Dispose();
                    }
                    Point[] clipPoints2 = new Point[4];
                    clipPoints2[0] = new Point((int)XOYR.X, (int)XOYR.Y);
                    clipPoints2[1] = new Point((int)XOYR.X, (int)(XOYR.Y + XOYR.Height));
                    clipPoints2[2] = new Point((int)(XOYR.X + XOYR.Width), (int)(XOYR.Y + XOYR.Height));
                    clipPoints2[3] = new Point((int)(XOYR.X + XOYR.Width), (int)XOYR.Y);
                    GraphicsPath RPath2 = new GraphicsPath();
                    RPath2.AddPolygon(clipPoints2);
                    Region clipRegion2 = new Region(RPath2);

                    // From here on, terrain, isolines, the chart overlay and the title stay inside
                    // the frame; the station labels drawn above sit below it.
                    grap.Clip = clipRegion2;

                    //画地形
                    if (sProperty.显示地形)
                    {
                        Brush brushLandForm = new SolidBrush(
                            sProperty.地形填充颜色);
                        space.preLandFormPoints(this.XOYR);
                        if (space.landFormPoints != null)
                        {
                            // Skipped when preLandFormPoints leaves no points.
                            LandForm.drawLandForm(grap, space.landFormPoints,
                                brushLandForm);
                        }
                    }

                    isoline.property = sProperty;
                    isoline.isoLanalysis(grap, space.ListSpaceShow, space.ListSpaceShow.Count, 2);
                    tianTu.property = sProperty;
                    tianTu.drawTianTu(grap, space.ListSpaceShow.Count, space.ListSpaceShow);
                    if (sProperty.标题显示)
                    {
                        string timeText;

                        // Taken from the first station only: the last two digits of a four-digit
                        // year, then month, day and hour without zero padding.
                        timeText = ((ShowDataStruct)space.ListSpaceShow[0]).dataDT.Year.ToString().Substring(2, 2) + "年"
                            + ((ShowDataStruct)space.ListSpaceShow[0]).dataDT.Month.ToString() + "月"
                            + ((ShowDataStruct)space.ListSpaceShow[0]).dataDT.Day.ToString() + "日"
                            + ((ShowDataStruct)space.ListSpaceShow[0]).dataDT.Hour.ToString() + "时";
                        Title.DrawCaption(grap, this.XOYR, timeText, pen, 1);
                    }

                    RPath2 = null;
                    clipRegion2 = null;
                }
            }
            // Runs even when drawing went to a save target, pushing the current bitmap to the
            // screen.
            profilePicture.Refresh();
        }
        /// <summary>
        /// 初始化坐标外框矩形
        /// </summary>
        public RectangleF initRectangle()
        {
            // A 526 x 466 picture gives (30, 30, 466, 386).
            XOYR = new RectangleF(30, 30,
            profilePicture.Width - 60,
              profilePicture.Height - 80);
            // XMin 0 and XMax equal to the width make kx exactly 1.
            XMax = XOYR.Width;
            XMin = 0;
            return XOYR;  //返回外矩形
        }

    /// <summary>
    /// 改变Z轴的范围：YMIN,YMAX
    /// </summary>
        private void changYMinMax()
        {
            if (sProperty == null)
            {
                return;
            }
            // Non-numeric text typed into the grid leaves the range as it was.
            int yMax, yMin;
            // Both ends must parse and the maximum must exceed the minimum; otherwise the previous
            // span stays.
            if (!Int32.TryParse(sProperty.Y轴最大值, out yMax) || !Int32.TryParse(sProperty.Y轴最小值, out yMin) || yMax <= yMin)
            {
                return;//最大值必须大于最小值
            }
            beginIndex = 0;//起始高度的索引
            endIndex = 10;//终止高度的索引
            // Stops at the first level at or above the minimum; the maximum loop stops at the last
            // level at or below it. For minimum 100 and maximum 850, beginIndex is 1 and endIndex
            // is 8, so the plot runs from 100 at the top to 850 at the bottom.
            while (beginIndex < 10 && Int32.Parse(sProperty.Y轴最小值) > PY[beginIndex])//确定起始索引
            {
                beginIndex++;
            }
            while (endIndex > 0 && Int32.Parse(sProperty.Y轴最大值) < PY[endIndex])//确定终至索引
            {
                endIndex--;
            }
            // Values between two neighbouring levels can cross the indexes: minimum 160 and
            // maximum 190 give beginIndex 3 and endIndex 2, so the full span is restored.
            if (endIndex <= beginIndex || beginIndex < 0 || endIndex > 10)
            {
                beginIndex = 0;
                endIndex = 10;
            }
            this.YMax = PY[beginIndex];
            this.YMin = PY[endIndex];
        }

        /// <summary>
        /// 空间剖面图 画y轴(高度)尺标 
        /// </summary>
        /// <param name="grap"></param>
        public void drawCoordinate(Graphics grap)
        {
            if (XMax - XMin != 0)
            {
                kx = this.XOYR.Width / (XMax - XMin); //显示比例尺
            }
            else
            {
                return;
            }
            // Pixels per unit of natural log; with 75 and 1060 the log span is about 2.65, so a
            // 386 px high rectangle gives a ky near 146.
            if (((Math.Log(YMin) - Math.Log(YMax))) != 0)
            {
                ky = (float)(this.XOYR.Height / (Math.Log(YMin) - Math.Log(YMax))); //显示比例尺
            }
            else
            {
                return;
            }

            PointF point1, point2;
            // Origin at the bottom-left of the plot, where YMin is drawn.
            PointF O = new PointF(XOYR.X, XOYR.Y + XOYR.Height);
            PointF pointXY1, pointXY2;
            Pen pen = new Pen(Color.DarkGray, 1);
            // One horizontal line per level in the span, across the full width of the rectangle.
            for (int i = this.beginIndex; i <= this.endIndex; i++)
            {
                point1 = new PointF(0, PY[i]);
                pointXY1 = PointChange.LnPXYChange(point1, O, XMin, YMin, kx, ky);
                point2 = new PointF(XOYR.Width, PY[i]);
                pointXY2 = PointChange.LnPXYChange(point2, O, XMin, YMin, kx, ky);
                grap.DrawLine(pen, pointXY1.X, pointXY1.Y, pointXY2.X, pointXY2.Y);
            }
        }

        /// <summary>
        /// 绘制y轴(高度)刻度值
        /// </summary>
        /// <param name="grap"></param>
        public void drawCoordinateFont(Graphics grap)
        {
            if (XMax - XMin != 0)
            {
                kx = this.XOYR.Width / (XMax - XMin); //显示比例尺
            }
            ky = (float)(this.XOYR.Height / (Math.Log(YMin) - Math.Log(YMax))); //显示比例尺
            PointF point1, point2;
            PointF O = new PointF(XOYR.X, XOYR.Y + XOYR.Height);
            PointF pointXY1, pointXY2;
            Pen pen = new Pen(Color.DimGray, 1);
            for (int i = beginIndex; i <= endIndex; i++)//为了美观，最大值和最小值不用显示
            {
                point1 = new PointF(0, PY[i]);
                pointXY1 = PointChange.LnPXYChange(point1, O, XMin, YMin, kx, ky);
                point2 = new PointF(XOYR.Width, PY[i]);
                pointXY2 = PointChange.LnPXYChange(point2, O, XMin, YMin, kx, ky);
                string st = Convert.ToString(PY[i]);
                g.MeasureString(st, new Font("宋体", 9, FontStyle.Regular));
                // Labels are skipped by array index, not by position: with the full span both ends
                // go unlabelled, but a narrowed span such as 1..8 labels its ends.
                switch (i)
                {
                    case 0://上部font xy绘制高度值坐标轴
                        break;
                    case 10:
                        break;
                    default:
                        // The label sits 30 px left of the line's start and 5 px right of its end,
                        // raised 5 px to centre it.
                        grap.DrawString(st, new System.Drawing.Font("宋体", 9, FontStyle.Regular),
                            System.Drawing.Brushes.DimGray, pointXY1.X - 30, pointXY1.Y - 5);
                        grap.DrawString(st, new System.Drawing.Font("宋体", 9, FontStyle.Regular),
                            System.Drawing.Brushes.DimGray, pointXY2.X + 5, pointXY2.Y - 5);
                        break;
                }
            }
        }


        /// <summary>
        /// 绘制外框矩形
        /// </summary>
        /// <param name="grap"></param>
        public void drawFrame(Graphics grap)
        {
            Pen pen = new Pen(Color.DimGray, 1);
            // A second rectangle 2 px outside the plot makes a double border.
            grap.DrawRectangle(pen, XOYR.X - 2, XOYR.Y - 2, XOYR.Width + 4,
               XOYR.Height + 4);
            grap.DrawRectangle(pen, XOYR.X, XOYR.Y, XOYR.Width, XOYR.Height);
        }
        #endregion

        private void profileDisplay_Load(object sender, EventArgs e)
        {
            this.g.Clear(Color.White);


            if (sProperty != null && sProperty.iniOK)
            {
                // The grid gets the settings only when they loaded, so edits are impossible
                // otherwise.
                propertyGrid1.SelectedObject = sProperty;
            }
            this.initRectangle();//外框的矩形初始化
            this.drawProfile();

        }

        private void profilePicture_Resize(object sender, EventArgs e)
        {
            this.g.Clear(Color.White);
            this.initRectangle();//外框的矩形初始化
            // 在这里对数据进行检查
            if (space != null && sProperty != null && sProperty.iniOK)
            {
                space.xyChange(XOYR, this.YMin, this.YMax);
                this.drawProfile();
            }
            else
            {
                this.drawCoordinate(g);
                this.drawCoordinateFont(g);
                this.drawFrame(g);
            }
        }
        #region 对属性表中属性的编辑

        private void setinibutton_Click_1(object sender, EventArgs e)
        {
            // Settings are written only over an existing spacesection.ini under the program's
            // modual\\calsaza folder; a missing file, unloaded settings and a failed write all
            // show the same error.
            string sFilepathName = System.Windows.Forms.Application.StartupPath + "\\modual\\calsaza";
            // 用户已使用默认的属性
            if (System.IO.File.Exists(sFilepathName + "\\spacesection.ini"))
            {
                // 这里要做一下检查，属性表未被初始化，不写属性表。
                if (sProperty != null && sProperty.iniOK)
                {
                    if (IniIO.setIni(sFilepathName + "\\spacesection.ini", sProperty))
                    {
                        MessageBox.Show("成功写入配置文件！");
                    }
                    else
                    {
                        MessageBox.Show("写入配置文件出错!");
                    }
                }
                else
                {
                    MessageBox.Show("写入配置文件出错!");
                }

            }
            else
            {
                MessageBox.Show("写入配置文件出错!");
            }
        }
        #endregion

        /// <summary>
        /// 编辑框显示的内容发生变化时，由引发此事件
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s,
            System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // 在这里对数据进行检查
            if (space != null && sProperty != null && sProperty.iniOK)
            {
                // A new file needs a fresh SpaceSection, and then the read and mapping are run
                // again; this branch only runs once initFromCalsaza has made space non-null.
                if (e.ChangedItem.Label == "选择文件")
                {
                    space = null;
                    space = new SpaceSection();
                    readFile();
                    prepareData();
                }

                if (e.ChangedItem.Label == "Y轴最大值" ||
                    e.ChangedItem.Label == "Y轴最小值")
                {
                    // A new span changes YMin and YMax, so the stations must be remapped through
                    // prepareData.
                    changYMinMax();
                    // 修改范围后必须重新初始化Y轴的值
                    prepareData();
                }
            }
            // Redraws after every edit, even when the checks above skip the data work.
            this.drawProfile();
        }

        public void initFromCalsaza()
        {
            // Must run before readFile, prepareData or grid edits can do any data work, because
            // each of them needs a non-null space.
            space = null;
            space = new SpaceSection();
        }

        /// <summary>
        /// 设置pathfilename参数.
        /// </summary>
        /// <param name="filename"></param>
        public void setFilename(string filename)
        {
            // Only stores the path; readFile still has to be called to load it.
            sProperty.选择文件 = filename;
            pathFileName = filename;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            // Filter index 1 is WMF; indexes 2 to 5 map to the image formats through FilterIndex -
            // 2, so GIF at 3 picks Gif.
            saveDialog.Filter = "WMF文件(*.WMF)|*.WMF|PNG文件(*.PNG)|*.Png|GIF文件(*.gif)|*.gif|BMP文件(*.BMP)|*.bmp|JPEG文件(*.JPEG;*.JPG)|*.JPEG;*.JPG";
            if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // PNG, GIF, BMP and JPEG: the chart drawn on a picture of its size, saved in that format.
                if (saveDialog.FilterIndex > 1)
                {
                    // The chart is drawn again at the picture box's size rather than copied from
                    // the screen-sized bitmap.
                    Bitmap picture = new Bitmap(profilePicture.Width, profilePicture.Height);
                    Graphics pictureGraphics = Graphics.FromImage(picture);
                    this.drawProfileGra(pictureGraphics);
                    picture.Save(saveDialog.FileName, new ImageFormat[] { ImageFormat.Png, ImageFormat.Gif, ImageFormat.Bmp, ImageFormat.Jpeg }[saveDialog.FilterIndex - 2]);
                    pictureGraphics.Dispose();
                    picture.Dispose();
                    return;
                }
              
                Graphics grap = null;
                // This local g is the picture box's screen Graphics, not the bitmap field; its HDC
                // only serves as the metafile's reference.
                Graphics g = profilePicture.CreateGraphics();
                IntPtr hdc = g.GetHdc();

                Metafile image = null;
                try
                {
                    // The metafile records drawing commands as WMF/EMF; the screen HDC supplies
                    // the reference resolution.
                    image = new Metafile(saveDialog.FileName,
                               hdc);
                    grap = Graphics.FromImage(image);
                    grap.SmoothingMode = SmoothingMode.HighQuality;
                    this.drawProfileGra(grap);


                    image.Dispose();
                    grap.Dispose();
                    g.ReleaseHdc(hdc);

                }

                catch
                {
                    if (!GlobalRes.noMessageBox)
                    {
                        System.Windows.Forms.MessageBox.Show("无法创建矢量图！");
                    }
                    // After a metafile failure, saveWMF is cleared and the dialog is skipped when
                    // messages are suppressed.
                    GlobalRes.saveWMF = false;
                }


             
            }


        }

    }
}
