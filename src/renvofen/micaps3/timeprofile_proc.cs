/*
 * Draws a time–height cross-section for one station into an off-screen bitmap that profilePicture
 * shows, using a logarithmic vertical axis over the eleven levels in PY. initFromCalsaza must
 * first create a TimeSection. prepareData then reads files using the two date pickers, selects the
 * station and maps the data into XOYR between YMin and YMax. drawProfile paints the frame, the
 * level lines, the time labels, the isolines, the plotted values and the title. Resizing, date
 * changes and property-grid edits repeat this read, map and draw path, and changYMinMax can narrow
 * the level range from the settings first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace renvofen.micaps3
{
    public partial class timeprofile : Form
    {

        /// <summary>
        /// The bitmap is sized to the primary screen's working area and serves as
        /// profilePicture.Image. g draws on it, so after Refresh the picture box shows whatever was
        /// last drawn here.
        /// </summary>
        private Bitmap bmp;
        private Graphics g;
        public TimeProperty sProperty;//时间剖面配置文件类
        private TimeSection time;  //时间剖面单站各时次的类
        /// <summary>
        /// The level values are in ascending order. Index 0 is drawn at the top and index 10 at the
        /// bottom, and beginIndex..endIndex (inclusive) is the slice currently drawn.
        /// </summary>
        private int[] PY;
        private int beginIndex;
        private int endIndex;
        public RectangleF XOYR;   //坐标外边矩形
        /// <summary>
        /// Pixels per unit along x. XMin is 0 and XMax is the plot width, so this comes out as 1
        /// whenever the width is not zero.
        /// </summary>
        protected float kx;    //显示比例尺x轴
        /// <summary>
        /// Pixels per unit of natural log along y, derived from the plot height and the YMin–YMax
        /// span.
        /// </summary>
        protected float ky;    //显示比例尺y轴
        /// <summary>
        /// YMax holds the top level, the smaller number, and YMin holds the bottom one. Both are
        /// always entries of PY, so YMax is numerically below YMin.
        /// </summary>
        private float YMax;//Y轴最大值
        private float YMin;//Y轴最小值
        private float XMax;//X轴最大值
        private float XMin;//X轴最小值

        #region 时间剖面
        /// <summary>
        /// 构造函数
        /// </summary>
        public timeprofile()
        {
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

            beginIndex = 0;
            endIndex = 10;
            // The full range stays in force until the settings load: 75 at the top and 1060 at the
            // bottom.
            YMax = 75f;
            YMin = 1060f;

            // 将屏幕宽度/高度将作为矩阵的大小
            bmp = new Bitmap(
                Screen.PrimaryScreen.WorkingArea.Width,
                   Screen.PrimaryScreen.WorkingArea.Height);
            g = Graphics.FromImage(bmp);

            //设置为高质量呈现
            g.SmoothingMode = SmoothingMode.HighQuality;
            // 窗体自动缩放时InitializeComponent中已会触发profilePicture_Resize，需先有g和PY
            InitializeComponent();
            profilePicture.Image = bmp;
            this.sProperty = new TimeProperty();
            // Only settings that loaded successfully may narrow the level range; otherwise the
            // full 75–1060 range stays.
            if (sProperty.iniOK)
            {
                changYMinMax();//配置文件中的Y轴范围
            }
        }
        /// <summary>
        /// 画时间剖面前要做的准备工作
        /// </summary>
        public void prepareData()
        {
            // The rectangle is rebuilt first because xyChange maps the data into its current size.
            this.initRectangle();
            if (time != null)
            {
                // 在这里对数据进行检查:属性表未被初始化
                if (sProperty != null && sProperty.iniOK)
                {
                    // Reads files using the two picker times and the settings' time limits. Geo
                    // and xyChange must follow in this order to select the station and turn its
                    // values into pixels of XOYR.
                    time.readAllFiles(sProperty.选择文件路径, sProperty.文件类型, dateTimePicker1.Value, dateTimePicker2.Value,
                        sProperty.最长时间限制, sProperty.最小间隔时间限制);
                    time.Geo(sProperty.站点号);
                    time.xyChange(XOYR, this.YMin, this.YMax);
                }
            }
        }
        /// <summary>
        /// 实际画时间剖面图
        /// </summary>
        public void drawProfile()
        {
            drawProfileGra(g);
        }
        /// <summary>
        /// 实际画时间剖面图
        /// </summary>
        private void drawProfileGra(Graphics grap)
        {
            // Clips to the whole picture box so that Clear and the frame reach the full area. This
            // also replaces any plot-area clip left over from the previous call.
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

            this.drawFrame(grap);

            Brush textbrush = new SolidBrush(Color.DimGray);
            Pen pen_order = new Pen(Color.DimGray, 2);

            Pen pen = new Pen(Color.DarkGray);

            // Level lines and labels are drawn when there are no usable settings, or when the
            // settings ask for guide lines.
            if (sProperty == null || !sProperty.iniOK
               || sProperty.辅助线显示)
            {
                this.drawCoordinate(grap);
                this.drawCoordinateFont(grap);
            }
            if (time != null)
            {
                // 在这里对数据进行检查:属性表未被初始化
                if (sProperty != null && sProperty.iniOK)
                {
                    // With no time steps, only the frame and the axes are shown.
                    if (time.ListTimeShow == null
                          || time.ListTimeShow.Count < 1)
                    {
                        profilePicture.Refresh();
                        return;
                    }
                    int i;
                    for (i = 0; i < time.ListTimeShow.Count; i++)
                    {
                        string st = ((ShowDataStruct)time.ListTimeShow[i]).dataDT.ToString("dd/HH");
                        // A tick runs from 2 to 10 pixels below the plot bottom at the step's x
                        // position.
                        grap.DrawLine(pen_order, ((ShowDataStruct)time.ListTimeShow[i]).X, this.XOYR.Y + this.XOYR.Height + 2, ((ShowDataStruct)time.ListTimeShow[i]).X, this.XOYR.Y + this.XOYR.Height + 10);
                        Matrix martix = new Matrix();
                        // The label is drawn in a frame moved to the tick and rotated by 300
                        // degrees. The two inverse steps bring the matrix back to identity, not to
                        // any transform grap had before.
                        martix.Translate(((ShowDataStruct)time.ListTimeShow[i]).X, this.XOYR.Y + this.XOYR.Height + 5);
                        martix.Rotate(300);//垂直方向向上写
                        grap.Transform = martix;
                        grap.DrawString(st, new System.Drawing.Font("楷体", 9, FontStyle.Regular), textbrush, -40, 0);
                        martix.Rotate(-300);
                        martix.Translate(-((ShowDataStruct)time.ListTimeShow[i]).X, -(this.XOYR.Y + this.XOYR.Height + 5));
                        grap.Transform = martix;
                        martix.Dispose();
                    }
                    // The labels sit outside XOYR, so the plot-rectangle clip is set only after
                    // them. Isolines, plotted values and the title are cut at its edges, and the
                    // clip stays until the next call resets it.
                    Point[] clipPoints2 = new Point[4];
                    clipPoints2[0] = new Point((int)XOYR.X, (int)XOYR.Y);
                    clipPoints2[1] = new Point((int)XOYR.X, (int)(XOYR.Y + XOYR.Height));
                    clipPoints2[2] = new Point((int)(XOYR.X + XOYR.Width), (int)(XOYR.Y + XOYR.Height));
                    clipPoints2[3] = new Point((int)(XOYR.X + XOYR.Width), (int)XOYR.Y);
                    GraphicsPath RPath2 = new GraphicsPath();
                    RPath2.AddPolygon(clipPoints2);
                    Region clipRegion2 = new Region(RPath2);

                    grap.Clip = clipRegion2;

                    // Both drawers read their settings from the shared sProperty assigned just
                    // before each call.
                    isoline.property = sProperty;
                    isoline.isoLanalysis(grap, time.ListTimeShow, time.ListTimeShow.Count, 2);
                    tianTu.property = sProperty;
                    tianTu.drawTianTu(grap, time.ListTimeShow.Count, time.ListTimeShow);
                    if (sProperty.标题显示)
                    {
                        Title.DrawCaption(grap, this.XOYR, sProperty.站点号.ToString(), pen, 2);
                    }

                    RPath2 = null;
                    clipRegion2 = null;
                }
            }
            // Refresh repaints the picture box even when another Graphics was drawn on, as happens
            // when saving.
            profilePicture.Refresh();
        }
        /// <summary>
        /// 初始化坐标外框矩形
        /// </summary>
        public RectangleF initRectangle()
        {
            // Leaves 30-pixel margins on the left, right and top, and 50 at the bottom for the
            // rotated time labels. For example, an 800×600 picture gives (30, 30, 740, 520).
            XOYR = new RectangleF(30, 30,
            profilePicture.Width - 60,
              profilePicture.Height - 80);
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
            int yMax, yMin;
            // Both settings must parse as integers with the maximum above the minimum; otherwise
            // the current range is kept.
            if (!Int32.TryParse(sProperty.Y轴最大值, out yMax) || !Int32.TryParse(sProperty.Y轴最小值, out yMin) || yMax <= yMin)
            {
                return;//最大值必须大于最小值
            }
            beginIndex = 0;//起始高度的索引
            endIndex = 10;//终止高度的索引
            // beginIndex becomes the first level not below the configured minimum, and endIndex
            // the last level not above the configured maximum. For example, a minimum of 200 and a
            // maximum of 850 give beginIndex 3 and endIndex 8.
            while (beginIndex < 10 && Int32.Parse(sProperty.Y轴最小值) > PY[beginIndex])//确定起始索引
            {
                beginIndex++;
            }
            while (endIndex > 0 && Int32.Parse(sProperty.Y轴最大值) < PY[endIndex])//确定终至索引
            {
                endIndex--;
            }
            // A range that holds fewer than two levels falls back to the full range. For example,
            // 210–290 gives beginIndex 4 and endIndex 3.
            if (endIndex <= beginIndex || beginIndex < 0 || endIndex > 10)
            {
                beginIndex = 0;
                endIndex = 10;
            }
            // The configured minimum thus ends up in YMax (the top) and the configured maximum in
            // YMin (the bottom).
            this.YMax = PY[beginIndex];
            this.YMin = PY[endIndex];
        }

        /// <summary>
        /// 时间剖面图 画y轴(高度)尺标 
        /// </summary>
        /// <param name="grap"></param>
        public void drawCoordinate(Graphics grap)
        {
            // A zero plot width or a zero log span means no lines are drawn.
            if (XMax - XMin != 0)
            {
                kx = this.XOYR.Width / (XMax - XMin); //显示比例尺
            }
            else
            {
                return;
            }
            if ((Math.Log(YMin) - Math.Log(YMax)) != 0)
            {
                // Spreads the natural-log span over the plot height. For 75–1060 and a height of
                // 520 this is 520 / (6.966 − 4.317) ≈ 196.3 pixels per log unit.
                ky = (float)(this.XOYR.Height / (Math.Log(YMin) - Math.Log(YMax))); //显示比例尺
            }
            else
            {
                return;
            }

            PointF point1, point2;
            // O is the bottom-left corner of the plot, where YMin sits.
            PointF O = new PointF(XOYR.X, XOYR.Y + XOYR.Height);
            PointF pointXY1, pointXY2;
            Pen pen = new Pen(Color.DarkGray, 1);
            // Draws one full-width horizontal line for each level from beginIndex to endIndex,
            // inclusive.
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
            // YMin and YMax always come from different, strictly increasing PY entries, so this
            // log difference is not zero.
            ky = (float)(this.XOYR.Height / (Math.Log(YMin) - Math.Log(YMax))); //显示比例尺
            PointF point1, point2;
            PointF O = new PointF(XOYR.X, XOYR.Y + XOYR.Height);
            PointF pointXY1, pointXY2;
            for (int i = beginIndex; i <= endIndex; i++)//为了美观，最大值和最小值不用显示
            {
                point1 = new PointF(0, PY[i]);
                pointXY1 = PointChange.LnPXYChange(point1, O, XMin, YMin, kx, ky);
                point2 = new PointF(XOYR.Width, PY[i]);
                pointXY2 = PointChange.LnPXYChange(point2, O, XMin, YMin, kx, ky);
                string st = Convert.ToString(PY[i]);
                // The skip is by index, so 75 and 1060 are never labelled. With a narrowed range
                // such as 200–850, both end levels are labelled.
                switch (i)
                {
                    case 0://上部font xy绘制高度值坐标轴
                        break;
                    case 10:
                        break;
                    default:
                        // The value is written 30 pixels left of the line's left end and 5 pixels
                        // right of its right end, raised 5 pixels so it sits on the line.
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
            // Draws two outlines, the outer one 2 pixels outside XOYR on every side.
            Pen pen = new Pen(Color.DimGray, 1);
            grap.DrawRectangle(pen, XOYR.X - 2, XOYR.Y - 2, XOYR.Width + 4,
               XOYR.Height + 4);
            grap.DrawRectangle(pen, XOYR.X, XOYR.Y, XOYR.Width, XOYR.Height);
        }
        #endregion

        private void timeprofile_Load(object sender, EventArgs e)
        {
            this.g.Clear(Color.White);


            if (sProperty != null && sProperty.iniOK)
            {
                // Settings that failed to load are not shown in the property grid.
                propertyGrid1.SelectedObject = sProperty;
            }
            // The rectangle must exist before drawing; no data are read here.
            this.initRectangle();//外框的矩形初始化
            this.drawProfile();

        }

        private void profilePicture_Resize(object sender, EventArgs e)
        {
            // Clears the shared bitmap. With data, the new rectangle is mapped again before
            // redrawing; otherwise only the axes and the frame are drawn.
            this.g.Clear(Color.White);
            this.initRectangle();//外框的矩形初始化
            // 在这里对数据进行检查
            if (time != null && sProperty != null && sProperty.iniOK)
            {
                time.xyChange(XOYR, this.YMin, this.YMax);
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
            // The settings are written only over an existing timesection.ini in modual\calsaza
            // under the program folder, and only when they loaded. Every other case shows the same
            // error message.
            string sFilepathName = System.Windows.Forms.Application.StartupPath + "\\modual\\calsaza";
            // 用户已使用默认的属性
            if (System.IO.File.Exists(sFilepathName + "\\timesection.ini"))
            {
                // 这里要做一下检查，属性表未被初始化，不写属性表。
                if (sProperty != null && sProperty.iniOK)
                {
                    if (IniIO.setIni(sFilepathName + "\\timesection.ini", sProperty))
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
            if (time != null && sProperty != null && sProperty.iniOK)
            {
                // The label strings must match the property display names exactly. A new folder
                // replaces the TimeSection, so none of the old folder's data remain when reading
                // again.
                if (e.ChangedItem.Label == "选择文件路径")
                {
                    time = null;
                    time = new TimeSection();
                    prepareData();
                }

                // These settings affect only what is read or selected, so the data are read and
                // mapped again.
                if (e.ChangedItem.Label == "站点号" ||
                    e.ChangedItem.Label == "最长时间限制" ||
                    e.ChangedItem.Label == "最小间隔时间限制")
                {
                    prepareData();
                }

                if (e.ChangedItem.Label == "Y轴最大值" ||
                    e.ChangedItem.Label == "Y轴最小值")
                {
                    changYMinMax();
                    // 修改范围后必须重新初始化Y轴的值
                    prepareData();
                }
            }
            // Redraws after every edit, even without data, so display-only settings such as the
            // title or the guide lines take effect.
            this.drawProfile();
        }

        /// <summary>
        /// 起始/终止时间变化时重新读取并重画
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Nothing is read until initFromCalsaza has created the TimeSection.
            if (time != null)
            {
                prepareData();
                drawProfile();
            }
        }

        public void initFromCalsaza()
        {
            // A fresh TimeSection discards any earlier data. It is filled only at the next
            // prepareData.
            time = null;
            time = new TimeSection();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            // FilterIndex is 1-based: 1 is WMF, and 2 to 5 are PNG, GIF, BMP and JPEG.
            saveDialog.Filter = "WMF文件(*.WMF)|*.WMF|PNG文件(*.PNG)|*.Png|GIF文件(*.gif)|*.gif|BMP文件(*.BMP)|*.bmp|JPEG文件(*.JPEG;*.JPG)|*.JPEG;*.JPG";
            if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                // PNG, GIF, BMP and JPEG: the chart drawn on a picture of its size, saved in that format.
                if (saveDialog.FilterIndex > 1)
                {
                    Bitmap picture = new Bitmap(profilePicture.Width, profilePicture.Height);
                    Graphics pictureGraphics = Graphics.FromImage(picture);
                    this.drawProfileGra(pictureGraphics);
                    // FilterIndex − 2 picks the format. For example, JPEG at index 5 gives element
                    // 3, ImageFormat.Jpeg.
                    picture.Save(saveDialog.FileName, new ImageFormat[] { ImageFormat.Png, ImageFormat.Gif, ImageFormat.Bmp, ImageFormat.Jpeg }[saveDialog.FilterIndex - 2]);
                    pictureGraphics.Dispose();
                    picture.Dispose();
                    return;
                }
                Graphics grap = null;
                // The picture box's device context is the metafile's reference device, from which
                // the metafile takes its resolution.
                Graphics g = profilePicture.CreateGraphics();
                IntPtr hdc = g.GetHdc();

                Metafile image = null;
                try
                {
                    image = new Metafile(saveDialog.FileName,
                               hdc);
                    grap = Graphics.FromImage(image);
                    grap.SmoothingMode = SmoothingMode.HighQuality;
                    this.drawProfileGra(grap);


                    // Disposing the metafile finishes writing the file.
                    image.Dispose();
                    grap.Dispose();
                    g.ReleaseHdc(hdc);

                }

                catch
                {
                    // A failure shows a message unless GlobalRes.noMessageBox is set, and always
                    // clears GlobalRes.saveWMF.
                    if (!GlobalRes.noMessageBox)
                    {
                        System.Windows.Forms.MessageBox.Show("无法创建矢量图！");
                    }
                    GlobalRes.saveWMF = false;
                }



            }


        }

    }
}
