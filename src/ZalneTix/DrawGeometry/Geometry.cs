/*
 * Provides 2D geometry helpers for drawing with GDI+: point-to-point angles and distances, segment
 * and rectangle tests, and the intersections of a line with a polyline or rectangle. It can also
 * cut a gap of a given length into a polyline around a point, and it solves triangles with the law
 * of cosines. Polylines are held either in the fixed arrays of PointFs/LinePoint/Lines, used
 * 1-based, or in List<PointF>, used 0-based; each method has an overload for one of the two forms.
 * To cut a gap, a method finds the segment whose bounding box holds the point and walks outward to
 * the first vertex farther than half the gap. It then places the gap end either on the straight
 * line toward that vertex or, through CSanJueA, on the segment that crosses the circle of that
 * radius. A resource accessor at the end creates its ResourceManager once, on first read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalneTix.CPhysics;

namespace ZalneTix.DrawGeometry
{
    /// <summary>
    /// Segment between P1 and P2 with slope, intercept and general-form coefficients that are
    /// recomputed from the current end points on every read.
    /// </summary>
    public class LineD
    {
        #region  构造（2）
        public LineD()
        { }

        public LineD(PointF fp1, PointF fp2)
        {
            P1 = fp1;
            P2 = fp2;
        }
        #endregion 
        #region  成员（8）
        public bool IsNull;

        public PointF P1;

        public PointF P2;

        /// <summary>
        /// Hold the value from the last property read only; every getter overwrites them, so
        /// reading them directly gives nothing the properties do not.
        /// </summary>
        private float s_k;


        private float s_b;


        private float s_A;



        private float s_B;

        private float s_C;
        #endregion 
        #region  属性（5）

        /// <summary>
        /// 线的斜率
        /// </summary>
        public float k
        {
            // Slope dy/dx. A vertical segment (equal X) returns 0, the same as a horizontal one,
            // so callers cannot tell the two apart from k alone. Example: P1 (0,0), P2 (2,4) gives
            // -4 / -2 = 2.
            get
            {
                if (P1.X != P2.X)
                {
                    s_k = (P1.Y - P2.Y) / (P1.X - P2.X);
                }
                else
                {
                    s_k = (float)0.0;
                }
                return s_k;
            }
        }

        /// <summary>
        /// 线的纵坐标截距
        /// </summary>
        public float b
        {
            // Y value where the infinite line meets X = 0, found as y1 - x1 * slope. A vertical
            // segment returns 0. Example: P1 (1,3), P2 (3,7) has slope 2, so b = 3 - 1 * 2 = 1.
            get
            {
                if (P1.X != P2.X)
                {
                    s_b = P1.Y - P1.X * (P1.Y - P2.Y) / (P1.X - P2.X);
                }
                else
                {
                    s_b = (float)0.0;
                }
                return s_b;
            }
        }
        /// <summary>
        /// 线的A值
        /// </summary>
        public float A
        {
            // A, B and C are the coefficients of A*x + B*y + C = 0 for the line through P1 and P2.
            // Both end points satisfy it: for P1, x1(y1 - y2) + y1(x2 - x1) + x1y2 - y1x2 = 0.
            get
            {
                s_A = P1.Y - P2.Y;
                return s_A;
            }
        }

        /// <summary>
        /// 线的B值
        /// </summary>
        public float B
        {
            get
            {
                s_B = P2.X - P1.X;
                return s_B;
            }
        }
        
        /// <summary>
        /// Constant term of A*x + B*y + C = 0, taken as the cross product x1*y2 - y1*x2 of the two
        /// end points.
        /// </summary>
        public float C
        {
            get
            {
                s_C = P1.X * P2.Y - P1.Y * P2.X;
                return s_C;
            }
        }
        #endregion 

        #region  方法（2）

        public void draw(Graphics g, Pen lpen)
        {
            g.DrawLine(lpen, P1, P2);
        }

        /// <summary>
        /// Euclidean distance between the end points; it is 0 when they coincide.
        /// </summary>
        public float Getlengh()
        {
            return (float)Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2));
        }

        #endregion
    }

    /// <summary>
    /// Fixed store of up to 2500 slots with a separate count. Code in this file fills it from index
    /// 1, so slot 0 is left empty and the points are pointf[1..CountPointF].
    /// </summary>
    public class PointFs
    {
        public int CountPointF;

        /// <summary>
        /// Filling past index 2499 throws IndexOutOfRangeException; nothing grows the array.
        /// </summary>
        public PointF[] pointf = new PointF[2500];

        public PointFs()
        { }

    }

    public class LinePoint : PointFs
    {
        /// <summary>
        /// Increments before storing, which keeps the first point at index 1 and the last at index
        /// CountPointF.
        /// </summary>
        public void AddPointF(PointF pf)
        {
            CountPointF++;
            pointf[CountPointF] = pf;
        }

        /// <summary>
        /// Inserts so that pf ends up at index No. Example: with 3 points and No = 2, the count
        /// becomes 4 and slots 3 and 2 move up to 4 and 3 before pf goes into slot 2. An index
        /// above the count appends instead.
        /// </summary>
        public void AddPointF(int No, PointF pf)
        {
            if (No <= CountPointF)
            {
                CountPointF++;
                for (int i = CountPointF; i > No; i--)
                {
                    pointf[i] = pointf[i - 1];
                }
                pointf[No] = pf;
            }
            else
            {
                this.AddPointF(pf);
            }

        }

        /// <summary>
        /// Removes the point at index No by moving every later slot down one place. An index above
        /// the count leaves the array unchanged.
        /// </summary>
        public void DelPointF(int No, PointF pf)
        {
            if (No <= CountPointF)
            {
                CountPointF--;
                for (int i = No; i <= CountPointF; i++)
                {
                    pointf[i] = pointf[i + 1];
                }
            }
        }

        /// <summary>
        /// Joins points 1..CountPointF in order. With fewer than two points nothing is drawn.
        /// </summary>
        public void Draw(Graphics g, Pen bPen)
        {

            for (int i = 1; i < this.CountPointF; i++)
            {
                g.DrawLine(bPen, pointf[i], pointf[i + 1]);
            }
        }
    }

    /// <summary>
    /// Group of polylines in a 200-slot array used from index 1. Draw reads slots 1..CountLine, so
    /// each of those slots must hold a LinePoint.
    /// </summary>
    public class Lines
    {
        public int CountLine;

        public void Draw(Graphics g, Pen bPen)
        {
            for (int i = 1; i <= this.CountLine; i++)
            {
                line[i].Draw(g, bPen);
            }
        }

        public LinePoint[] line = new LinePoint[200];
    }

    /// <summary>
    /// Result of cutting a gap into a polyline. line[1] runs from the start to UpPointF, and
    /// line[2] runs from the far end back to DownPointF.
    /// </summary>
    public class LinesJiao : Lines
    {

        public PointF UpPointF;

        public PointF DownPointF;


    }

    /// <summary>
    /// Stateless helpers. Results go back through return values, PointFs or LineD, and no method
    /// keeps anything between calls.
    /// </summary>
    internal static class Geometry
    {
        /// <summary>
        /// Direction of EndP seen from StartP in radians, measured from the -Y direction, which is
        /// upward on a screen where Y grows down, turning toward +X. Examples from (0,0): (1,0)
        /// gives PI/2, (0,1) gives PI, (-1,0) gives 3*PI/2. Straight up, (0,-1), takes the else
        /// branch and gives 2*PI, not 0. Coincident points return 0.
        /// </summary>
        public static double fDu(PointF StartP, PointF EndP)
        {
            double lLenghAB = Math.Sqrt(Math.Pow((StartP.X - EndP.X), 2) + Math.Pow((StartP.Y - EndP.Y), 2));
            if (lLenghAB == 0)
            {
                return 0;
            }
            // Acos only covers 0..PI. So targets with X not greater than the start are mirrored to
            // 2*PI minus that angle, which also sends equal X pointing up to 2*PI.
            if (StartP.X < EndP.X)
            {
                return Math.Acos((StartP.Y - EndP.Y) / lLenghAB);
            }
            else
            {
                return 2 * Math.PI - Math.Acos((StartP.Y - EndP.Y) / lLenghAB);
            }


        }

        /// <summary>
        /// Same direction as fDu, turned into degrees by the factor 180/PI, which gives the range
        /// (0, 360].
        /// </summary>
        public static double Du(PointF p1, PointF p2)
        {
            return fDu(p1, p2) * 57.29578049044;
        }

        /// <summary>
        /// 点P1是否在矩形RR中
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="RR"></param>
        public static bool IsInRect(PointF P1, RectangleF RR)
        {
            // Edges count as inside, so a point on the border returns true.
            if ((P1.X < RR.X || P1.X > RR.X + RR.Width)
             || (P1.Y < RR.Y || P1.Y > RR.Y + RR.Height))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 直线P1P2与折线Pf的所有交点
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="Pf"></param>
        public static PointFs LineJiaoLines(PointF P1, PointF P2, PointFs Pf)
        {
            // The result is built 1-based, like the input, and holds one point for each segment of
            // Pf that the segment P1P2 crosses, in the order of the segments.
            PointFs Pfs = new PointFs();
            Pfs.CountPointF = 0;
            // Segments run from pointf[i] to pointf[i+1] for i = 1..Count-1. This overload does
            // not check for repeats, so a hit exactly on a shared vertex can appear twice.
            for (int i = 1; i < Pf.CountPointF; i++)
            {
                if (Geometry.IsLineJiao(P1, P2, Pf.pointf[i], Pf.pointf[i + 1]))
                {
                    Pfs.CountPointF++;
                    Pfs.pointf[Pfs.CountPointF] = PointLineJiao(P1, P2, Pf.pointf[i], Pf.pointf[i + 1]);
                }
            }
            return Pfs;
        }

        /// <summary>
        /// 直线PP1PP2与折线PL的所有交点
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="PLine"></param>
        /// <returns></returns>
        public static List<PointF> LineJiaoLines(PointF P1, PointF P2, List<PointF> PLine)
        {
            // P1P2 is tested as a bounded segment through IsLineJiao, not as an endless line. A
            // list with fewer than two points yields an empty result.
            List<PointF> pf = new List<PointF>();
            PointF p = new PointF();
            for (int i = 0; i < PLine.Count - 1; i++)
            {
                if (Geometry.IsLineJiao(P1, P2, PLine[i], PLine[i + 1]))
                {
                    p = PointLineJiao(P1, P2, PLine[i], PLine[i + 1]);
                    // A hit exactly on a shared vertex is found by both adjacent segments. This
                    // check skips the second find and, when the line does not pass between the
                    // neighbours, drops the earlier copy so the touch is not counted.
                    if (i > 0 && p == PLine[i])
                    {
                        // The segment from the vertex before to the vertex after is crossed only
                        // if those two neighbours lie on opposite sides of P1P2. That decides
                        // between a crossing and a touch.
                        if (!Geometry.IsLineJiao(P1, P2, PLine[i - 1], PLine[i + 1]))
                        {
                            pf.RemoveAt(pf.Count - 1);
                        }
                        continue;
                    }
                    pf.Add(p);
                }
            }
            return pf;
        }

        /// <summary>
        /// 折线被点P截成的线
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="Lengh"></param>
        /// <param name="Pf"></param>
        /// <returns></returns>
        public static LinesJiao LinesByPointf(PointF P1, float Lengh, PointFs Pf)
        {
            // l is half the gap length. The gap ends are placed at straight-line distance l from
            // P1, not at a distance measured along the polyline.
            float l = Lengh / 2;
            LinesJiao Lines = new LinesJiao();
            Lines.CountLine = 2;
            Lines.line[1] = new LinePoint();
            Lines.line[2] = new LinePoint();
            int No1 = 0;
            int No2 = 0;
            // Only the first segment whose bounding box holds P1 is used (see the break after the
            // walks). The box test does not check that P1 lies on the segment.
            for (int i = 1; i < Pf.CountPointF; i++)
            {
                if (Geometry.IsPointInLineA(P1, Pf.pointf[i], Pf.pointf[i + 1]))
                {
                    // Walks back from the start vertex of the hit segment to the first vertex
                    // farther than l from P1. If none is found, No1 ends at 0, the head gets only
                    // the default UpPointF of (0,0), and the loop at the end copies no vertices.
                    for (No1 = i; No1 >= 1; No1--)
                    {
                        if (Geometry.PointLengh(P1, Pf.pointf[No1]) > l)
                        {
                            if (No1 == i)
                            {
                                // Example: P1 (0,0), l = 5, vertex (-8,0) at distance 8 gives
                                // UpPointF = (0 + (-8) * 5/8, 0) = (-5,0).
                                Lines.UpPointF.X = (float)(P1.X + (Pf.pointf[No1].X - P1.X) * l / Geometry.PointLengh(P1, Pf.pointf[No1]));
                                Lines.UpPointF.Y = (float)(P1.Y + (Pf.pointf[No1].Y - P1.Y) * l / Geometry.PointLengh(P1, Pf.pointf[No1]));
                            }
                            else
                            {
                                // The far vertex is not on the hit segment. CSanJueA looks for the
                                // point on the segment from pointf[No1] to the nearer vertex
                                // pointf[No1+1] that lies exactly l from P1.
                                CSanJueA jueA = new CSanJueA(P1, Pf.pointf[No1], Pf.pointf[No1 + 1], l);
                                Lines.UpPointF = jueA.PointD;
                            }
                            break;
                        }
                    }
                    // Mirror of the backward walk. If no later vertex is farther than l, No2 ends
                    // at Count+1 and the tail gets only DownPointF.
                    for (No2 = i + 1; No2 <= Pf.CountPointF; No2++)
                    {
                        if (Geometry.PointLengh(P1, Pf.pointf[No2]) > l)
                        {
                            if (No2 == i + 1)
                            {
                                Lines.DownPointF.X = (float)(P1.X + (Pf.pointf[No2].X - P1.X) * l / Geometry.PointLengh(P1, Pf.pointf[No2]));
                                Lines.DownPointF.Y = (float)(P1.Y + (Pf.pointf[No2].Y - P1.Y) * l / Geometry.PointLengh(P1, Pf.pointf[No2]));
                            }
                            else
                            {
                                CSanJueA jueA = new CSanJueA(P1, Pf.pointf[No2], Pf.pointf[No2 - 1], l);
                                Lines.DownPointF = jueA.PointD;
                            }
                            break;
                        }
                    }
                    break;
                }
            }

            // If no segment holds P1, No1 and No2 stay 0. Then the head holds only (0,0) and the
            // tail loop copies every slot from pointf[Count] down to the empty pointf[0].
            for (int i = 1; i <= No1; i++)
            {
                Lines.line[1].AddPointF(Pf.pointf[i]);
            }
            Lines.line[1].AddPointF(Lines.UpPointF);
            // The tail is stored in reverse, from the last vertex back toward the gap, and ends at
            // DownPointF.
            for (int i = Pf.CountPointF; i >= No2; i--)
            {
                Lines.line[2].AddPointF(Pf.pointf[i]);
            }
            Lines.line[2].AddPointF(Lines.DownPointF);

            return Lines;
        }

        /// <summary>
        /// 线条line被点P1截成的线，以List<List<PointF>>返回
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="Lengh"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public static List<List<PointF>> LinesByPointf(PointF P1, float Lengh, List<PointF> line)
        {
            // Each segment whose bounding box holds P1 closes the current piece at a gap end and
            // opens a new one. One hit gives two pieces, and no hit gives one piece that copies
            // the whole line. An empty line throws when the last point is added at the end.
            List<List<PointF>> Lines = new List<List<PointF>>();
            List<PointF> LT = new List<PointF>();
            PointF p = new PointF();
            int No1 = 0;
            int No2 = 0;
            CSanJueA jueA;
            float l = Lengh * 0.5f;
            for (int i = 0; i < line.Count - 1; i++)
            {
                // Every start point of a segment is copied into the current piece, so the head
                // piece ends with the hit segment's start line[i] before its gap end point.
                LT.Add(line[i]);
                // These two sign tests are the same bounding-box test as IsPointInLineA, written
                // inline. The loop does not break on a hit, so a point inside several segment
                // boxes splits the line more than once.
                if ((P1.X - line[i].X) * (P1.X - line[i + 1].X) <= 0)
                {
                    if ((P1.Y - line[i].Y) * (P1.Y - line[i + 1].Y) <= 0)
                    {
                        No1 = i;
                        // Walks back to the first vertex farther than l from P1. If none is found,
                        // no gap end is added and the head piece ends at line[i].
                        for (int j = No1; j >= 0; j--)
                        {
                            if (Geometry.PointLengh(P1, line[j]) > l)
                            {
                                // When the far point is on the hit segment, the gap end is on the
                                // line from P1 toward it.
                                if (j == i)
                                {
                                    p.X = (float)(P1.X + (line[j].X - P1.X) * l / Geometry.PointLengh(P1, line[j]));
                                    p.Y = (float)(P1.Y + (line[j].Y - P1.Y) * l / Geometry.PointLengh(P1, line[j]));
                                    LT.Add(p);
                                }
                                else
                                {
                                    jueA = new CSanJueA(P1, line[j], line[j + 1], l);
                                    LT.Add(jueA.PointD);
                                }
                                break;
                            }
                        }
                        // Closes the head piece. The new list starts the tail piece, and its first
                        // entry is the forward gap end, if one is found.
                        Lines.Add(LT);
                        LT = new List<PointF>();

                        No2 = i + 1;
                        // The first vertex past the hit segment that is farther than l decides the
                        // gap end. A vertex exactly at distance l is not taken, because the test
                        // is strictly greater.
                        for (int j = No2; j < line.Count; j++)
                        {
                            if (Geometry.PointLengh(P1, line[j]) > l)
                            {
                                if (j == i + 1)
                                {
                                    p.X = (float)(P1.X + (line[j].X - P1.X) * l / Geometry.PointLengh(P1, line[j]));
                                    p.Y = (float)(P1.Y + (line[j].Y - P1.Y) * l / Geometry.PointLengh(P1, line[j]));
                                    LT.Add(p);
                                }
                                else
                                {
                                    jueA = new CSanJueA(P1, line[j], line[j - 1], l);
                                    LT.Add(jueA.PointD);
                                }
                                break;
                            }
                        }

                    }
                }
            }
            // The last vertex is never added inside the loop, which only adds segment start
            // points, so it is added here to close the final piece.
            LT.Add(line[line.Count - 1]);
            Lines.Add(LT);
            return Lines;
        }

        /// <summary>
        /// 线条line上距起点一半长度处的点
        /// </summary>
        /// <param name="StarOrEnd"></param>
        /// <param name="Lengh"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public static PointF LinesByPointf(string StarOrEnd, float Lengh, List<PointF> line)
        {
            PointF p = new PointF();
            int No1 = 0;
            int No2 = 0;
            CSanJueA jueA;
            // The reference point is the first vertex. line[0] always lies in the box of the first
            // segment, so the i = 0 segment always counts as a hit, and later segments whose boxes
            // also hold line[0] overwrite p.
            PointF P1 = line[0];
            float l = Lengh * 0.5f;
            for (int i = 0; i < line.Count - 1; i++)
            {
                if ((P1.X - line[i].X) * (P1.X - line[i + 1].X) <= 0)
                {
                    if ((P1.Y - line[i].Y) * (P1.Y - line[i + 1].Y) <= 0)
                    {
                        // Only the exact strings "Star" and "End" are handled. Any other value, or
                        // no vertex farther than l, returns p unchanged as (0,0).
                        if (StarOrEnd == "Star")
                        {
                            No1 = i;
                            for (int j = No1; j >= 0; j--)
                            {
                                // Going back from the hit segment's start vertex, line[0] itself
                                // is at distance 0 from P1. So on the first segment this test only
                                // passes if l is negative.
                                if (Geometry.PointLengh(P1, line[j]) > l)
                                {
                                    if (j == i)
                                    {
                                        p.X = (float)(P1.X + (line[j].X - P1.X) * l / Geometry.PointLengh(P1, line[j]));
                                        p.Y = (float)(P1.Y + (line[j].Y - P1.Y) * l / Geometry.PointLengh(P1, line[j]));
                                    }
                                    else
                                    {
                                        jueA = new CSanJueA(P1, line[j], line[j + 1], l);
                                        p = jueA.PointD;
                                    }
                                    break;

                                }
                            }
                        }
                        else if (StarOrEnd == "End")
                        {
                            // Finds the first vertex after the hit segment's start that is farther
                            // than l from line[0]. The result is then the point at straight-line
                            // distance l from the start: on the ray toward line[1], or on the
                            // first segment that crosses the circle of radius l.
                            No2 = i + 1;
                            for (int j = No2; j < line.Count; j++)
                            {
                                if (Geometry.PointLengh(P1, line[j]) > l)
                                {
                                    if (j == i + 1)
                                    {
                                        p.X = (float)(P1.X + (line[j].X - P1.X) * l / Geometry.PointLengh(P1, line[j]));
                                        p.Y = (float)(P1.Y + (line[j].Y - P1.Y) * l / Geometry.PointLengh(P1, line[j]));
                                    }
                                    else
                                    {
                                        jueA = new CSanJueA(P1, line[j], line[j - 1], l);
                                        p = jueA.PointD;
                                    }
                                    break;

                                }
                            }
                        }
                    }
                }
            }
            return p;
        }


        /// <summary>
        /// 计算 直线(P1P2)与直线(Q1Q2)的交点
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="Q1"></param>
        /// <param name="Q2"></param>
        /// <returns></returns>
        public static PointF PointLineJiao(PointF P1, PointF P2, PointF Q1, PointF Q2)
        {
            PointF a = new PointF();
            // Both lines are written as A*x + B*y + C = 0, in the same form as LineD, and solved
            // by Cramer's rule.
            double iA1 = P1.Y - P2.Y;
            double iB1 = P2.X - P1.X;
            double iC1 = P1.X * P2.Y - P1.Y * P2.X;
            double iA2 = Q1.Y - Q2.Y;
            double iB2 = Q2.X - Q1.X;
            double iC2 = Q1.X * Q2.Y - Q1.Y * Q2.X;
            // An exact zero determinant means the lines are parallel or identical. Then no
            // division happens and (0,0) is returned. Example: (0,0)-(2,2) and (0,2)-(2,0) give a
            // determinant of -8 and the point (-8/-8, -8/-8) = (1,1).
            if ((iB2 * iA1) != (iB1 * iA2))
            {
                a.X = (float)((iB1 * iC2 - iB2 * iC1) / (iB2 * iA1 - iB1 * iA2));
                a.Y = (float)((iA2 * iC1 - iA1 * iC2) / (iB2 * iA1 - iB1 * iA2));
            }
            return a;
        }

        /// <summary>
        /// 点PP是否在直线（两端点P1P2）上
        /// </summary>
        /// <param name="PP"></param>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <returns></returns>
        public static bool IsPointInLineA(PointF PP, PointF P1, PointF P2)
        {
            // Tests only whether PP lies in the closed bounding box of P1P2, not whether it lies
            // on the line. P1 (0,0), P2 (4,4) and PP (1,3) return true. Callers use it on points
            // already known to be on the line, or as a rough hit test.
            if ((PP.Y - P1.Y) * (PP.Y - P2.Y) <= 0
                && (PP.X - P1.X) * (PP.X - P2.X) <= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 线段(P1P2)与线段(Q1Q2)是否相交
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="Q1"></param>
        /// <param name="Q2"></param>
        /// <returns></returns>
        public static bool IsLineJiao(PointF P1, PointF P2, PointF Q1, PointF Q2)
        {
            // A segment with both end points equal has no direction, so it never counts as
            // crossing.
            if (Math.Abs(P2.X - P1.X) + Math.Abs(P2.Y - P1.Y) == 0
                || Math.Abs(Q2.X - Q1.X) + Math.Abs(Q2.Y - Q1.Y) == 0)
            {
                return false;
            }

            // Equal cross products mean parallel directions, including collinear overlap, which is
            // reported as no crossing. The comparison is exact, so floating-point noise can turn
            // nearly parallel segments into a crossing far away.
            if ((Q2.Y - Q1.Y) * (P2.X - P1.X) == (P2.Y - P1.Y) * (Q2.X - Q1.X))
            {
                return false;
            }
            // P lies on both infinite lines, so being inside both bounding boxes is enough to
            // place it on both segments. A shared end point counts.
            PointF P = PointLineJiao(P1, P2, Q1, Q2);
            if (IsPointInLineA(P, P1, P2) && IsPointInLineA(P, Q1, Q2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 线段(P1P2)与线段(Q1Q2)是否平行
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="Q1"></param>
        /// <param name="Q2"></param>
        /// <returns></returns>
        public static bool IsLinePing(PointF P1, PointF P2, PointF Q1, PointF Q2)
        {
            if (Math.Abs(P2.X - P1.X) + Math.Abs(P2.Y - P1.Y) == 0
                || Math.Abs(Q2.X - Q1.X) + Math.Abs(Q2.Y - Q1.Y) == 0)
            {
                return false;
            }

            // The same exact direction test as IsLineJiao, so collinear segments also return true.
            if ((Q2.Y - Q1.Y) * (P2.X - P1.X) == (P2.Y - P1.Y) * (Q2.X - Q1.X))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 两点之间的距离
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <returns></returns>
        public static double PointLengh(PointF P1, PointF P2)
        {
            return Math.Sqrt(Math.Pow((P1.X - P2.X), 2) + Math.Pow((P1.Y - P2.Y), 2));
        }

        /// <summary>
        /// 线段（P1P2）是否在矩形RR中
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="RR"></param>
        /// <returns></returns>
        public static bool IsLineInRect(PointF P1, PointF P2, RectangleF RR)
        {
            // Tests the end points only. A segment that passes through the rectangle with both
            // ends outside returns false.
            if (IsInRect(P1, RR) || IsInRect(P2, RR))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 线段（P1P2）是否完全在矩形RR中
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="RR"></param>
        /// <returns></returns>
        public static bool IsLineAllInRect(PointF P1, PointF P2, RectangleF RR)
        {
            if (IsInRect(P1, RR) && IsInRect(P2, RR))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///求线段相交矩形后的点
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <param name="RR"></param>
        /// <returns></returns>
        public static LineD LineJiaoRect(PointF P1, PointF P2, RectangleF RR)
        {
            // The result starts with both points at (0,0), and that value is what comes back when
            // there is nothing to report.
            LineD l = new LineD();
            bool have = false;
            // A segment fully inside has no crossing, so both points are set to (0,0).
            if (IsInRect(P1, RR) && IsInRect(P2, RR))
            {
                l.P1 = new PointF(0, 0);
                l.P2 = new PointF(0, 0);
            }
            else if (!IsInRect(P1, RR) && !IsInRect(P2, RR))
            {
                // Edges are checked in a fixed order: X = RR.X, then Y = RR.Y+Height, then X =
                // RR.X+Width, then Y = RR.Y. The first crossing found goes to P1 and any later one
                // to P2. A pass exactly through a corner can match two edges at the same point.
                if (IsLineJiao(P1, P2, new PointF(RR.X, RR.Y), new PointF(RR.X, RR.Y + RR.Height)))
                {
                    if (!have)
                    {
                        have = true;
                        l.P1 = PointLineJiao(P1, P2, new PointF(RR.X, RR.Y), new PointF(RR.X, RR.Y + RR.Height));
                    }
                    else
                    {
                        l.P2 = PointLineJiao(P1, P2, new PointF(RR.X, RR.Y), new PointF(RR.X, RR.Y + RR.Height));
                    }
                }
                if (IsLineJiao(P1, P2, new PointF(RR.X, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y + RR.Height)))
                {
                    if (!have)
                    {
                        have = true;
                        l.P1 = PointLineJiao(P1, P2, new PointF(RR.X, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y + RR.Height));
                    }
                    else
                    {
                        l.P2 = PointLineJiao(P1, P2, new PointF(RR.X, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y + RR.Height));
                    }
                }
                if (IsLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y)))
                {
                    if (!have)
                    {
                        have = true;
                        l.P1 = PointLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y));
                    }
                    else
                    {
                        l.P2 = PointLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y));
                    }
                }
                if (IsLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y), new PointF(RR.X, RR.Y)))
                {
                    if (!have)
                    {
                        have = true;
                        l.P1 = PointLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y), new PointF(RR.X, RR.Y));
                    }
                    else
                    {
                        l.P2 = PointLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y), new PointF(RR.X, RR.Y));
                    }
                }
            }
            else
            {
                // With one end inside there is normally one crossing. Each matching edge
                // overwrites P1, so the last edge in the order wins.
                if (IsLineJiao(P1, P2, new PointF(RR.X, RR.Y), new PointF(RR.X, RR.Y + RR.Height)))
                {
                    l.P1 = PointLineJiao(P1, P2, new PointF(RR.X, RR.Y), new PointF(RR.X, RR.Y + RR.Height));
                }
                if (IsLineJiao(P1, P2, new PointF(RR.X, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y + RR.Height)))
                {
                    l.P1 = PointLineJiao(P1, P2, new PointF(RR.X, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y + RR.Height));
                }
                if (IsLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y)))
                {
                    l.P1 = PointLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y + RR.Height), new PointF(RR.X + RR.Width, RR.Y));
                }
                if (IsLineJiao(P1, P2, new PointF(RR.X + RR.Width, RR.Y), new PointF(RR.X, RR.Y)))
                {
                    // The edge end points are given in reverse order here, but they describe the
                    // same line, so the crossing point is the same.
                    l.P1 = PointLineJiao(P1, P2, new PointF(RR.X, RR.Y), new PointF(RR.X + RR.Width, RR.Y));
                }
                // P2 always receives the end point that lies inside, so the result runs from the
                // border to that point.
                if (IsInRect(P1, RR))
                {
                    l.P2 = P1;
                }
                else if (IsInRect(P2, RR))
                {
                    l.P2 = P2;
                }
            }
            return l;
        }
    }

    #region   CSanJue 三角形类
    /// <summary>
    /// 三角形的结构
    /// </summary>
    /// <para name="point"></para>
    public class CSanJue
    {
        #region   成员变量
        /// <summary>
        /// Side lengths and angles are computed on first read and then kept. The IsCal flags mark
        /// what has been computed, so PointFA, PointFB and PointFC must be set before the first
        /// read; changing them later does not refresh the results.
        /// </summary>
        protected double sLenghAB;

        protected double sLenghCA;

        protected double sLenghBC;
        protected bool IsCalLenghAB;
        protected bool IsCalLenghCA;
        protected bool IsCalLenghBC;

        /// <summary>
        /// Degree copies of the angles, written as a side effect each time the radian properties
        /// are read.
        /// </summary>
        protected double sDuA;
        protected double sDuB;
        protected double sDuC;

        protected double sfDuA;
        protected double sfDuB;
        protected double sfDuC;

        protected bool IsCalDuA;
        protected bool IsCalDuB;
        protected bool IsCalDuC;
        #endregion
        #region   实例成员变量
        /// <summary>
        ///三质点的点 pC[0]=A,pC[1]=B,pC[2]=C
        /// </summary>
        public PointF[] point = new PointF[3];

        public PointF PointFA = new PointF();

        public PointF PointFB = new PointF();

        public PointF PointFC = new PointF();

        #endregion
        #region   构造函数 
        public CSanJue()
        {
        }

        public CSanJue(PointF pA, PointF pB, PointF pC)
        {
            this.PointFA = pA;
            this.PointFB = pB;
            this.PointFC = pC;
        }
        #endregion
        #region   实例属性
        /// <summary>
        ///获取线段AB的长度 AB
        /// </summary>
        public double LenghAB
        {
            get
            {
                if (!this.IsCalLenghAB)
                {
                    this.IsCalLenghAB = true;
                    this.sLenghAB = Geometry.PointLengh(PointFA, PointFB);
                }
                return this.sLenghAB;
            }
        }

        /// <summary>
        /// 获取线段CA的长度 （b）
        /// </summary>
        public double LenghCA
        {
            get
            {
                if (!this.IsCalLenghCA)
                {
                    this.IsCalLenghCA = true;
                    this.sLenghCA = Geometry.PointLengh(PointFA, PointFC);
                }
                return this.sLenghCA;
            }
        }

        /// <summary>
        /// 获取线段BC的长度 （a）
        /// </summary>
        public double LenghBC
        {
            get
            {
                if (!this.IsCalLenghBC)
                {
                    this.IsCalLenghBC = true;
                    this.sLenghBC = Geometry.PointLengh(PointFB, PointFC);
                }
                return this.sLenghBC;
            }
        }
        /// <summary>
        /// 角A、B、C 的弧度
        /// </summary>
        public double fDuA
        {
            get
            {
                if (!IsCalDuA)
                {
                    IsCalDuA = true;
                    // Law of cosines: cos A = (AB^2 + CA^2 - BC^2) / (2*AB*CA). A zero-length side
                    // gives 0/0 or x/0, and then Acos returns NaN. Rounding that pushes the ratio
                    // just past 1 also gives NaN.
                    sfDuA = Math.Acos((Math.Pow(LenghAB, 2) + Math.Pow(LenghCA, 2) - Math.Pow(LenghBC, 2)) / (2 * LenghAB * LenghCA));
                }
                sDuA = sfDuA * ConstWeather.FuToDu;
                return sfDuA;
            }
        }

        public double fDuB
        {
            get
            {
                if (!IsCalDuB)
                {
                    IsCalDuB = true;
                    // Angle at B, from cos B = (AB^2 + BC^2 - CA^2) / (2*AB*BC). The same NaN
                    // cases apply as for angle A.
                    sfDuB = Math.Acos((Math.Pow(LenghAB, 2) + Math.Pow(LenghBC, 2) - Math.Pow(LenghCA, 2)) / (2 * LenghAB * LenghBC));
                }

                sDuB = sfDuB * ConstWeather.FuToDu;
                return sfDuB;
            }
        }

        public double fDuC
        {
            get
            {
                if (!IsCalDuC)
                {
                    IsCalDuC = true;
                    // Angle at C, from cos C = (BC^2 + CA^2 - AB^2) / (2*CA*BC).
                    sfDuC = Math.Acos((Math.Pow(LenghBC, 2) + Math.Pow(LenghCA, 2) - Math.Pow(LenghAB, 2)) / (2 * LenghCA * LenghBC));
                }
                sDuC = sfDuC * ConstWeather.FuToDu;
                return sfDuC;
            }
        }
        #endregion
        #region   方法实现
        public void Draw(Graphics pDC, Pen hPen)
        {
            pDC.DrawLine(hPen, PointFA, PointFB);
            pDC.DrawLine(hPen, PointFC, PointFB);
            pDC.DrawLine(hPen, PointFA, PointFC);
        }

        /// <summary>
        /// Marks the vertex named "A", "B" or "C" with a 4 by 4 circle centred on it. Any other
        /// string draws nothing.
        /// </summary>
        public void DrawPoint(Graphics pDC, Pen hpen, string Ding)
        {
            switch (Ding)
            {
                case "A":
                    pDC.DrawEllipse(hpen, PointFA.X - 2, PointFA.Y - 2, 4, 4);
                    break;
                case "B":
                    pDC.DrawEllipse(hpen, PointFB.X - 2, PointFB.Y - 2, 4, 4);
                    break;
                case "C":
                    pDC.DrawEllipse(hpen, PointFC.X - 2, PointFC.Y - 2, 4, 4);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
    #endregion

    #region  空心三角(用来求 线段终端一固定长度的 坐标值)
    /// <summary>
    /// 空心三角（继承于CSanJue类）
    /// </summary>
    public class CSanJueA : CSanJue
    {
        public double LenghAD;
        /// <summary>
        /// A is the centre, B a vertex farther than LenghAD from A, and C a vertex nearer to A.
        /// PointD is the point on BC at distance LenghAD from A.
        /// </summary>
        public CSanJueA(PointF pA, PointF pB, PointF pC, double lAD)
        {
            PointFA = pA;
            PointFB = pB;
            PointFC = pC;
            LenghAD = lAD;
        }
        #region   成员变量
        private PointF sPD;
        private bool IsCalPointD;
        #region 辅助变量
        /// <summary>
        /// Distance from B to the answer along BC. It stays readable after PointD has been
        /// computed.
        /// </summary>
        public double sLenghBD;
        private double sLenghAO;
        private double sLenghBO;
        #endregion
        #endregion
        public PointF PointD
        {
            get
            {
                if (!IsCalPointD)
                {
                    // A point on segment BC at distance AD from A only exists between the nearer
                    // end and the farther end, which is why AD must lie in [CA, AB]. Outside that
                    // range the result is (0,0).
                    if (LenghAD >= LenghCA && LenghAD <= LenghAB)
                    {
                        //求AO，AO为A到BC边的垂线
                        sLenghAO = LenghAB * Math.Sin(fDuB);
                        // AB*cos B is the distance from B to the foot O of the perpendicular from
                        // A, and sqrt(AD^2 - AO^2) is the distance from O to D. Subtracting takes
                        // the crossing on B's side of O. Example: A (0,0), B (-3,-8), C (-3,0), AD
                        // = 5 gives AO = 3, BO = 8 and BD = 8 - 4 = 4.
                        sLenghBD = LenghAB * Math.Cos(fDuB) - Math.Sqrt(Math.Pow(LenghAD, 2) - Math.Pow(sLenghAO, 2));
                        // Moves BD along the unit vector from B toward C. In the example, (-3,-8)
                        // + 4*(0,8)/8 gives D = (-3,-4), and the distance from A is 5.
                        sPD.X = (float)(PointFB.X - sLenghBD * (PointFB.X - PointFC.X) / LenghBC);
                        sPD.Y = (float)(PointFB.Y - sLenghBD * (PointFB.Y - PointFC.Y) / LenghBC);
                    }
                    else
                    {
                        sPD = new PointF(0, 0);
                    }
                }
                return sPD;
            }
        }
    }
    #endregion
}

namespace mireTia.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Both fields are static, so one manager and one culture are shared by all users of the
        /// class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Created only on the first read; later reads return the same ResourceManager for
                // the base name "mireTia.Properties.Resources" in this class's assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("mireTia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns whatever was last assigned, and null until something sets it. The getter and
            // setter only store and return the value.
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
