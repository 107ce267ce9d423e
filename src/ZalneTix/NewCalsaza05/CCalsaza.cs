/*
 * Draws a sounding onto GDI+ surfaces from static shared state: the level list Cen, the index
 * records in CSD, the RiseNo selection, pens, brushes, and several coordinate systems (XoY for the
 * log-pressure chart, qXoY for profile curves, rXoY for slices, Yuan for the circular wind chart).
 * Each Draw method reads these fields when it is called, hands (value, pressure) pairs to the
 * coordinate-system object for screen conversion, and draws lines, text, markers or filled paths.
 * Callers must assign the coordinate systems, pens and brushes first, because most methods check
 * only XoY or Cen for null, and some check nothing. Values at or above sentinel thresholds such as
 * 9999 or 99999 count as missing and are skipped. When XoY.IsPuckerShow is set, levels above YMax
 * are drawn again in a compressed band through CPhysicsChange.PuckerArcLnP. DrawZT rebuilds ZTCen
 * from RiseNo before DrawZhuangTai indexes into it by position.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using ZalneTix.Calsaza.Basic;
using ZalneTix.CPhysics;
using System.IO;
using ZalneTix.DrawText;
using ZalneTix.CalsazaLogicAnlysis;
using ZalneTix.CGeometry;
using ZalneTix.CalsaZaData.ReadBasic;
using System.Drawing.Drawing2D;

namespace ZalneTix.NewCalsaza05
{
    /// <summary>
    /// 探空绘图类
    /// </summary>
    public static class CCalsaza
    {
        //基本属性区
        //下面是基本操作
        /// <summary>
        /// 清空背景
        /// </summary>
        /// <param name="pDC"></param>
        public static void Clear(Graphics pDC)
        {
            // Fills with plain white whatever the BkColor of any coordinate system is, so callers
            // redraw the chart background afterwards if they want a different colour.
            pDC.Clear(Color.White);
        }

        //下面是成员变量
        /// <summary>
        /// 探空的所有点
        /// </summary>
        public static CCens Cen = new CCens();
        /// <summary>
        /// 探空的状态点组
        /// </summary>
        public static List<CPointTPCens> ZTCen = new List<CPointTPCens>();
        /// <summary>
        /// 探空的状态湿度廓线配置
        /// </summary>
        public static Pen TabQPen = new Pen(Color.FromArgb(200, 0, 255, 0));
        /// <summary>
        /// 探空的状态湿度等廓线配置
        /// </summary>
        public static Pen TabQsPen = new Pen(Color.FromArgb(200, 255, 255, 0));
        /// <summary>
        /// /第四象限画笔
        /// </summary>
        public static Pen CPen;
        /// <summary>
        /// /第二象限画笔
        /// </summary>
        public static Pen ZPen;
        /// <summary>
        /// /第三象限画笔
        /// </summary>
        public static Pen LPen;
        /// <summary>
        /// /第一象限画笔
        /// </summary>
        public static Pen QPen;

        /// <summary>
        /// /主流层索引列表
        /// </summary>
        public static List<int> RiseNo = new List<int>();

        /// <summary>
        /// 探空的一些状态值
        /// </summary>
        public static TWind tWind = new TWind();
        /// <summary>
        /// 有关上升气流的一些状态值
        /// </summary>
        public static PointTdP RisePt = new PointTdP(0, 0, 0);
        /// <summary>
        /// 对数压力图绘图动作
        /// </summary>
        public static d_Draw DrawCalsaza;
        /// <summary>
        /// 圆夹温绘图动作
        /// </summary>
        public static d_Draw DrawYuan;
        /// <summary>
        /// ///状态湿空气图绘图动作
        /// </summary>
        public static d_Draw DrawTab;
        /// <summary>
        /// //探空状态
        /// </summary>
        public static Tstate State = new Tstate();
        /// <summary>
        /// 单站晴空湍流数值
        /// </summary>
        public static CSingleStationData CSD = new CSingleStationData();
        /// <summary>
        /// /潜势不稳定能量面积
        /// </summary>
        public static SolidBrush Qsb;
        /// <summary>
        /// 对流不稳定能量面积
        /// </summary>
        public static SolidBrush Csb;
        /// <summary>
        /// //下沉不稳定能量面积
        /// </summary>
        public static SolidBrush Dsb;
        /// <summary>
        /// /对数压力坐标系
        /// </summary>
        public static CXoY XoY;
        /// <summary>
        /// 状态湿空气坐标系
        /// </summary>
        public static CXoY qXoY;
        /// <summary>
        /// /逐时切片坐标系
        /// </summary>
        public static CXoY rXoY;
        /// <summary>
        /// /圆夹温坐标系
        /// </summary>
        public static CYuan Yuan;
        /// <summary>
        /// /记录是否初始化了rXoY
        /// </summary>
        public static bool IsInitrXoY = false;
        /// <summary>
        /// /记录是否初始化了qXoY
        /// </summary>
        public static bool IsInitqXoY = false;

        /// <summary>
        /// Backing store for Station_No. Both caption methods read this field directly and
        /// concatenate it into the station line, so a null value prints as empty station text.
        /// </summary>
        private static string sStation_No;
        /// <summary>
        /// /探测台站号
        /// </summary>
        public static string Station_No
        {
            get { return sStation_No; }
            set { sStation_No = value; }
        }

        /// <summary>
        /// 风标绘制尺寸
        /// </summary>
        public static double SizeJi = 1.5;
        /// <summary>
        /// /窗口显示工具标题
        /// </summary>
        public static string QCaption;

        //便于标注图题(对数压力)
        /// <summary>
        /// 对数图便于标注图题
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawCaption(Graphics pDC)
        {
            // Returns silently until both shared objects exist, so calling this before the charts
            // are set up is harmless.
            if (XoY == null)
            {
                return;
            }
            if (Cen == null)
            {
                return;
            }

            // Font sizes scale with the chart: 3% and 2.5% of the plot width, then capped by
            // height and floored at 8. Example: width 800 and height 600 give 24 and 20, which the
            // height caps reduce to 12 and 10.8, both above the floor.
            float dblBigTSize = (float)(XoY.XOYR.Width * 0.03);
            float dblSmallTSize = (float)(XoY.XOYR.Width * 0.025);

            // The height caps keep a wide but short chart from getting oversized caption text.
            if (dblBigTSize > XoY.XOYR.Height * 0.02)
            {
                dblBigTSize = (float)(XoY.XOYR.Height * 0.02);
            }
            if (dblSmallTSize > XoY.XOYR.Height * 0.018)
            {
                dblSmallTSize = (float)(XoY.XOYR.Height * 0.018);
            }
            // The floor of 8 points is applied after the caps, so on very small charts the text
            // can be larger than the height-derived cap.
            if (dblBigTSize < 8)
                dblBigTSize = 8;
            if (dblSmallTSize < 8)
                dblSmallTSize = 8;

            // The box is sized from the fonts: 12 big characters wide, and tall enough for two big
            // and four small lines. With sizes 12 and 10.8 this gives 144 by 67.2.
            XoY.TextRect.Width = dblBigTSize * 12;
            XoY.TextRect.Height = dblBigTSize * 2 + dblSmallTSize * 4;

            // Anchors the box to the top-right corner of XOYR and stores it in XoY.TextRect, so
            // any later code that reads TextRect sees this box.
            XoY.TextRect.X = XoY.XOYR.X + XoY.XOYR.Width - XoY.TextRect.Width;
            XoY.TextRect.Y = XoY.XOYR.Y;

            // The background fill hides chart lines under the caption. Only the left and bottom
            // edges are drawn because the top and right edges lie on the plot border.
            pDC.FillRectangle(new SolidBrush(XoY.BkColor), XoY.TextRect);
            pDC.DrawLine(XoY.TPen, XoY.TextRect.X, XoY.TextRect.Y + 1, XoY.TextRect.X, XoY.TextRect.Y + XoY.TextRect.Height);
            pDC.DrawLine(XoY.TPen, XoY.TextRect.X + 1, XoY.TextRect.Y + XoY.TextRect.Height, XoY.TextRect.X + XoY.TextRect.Width - 1, XoY.TextRect.Y + XoY.TextRect.Height);
            // Mid_Up anchors each string at its top centre. The title sits 8% down the box, and
            // the station line sits one big plus one small font height lower.
            CS_DrawString.DrawString(pDC, "温度对数压力图", new Font("黑体", dblBigTSize), new SolidBrush(XoY.TPen.Color), new PointF((float)(XoY.TextRect.X + XoY.TextRect.Width * 0.5), (float)(XoY.TextRect.Y + XoY.TextRect.Height * 0.08)), E_StringArrow.Mid_Up);
            CS_DrawString.DrawString(pDC, "测站：" + sStation_No + "(探空)", new Font("宋体", dblSmallTSize), new SolidBrush(XoY.TPen.Color), new PointF((float)(XoY.TextRect.X + XoY.TextRect.Width * 0.5), (float)(XoY.TextRect.Y + XoY.TextRect.Height * 0.08 + dblBigTSize + dblSmallTSize)), E_StringArrow.Mid_Up);

            // The date line appears only when the analysed file exists on disk. Its time comes
            // from CAnalyseFile.DT, formatted as two-digit year, month, day and hour with Chinese
            // unit characters.
            if (File.Exists(ZalneTix.CalsaZaData.ReadBasic.CAnalyseFile.FileName))
            {
                CS_DrawString.DrawString(pDC, ZalneTix.CalsaZaData.ReadBasic.CAnalyseFile.DT.ToString("yy年MM月dd日HH时"), new Font("宋体", dblSmallTSize), new SolidBrush(XoY.TPen.Color), new PointF((float)(XoY.TextRect.X + XoY.TextRect.Width * 0.5), (float)(XoY.TextRect.Y + XoY.TextRect.Height * 0.12 + dblBigTSize + dblSmallTSize * 2)), E_StringArrow.Mid_Up);
            }
        }

        /// <summary>
        /// 状态湿度便于标注图题
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawQCaption(Graphics pDC)
        {
            if (XoY == null)
            {
                return;
            }
            if (Cen == null)
            {
                return;
            }

            // The profile caption uses smaller ratios, 2.5% and 2% of width. For example, width
            // 600 gives 15 and 12 before the height caps.
            float dblBigTSize = (float)(qXoY.XOYR.Width * 0.025);
            float dblSmallTSize = (float)(qXoY.XOYR.Width * 0.02);
            dblBigTSize = qXoY.XOYR.Width * 0.025f;
            dblSmallTSize = qXoY.XOYR.Width * 0.020f;

            // Height caps are 2% and 1.8%, so height 500 cuts the sizes above to 10 and 9.
            if (dblBigTSize > qXoY.XOYR.Height * 0.02)
            {
                dblBigTSize = (float)(qXoY.XOYR.Height * 0.02);
            }
            if (dblSmallTSize > qXoY.XOYR.Height * 0.018)
            {
                dblSmallTSize = (float)(qXoY.XOYR.Height * 0.018);
            }
            // The floor here is 2 rather than 8, which lets the profile caption shrink further on
            // small charts.
            if (dblBigTSize < 2)
                dblBigTSize = 2;
            if (dblSmallTSize < 2)
                dblSmallTSize = 2;

            // Same box layout as DrawCaption but on qXoY. With sizes 10 and 9 the box is 120 by
            // 56, at the top-right of qXoY.XOYR.
            qXoY.TextRect.Width = dblBigTSize * 12;
            qXoY.TextRect.Height = dblBigTSize * 2 + dblSmallTSize * 4;
            qXoY.TextRect.X = qXoY.XOYR.X + qXoY.XOYR.Width - qXoY.TextRect.Width;
            qXoY.TextRect.Y = qXoY.XOYR.Y;

            pDC.FillRectangle(new SolidBrush(qXoY.BkColor), qXoY.TextRect);
            pDC.DrawLine(qXoY.TPen, qXoY.TextRect.X, qXoY.TextRect.Y + 1, qXoY.TextRect.X, qXoY.TextRect.Y + qXoY.TextRect.Height);
            pDC.DrawLine(qXoY.TPen, qXoY.TextRect.X + 1, qXoY.TextRect.Y + qXoY.TextRect.Height, qXoY.TextRect.X + qXoY.TextRect.Width - 1, qXoY.TextRect.Y + qXoY.TextRect.Height);
            // The title text is whatever QCaption holds when this runs. Text is drawn in a fixed
            // near-black brush instead of the axis pen colour.
            CS_DrawString.DrawString(pDC, QCaption, new Font("仿宋_GB2312", dblBigTSize, FontStyle.Bold), new SolidBrush(Color.FromArgb(10, 10, 10)), new PointF((float)(qXoY.TextRect.X + qXoY.TextRect.Width * 0.5), (float)(qXoY.TextRect.Y + qXoY.TextRect.Height * 0.08)), E_StringArrow.Mid_Up);
            CS_DrawString.DrawString(pDC, "测站：" + sStation_No + "(探空)", new Font("仿宋_GB2312", dblSmallTSize), new SolidBrush(Color.FromArgb(10, 10, 10)), new PointF((float)(qXoY.TextRect.X + qXoY.TextRect.Width * 0.5), (float)(qXoY.TextRect.Y + qXoY.TextRect.Height * 0.08 + dblBigTSize + dblSmallTSize)), E_StringArrow.Mid_Up);

            // The date line follows the same file-existence rule and format as the log-pressure
            // caption.
            if (File.Exists(ZalneTix.CalsaZaData.ReadBasic.CAnalyseFile.FileName))
            {
                CS_DrawString.DrawString(pDC, ZalneTix.CalsaZaData.ReadBasic.CAnalyseFile.DT.ToString("yy年MM月dd日HH时"), new Font("仿宋_GB2312", dblSmallTSize), new SolidBrush(Color.FromArgb(10, 10, 10)), new PointF((float)(qXoY.TextRect.X + qXoY.TextRect.Width * 0.5), (float)(qXoY.TextRect.Y + qXoY.TextRect.Height * 0.12 + dblBigTSize + dblSmallTSize * 2)), E_StringArrow.Mid_Up);
            }
        }


        /// <summary>
        /// 绘制露点温度
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawTd(Graphics pDC)
        {
            // Draws the dewpoint curve on the log-pressure chart with LPen, which is null until a
            // caller assigns it.
            if (XoY == null)
            {
                return;
            }
            if (Cen == null)
            {
                return;
            }

            // Walks adjacent level pairs from the bottom and stops at the first level whose
            // pressure is below YMax, so the main loop covers only the plotted range.
            for (int i = 0; i < Cen.Count - 1; i++)
            {
                if (Cen[i].P < XoY.YMax)
                {
                    break;
                }
                // A pair is drawn only when both levels have dewpoint and pressure. A missing
                // level leaves a gap instead of a line that bridges it.
                if (Cen[i].IsPTd && Cen[i + 1].IsPTd)
                {
                    XoY.DrawTPLine(pDC, LPen, new PointF((float)Cen[i].Td, (float)Cen[i].P), new PointF((float)Cen[i + 1].Td, (float)Cen[i + 1].P));
                }
            }

            // Compressed upper band: it starts at the index PKCen returns for YMax, and each
            // pressure is remapped relative to YMax by PuckerArcLnP.
            if (XoY.IsPuckerShow)
            {
                for (int i = Cen.PKCen(XoY.YMax).No; i < Cen.Count - 1; i++)
                {
                    // A negative starting index ends the method at once, so the compressed section
                    // is left out.
                    if (i < 0)
                    {
                        return;
                    }
                    if (Cen[i].IsPTd && Cen[i + 1].IsPTd)
                    {
                        XoY.DrawTPLine(pDC, LPen, new PointF((float)Cen[i].Td, (float)CPhysicsChange.PuckerArcLnP(Cen[i].P, XoY.YMax)), new PointF((float)Cen[i + 1].Td, (float)CPhysicsChange.PuckerArcLnP(Cen[i + 1].P, XoY.YMax)));
                    }
                }
            }
        }


        /// <summary>
        ///内部绘制有能指数区所用函数
        /// </summary>
        /// <param name="pDC"></param>
        /// <param name="Tsb"></param>
        /// <param name="Area"></param>
        private static void DrawAera(Graphics pDC, SolidBrush Tsb, CNengArea Area)
        {
            // Fills the region between two curves of an energy area. The path runs forward through
            // the in-plot ZTLines points, then backward through the in-plot CJLines points, and
            // FillPath closes it. AddLine with equal endpoints adds a single vertex, so the path
            // becomes a polygon through those points. Points outside XOYR are dropped, which clips
            // the region to the plot.
            GraphicsPath Path = new GraphicsPath();

            // LastZTPoint keeps the last state point that fell inside the plot, for the corner
            // tests in the backward pass.
            PointF TheCJPoint = new PointF();//对流PF
            PointF TheZTPoint = new PointF(); //状态PF
            PointF LastZTPoint = new PointF();

            bool IsBoarderFirst = true;

            int i;
            Path = new GraphicsPath();
            // Index 0 of both lists is never used. The loop leaves i equal to SumCen, so CJLines
            // must hold at least SumCen + 1 entries for the step below.
            for (i = 1; i < Area.SumCen; i++)
            {
                TheZTPoint = XoY.Point_TPtoXYA(Area.ZTLines[i].ToPointTP());
                if (Geometry.IsInRect(TheZTPoint, XoY.XOYR))
                {
                    Path.AddLine(TheZTPoint, TheZTPoint);
                    LastZTPoint = TheZTPoint;
                }
            }
            // Joins the end of the state curve to CJLines[SumCen] when both points are in the
            // plot. TheZTPoint here is the last point computed, whether or not it was in the plot.
            TheCJPoint = XoY.Point_TPtoXYA(Area.CJLines[i].ToPointTP());
            if (Geometry.IsInRect(TheZTPoint, XoY.XOYR) && Geometry.IsInRect(TheCJPoint, XoY.XOYR))
            {
                Path.AddLine(TheZTPoint, TheCJPoint);
            }

            //====================
            IsBoarderFirst = true;
            // Backward pass from SumCen down to 1, so the fill outline returns along the second
            // curve.
            for (int j = i; j >= 1; j--)
            {
                TheCJPoint = XoY.Point_TPtoXYA(Area.CJLines[j].ToPointTP());
                if (Geometry.IsInRect(TheCJPoint, XoY.XOYR))
                {
                    // Only before the first in-plot CJ point: if that point is on the left edge
                    // while the last state point is on the top edge, the top-left corner is
                    // inserted. The top-right corner is inserted for the top/right case. The fill
                    // then follows the border instead of cutting diagonally. Example: O.Y 550 and
                    // height 500 put the top at y 50, and y 50.8 passes the 1.5-pixel test.
                    if (IsBoarderFirst)
                    {
                        if (Math.Abs(TheCJPoint.X - XoY.O.X) <= 1.5 && Math.Abs(LastZTPoint.Y - XoY.O.Y + XoY.height) <= 1.5)
                        {
                            Path.AddLine(XoY.O.X, XoY.O.Y - XoY.height, XoY.O.X, XoY.O.Y - XoY.height);
                        }
                        if (Math.Abs(TheCJPoint.Y - XoY.O.Y + XoY.height) <= 1.5 && Math.Abs(LastZTPoint.X - XoY.O.X - XoY.width) <= 1.5)
                        {
                            Path.AddLine(XoY.O.X + XoY.width, XoY.O.Y - XoY.height, XoY.O.X + XoY.width, XoY.O.Y - XoY.height);
                        }
                    }

                    IsBoarderFirst = false;

                    Path.AddLine(TheCJPoint, TheCJPoint);
                }
            }
            // FillPath uses the path's default alternate fill mode. The path is disposed right
            // after filling.
            pDC.FillPath(Tsb, Path);
            Path.Dispose();
        }

        /// <summary>
        ///内部绘制有能指数区所用函数
        /// </summary>
        /// <param name="pDC"></param>
        /// <param name="Tsb"></param>
        /// <param name="Area"></param>
        private static void DrawAera(Graphics pDC, HatchBrush Tsb, CNengArea Area)
        {
            // Same path construction as the SolidBrush overload. Only the brush type differs.
            GraphicsPath Path = new GraphicsPath();

            PointF TheCJPoint = new PointF();//对流PF
            PointF TheZTPoint = new PointF(); //状态PF
            PointF LastZTPoint = new PointF();

            bool IsBoarderFirst = true;

            int i;
            Path = new GraphicsPath();
            for (i = 1; i < Area.SumCen; i++)
            {
                TheZTPoint = XoY.Point_TPtoXYA(Area.ZTLines[i].ToPointTP());
                if (Geometry.IsInRect(TheZTPoint, XoY.XOYR))
                {
                    Path.AddLine(TheZTPoint, TheZTPoint);
                    LastZTPoint = TheZTPoint;
                }
            }
            TheCJPoint = XoY.Point_TPtoXYA(Area.CJLines[i].ToPointTP());
            if (Geometry.IsInRect(TheZTPoint, XoY.XOYR) && Geometry.IsInRect(TheCJPoint, XoY.XOYR))
            {
                Path.AddLine(TheZTPoint, TheCJPoint);
            }

            //====================
            IsBoarderFirst = true;
            for (int j = i; j >= 1; j--)
            {
                TheCJPoint = XoY.Point_TPtoXYA(Area.CJLines[j].ToPointTP());
                if (Geometry.IsInRect(TheCJPoint, XoY.XOYR))
                {
                    if (IsBoarderFirst)
                    {
                        if (Math.Abs(TheCJPoint.X - XoY.O.X) <= 1.5 && Math.Abs(LastZTPoint.Y - XoY.O.Y + XoY.height) <= 1.5)
                        {
                            Path.AddLine(XoY.O.X, XoY.O.Y - XoY.height, XoY.O.X, XoY.O.Y - XoY.height);
                        }
                        if (Math.Abs(TheCJPoint.Y - XoY.O.Y + XoY.height) <= 1.5 && Math.Abs(LastZTPoint.X - XoY.O.X - XoY.width) <= 1.5)
                        {
                            Path.AddLine(XoY.O.X + XoY.width, XoY.O.Y - XoY.height, XoY.O.X + XoY.width, XoY.O.Y - XoY.height);
                        }
                    }

                    IsBoarderFirst = false;

                    Path.AddLine(TheCJPoint, TheCJPoint);
                }
            }
            pDC.FillPath(Tsb, Path);
            Path.Dispose();
        }
        /// <summary>
        /// /绘制各种不稳定能量指数
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawQe(Graphics pDC, int Z_No, HatchBrush hsh)
        {
            // Z_No indexes CSD.PhysiceIndex directly, not through RiseNo. The energy areas are
            // numbered from 1 to SumNengArea inclusive.
            CPhysicsIndex aPYIndex = CSD.PhysiceIndex[Z_No];

            for (int i = 1; i <= aPYIndex.SumNengArea; i++)
            {
                DrawAera(pDC, hsh, aPYIndex.NengArea[i]);
            }

            CNengArea tempArea = new CNengArea();

            // Reassigns only the local parameter, so the caller's brush is unchanged. The CIN and
            // top areas get a blue brush with the same hatch style: foreground alpha 200,
            // background alpha 20.
            hsh = new HatchBrush(hsh.HatchStyle, Color.FromArgb(200, 0, 0, 255), Color.FromArgb(20, 0, 0, 255));
            // CIN and top areas are drawn only when at least one energy area exists.
            if (aPYIndex.SumNengArea > 0)
            {
                DrawAera(pDC, hsh, aPYIndex.CinArea);
                DrawAera(pDC, hsh, aPYIndex.DingArea);
                tempArea = new CNengArea();
                tempArea = aPYIndex.DingArea;
                // Draws a 1-pixel blue line from the last CJLines point to the last ZTLines point
                // of DingArea, so both lists must be non-empty.
                XoY.DrawTPLine(pDC, new Pen(Color.Blue, 1), tempArea.CJLines[tempArea.CJLines.Count - 1].ToPointTP(), tempArea.ZTLines[tempArea.ZTLines.Count - 1].ToPointTP());
            }
        }

        /// <summary>
        /// /绘制各种不稳定能量指数
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawQe(Graphics pDC, int Z_No, SolidBrush hsh)
        {
            // This overload fills the energy, CIN and top areas all with the one brush passed in.
            CPhysicsIndex aPYIndex = CSD.PhysiceIndex[Z_No];

            for (int i = 1; i <= aPYIndex.SumNengArea; i++)
            {
                DrawAera(pDC, hsh, aPYIndex.NengArea[i]);
            }

            CNengArea tempArea = new CNengArea();
            if (aPYIndex.SumNengArea > 0)
            {
                DrawAera(pDC, hsh, aPYIndex.CinArea);
                DrawAera(pDC, hsh, aPYIndex.DingArea);
                tempArea = new CNengArea();
                tempArea = aPYIndex.DingArea;
                XoY.DrawTPLine(pDC, new Pen(Color.Blue, 1), tempArea.CJLines[tempArea.CJLines.Count - 1].ToPointTP(), tempArea.ZTLines[tempArea.ZTLines.Count - 1].ToPointTP());
            }
        }

        /// <summary>
        /// /绘制各种不稳定能量指数
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawQe(Graphics pDC, int Z_No)
        {
            // Default overload: Qsb fills the energy areas, Csb fills CinArea and Dsb fills
            // DingArea. These brushes are null until assigned, so callers set them before using
            // this overload.
            CPhysicsIndex aPYIndex = CSD.PhysiceIndex[Z_No];

            for (int i = 1; i <= aPYIndex.SumNengArea; i++)
            {
                DrawAera(pDC, Qsb, aPYIndex.NengArea[i]);
            }

            CNengArea tempArea = new CNengArea();
            if (aPYIndex.SumNengArea > 0)
            {
                DrawAera(pDC, Csb, aPYIndex.CinArea);
                DrawAera(pDC, Dsb, aPYIndex.DingArea);
                tempArea = new CNengArea();
                tempArea = aPYIndex.DingArea;
                XoY.DrawTPLine(pDC, new Pen(Color.Blue, 1), tempArea.CJLines[tempArea.CJLines.Count - 1].ToPointTP(), tempArea.ZTLines[tempArea.ZTLines.Count - 1].ToPointTP());
            }
        }


        /// <summary>
        /// 鱼尾图 绘风
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawCengJieWind(Graphics pDC)
        {
            // Draws wind barbs for each level that has temperature, pressure, speed and direction.
            if (XoY == null)
            {
                return;
            }
            if (Cen == null)
            {
                return;
            }

            PointF P;
            P = new PointF();

            // The barb column sits to the right of the plot. For example, X 40 and width 700 put
            // it at 820, which is 80 beyond the right edge at 740.
            P.X = 3 * XoY.XOYR.X + XoY.XOYR.Width;
            // Starts at index 1, so level 0 never gets a barb, and stops at the first level above
            // the plotted top.
            for (int i = 1; i <= Cen.Count - 1; i++)
            {
                if (Cen[i].P < XoY.YMax)
                {
                    break;
                }

                // T and P must be below 99999, and speed and direction below 9999.
                if (Cen[i].T < 99999 && Cen[i].P < 99999 && Cen[i].Fv < 9999 && Cen[i].Fd < 9999)
                {
                    // When ShowType is "Qian", the barb sits on the temperature curve at (T, P).
                    // Otherwise it goes in the column at P.X.
                    if (tWind.ShowType == "Qian")
                        XoY.DrawWind(pDC, new PointF((float)Cen[i].T, (float)Cen[i].P), (float)Cen[i].Fv, (float)Cen[i].Fd, (float)(SizeJi), Color.Blue, 0, (float)SizeJi);
                    else
                    {
                        // Only the screen Y of pressure P is kept. XMax + 20 just supplies an X
                        // for the conversion.
                        P.Y = XoY.Point_TPtoXY(new PointF(XoY.XMax + 20, (float)Cen[i].P)).Y;
                        XoY.DrawWindXY(pDC, P, (float)Cen[i].Fv, (float)Cen[i].Fd, (float)(SizeJi), Color.Blue, 0, (float)SizeJi);
                    }
                }
            }
            // The gray column line is drawn for the full plot height in every mode, including
            // "Qian", where no barb uses the column.
            pDC.DrawLine(new Pen(Color.Gray), P.X, XoY.XOYR.Top, P.X, XoY.XOYR.Height + XoY.XOYR.Top);
        }
        /// <summary>
        /// 鱼尾图 绘字符
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawCengJieString(Graphics pDC)
        {
            // Labels each level that has T and P with its temperature value, in bold blue.
            if (XoY == null)
            {
                return;
            }
            if (Cen == null)
            {
                return;
            }
            // Starts at index 1 and has no YMax stop, so every level from index 1 up is labelled
            // in main-chart coordinates.
            for (int i = 1; i < Cen.Count; i++)
            {
                if (Cen[i].IsPT)
                {
                    // T.ToString() prints the double with all its digits. A new Font and brush are
                    // created for each label.
                    XoY.DrawText(pDC, new Font(XoY.XoY_Font, FontStyle.Bold), new SolidBrush(Color.Blue), Cen[i].T.ToString(), new PointF((float)Cen[i].T, (float)Cen[i].P), E_StringArrow.Left_Down);
                }
            }
            if (XoY.IsPuckerShow)
            {
                // The compressed section stops at the first level at or below 50 in pressure, and
                // is left out when no level lies exactly at YMax (PKCen gives index -1).
                for (int i = Cen.PKCen(XoY.YMax).No; i <= Cen.Count - 1; i++)
                {
                    if (i < 0 || Cen[i].P <= 50)
                    {
                        return;
                    }
                    if (Cen[i].IsPT)
                    {
                        // Same label, placed at the compressed pressure position.
                        XoY.DrawText(pDC, new Font(XoY.XoY_Font, FontStyle.Bold), new SolidBrush(Color.Blue), Cen[i].T.ToString(), new PointF((float)Cen[i].T, (float)CPhysicsChange.PuckerArcLnP(Cen[i].P, XoY.YMax)), E_StringArrow.Left_Down);
                    }
                }
            }
        }
        /// <summary>
        /// 鱼尾图 绘图
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawCengJiePoint(Graphics pDC)
        {
            if (XoY == null)
            {
                return;
            }
            if (Cen == null)
            {
                return;
            }
            // Markers use a 4-pixel blue pen with size argument 3 in DrawTPRound.
            Pen BluePen = new Pen(Color.Blue, 4);
            // The main pass runs from index 1 through the PKCen index inclusive, so a result of -1
            // draws no markers here. The level at that index is marked in both passes.
            for (int i = 1; i <= Cen.PKCen(XoY.YMax).No; i++)
            {

                if (Cen[i].IsPT)
                {
                    XoY.DrawTPRound(pDC, BluePen, new PointF((float)Cen[i].T, (float)Cen[i].P), 3);
                }
            }
            if (XoY.IsPuckerShow)
            {
                // The compressed pass starts at the same index and returns at once when it is
                // negative.
                for (int i = Cen.PKCen(XoY.YMax).No; i <= Cen.Count - 1; i++)
                {
                    if (i < 0)
                    {
                        return;
                    }
                    if (Cen[i].IsPT)
                    {
                        XoY.DrawTPRound(pDC, BluePen, new PointF((float)Cen[i].T, (float)CPhysicsChange.PuckerArcLnP(Cen[i].P, XoY.YMax)), 3);
                    }
                }
            }
        }

        /// <summary>
        /// 绘制鱼尾图
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawCengJie(Graphics pDC)
        {
            // Only XoY is checked, so Cen must already be set. CPen is null until a caller assigns
            // it.
            if (XoY == null)
            {
                return;
            }

            // The temperature segment is drawn when both ends have T and P.
            for (int j = 0; j < Cen.Count - 1; j++)
            {
                // Stops at the first level above the plotted top, like the other main-section
                // loops.
                if (Cen[j].P < XoY.YMax)
                {
                    break;
                }

                if (Cen[j].IsPT && Cen[j + 1].IsPT)
                {
                    XoY.DrawTPLine(pDC, CPen, new PointF((float)Cen[j].T, (float)Cen[j].P), new PointF((float)Cen[j + 1].T, (float)Cen[j + 1].P));
                }
            }


            if (XoY.IsPuckerShow)
            {
                // j stops at Count - 2 so that j + 1 is always valid. The band ends before the
                // first segment whose upper end is at or below 50 in pressure.
                for (int j = Cen.PKCen(XoY.YMax).No; j <= Cen.Count - 2; j++)
                {
                    if (j < 0 || Cen[j + 1].P <= 50)
                    {
                        break;
                    }
                    if (Cen[j].IsPT && Cen[j + 1].IsPT)
                    {
                        XoY.DrawTPLine(pDC, CPen, new PointF((float)Cen[j].T, (float)CPhysicsChange.PuckerArcLnP(Cen[j].P, XoY.YMax)), new PointF((float)Cen[j + 1].T, (float)CPhysicsChange.PuckerArcLnP(Cen[j + 1].P, XoY.YMax)));
                    }
                }
            }
            // The zero-degree line is drawn last so it lies over the temperature curve. DrawTZ has
            // no null checks of its own and relies on the XoY check above.
            DrawTZ(pDC);
        }

        /// <summary>
        /// 绘制影响状态퐿形层形成能指数区
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawZT(Graphics pDC)
        {
            // Rebuilds ZTCen on every call, one entry per RiseNo entry (null where its index
            // record has no state curve), and i ends as the count of entries minus one.
            ZTCen.Clear();
            int i = -1;
            // If CSD is null, ZTCen has already been cleared, so the list is left empty.
            if (CSD == null)
            {
                return;
            }
            for (int j = 0; j < RiseNo.Count; j++)
            {
                // Position j in ZTCen matches position j in RiseNo. DrawZhuangTai relies on this,
                // taking a position and reading RiseNo[Z_No] for the record number.
                ZTCen.Add(CSD.PhysiceIndex[RiseNo[j]].ZTCen);
                i++;
            }

            // Entries with a null state curve are skipped, so only records that have one are
            // drawn.
            for (int j = 0; j <= i; j++)
                if (ZTCen[j] != null)
                    DrawZhuangTai(pDC, j);
        }
        /// <summary>
        /// /绘制影响状态퐿形层形成能指数区
        /// </summary>
        /// <param name="pDC"></param>
        /// <param name="Z_No"></param>
        public static void DrawZhuangTai(Graphics pDC, int Z_No)
        {
            // Z_No is a position in RiseNo and ZTCen, not a record number. Nothing is drawn until
            // ZPen is assigned.
            if (ZPen == null)
            {
                return;
            }

            // Defaults: ZPen with a backward-diagonal hatch in ZPen's colour, used for record 0
            // and for values outside 0–7.
            Pen pen = ZPen;
            HatchBrush hsb = new HatchBrush(HatchStyle.BackwardDiagonal, ZPen.Color);

            SolidBrush ssb = new SolidBrush(Color.FromArgb(20, 20, 80, 35));
            // This changes the width of the shared ZPen object itself, so every other user of ZPen
            // also sees width 2.
            ZPen.Width = 2;
            // Each record number from 0 to 7 gets its own pen colour and hatch style. For example,
            // 2 gives a blue-grey pen with a horizontal hatch on an alpha-50 background of the
            // same colour.
            switch (RiseNo[Z_No])
            {
                case 0://有对流
                    pen = ZPen;
                    break;
                case 1://无对流
                    pen = new Pen(Color.FromArgb(45, 30, 90), 2);
                    hsb = new HatchBrush(HatchStyle.ForwardDiagonal, pen.Color, Color.FromArgb(50, 45, 30, 90));
                    break;
                case 2://伪对流
                    pen = new Pen(Color.FromArgb(40, 70, 135), 2);
                    hsb = new HatchBrush(HatchStyle.Horizontal, pen.Color, Color.FromArgb(50, 40, 70, 135));
                    break;
                case 3://TD=气
                    pen = new Pen(Color.FromArgb(90, 30, 35), 2);
                    hsb = new HatchBrush(HatchStyle.DashedUpwardDiagonal, pen.Color, Color.FromArgb(50, 90, 30, 35));
                    break;
                case 4://曲0
                    pen = new Pen(Color.FromArgb(0, 90, 90), 2);
                    hsb = new HatchBrush(HatchStyle.DashedDownwardDiagonal, pen.Color, Color.FromArgb(50, 0, 90, 90));
                    break;

                case 5://Tv>Tp
                    pen = new Pen(Color.FromArgb(20, 80, 35), 2);
                    hsb = new HatchBrush(HatchStyle.DiagonalBrick, pen.Color, Color.FromArgb(50, 20, 80, 35));
                    break;
                case 6://积云型
                    pen = new Pen(Color.FromArgb(20, 80, 35), 2);
                    hsb = new HatchBrush(HatchStyle.Wave, pen.Color, Color.FromArgb(50, 20, 80, 35));
                    break;
                case 7://高反区
                    // Record 7's pen colour is itself semi-transparent (alpha 90), and its grid
                    // hatch background is fainter (alpha 30).
                    pen = new Pen(Color.FromArgb(90, 20, 20, 20), 2);
                    hsb = new HatchBrush(HatchStyle.SmallGrid, pen.Color, Color.FromArgb(30, 20, 20, 20));
                    break;
                default:
                    pen = ZPen;
                    break;
            }
            // A segment is drawn when its start point has T and P below 99999. Segments run to
            // Count - 1, so the list needs at least two points for anything to appear.
            for (int i = 0; i < ZTCen[Z_No].Count - 1; i++)
            {
                if (ZTCen[Z_No][i].T < 99999 && ZTCen[Z_No][i].P < 99999)
                    XoY.DrawTPLine(pDC, pen, new PointF((float)ZTCen[Z_No][i].T, (float)ZTCen[Z_No][i].P), new PointF((float)ZTCen[Z_No][i + 1].T, (float)ZTCen[Z_No][i + 1].P));
            }


            // The energy areas come from the record named by RiseNo[Z_No], the same one whose
            // ZTCen was drawn.
            CPhysicsIndex aPYIndex = CSD.PhysiceIndex[RiseNo[Z_No]];

            // Record 0 is filled with the shared Qsb. Every other record uses the hatch chosen in
            // the switch, so overlapping records stay distinguishable.
            if (RiseNo[Z_No] == 0)
            {
                for (int i = 1; i <= aPYIndex.SumNengArea; i++)
                {
                    DrawAera(pDC, Qsb, aPYIndex.NengArea[i]);
                }
            }
            else
            {
                for (int i = 1; i <= aPYIndex.SumNengArea; i++)
                {
                    DrawAera(pDC, hsb, aPYIndex.NengArea[i]);
                }
            }
            //====================绘制CAPE区===================
            CNengArea tempArea = new CNengArea();
            // For record 0, CIN and top areas use Csb and Dsb, and a blue line joins the
            // second-to-last CJLines and ZTLines points, so each list needs at least two entries.
            // Other records use the faint ssb fill and a line in their own colour between the last
            // points.
            if (aPYIndex.SumNengArea > 0)
            {
                if (RiseNo[Z_No] == 0)
                {
                    DrawAera(pDC, Csb, aPYIndex.CinArea);
                    DrawAera(pDC, Dsb, aPYIndex.DingArea);
                    tempArea = new CNengArea();
                    tempArea = aPYIndex.DingArea;
                    XoY.DrawTPLine(pDC, new Pen(Color.Blue, 1), tempArea.CJLines[tempArea.CJLines.Count - 2].ToPointTP(), tempArea.ZTLines[tempArea.ZTLines.Count - 2].ToPointTP());
                }
                else
                {
                    DrawAera(pDC, ssb, aPYIndex.CinArea);
                    DrawAera(pDC, ssb, aPYIndex.DingArea);
                    tempArea = new CNengArea();
                    tempArea = aPYIndex.DingArea;
                    // When pen is ZPen (values outside 0–7), this narrows the shared ZPen to 1
                    // until the next call sets it back to 2.
                    pen.Width = 1;
                    XoY.DrawTPLine(pDC, pen, tempArea.CJLines[tempArea.CJLines.Count - 1].ToPointTP(), tempArea.ZTLines[tempArea.ZTLines.Count - 1].ToPointTP());
                }
            }
        }

        /// <summary>
        /// /绘制圆图上的各层气压标注
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawYuanWindText(Graphics pDC)
        {
            // Writes each valid level's pressure on the circular chart, at the polar position
            // given by direction Fd and speed Fv. Starts at index 1 and uses the same validity
            // test as the wind barbs.
            for (int i = 1; i <= Cen.Count - 1; i++)
            {
                if (Cen[i].T < 99999 && Cen[i].P < 99999 && Cen[i].Fv < 9999 && Cen[i].Fd < 9999)
                    Yuan.DrawText(pDC, new SolidBrush(Color.FromArgb(255, 0, 110, 110)), Cen[i].P.ToString(), (float)Cen[i].Fd, (float)Cen[i].Fv);
            }
        }

        /// <summary>
        /// /绘制圆图上的夹层
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawYuanWind(Graphics pDC)
        {
            // BackAngle and BackSpeed at 9999 mean there is no previous point yet, so the first
            // valid level is only stored and no segment is drawn.
            float BackAngle = 9999, BackSpeed = 9999;

            int count = 0, alpha = 0;
            for (int i = 1; i <= Cen.Count - 1; i++)
            {
                if (Cen[i].T < 99999 && Cen[i].P < 99999 && Cen[i].Fv < 9999 && Cen[i].Fd < 9999)
                {
                    if (BackAngle < 9999)
                    {
                        count++;
                        // Segments fade by 8 alpha steps each: the first is 247, the second 239,
                        // the 31st 7, and from the 32nd on the value clamps to 0, which makes them
                        // invisible.
                        alpha = 255 - count * 8;
                        if (alpha < 0) alpha = 0;
                        Yuan.DrawVLine(pDC, new Pen(Color.FromArgb(alpha, 255, 110, 0), 2), (float)Cen[i].Fd, (float)Cen[i].Fv, BackAngle, BackSpeed);
                    }
                    // The stored point moves only on valid levels, so invalid levels in between
                    // are bridged by a single segment.
                    BackAngle = (float)Cen[i].Fd;
                    BackSpeed = (float)Cen[i].Fv;
                }
            }
        }

        /// <summary>
        /// /绘制湿度廓线
        /// </summary>
        /// <param name="pDc"></param>
        public static void DrawTabQ(Graphics pDc)
        {
            // Draws the humidity profile on qXoY with the semi-transparent green TabQPen. A pair
            // is drawn when the upper level's q is below 9999.
            for (int i = 0; i < Cen.Count - 1; i++)
            {
                if (Cen[i + 1].q < 9999)
                    qXoY.DrawTPLine(pDc, TabQPen, new PointF((float)Cen[i].q, (float)Cen[i].P), new PointF((float)Cen[i + 1].q, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        /// 绘制0度层参考线
        /// </summary>
        /// <param name="pDc"></param>
        public static void DrawTZ(Graphics pDc)
        {
            // Uses the pressure of the level FindCenFromT returns for 0 degrees. XoY must be set,
            // since this method checks nothing.
            double ZeroP = CCalsaza.Cen.FindCenFromT(0).P;

            //获取相当于1毫米的逻辑大小，根据坐标系的大小调节
            float LogiLine = (XoY.XOYR.Width + XoY.XOYR.Height) / 120;
            // Clamped to 7–11. For example, width 700 and height 500 give 1200 / 120 = 10, which
            // is kept.
            if (LogiLine > 11) LogiLine = 11;
            if (LogiLine < 7) LogiLine = 7;
            // Only the Y of this converted point is used, giving the screen height of the
            // zero-degree pressure.
            PointF PZZ = XoY.Point_TPtoXYA(new PointTP(ZeroP, 0));
            //绘制0层参考线
            Pen p = new Pen(Color.FromArgb(120, 10, 10, 10));
            // The line starts 4 LogiLine to the right of the origin, leaving room for the label,
            // and runs to O.X plus the plot width.
            pDc.DrawLine(p, XoY.O.X + LogiLine * 4, PZZ.Y, XoY.O.X + XoY.XOYR.Width, PZZ.Y);
            // The label is anchored Left_Mid at the origin X, level with the line, in the same
            // translucent dark grey.
            CS_DrawString.DrawString(pDc, "0度层", new Font("宋体", LogiLine), new SolidBrush(Color.FromArgb(120, 10, 10, 10)),
                new PointF(XoY.O.X , PZZ.Y), E_StringArrow.Left_Mid);
        }


        /// <summary>
        /// 绘制状态湿度廓线
        /// </summary>
        /// <param name="pDc"></param>
        public static void DrawTabQs(Graphics pDc)
        {
            // The bound Count - 2 leaves out the topmost pair. The upper level counts as valid
            // when its qs is below 99.
            for (int i = 0; i < Cen.Count - 1 - 1; i++)
            {
                if (Cen[i + 1].qs < 99)
                    qXoY.DrawTPLine(pDc, TabQsPen, new PointF((float)Cen[i].qs, (float)Cen[i].P), new PointF((float)Cen[i + 1].qs, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        /// 绘制状态温度廓线
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawTt(Graphics pDC)
        {
            // Both ends must have Tt below 9999. A new 2-pixel pen is made on each call.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i].Tt < 9999 && Cen[i + 1].Tt < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(130, 90, 90), 2), new PointF((float)Cen[i].Tt, (float)Cen[i].P), new PointF((float)Cen[i + 1].Tt, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        /// 绘制状态露点温度
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawTtD(Graphics pDC)
        {
            // Both ends must have TtD below 9999, and the curve is drawn in dark red on qXoY.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i].TtD < 9999 && Cen[i + 1].TtD < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(150, 0, 0), 2), new PointF((float)Cen[i].TtD, (float)Cen[i].P), new PointF((float)Cen[i + 1].TtD, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        /// 绘制状态露点
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawTtS(Graphics pDC)
        {
            // Both ends must have TtS below 9999, and the curve is drawn in dark green.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i].TtS < 9999 && Cen[i + 1].TtS < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(50, 90, 50), 2), new PointF((float)Cen[i].TtS, (float)Cen[i].P), new PointF((float)Cen[i + 1].TtS, (float)Cen[i + 1].P));
            }
        }


        /// <summary>
        /// 绘制状态温度
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawSt(Graphics pDC)
        {
            // Both ends must have St below 9999, and the curve is drawn in a dark teal 2-pixel
            // pen.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i].St < 9999 && Cen[i + 1].St < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(0, 50, 50), 2), new PointF((float)Cen[i].St, (float)Cen[i].P), new PointF((float)Cen[i + 1].St, (float)Cen[i + 1].P));
            }
        }
        /// <summary>
        /// 绘制状态饱和露点温度
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawStsw(Graphics pDC)
        {
            // Uses the same St test and pen colour as DrawSt, but plots the Stsw values.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i].St < 9999 && Cen[i + 1].St < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(0, 50, 50), 2), new PointF((float)Cen[i].Stsw, (float)Cen[i].P), new PointF((float)Cen[i + 1].Stsw, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        /// 绘制状态饱和水汽压
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawSte(Graphics pDC)
        {
            // Only the upper level's Ste is tested against 9999 before the pair is drawn.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].Ste < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(150, 100, 0), 2), new PointF((float)Cen[i].Ste, (float)Cen[i].P), new PointF((float)Cen[i + 1].Ste, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        ////绘制状态饱和水汽压差
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawSteA(Graphics pDC)
        {
            // Only the upper level's SteA is tested against 9999, and the curve is drawn in dark
            // blue.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].SteA < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(0, 0, 150), 2), new PointF((float)Cen[i].SteA, (float)Cen[i].P), new PointF((float)Cen[i + 1].SteA, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        /// 绘制切片
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawRi(Graphics pDC)
        {
            // Slices start at index 1 of JianIndex. Drawing stops at the first slice whose end
            // pressure is above rXoY's top.
            for (int i = 1; i < CSD.JianIndex.Count; i++)
            {
                if (CSD.JianIndex[i].EndCenP < rXoY.YMax)
                {
                    return;
                }
                // Each slice is a flat segment from its start to its end pressure at value 0.01 ×
                // Ri, so the result is a step profile. For example, Ri 50 plots at 0.5.
                rXoY.DrawOLine(pDC, new Pen(Color.Blue, 2), new PointTP(CSD.JianIndex[i].StartCenP, 0.01f * CSD.JianIndex[i].Ri), new PointTP(CSD.JianIndex[i].EndCenP, 0.01f * CSD.JianIndex[i].Ri));
            }
        }


        /// <summary>
        ////绘制相对湿度
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawRH(Graphics pDC)
        {
            // RH is scaled by 100 for plotting, so 0.85 plots at 85. Only the upper level's RH is
            // tested.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].RH < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(0, 50, 0), 2), new PointF((float)Cen[i].RH * 100, (float)Cen[i].P), new PointF((float)Cen[i + 1].RH * 100, (float)Cen[i + 1].P));
            }
        }
        /// <summary>
        ////绘制摩擦风速u*
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawFs(Graphics pDC)
        {
            // Drawn whenever the upper level's RH is below 9999, the same gate as DrawRH, and
            // plots the F values.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].RH < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(50, 50, 120), 2), new PointF((float)Cen[i].F, (float)Cen[i].P), new PointF((float)Cen[i + 1].F, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        /// 绘制水汽压
        /// </summary>
        /// <param name="pDC"></param>
        public static void Drawe(Graphics pDC)
        {
            // Same RH gate as DrawRH, plotting the e values in green.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].RH < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(0, 130, 30), 2), new PointF((float)Cen[i].e, (float)Cen[i].P), new PointF((float)Cen[i + 1].e, (float)Cen[i + 1].P));
            }
        }

        /// <summary>
        ////绘制状态饱和水汽压es
        /// </summary>
        /// <param name="pDC"></param>
        public static void Drawes(Graphics pDC)
        {
            // Same RH gate as DrawRH, plotting the es values in dark teal.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].RH < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(0, 60, 60), 2), new PointF((float)Cen[i].es, (float)Cen[i].P), new PointF((float)Cen[i + 1].es, (float)Cen[i + 1].P));
            }
        }
        /// <summary>
        /// 绘制状态饱和露点温度
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawStw(Graphics pDC)
        {
            // Both ends must have Stsw below 9999. This uses the same orange pen colour as DrawSte
            // and DrawTv.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].Stsw < 9999 && Cen[i].Stsw < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(150, 100, 0), 2), new PointF((float)Cen[i].Stsw, (float)Cen[i].P), new PointF((float)Cen[i + 1].Stsw, (float)Cen[i + 1].P));
            }
        }
        /// <summary>
        /// 绘制虚温
        /// </summary>
        /// <param name="pDC"></param>
        public static void DrawTv(Graphics pDC)
        {
            // Same RH gate as DrawRH, plotting the Tv values with the orange 2-pixel pen.
            for (int i = 0; i <= Cen.Count - 2; i++)
            {
                if (Cen[i + 1].RH < 9999)
                    qXoY.DrawTPLine(pDC, new Pen(Color.FromArgb(150, 100, 0), 2), new PointF((float)Cen[i].Tv, (float)Cen[i].P), new PointF((float)Cen[i + 1].Tv, (float)Cen[i + 1].P));
            }
        }
    }
}
