/*
 * Finds the point of a polyline nearest to a given point, and that point's distance along the
 * polyline, accepting it only when it lies closer than MaxDistance. ptopointset walks the polyline
 * segment by segment; ptolinesegdist places the point on each segment using the projection ratio
 * from relation, with perpendicular and PointLengh supplying the foot point and the distances.
 * multiply and IsPointInLineA give a separate exact on-segment test.
 */
using System;
namespace renvofen.micaps3
{
    /// <summary>
    /// Section geometry 的摘要说明。
    /// </summary>
    internal static class SectionGeometry
    {
        //比较线距离
        //距离必须小于2才算选择线
        private const double MaxDistance = 2.0;
        /// <summary>
        /// 判断点与线的关系
        /// </summary>
        #region 求点与线距离及点在线上垂直点
        #region 求点与线端线距离
        /// <summary>
        /// 求两点距离
        /// </summary>
        /// <param name="P1x"></param>
        /// <param name="P1y"></param>
        /// <param name="P2x"></param>
        /// <param name="P2y"></param>
        /// <returns></returns>
        public static double PointLengh(double P1x, double P1y, double P2x,
            double P2y)
        {
            return Math.Sqrt(Math.Pow(P1x - P2x, 2) + Math.Pow(P1y - P2y, 2));
        }
        /// <summary>
        /// 已知c是一个已知向量和一个待求向量，p1p2是已知向量（代表线）,p1p是所求，
        /// 求两个向量的叉乘
        /// </summary>
        /// <param name="spx"></param>
        /// <param name="spy"></param>
        /// <param name="epx"></param>
        /// <param name="epy"></param>
        /// <param name="opx"></param>
        /// <param name="opy"></param>
        /// <returns></returns>
        public static double multiply(double spx, double spy, double epx,
            double epy, double opx, double opy)
        {
            // Cross product of the vectors from (opx,opy) to the s and e points; zero means the
            // three points are collinear, and the sign gives the turn direction.
            return (spx - opx) * (epy - opy) - (epx - opx) * (spy -
                                              opy);
        }
        /// <summary>
        /// 判断点是否在线段A上
        /// </summary>
        /// <param name="PPx"></param>
        /// <param name="PPy"></param>
        /// <param name="P1x"></param>
        /// <param name="P1y"></param>
        /// <param name="P2x"></param>
        /// <param name="P2y"></param>
        /// <returns></returns>
        public static bool IsPointInLineA(double PPx, double PPy, double P1x,
            double P1y,
            double P2x, double P2y) //(p2-p0)*(p1-p0) >= 0
        {
            // Requires an exact zero cross product, so a point only approximately on the line
            // through floating-point rounding is rejected; the two products then keep the point
            // within the segment's bounding box, endpoints included.
            if (multiply(P2x, P2y, PPx, PPy, P1x, P1y) == 0 &&
                (PPy - P1y) * (PPy - P2y) <= 0 &&
                (PPx - P1x) * (PPx - P2x) <= 0)
                return true;
            return false;
        }
        #endregion
        #region 求到线段垂线的点
        /// <summary>
        /// 求两个向量的内积
        /// </summary>
        /// <param name="p1x"></param>
        /// <param name="p1y"></param>
        /// <param name="p2x"></param>
        /// <param name="p2y"></param>
        /// <param name="p0x"></param>
        /// <param name="p0y"></param>
        /// <returns></returns>
        public static double dotmultiply(double p1x, double p1y, double p2x,
            double p2y, double p0x, double p0y)
        {
            return (p1x - p0x) * (p2x - p0x) + (p1y - p0y) * (p2y - p0y);
        }
        public static double relation(double px, double py, double lsx,
            double lsy, double lex,
            double ley)
        {
            // Projection ratio r = (p-ls)·(le-ls)/|le-ls|^2: 0 at ls, 1 at le, below 0 or above 1
            // outside the segment; e.g. ls (0,0), le (4,0), p (1,1) give 4/16 = 0.25. A
            // zero-length segment divides by zero and yields NaN or infinity.
            return dotmultiply(px, py, lex, ley, lsx, lsy) /
                         (PointLengh(lsx, lsy, lex, ley) * PointLengh(lsx, lsy, lex, ley));
        }
        /// <summary>
        /// 计算出垂足点
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="lsx"></param>
        /// <param name="lsy"></param>
        /// <param name="lex"></param>
        /// <param name="ley"></param>
        public static void perpendicular(ref double px, ref double py,
            double lsx,
            double lsy, double lex, double ley)
        {
            double r = relation(px, py, lsx, lsy, lex, ley);
            // Moves the point to ls + r·(le-ls), the foot on the infinite line through the
            // segment, so it lies outside the segment when r is outside 0..1.
            px = lsx + r * (lex - lsx);
            py = lsy + r * (ley - lsy);
        }
        #endregion
        #region 点到多段线距离 ptopointset
        /// <summary>
        /// 点到线的距离+单位0-1:呈垂线为俊靠近线端点则用线为1
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="distance"></param>
        /// <param name="distToLS"></param>
        /// <returns></returns>
        public static bool ptolinesegdist(ref double px, ref double py,
            double lsx,
            double lsy, double lex, double ley, ref double distance,
            ref double distToLS,
            bool IsBeginFlg, bool IsEndFlg)
        {
            double tpx, tpy;
            double r = relation(px, py, lsx, lsy, lex, ley);
            // Projection before the start: on the polyline's first segment the point is rejected,
            // otherwise it snaps to the segment start with distToLS 0.
            if (r < 0)
            {
                //点垂直超向线的起始边外
                if (IsBeginFlg == true)
                    return false;
                tpx = px;
                tpy = py;
                px = lsx;
                py = lsy;
                distance = PointLengh(lsx, lsy, tpx, tpy);
                distToLS = 0;
                return true;
            }
            //点垂直超向线的结束点端外
            if (r > 1.0)
            {
                // Projection past the end: on the last segment the point is rejected, otherwise it
                // snaps to the segment end and distToLS is the full segment length. A false return
                // leaves px, py and distance untouched.
                if (IsEndFlg == true)
                    return false;
                tpx = px;
                tpy = py;
                px = lex;
                py = ley;
                distance = PointLengh(lex, ley, tpx, tpy);
                distToLS = PointLengh(lsx, lsy, lex, ley);
                return true;
            }
            tpx = px;
            tpy = py;
            // E.g. segment (0,0)-(4,0) and point (1,1) give foot (1,0), distance 1 and distToLS 1.
            perpendicular(ref px, ref py, lsx, lsy, lex, ley);
            distance = PointLengh(tpx, tpy, px, py);
            distToLS = PointLengh(lsx, lsy, px, py);
            return true;
        }
        /// <summary>
        /// 点到Tlnp折线最短距离
        /// </summary>
        /// <param name="vcount">折线点数</param>
        /// <param name="pointset">点坐标</param>
        /// <param name="px">点的X坐标</param>
        /// <param name="py">点的Y坐标</param>
        /// <param name="distance">点到折线最短距离</param>
        /// <param name="lineDistance">点到折线起点的距离</param>
        /// <returns></returns>
        public static bool ptopointset(int vcount, double[,] pointset,
            ref double px,
            ref double py, ref double distance, ref double lineDistance)
        {
            int ic;
            double curdistance = MaxDistance;
            double x, y, ix, iy;
            double outDistanceToLineStart = 0;
            //中间变量
            double distanceToLineStart = 0, distToSegStart = 0, midx = 0, midy = 0;
            double pointx = px;
            double pointy = py;
            bool found = false;
            int il;
            bool isFirst = false; //判断是否为第1线段
            bool isEnd = false; //判断是否为最后线段
            // Fewer than two vertices give no segments and a false result; with exactly two, the
            // single segment is both first and last, so projections beyond either end are
            // rejected.
            for (ic = 0; ic < (vcount - 1); ic++)
            {
                isFirst = false;
                if (ic == 0) isFirst = true;
                isEnd = false;
                if (ic == (vcount - 2)) isEnd = true;
                px = pointx;
                py = pointy;
                distanceToLineStart = 0;
                ix = pointset[ic, 0]; //线段的一个端点的X坐标
                iy = pointset[ic, 1]; //线段的一个端点的Y坐标
                x = pointset[ic + 1, 0]; //线段的另一个端点的X坐标
                y = pointset[ic + 1, 1]; //线段的另一个端点的Y坐标
                // Sums the lengths of the segments before ic to get where this segment starts
                // along the polyline; the sum is recomputed for every segment.
                for (il = ic; il > 0; il--) //求得这条线段前各线段长度总和
                {
                    distanceToLineStart += PointLengh(
                        pointset[il - 1, 0],
                        pointset[il - 1, 1],
                        pointset[il, 0],
                        pointset[il, 1]);
                }
                //求得点距离线段的最短距离，并记录求得最短距离点的X,Y坐标，以及该点距离折线起点的距离
                if (ptolinesegdist(ref px, ref py, ix, iy, x, y, ref distance,
                    ref distToSegStart, isFirst, isEnd))
                {
                    found = true;
                    // Strict less-than keeps the earlier segment on ties. E.g. polyline
                    // (0,0),(4,0),(4,4) and point (5,2): the first segment snaps to (4,0) at about
                    // 2.24, the second gives foot (4,2) at distance 1, so lineDistance is 4 + 2 =
                    // 6.
                    if (distance < curdistance)
                    {
                        curdistance = distance;
                        outDistanceToLineStart = distanceToLineStart + distToSegStart;
                        midx = px;
                        midy = py;
                    }
                }
            }
            //最小距离小于判断阀值的点，该点为离折线最近的点
            if (found == true && curdistance < MaxDistance)
            {
                px = midx;
                py = midy;
                distance = curdistance;
                lineDistance = outDistanceToLineStart;
                return true;
            }
            return false;
        }

        #endregion

        #endregion
    }
}
