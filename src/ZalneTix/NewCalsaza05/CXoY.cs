/*
 * Draws a temperature–log-pressure chart with GDI+. X values map linearly across the plot, Y
 * values map on a natural-log scale up from the bottom-left origin O, and every point can lean
 * right by TPdu degrees. Callers set O, width, height and the XMin/XMax/YMin/YMax ranges, then
 * call Init (or QInit), so that kx, ky, XOYR and sbsh exist before any drawing or conversion. Each
 * Draw* layer steps through values in chart units, converts them with Point_TPtoXY, clips them to
 * XOYR with the Geometry helpers and labels lines through CS_DrawString. DrawWindXY builds wind
 * markers from a staff-relative shape that RotateCoord and FindCoord scale, rotate and move to the
 * screen.
 */
using System;
using System.Drawing;
using ZalneTix.Calsaza.Basic;
using ZalneTix.CGeometry;
using ZalneTix.CPhysics;
using ZalneTix.DrawText;


namespace ZalneTix.NewCalsaza05
{
    //20101019 modify to draw 0-90 up TP
    public class CXoY
    {
        /// <summary>
        /// Approximation of π used for every degree-to-radian conversion in the class, as in TPdu *
        /// Pi / 180.
        /// </summary>
        public readonly float Pi = 3.141592f;
        public readonly float cp = 0.286f;
        /// <summary>
        /// Approximation of Euler's number. Point_XYtoTP and the n_LnPXYChange inverses raise it to
        /// a power to undo Math.Log, so round trips are close but not exact.
        /// </summary>
        public const float e = 2.718282f;
        /// <summary>
        /// 绘画类
        /// </summary>
        public System.Drawing.Graphics pDC;
        public System.Windows.Forms.PictureBox PB;
        public System.Windows.Forms.ListBox LB;

        /// <summary>
        /// Number of filled entries in PY (17 of its 20 slots). DrawXY reads only indexes 1 to
        /// CountCen - 2.
        /// </summary>
        private int CountCen;


        /// <summary>
        /// Plot size in screen units. Init builds kx, ky and XOYR from these, so set them first.
        /// </summary>
        public float width, height;
        /// <summary>
        /// Bottom-left corner of the plot in screen coordinates: YMin sits on O.Y, and the plot
        /// rises to O.Y - height.
        /// </summary>
        public PointF O;

        /// <summary>
        /// TP图的矩形坐标
        /// </summary>
        public RectangleF XOYR;
        /// <summary>
        /// TP图标题所在矩形
        /// </summary>
        public RectangleF TextRect;

        /// <summary>
        /// 温度范围
        /// </summary>
        public float Xd;//温度范围
        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color BkColor;
        /// <summary>
        /// 整数型的坐标系统
        /// </summary>
        public Rectangle XYRect;
        /// <summary>
        /// 坐标系统类型
        /// </summary>
        public e_Style style = e_Style.XY;

        /// <summary>
        /// TP图类型
        /// </summary>
        public e_Type type = e_Type.diagonal;

        /// <summary>
        /// 画图对象
        /// </summary>
        public Font XoY_Font
        {
            get
            {
                // Size grows with the frame and never drops below 8: for example, 600 + 500 gives
                // 8.8. A new Font object is built on every read.
                float fontSize = (float)((XOYR.Width + XOYR.Height) * 0.008);
                if (fontSize < 8) fontSize = 8;
                return new Font("宋体", fontSize, FontStyle.Bold);
            }
        }

        /// <summary>
        /// 判断是否进行压高计算
        /// </summary>
        public bool IsPuckerShow = false;

        /// <summary>
        /// 最低温度
        /// </summary>
        public float XMin;
        /// <summary>
        /// 最低气压
        /// </summary>
        public float YMin;
        /// <summary>
        /// 最高温度
        /// </summary>
        public float XMax;
        /// <summary>
        /// 最高气压
        /// </summary>
        public float YMax;


        public float XValue;

        public bool IsTextRect = true;
        /// <summary>
        /// Lean of the isotherms in degrees from the horizontal. At 90 they stay upright; any other
        /// value shifts each point right by its height above O.Y divided by tan(TPdu).
        /// </summary>
        public float TPdu = 90;

        /// <summary>
        /// Fixed Y levels for the horizontal grid, filled in descending order by the constructor.
        /// </summary>
        protected float[] PY = new float[20];

        /// <summary>
        /// Pens shared by the drawing layers. DrawTe changes TePen's dash style in place, so the
        /// change outlasts that call.
        /// </summary>
        public Pen xyPen = new Pen(Color.Blue, 2);
        public Pen Rpen = new Pen(Color.Black, 2);
        public Pen TmPen = new Pen(Color.Red, 1);
        public Pen PmPen = new Pen(Color.Red, 1);
        public Pen TPen = new Pen(Color.Red, 2);
        public Pen PPen = new Pen(Color.Brown, 1);
        public Pen TbPen = new Pen(Color.Blue, 2);
        public Pen TbPenA = new Pen(Color.Blue, 1);
        public Pen qPen = new Pen(Color.Black, 1);
        public Pen TePen = new Pen(Color.Green, 2);

        /// <summary>
        /// Brush for axis and isotherm labels, given TPen's colour by Init or QInit; it stays null
        /// until one of them runs.
        /// </summary>
        public SolidBrush sbsh;

        /// <summary>
        /// Scale factors set by Init or QInit. kx is screen units per X unit and ky is screen units
        /// per unit of ln Y. Every conversion uses them, so they are zero until one of those
        /// methods runs.
        /// </summary>
        protected float kx, ky;



        /// <summary>
        /// 初始化程序
        /// </summary>
        public CXoY()
        {
            // Grid levels in descending order; CountCen records how many are set.
            PY[0] = 1060;
            PY[1] = 1000;
            PY[2] = 925;
            PY[3] = 850;
            PY[4] = 700;
            PY[5] = 600;
            PY[6] = 500;
            PY[7] = 400;
            PY[8] = 300;
            PY[9] = 250;
            PY[10] = 200;
            PY[11] = 150;
            PY[12] = 100;
            PY[13] = 70;
            PY[14] = 50;
            PY[15] = 30;
            PY[16] = 20;
            CountCen = 17;

        }

        /// <summary>
        /// Run after width, height, O and the four range fields are set, and again whenever they
        /// change. ky divides height by ln YMin - ln YMax, so YMin must be the larger bound: YMin
        /// 1000, YMax 100 and height 460.5 give ky of about 200. XOYR gets its top at O.Y - height,
        /// which is where YMax lands.
        /// </summary>
        public void Init()
        {
            kx = width / (XMax - XMin);
            ky = (float)(height / (Math.Log(YMin) - Math.Log(YMax)));
            XOYR = new RectangleF(O.X, O.Y - height, width, height);
            sbsh = new SolidBrush(TPen.Color);
        }
        /// <summary>
        /// Same scale update as Init, but XOYR keeps its previous value, so clipping still uses the
        /// old frame.
        /// </summary>
        public void QInit()
        {
            kx = width / (XMax - XMin);
            ky = (float)(height / (Math.Log(YMin) - Math.Log(YMax)));
            sbsh = new SolidBrush(TPen.Color);
        }

        /// <summary>
        /// 按图形刷新
        /// </summary> 
        public void Draw(Graphics pDC)
        {
            // Only the frame, grid and isotherms are redrawn, and none of the IsDraw flags is
            // consulted here. Callers draw the other layers themselves afterwards.
            pDC.Clear(BkColor);     //将背景刷白
            DrawXY(pDC);  //画坐标           
            DrawT(pDC); //绘画等温线
        }
        public bool IsDraw = true;
        public bool IsDrawRect = false;
        public bool IsDrawT = true;
        public bool IsDrawTm = true;
        public bool IsDrawPm = false;
        public bool IsDrawTb = true;
        public bool IsDrawTe = true;
        public bool IsDrawQ = false;
        public bool IsDrawText;
        public bool IsDrawCaption;
        public bool IsDrawWind;
        public bool IsDrawWindXY;
        public bool IsDrawWindspeed;

        /// <summary>
        /// 按矩形边框画图
        /// </summary>
        /// <param name="pDC"></param>
        /// 
        public void DrawRect(Graphics pDC)
        {
            // Border sits 1 unit outside XOYR on every side; DrawXY's frame sits 2 units out.
            pDC.DrawRectangle(Rpen, XOYR.X - 1, XOYR.Y - 1, XOYR.Width + 2, XOYR.Height + 2);
        }

        /// <summary>
        /// 画等温线
        /// </summary>
        /// <param name="pDC"></param>
        /// 
        public bool IsDrawXY = true;
        /// <summary>
        /// Draws isotherms every 10 units from XMin. The first loop starts lines on the bottom
        /// edge. The second covers lines whose bottom point falls left of the plot but which still
        /// cross into it.
        /// </summary>
        public void DrawT(Graphics pDC)
        {
            float x;//坐标点的变量
            PointF P1, P2;              //矩形右下角点

            float K;
            // K is the cotangent of TPdu, the horizontal run per unit of rise: TPdu 45 gives K =
            // 1. At 90, K is 0, and the upright branches below avoid dividing by it.
            if (TPdu == 90) K = 0;
            else K = 1f / (float)Math.Tan(TPdu * Pi / 180f);   // K值 ,k=tan90-du

            // Bottom-right corner in chart units; only its screen X is used, as the right edge.
            P1 = new PointF(XMax, YMin);
            for (x = XMin; x <= XMax; x += 10)
            {
                P2 = new PointF(x, YMin);
                if (TPdu == 90)
                {
                    // 如果是直方图，就相当于绘画逻辑可以直接画线，不用转换坐标
                    pDC.DrawLine(TPen, Point_TPtoXY(P2).X, Point_TPtoXY(P2).Y, Point_TPtoXY(P2).X, O.Y - height);
                    // Upright isotherms get two labels: one at the top with direction code 7 here,
                    // and one at the bottom with code 1 after the branch.
                    CS_DrawString.DrawString(pDC, x.ToString().Trim(), XoY_Font, sbsh, new PointF(Point_TPtoXY(P2).X, O.Y - height), 7);
                }
                else
                {
                    // Y where this line meets the right edge: its remaining horizontal room
                    // divided by K. With K = 1, width 400 and the bottom point 300 in from O.X,
                    // TTop is O.Y - 100. If that is still below the top, the line ends on the
                    // right edge; otherwise it ends on the top edge, height * K to the right of
                    // its start.
                    float TTop = O.Y - (O.X + width - Point_TPtoXY(P2).X) / K;
                    if (TTop > (O.Y - height))
                    {
                        pDC.DrawLine(TPen, Point_TPtoXY(P2).X, Point_TPtoXY(P2).Y, Point_TPtoXY(P1).X, O.Y - (O.X + width - Point_TPtoXY(P2).X) / K);   //y2
                    }
                    else
                    {
                        pDC.DrawLine(TPen, Point_TPtoXY(P2).X, Point_TPtoXY(P2).Y, height * K + Point_TPtoXY(P2).X, O.Y - height);
                    }
                }
                // 这行是字符的输出，也不是绘画逻辑可以处理的
                CS_DrawString.DrawString(pDC, x.ToString().Trim(), XoY_Font, sbsh, new PointF(Point_TPtoXY(P2).X, O.Y), 1);
            }

            // Runs while the line's top end, height * K / kx X units to the right, is still inside
            // the plot. With K = 0 the bound equals XMin, so this loop doesn't run for upright
            // isotherms.
            for (x = XMin; x > XMin - height * K / kx; x -= 10)
            {
                P2 = new PointF(x, YMin);
                float y;
                // Isotherms starting left of the plot reach the right edge at a height of their x
                // distance to it divided by K.
                y = O.Y - (Point_TPtoXY(P1).X - Point_TPtoXY(P2).X) / K;
                if (y > (O.Y - height))
                {
                    // Entry point on the left edge: the line rises tan(TPdu) per unit of run, so
                    // it meets O.X at its distance left of O.X times tan(TPdu) above the bottom.
                    pDC.DrawLine(TPen, O.X, O.Y - (O.X - Point_TPtoXY(P2).X) * (float)(Math.Tan(TPdu * Pi / 180)), Point_TPtoXY(P1).X, y);   //y2
                }
                else
                {
                    pDC.DrawLine(TPen, O.X, O.Y - (O.X - Point_TPtoXY(P2).X) * (float)(Math.Tan(TPdu * Pi / 180)), height * K + Point_TPtoXY(P2).X, O.Y - height);
                    // Only lines that leave through the top get a label here, placed at their top
                    // end.
                    CS_DrawString.DrawString(pDC, x.ToString().Trim(), XoY_Font, sbsh, new PointF(height * K + Point_TPtoXY(P2).X, O.Y - height), 7);
                }

            }
        }

        /// <summary>
        /// 画等湿线
        /// </summary>
        /// <param name="pDC"></param>
        /// 
        public int d_Tb = 10;
        /// <summary>
        /// Same geometry as DrawT, but with a step of 1 instead of 10, the thin TmPen and no
        /// labels.
        /// </summary>
        public void DrawTm(Graphics pDC)
        {
            float x;//坐标点的变量
            PointF P1, P2;              //矩形右下角点

            float K;
            if (TPdu == 90) K = 0;
            else K = 1f / (float)Math.Tan(TPdu * Pi / 180f);   // K值 ,k=tan90-du

            P1 = new PointF(XMax, YMin);
            for (x = XMin; x <= XMax; x += 1)
            {
                P2 = new PointF(x, YMin);
                if (TPdu == 90)
                {
                    // 如果是直方图，就相当于绘画逻辑可以直接画线，不用转换坐标
                    pDC.DrawLine(TmPen, Point_TPtoXY(P2).X, Point_TPtoXY(P2).Y, Point_TPtoXY(P2).X, O.Y - height);
                }
                else
                {
                    float TTop = O.Y - (O.X + width - Point_TPtoXY(P2).X) / K;
                    if (TTop > (O.Y - height))
                    {
                        pDC.DrawLine(TmPen, Point_TPtoXY(P2).X, Point_TPtoXY(P2).Y, Point_TPtoXY(P1).X, O.Y - (O.X + width - Point_TPtoXY(P2).X) / K);
                    }
                    else
                    {
                        pDC.DrawLine(TmPen, Point_TPtoXY(P2).X, Point_TPtoXY(P2).Y, height * K + Point_TPtoXY(P2).X, O.Y - height);
                    }
                }

            }

            // Same left-side bound as in DrawT, taken in steps of 1.
            for (x = XMin; x > XMin - height * K / kx; x -= 1)
            {
                P2 = new PointF(x, YMin);
                float y;
                y = O.Y - (Point_TPtoXY(P1).X - Point_TPtoXY(P2).X) / K;
                if (y > (O.Y - height))
                {
                    pDC.DrawLine(TmPen, O.X, O.Y - (O.X - Point_TPtoXY(P2).X) * (float)(Math.Tan(TPdu * Pi / 180)), Point_TPtoXY(P1).X, y);
                }
                else
                {
                    pDC.DrawLine(TmPen, O.X, O.Y - (O.X - Point_TPtoXY(P2).X) * (float)(Math.Tan(TPdu * Pi / 180)), height * K + Point_TPtoXY(P2).X, O.Y - height);
                }
            }
        }


        /// <summary>
        /// 绘画等露点压线
        /// </summary>
        /// <param name="pDC"></param>
        public void DrawPm(Graphics pDC)
        {
            PointF P1, P2;
            // Horizontal lines every 10 Y units from (int)YMax, stopping below (int)YMin. Each is
            // drawn across the full width at the screen Y of its log-scaled value.
            for (int x = (int)YMax; x < (int)YMin; x += 10)
            {
                P1 = new PointF(XMin, x);
                P2 = new PointF(XMax, x);

                pDC.DrawLine(PmPen, O.X, Point_TPtoXY(P1).Y, O.X + width, Point_TPtoXY(P2).Y);

            }
        }

        /// <summary>
        /// Spacing between DrawTe's curves, used as its loop step.
        /// </summary>
        public int d_Te = 10;
        public bool IsShowTbText = true;

        public bool IsShowTeText = true;
        public bool IsShowQText = true;
        public bool IsDrawTPRound = true;

        /// <summary>
        /// 绘画等比湿线，并且计算其交点
        /// </summary>
        /// <param name="pDC"></param>
        public void DrawTb(Graphics pDC)
        {
            PointF P1, P2, pXX, qXX;
            float X;
            LinesJiao eLinesJiao = new LinesJiao();
            LinePoint eLinePoint = new LinePoint();
            PointFs ePointFs = new PointFs();
            // Label size follows the frame and is held between 7 and 11: for example, 600 + 600
            // gives 10.
            float fontSize = (XOYR.Width + XOYR.Height) / 120;
            if (fontSize > 11) fontSize = 11;
            if (fontSize < 7) fontSize = 7;

            // TB runs from XMin - 100 up to twice the X span in steps of d_Tb / 2. That is integer
            // division: d_Tb 10 gives 5, and d_Tb must be at least 2 or TB never advances.
            for (double TB = XMin - 100; TB <= (XMax - XMin) * 2; TB += d_Tb / 2)
            {
                // P1 starts at the bottom, so the first inner step pairs it with itself at Y =
                // (int)YMin.
                X = (float)CPhysicsChange.TSt(YMin, TB);
                P1 = new PointF(X, YMin);
                eLinePoint = new LinePoint();
                ePointFs = new PointFs();

                eLinesJiao = new LinesJiao();

                // Y falls by 100 from (int)YMin. The YMax - 99 bound lets one extra step run, and
                // the next line clamps it to YMax so the curve ends exactly on the top. With YMin
                // 1050 and YMax 100 the values are 1050, 950, ..., 150, then 50 clamped to 100,
                // and the loop stops at 0.
                for (int Y = (int)YMin; Y >= (int)YMax - 99; Y -= 100)
                {
                    if (Y < YMax) Y = (int)YMax;
                    P2 = P1;
                    // X comes from CPhysicsChange.TSt for this Y and TB. P2 keeps the previous
                    // point, so each step forms one segment.
                    X = (float)CPhysicsChange.TSt(Y, TB);
                    P1 = new PointF(X, Y);
                    pXX = Point_TPtoXY(P1);
                    qXX = Point_TPtoXY(P2);
                    // Segments fully inside are added without testing; segments that cross the
                    // frame are clipped, and only the crossing is kept.
                    if (qXX.X < O.X || pXX.X < O.X || qXX.X > O.X + width || pXX.X > O.X + width)
                    {
                        if (Geometry.IsLineAllInRect(pXX, qXX, XOYR))//如果全部在XOYR内则返回
                        {
                            eLinePoint.AddPointF(pXX);

                        }
                        else if (Geometry.IsLineInRect(pXX, qXX, XOYR))
                        {

                            LineD P3 = Geometry.LineJiaoRect(pXX, qXX, XOYR);
                            eLinePoint.AddPointF(P3.P1);

                        }
                    }
                    else eLinePoint.AddPointF(pXX);


                }


                if (IsShowTbText == true)
                {
                    // Guide line from 15% down the right edge to 85% down the left edge; labels go
                    // where a curve crosses it.
                    ePointFs = Geometry.LineJiaoLines(new PointF(XOYR.X + XOYR.Width, XOYR.Y + 0.15F * XOYR.Height), new PointF(XOYR.X, XOYR.Y + 0.85F * XOYR.Height), eLinePoint);

                    // Only curves whose TB is a multiple of 10 get a label, and that needs XMin -
                    // 100 to land on a multiple of 5. With XMin -40, TB runs -140, -135, ..., so
                    // every other curve is labelled.
                    if (ePointFs.CountPointF > 0 && TB % 10 == 0)
                    {
                        // The curve is drawn as the pieces Geometry.LinesByPointf builds around
                        // ePointFs.pointf[1] with size fontSize + 2. The text is rotated by the
                        // angle Geometry.Du gives between their ends.
                        eLinesJiao = Geometry.LinesByPointf(ePointFs.pointf[1], fontSize + 2, eLinePoint);
                        eLinesJiao.Draw(pDC, TbPen);
                        CS_DrawString.DrawStringR(pDC, TB.ToString(), new Font("宋体", fontSize), new SolidBrush(TbPenA.Color), ePointFs.pointf[1], (float)Geometry.Du(eLinesJiao.UpPointF, eLinesJiao.DownPointF));

                    }
                    else
                    {
                        // For unlabelled curves, multiples of 10 use the 2-wide TbPen and the half
                        // steps use the 1-wide TbPenA.
                        if (TB % 10 == 0) eLinePoint.Draw(pDC, TbPen);
                        else eLinePoint.Draw(pDC, TbPenA);
                    }
                }
                else
                {
                    if (TB % 10 == 0) eLinePoint.Draw(pDC, TbPen);
                    else eLinePoint.Draw(pDC, TbPenA);
                }
            }
        }

        /// <summary>
        ///  绘画等相当位温线，并且计算其交点
        /// </summary>
        /// <param name="pDC"></param>
        public void DrawTe(Graphics pDC)
        {
            // Sets the dash style on the shared TePen itself, so the pen stays dashed for any
            // later user.
            TePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            PointF P1, P2, pXX, qXX;
            Pen txPen = new Pen(Color.Green, 1);
            txPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            LinesJiao eLinesJiao = new LinesJiao();
            LinePoint eLinePoint = new LinePoint();
            PointFs ePointFs = new PointFs();
            float fontSize = (XOYR.Width + XOYR.Height) / 120;
            if (fontSize > 11) fontSize = 11;
            if (fontSize < 7) fontSize = 7;

            // Fixed range from -80 to 185 in steps of d_Te, which must be positive for the loop to
            // end. With the default of 10, every curve passes the TE % 10 label test.
            for (double TE = -80; TE <= 185; TE += d_Te)
            {
                eLinePoint = new LinePoint();
                ePointFs = new PointFs();
                eLinesJiao = new LinesJiao();
                // Unlike DrawTb, this starts at YMax and works toward YMin, taking X from
                // CPhysicsChange.TSteA2.
                P1 = new PointF((float)CPhysicsChange.TSteA2(YMax, TE), YMax);
                // Steps of 50 from (int)YMax. The + 49 bound admits one step past YMin, which the
                // next line clamps to YMin. With YMax 100 and YMin 1020 the last values are 1000
                // and then 1050, clamped to 1020.
                for (int Y = (int)YMax; Y <= (int)YMin + 49; Y += 50)
                {
                    if (Y > YMin) Y = (int)YMin;
                    P2 = P1;
                    P1 = new PointF((float)CPhysicsChange.TSteA2(Y, TE), Y);
                    pXX = Point_TPtoXY(P1);
                    qXX = Point_TPtoXY(P2);
                    if (qXX.X < O.X || pXX.X < O.X || qXX.X > O.X + width || pXX.X > O.X + width)
                    {
                        if (Geometry.IsLineAllInRect(pXX, qXX, XOYR))//如果全部在XOYR内则返回
                        {
                            eLinePoint.AddPointF(pXX);

                        }
                        else if (Geometry.IsLineInRect(pXX, qXX, XOYR))
                        {

                            LineD P3 = Geometry.LineJiaoRect(pXX, qXX, XOYR);


                            eLinePoint.AddPointF(P3.P1);

                        }
                    }
                    else eLinePoint.AddPointF(pXX);

                }
                if (IsShowTeText == true)
                {
                    // Guide line from 20% down the right edge to 90% down the left, lower than
                    // DrawTb's 15%/85% guide.
                    ePointFs = Geometry.LineJiaoLines(new PointF(XOYR.X + XOYR.Width, XOYR.Y + 0.2F * XOYR.Height), new PointF(XOYR.X, XOYR.Y + 0.9F * XOYR.Height), eLinePoint);

                    if (ePointFs.CountPointF > 0 && TE % 10 == 0)
                    {
                        eLinesJiao = Geometry.LinesByPointf(ePointFs.pointf[1], fontSize + 2, eLinePoint);
                        eLinesJiao.Draw(pDC, TePen);
                        // The angle is taken from DownPointF to UpPointF, the reverse of DrawTb's
                        // argument order.
                        CS_DrawString.DrawStringR(pDC, TE.ToString(), new Font("宋体", fontSize), new SolidBrush(TePen.Color), ePointFs.pointf[1], (float)Geometry.Du(eLinesJiao.DownPointF, eLinesJiao.UpPointF));

                    }
                    else eLinePoint.Draw(pDC, TePen);
                }
                else eLinePoint.Draw(pDC, TePen);
            }
        }

        /// <summary>
        ///  绘画混合比线
        /// </summary>
        /// <param name="pDC"></param>
        public void DrawQ(Graphics pDC)
        {

            PointF P1, P2, pXX, qXX;
            // Values to draw in ascending order; each one becomes a single curve.
            double[] qs = new double[]
            {
                0.05,0.1,0.2,0.3,0.4,0.5,0.6,0.8,1.0,1.3,1.5,2.0,2.5,3.0,4.0,5.0,6.0,7.0,8.0,
                10,12,14,16,18,20,25,30,35,40
            };
            double q = 5;

            LinesJiao eLinesJiao = new LinesJiao();
            LinePoint eLinePoint = new LinePoint();
            PointFs ePointFs = new PointFs();
            // Divides by 150 rather than 120, so labels here are smaller: 600 + 600 gives 8.
            float fontSize = (XOYR.Width + XOYR.Height) / 150;
            if (fontSize > 11) fontSize = 11;
            if (fontSize < 7) fontSize = 7;
            for (int i = 0; i < qs.Length; i++)
            {
                eLinePoint = new LinePoint();
                ePointFs = new PointFs();

                eLinesJiao = new LinesJiao();
                q = qs[i];
                // X comes from CPhysicsChange.Tdqs for this Y and the current value. P1 starts at
                // YMax, so the first step pairs it with itself.
                P1 = new PointF((float)CPhysicsChange.Tdqs(YMax, q), YMax);
                // Y steps by 1 from YMax to YMin, so a range of 100 to 1000 gives 901 points per
                // curve, each checked against the frame.
                for (float Y = YMax; Y <= YMin; Y += 1)
                {
                    P2 = P1;
                    P1 = new PointF((float)CPhysicsChange.Tdqs(Y, q), Y);

                    pXX = Point_TPtoXY(P1);
                    qXX = Point_TPtoXY(P2);
                    // Unlike DrawTb and DrawTe there is no left/right edge pre-test here. Segments
                    // entirely outside the frame add nothing.
                    if (Geometry.IsLineAllInRect(pXX, qXX, XOYR))//如果全部在XOYR内则返回
                    {
                        eLinePoint.AddPointF(pXX);
                    }
                    else if (Geometry.IsLineInRect(pXX, qXX, XOYR))
                    {
                        LineD P3 = Geometry.LineJiaoRect(pXX, qXX, XOYR);
                        eLinePoint.AddPointF(P3.P1);

                    }

                }

                // The curves for 0.6, 1.3 and 0.4 are drawn without a label. Exact equality holds
                // because the compared literals are the same doubles stored in qs.
                if (IsShowQText == true && qs[i] != 0.6 && qs[i] != 1.30 && qs[i] != 0.40)
                {
                    // Horizontal guide at 80% of the frame height; labels sit where curves cross
                    // it.
                    ePointFs = Geometry.LineJiaoLines(new PointF(XOYR.X + XOYR.Width, XOYR.Y + 0.8F * XOYR.Height), new PointF(XOYR.X, XOYR.Y + 0.8F * XOYR.Height), eLinePoint);

                    {
                        if (ePointFs.CountPointF > 0)
                        {
                            eLinesJiao = Geometry.LinesByPointf(ePointFs.pointf[1], fontSize + 2, eLinePoint);
                            eLinesJiao.Draw(pDC, qPen);
                            // Label text takes TePen's colour, while the line itself uses qPen.
                            CS_DrawString.DrawStringR(pDC, qs[i].ToString(), new Font("宋体", fontSize), new SolidBrush(TePen.Color), ePointFs.pointf[1], (float)Geometry.Du(eLinesJiao.DownPointF, eLinesJiao.UpPointF));

                        }
                        else eLinePoint.Draw(pDC, qPen);
                    }
                }
                else eLinePoint.Draw(pDC, qPen);
            }

        }

        /// <summary>
        /// 绘画等压线
        /// </summary>
        /// <param name="pDC"></param>
        public void DrawXY(Graphics pDC)
        {
            // Draws the bottom edge and both side edges in TPen, then a frame 2 units outside
            // XOYR.
            pDC.DrawLine(TPen, O.X, O.Y, O.X + width, O.Y);
            pDC.DrawLine(TPen, O.X, O.Y, O.X, O.Y - height);
            pDC.DrawLine(TPen, O.X + width, O.Y, O.X + width, O.Y - height);
            pDC.DrawRectangle(TPen, XOYR.X - 2, XOYR.Y - 2, XOYR.Width + 4, XOYR.Height + 4);


            {
                PointF P1, P2;

                // Skips PY[0] and the last filled entry, covering 1000 down to 30 in the
                // constructor's list. Only levels between YMax and YMin get a line.
                for (int i = 1; i < CountCen - 1; i++)
                {
                    if (PY[i] >= YMax && PY[i] <= YMin)
                    {
                        P1 = new PointF(XMin, PY[i]);
                        P2 = new PointF(XMax, PY[i]);
                        pDC.DrawLine(PPen, O.X, Point_TPtoXY(P1).Y, O.X + width, Point_TPtoXY(P2).Y);

                        // The left label shows CPhysicsChange.PuckerLnP(level, YMax) when
                        // IsPuckerShow is on, otherwise the level itself. The right label always
                        // shows the level.
                        if (IsPuckerShow)
                            CS_DrawString.DrawString(pDC, CPhysicsChange.PuckerLnP(PY[i], YMax).ToString().Trim(), XoY_Font, sbsh, new PointF(O.X, Point_TPtoXY(P1).Y), 5);
                        else
                            CS_DrawString.DrawString(pDC, PY[i].ToString().Trim(), XoY_Font, sbsh, new PointF(O.X, Point_TPtoXY(P1).Y), 5);
                        CS_DrawString.DrawString(pDC, PY[i].ToString().Trim(), XoY_Font, sbsh, new PointF(O.X + width, Point_TPtoXY(P2).Y), 3);
                    }

                }
            }
        }

        /// <summary>
        /// P1 is in chart units, and nothing is drawn when its screen point lies outside XOYR. The
        /// ellipse box is R wide and R high and starts R to the left of and above that point.
        /// </summary>
        public void DrawTPRound(Graphics pDC, Pen Lpen, PointF P1, float R)
        {
            PointF P = Point_TPtoXY(P1);
            if (Geometry.IsInRect(P, XOYR) == true)
            {
                pDC.DrawEllipse(Lpen, P.X - R, P.Y - R, R, R);
            }
        }
        /// <summary>
        /// Converts P1 from chart units and draws the text only when the point falls inside XOYR.
        /// </summary>
        public void DrawText(Graphics pDC, Font LPoint, SolidBrush sbh, string Dst, PointF P1, E_StringArrow EA)
        {
            PointF P = Point_TPtoXY(P1);
            if (Geometry.IsInRect(P, XOYR) == true)
            {
                CS_DrawString.DrawString(pDC, Dst, LPoint, sbh, P, (EA));
            }
        }

        /// <summary>
        /// Draws a segment whole if it lies inside XOYR, only the clipped part if it crosses the
        /// frame, and nothing if it lies fully outside.
        /// </summary>
        public void DrawTPLine(Graphics pDC, Pen Lpen, PointF P1, PointF P2)
        {
            PointF P11 = Point_TPtoXY(P1);
            PointF P22 = Point_TPtoXY(P2);
            if (Geometry.IsLineAllInRect(P11, P22, XOYR) == true)//如果全部在XOYR内则返回
            {
                pDC.DrawLine(Lpen, P11, P22);
                return;
            }
            else if (Geometry.IsLineInRect(P11, P22, XOYR))
            {
                LineD P3 = Geometry.LineJiaoRect(P11, P22, XOYR);
                P3.draw(pDC, Lpen);
            }
        }






        /// <summary>
        /// PointTP overload: T and P are narrowed to float, then the same clipping applies.
        /// </summary>
        public void DrawTPLine(Graphics pDC, Pen Lpen, PointTP P1, PointTP P2)
        {
            PointF P11 = Point_TPtoXY(new PointF((float)P1.T, (float)P1.P));
            PointF P22 = Point_TPtoXY(new PointF((float)P2.T, (float)P2.P));
            if (Geometry.IsLineAllInRect(P11, P22, XOYR) == true)//如果全部在XOYR内则返回
            {
                pDC.DrawLine(Lpen, P11, P22);
                return;
            }
            else if (Geometry.IsLineInRect(P11, P22, XOYR))
            {
                LineD P3 = Geometry.LineJiaoRect(P11, P22, XOYR);
                P3.draw(pDC, Lpen);

            }
        }
        /// <summary>
        /// 画TP图标题
        /// </summary>
        public void DrawCaption(Graphics pDC)
        {


        }

        #region 风向风速标志
        /// <summary>
        /// 画风向指示牌
        /// </summary>
        /// <param name="canvas">绘图区的Graphics</param>
        /// <param name="PP">风杆底部的坐标点</param>
        /// <param name="fSpeed">风速(m/s)</param>
        /// <param name="ang">风向角度</param>
        /// <param name="factor">系数，影响风杆的大小，五个大约就是20mm左右</param>
        /// <param name="color">颜色</param>
        /// <param name="type">风羽朝向</param>
        /// <param name="lWidth">画笔宽度</param>
        public void DrawWind(Graphics canvas, PointF PP, float fSpeed, float ang, float factor, Color color, int type, float lWidth)
        {

            // PP is in chart units. It is converted to screen coordinates here, and all marker
            // geometry is worked out there.
            DrawWindXY(canvas, Point_TPtoXY(PP), fSpeed, ang, factor, color, type, lWidth);


        }


        public void DrawWindXY(Graphics canvas,
                PointF baseXY,   //基点坐标
                float fSpeed,	//风速(m/s)
                float ang,	//风向角度
                float factor,	//系数，影响风杆的大小，五个大约就是20mm左右	
                Color color,	//颜色
                int type,      //风羽朝向
                float lWidth)
        {

            double w_X0; //计算中间变量
            int ss0, ss1, ss2, ss3;
            PointF[] pt = new PointF[3];
            PointF pt0, pt1, pt2;

            Pen crpen = new Pen(color, lWidth);

            // Turns the input angle into a screen rotation. An input of 0 becomes 450, wraps to
            // 90, then π/2 radians; w_X0 = -π/2 then rotates the (14, 0) staff to (0, -14·factor),
            // straight up from the base. An input of 90 wraps to 0, and the staff points right.
            ang = 360 - ang + 90;
            if (ang >= 360) ang -= 360;
            ang *= 0.017453292f;

            // Speed is raised by 1 before it is split, so 12 counts as 13. Any input above -1
            // draws the staff.
            fSpeed += 1;

            ss0 = 0;
            // With ss0 at 0, the speed splits into one outlined flag per 20, one barb per 4 of the
            // rest and one half barb per 2 left over. Input 25 becomes 26: one flag, one barb and
            // one half barb.
            ss1 = ((int)fSpeed - (ss0 * 50)) / 20;
            ss2 = ((int)fSpeed - (ss0 * 50) - (ss1 * 20)) / 4;
            ss3 = ((int)fSpeed - (ss0 * 50) - (ss1 * 20) - (4 * ss2)) / 2;
            w_X0 = -ang;
            // The staff runs 14 units along the rotated x axis before scaling. Markers are placed
            // working back from its tip.
            pt0 = new PointF(14, 0);
            pt1 = new PointF();
            pt2 = new PointF();


            if (fSpeed > 0)
            {
                RotateCoord(pt0, out pt1, baseXY, w_X0, factor);

                canvas.DrawLine(crpen, (int)baseXY.X, (int)baseXY.Y, (int)pt1.X, (int)pt1.Y);
            }

            if (ss0 > 0)
            {//画三角旗
                for (int i = 0; i < ss0; i++)
                {
                    pt0.X -= 3;

                    FindCoord(baseXY, pt0, pt, w_X0, factor, type);

                    DrawWindspeed(canvas, pt, 1, color, lWidth);
                }
            }

            if (ss1 > 0)
            {//画长旗

                for (int i = 0; i < ss1; i++)
                {
                    // Each flag moves 3 units back toward the base before FindCoord builds its
                    // triangle.
                    pt0.X -= 3;
                    FindCoord(baseXY, pt0, pt, w_X0, factor, type);
                    DrawWindspeed(canvas, pt, 0, color, lWidth);
                }
            }
            if (ss2 > 0)
            {
                // A 2-unit gap separates barbs from any flags before them.
                if (ss0 > 0 || ss1 > 0)
                {
                    pt0.X -= 2;
                }

                for (int i = 0; i < ss2; i++)
                {
                    // Each barb runs from pt0 to a point 4 units along and 6 to one side. Type 1
                    // puts it on the negative-y side; any other value puts it on the positive
                    // side.
                    pt1.X = pt0.X + 4;

                    if (type == 1)
                        pt1.Y = pt0.Y - 6;
                    else
                        pt1.Y = pt0.Y + 6;



                    // Rotate the barb's outer point first, because the next call overwrites pt1
                    // with the rotated start. Swapping the two calls would rotate an already
                    // rotated point.
                    RotateCoord(pt1, out pt2, baseXY, w_X0, factor);

                    RotateCoord(pt0, out pt1, baseXY, w_X0, factor);

                    canvas.DrawLine(crpen, pt1.X, pt1.Y, pt2.X, pt2.Y);

                    pt0.X -= 2;
                }
            }
            if (ss3 > 0)
            {
                // The gap is added only when flags were drawn and no barb has already added it.
                if (ss0 > 0 || ss1 > 0)
                {
                    if (ss2 == 0)
                        pt0.X -= 2;
                }
                if (type == 1)
                    pt1.Y = pt0.Y - 3;
                else
                    pt1.Y = pt0.Y + 3;

                // A half barb is half a full one, 2 along and 3 to the side, drawn at the current
                // pt0 without moving it further.
                pt1.X = pt0.X + 2;
                RotateCoord(pt1, out pt2, baseXY, w_X0, factor);

                RotateCoord(pt0, out pt1, baseXY, w_X0, factor);

                canvas.DrawLine(crpen, pt1.X, pt1.Y, pt2.X, pt2.Y);
            }
        }

        /// <summary>
        /// 画风向指示牌中的风速表示
        /// </summary>
        /// <param name="canvas">绘图区的Graphics</param>
        /// <param name="pt">绘图点的坐标，已转换为窗口坐标系对应的坐标点</param>
        /// <param name="style_w">旗样:0空心,1实心</param>
        /// <param name="color">颜色</param>
        private void DrawWindspeed(System.Drawing.Graphics canvas, PointF[] pt, int style_w, Color color, float lWidth)
        {


            // Closes the triangle by repeating its first point. style_w 0 outlines it; any other
            // value fills it.
            PointF[] pts = new PointF[4];
            int i;
            Pen crpen = new Pen(color, lWidth);
            for (i = 0; i < 3; i++)
                pts[i] = pt[i];
            pts[3] = pts[0];
            if (style_w == 0)  //空心
                canvas.DrawPolygon(crpen, pts);
            else
                canvas.FillPolygon(new SolidBrush(color), pts);

        }
        /// <summary>
        /// 计算风向指示牌风速标志各点旋转后的坐标点
        /// </summary>
        /// <param name="pt">当前点</param>
        /// <param name="ptr">绘制挤点</param>
        /// <param name="base0">基点</param>
        /// <param name="ang">角度</param>
        /// <param name="factor">系数</param>
        private void RotateCoord(PointF pt, out PointF ptr, PointF base0, double ang, float factor)
        {
            // Scales by factor, rotates by ang with the standard 2×2 matrix, then adds the base
            // point. Because screen Y grows downward, a positive ang turns clockwise as seen on
            // screen.
            PointF temp;
            temp = new PointF();
            temp.X = pt.X * factor;
            temp.Y = pt.Y * factor;
            ptr = new PointF();
            ptr.X = base0.X + (float)(temp.X * Math.Cos(ang) - temp.Y * Math.Sin(ang));
            ptr.Y = base0.Y + (float)(temp.X * Math.Sin(ang) + temp.Y * Math.Cos(ang));//win有Y向的坐标，换算时方向正好相反，所以减
        }

        /// <summary>
        /// 计算风向指示牌风速标志各点的绘制点
        /// </summary>
        /// <param name="base0">基点</param>
        /// <param name="first">风杆坐标点</param>
        /// <param name="ptxy">结果点</param>
        /// <param name="ang">角度</param>
        /// <param name="factor">系数</param>
        /// <param name="type">朝向</param>
        private void FindCoord(PointF base0, PointF first, PointF[] ptxy, double ang, float factor, int type)
        {

            // Triangle offsets from the staff point are (0, 0), (3, 0) and a tip at (5, ±6.5).
            // Type 0 puts the tip on the positive side; any other value puts it on the negative
            // side.
            int i;

            PointF pt = new PointF();

            PointF[] temp = new PointF[3];
            temp[0].X = 0;
            temp[0].Y = 0;
            temp[1].X = 3;
            temp[1].Y = 0;
            temp[2].X = 5;
            if (type == 0)
                temp[2].Y = 6.5f;
            else
                temp[2].Y = -6.5f;


            for (i = 0; i < 3; i++)
            {
                // Offsets are added before rotating and the factor is applied afterwards. This
                // gives the same points as RotateCoord, since both steps are linear.
                pt.X = temp[i].X + first.X;
                pt.Y = temp[i].Y + first.Y;
                //计算原始坐标				 
                ptxy[i].X = base0.X + (float)((pt.X * Math.Cos(ang) - pt.Y * Math.Sin(ang)) * factor);
                ptxy[i].Y = base0.Y + (float)((pt.X * Math.Sin(ang) + pt.Y * Math.Cos(ang)) * factor);
            }

        }
        #endregion

        /// <summary>
        /// 将坐标系，根据气压转换成T-P坐标值
        /// </summary>
        /// <param name="px">坐标值</param>
        /// <returns>气压和温度</returns>
        public PointF Point_XYtoTP(PointF px)
        {
            // Inverse of Point_TPtoXY. Y comes back as e raised to ln YMin plus the screen offset
            // over ky, and X has the TPdu lean removed before dividing by kx.
            PointF P = new PointF();
            P.Y = (float)Math.Pow(e, (Math.Log((YMin)) + (px.Y - O.Y) / ky));
            if (TPdu == 90)
                P.X = XMin + (px.X - O.X) / kx;
            else
                P.X = XMin + (px.X - (O.Y - px.Y) / (float)Math.Tan(TPdu * Pi / 180) - O.X) / kx;
            // X is truncated toward zero to 3 decimals: 12.34567 becomes 12.345 and -1.23456
            // becomes -1.234.
            P.X = (int)(P.X * 1000) / 1000F;

            return P;
        }
        /// <summary>
        /// 将温度、气压坐标点转换成对应坐标系的坐标
        /// </summary>
        /// <param name="pf">实际的Temp-press坐标</param>
        /// <returns>T-P坐标系坐标</returns>
        public PointF Point_TPtoXY(PointF pf)
        {
            PointF px = new PointF();
            // Log scale measured from the bottom. With ky 200, YMin 1000 and Y 100, px.Y = O.Y +
            // 200 × (ln 100 - ln 1000) ≈ O.Y - 460.5, so smaller Y values sit higher. Math.Log
            // gives negative infinity for 0 and NaN for negatives.
            px.Y = O.Y + ky * (float)(Math.Log(pf.Y) - Math.Log((YMin)));
            px.X = (O.X + kx * (pf.X - XMin));
            // With TPdu 45 the point moves right by its height above O.Y, since tan 45° is 1 to
            // float precision.
            if (TPdu != 90)
                px.X += (O.Y - px.Y) / (float)Math.Tan(TPdu * Pi / 180);
            return px;
        }
        public PointF Point_TPtoXYA(PointTP pf)
        {
            // Same mapping as Point_TPtoXY for a PointTP, with T cast to float before scaling.
            PointF px = new PointF();
            px.Y = O.Y + ky * (float)(Math.Log((pf.P)) - Math.Log((YMin)));
            px.X = O.X + kx * ((float)pf.T - XMin);
            if (TPdu != 90)
                px.X += (O.Y - px.Y) / (float)Math.Tan(TPdu * Pi / 180);
            return px;
        }
        public PointTP Point_XYtoTPA(PointF px)
        {
            // Same inverse as Point_XYtoTP, kept in double; T is truncated to 3 decimals the same
            // way.
            PointTP P = new PointTP();
            P.P = Math.Pow(e, (Math.Log((YMin)) + (px.Y - O.Y) / ky));

            if (TPdu == 90)
                P.T = XMin + (px.X - O.X) / kx;
            else
                P.T = XMin + (px.X - (O.Y - px.Y) / Math.Tan(TPdu * Pi / 180) - O.X) / kx;
            P.T = (int)(P.T * 1000) / 1000.0;
            return P;
        }

        public PointF LnPXYChange(PointF pf, PointF p0, float kx, float ky)
        {
            // The lean here depends on type, not TPdu. The diagonal form subtracts the log offset
            // ky·(ln Y - ln YMin), which equals adding the height above p0.Y: a fixed 45° lean.
            // With p0 = O the result matches Point_TPtoXY at TPdu 45.
            if (type == e_Type.diagonal)
                return new PointF(p0.X + kx * (pf.X - XMin) - ky * (float)(Math.Log((pf.Y)) - Math.Log((YMin))),
                    p0.Y + ky * (float)(Math.Log((pf.Y)) - Math.Log((YMin))));
            else
                return new PointF(p0.X + kx * (pf.X - XMin),
                    p0.Y + ky * (float)(Math.Log((pf.Y)) - Math.Log((YMin))));
        }
        public PointF n_LnPXYChange(PointF pf, PointF p0, float kx, float ky)
        {

            // Inverse: adding pf.Y - p0.Y back undoes the 45° lean before dividing by kx. The kx
            // and ky parameters hide the fields of the same names.
            if (type == e_Type.diagonal)
                return new PointF(XMin + (pf.X - p0.X + pf.Y - p0.Y) / kx,
                    (float)Math.Pow(e, (Math.Log((YMin)) + (pf.Y - p0.Y) / ky)));
            else
                return new PointF(XMin + (pf.X - p0.X) / kx,
                    (float)Math.Pow(e, (Math.Log((YMin)) + (pf.Y - p0.Y) / ky)));
        }
        public PointF LnPXYChange(PointF pf)
        {
            // Same conversion as the overload above, but taking O, kx and ky from the fields.
            if (type == e_Type.diagonal)
                return new PointF(O.X + kx * (pf.X - XMin) - ky * (float)(Math.Log((pf.Y)) - Math.Log((YMin))),
                    O.Y + ky * (float)(Math.Log((pf.Y)) - Math.Log((YMin))));
            else

                return new PointF(O.X + kx * (pf.X - XMin),
                    O.Y + ky * (float)(Math.Log((pf.Y)) - Math.Log((YMin))));
        }

        public PointF n_LnPXYChange(PointF pf)
        {
            // Inverse matching n_LnPXYChange(pf, p0, kx, ky), with O and the field scales.
            if (type == e_Type.diagonal)
                return new PointF(XMin + (pf.X - O.X + pf.Y - O.Y) / kx,
                    (float)Math.Pow(e, (Math.Log((YMin)) + (pf.Y - O.Y) / ky)));
            else
                return new PointF(XMin + (pf.X - O.X) / kx,
                    (float)Math.Pow(e, (Math.Log((YMin)) + (pf.Y - O.Y) / ky)));
        }


        #region 计算交点三个函数
        /// <summary>
        /// 判断是否在图形范围内
        /// </summary>
        /// <param name="P1">点坐标</param>
        /// <param name="RR">矩形区域</param>
        /// <returns>返回布尔型值</returns>
        protected bool IsInRect(PointF P1, RectangleF RR)
        {
            // Treats RR.Y as the bottom edge and RR.Y - RR.Height as the top, unlike XOYR, whose Y
            // is its top edge. Points on an edge count as inside.
            if (P1.X < RR.X || P1.X > (RR.X + RR.Width) || P1.Y > RR.Y || P1.Y < (RR.Y - RR.Height)) return false;
            else return true;
        }
        /// <summary>
        /// 判断直线是否相交
        /// </summary>
        /// <param name="P1">直线1参数</param>
        /// <param name="P2">直线1参数</param>
        /// <param name="Q1">直线2参数</param>
        /// <param name="Q2">直线2参数</param>
        /// <returns>返回交点坐标</returns>
        protected PointF PointLineJiao(PointF P1, PointF P2, PointF Q1, PointF Q2)
        {
            PointF P = new PointF();
            float A, B, u, m;
            // Intersects the two infinite lines in slope-intercept form. Vertical or parallel
            // inputs divide by zero, which in float gives infinity or NaN rather than an
            // exception.
            A = (P2.Y - P1.Y) / (P2.X - P1.X);
            B = (Q2.Y - Q1.Y) / (Q2.X - Q1.X);
            u = P2.Y - P2.X * A;
            m = Q2.Y - Q2.X * B;
            P.X = (m - u) / (A - B);
            P.Y = P.X * A + u;
            return P;
        }
        /// <summary>
        /// 判断点是否在线段MN之中
        /// </summary>
        /// <param name="PP">判断点</param>
        /// <param name="P1">线段端点1</param>
        /// <param name="P2">线段端点2</param>
        /// <returns>返回值</returns>
        protected bool IsPointInLineA(PointF PP, PointF P1, PointF P2)
        {
            // Tests only X, and strictly between the endpoints: a point at an endpoint, or any
            // point on a vertical segment, returns false.
            if (P1.X > P2.X)
            {
                if (PP.X > P2.X && PP.X < P1.X) return true;
                else return false;
            }
            else
            {
                if (PP.X > P1.X && PP.X < P2.X) return true;
                else return false;
            }
        }
        /// <summary>
        /// 判断两条线段是否相交
        /// </summary>
        /// <param name="P1">线段1端点1</param>
        /// <param name="P2">线段1端点2</param>
        /// <param name="Q1">线段2端点1</param>
        /// <param name="Q2">线段2端点2</param>
        /// <returns>是否相交</returns>
        protected bool IsLineJiao(PointF P1, PointF P2, PointF Q1, PointF Q2)
        {
            // Two segments count as crossing only when the intersection of their lines lies
            // strictly inside both X ranges.
            PointF P = PointLineJiao(P1, P2, Q1, Q2);
            if (IsPointInLineA(P, P1, P2) == true && IsPointInLineA(P, Q1, Q2) == true) return true;
            else return false;
        }
        #endregion

        /// <summary>
        /// 画线,实际坐标
        /// </summary>
        /// <param name="pDC">绘图类</param>
        /// <param name="fpen">画笔</param>
        /// <param name="p1">旧坐标</param>
        /// <param name="p2">新坐标</param>
        protected void DrawOLine(Graphics pDC, Pen fpen, PointF p1, PointF p2)
        {
            // Uses LnPXYChange, so the lean follows type rather than TPdu, and nothing is clipped
            // to XOYR.
            p1 = LnPXYChange(p1, O, kx, ky);
            p2 = LnPXYChange(p2, O, kx, ky);

            pDC.DrawLine(fpen, p1, p2);
        }

         

        public void DrawOLine(Graphics pDC, Pen fpen, PointTP pp1, PointTP pp2)
        {
            PointF p1 = new PointF();
            PointF p2 = new PointF();
            // PointTP values are narrowed to float before conversion.
            p1.X = (float)pp1.T;
            p1.Y = (float)pp1.P;
            p2.X = (float)pp2.T;
            p2.Y = (float)pp2.P;
            p1 = LnPXYChange(p1, O, kx, ky);
            p2 = LnPXYChange(p2, O, kx, ky);

            pDC.DrawLine(fpen, p1, p2);
        }

        /// <summary>
        /// 画线,实际坐标
        /// </summary>
        /// <param name="pDC">绘图类</param>
        /// <param name="fpen">画笔</param>
        /// <param name="x1">旧x坐标</param>
        /// <param name="y1">旧y坐标</param>
        /// <param name="x2">新x坐标</param>
        /// <param name="y2">新y坐标</param>
        protected void DrawOLine(Graphics pDC, Pen fpen, float x1, float y1, float x2, float y2)
        {
            PointF p2 = new PointF(x2, y2);
            PointF p1 = new PointF(x1, y1);
            p2 = LnPXYChange(p2, O, kx, ky);
            p1 = LnPXYChange(p1, O, kx, ky);
            pDC.DrawLine(fpen, p1, p2);
        }

    }
}
