using System;
using System.Collections;
using System.Collections.Generic;

namespace ZalneTix.CPhysics
{
    /// <summary>
    /// 每一个点,该点是由计算沿着一条曲线的值的定积分而来的
    /// </summary>
    public class THPoint
    {
        /// <summary>
        /// 评估高度
        /// </summary>
        public double H;
        /// <summary>
        /// 预报
        /// </summary>
        public double Value;

        /// <summary>
        /// 初始化一个THPoint类
        /// </summary>
        public THPoint()
        {
            ;
        }
    }
    public class CHpoints : CollectionBase
    {
        public CHpoints()
        {
            // Slot 0 holds a blank placeholder. Every loop over the profile starts at index 1.
            this.Add();
        }
        public void Add()
        {
            THPoint p = new THPoint();
            List.Add(p);
        }
        public void Add(THPoint sHPoint)
        {
            List.Add(sHPoint);
        }
        public THPoint this[int Index]
        {
            get
            {
                return (THPoint)List[Index]; ;
            }
            set
            {
                List[Index] = value;
            }
        }
        /// <summary>
        /// 获取指定高度的预报值
        /// </summary>
        /// <param name="HH"></param>
        /// <returns></returns>
        public THPoint FindCenFromH(double HH)
        {
            THPoint v_THPoint = new THPoint();
            v_THPoint.H = HH;
            int i, j;
            double iHH;
            // Valid points are packed from index 1 upward. Trailing slots stay 0 when points are
            // filtered out.
            double[,] HValue = new double[2, this.Count];
            j = 0;
            for (i = 1; i < this.Count; i++)
            {
                // Points with H or Value at 99999 or above count as missing and are skipped.
                if (this[i].H < 99999 && this[i].Value < 99999)
                {
                    j = j + 1;
                    HValue[0, j] = this[i].H;
                    HValue[1, j] = this[i].Value;
                }

            }
            iHH = 99999;
            double t;
            // The range check uses the last valid point j. HH exactly on an end point fails the
            // strict test and returns 99999.
            if ((HH - HValue[0, 1]) * (HH - HValue[0, j]) < 0)
            {
                for (i = 1; i < this.Count - 1; i++)
                {
                    // Linear interpolation in the first bracketing interval. Heights may run
                    // either up or down.
                    if ((HValue[0, i] - HH) * (HValue[0, i + 1] - HH) <= 0)
                    {
                        t = (HH - HValue[0, i]) / (HValue[0, i + 1] - HValue[0, i]);
                        iHH = HValue[1, i] + t * (HValue[1, i + 1] - HValue[1, i]);
                        break;
                    }
                }

            }
            v_THPoint.Value = iHH;
            return v_THPoint;

        }
    }
    /// <summary>
    /// CIntegral类
    /// 求积分的类型
    /// </summary>
    static public class CIntegral
    {
        static public CHpoints HPoint;

        static public void clear()
        {
            // Resets the profile to the single placeholder point at index 0.
            HPoint = new CHpoints();
        }
        static public double Value(double StartH, double EndH)
        {
            double sum = 0;
            int k = 0, n = 0;
            bool v_GetSIndex = false;
            for (int j = 1; j < HPoint.Count; j++)
            {
                // k is the first index whose H is at or above StartH, and n the last one below
                // EndH, or k itself when EndH is below H[k] too: the last term then takes off the
                // part from EndH to H[k]. This assumes heights increase with index.
                if (k == 0 && StartH <= HPoint[j].H) { k = j; v_GetSIndex = true; }
                if (v_GetSIndex && EndH <= HPoint[j].H) { n = Math.Max(j - 1, k); v_GetSIndex = false; break; }
            }
            for (int j = k; j < n; j++)
            {
                // Trapezoid rule over the whole layers between k and n.
                sum = sum + (HPoint[j].Value + HPoint[j + 1].Value) * (HPoint[j + 1].H - HPoint[j].H) * 0.5;

            }

            sum = sum + (HPoint[k].Value + HPoint.FindCenFromH(StartH).Value) * (HPoint[k].H - StartH) * 0.5;

            sum = sum + (HPoint[n].Value + HPoint.FindCenFromH(EndH).Value) * (EndH - HPoint[n].H) * 0.5;
            return sum;
        }
        /// <summary>
        /// 求指定索引间积分值
        /// </summary>
        /// <param name="StartNo"></param>
        /// <param name="EndNo"></param>
        /// <returns></returns>
        static public double Value(int StartNo, int EndNo)
        {
            double sum = 0;
            for (int j = StartNo; j <= EndNo; j++)
            {
                // Trapezoid sum from StartNo to EndNo+1. EndNo must be at most Count-2, and
                // StartNo 0 includes the placeholder point.
                sum = sum + (HPoint[j].Value + HPoint[j + 1].Value) * (HPoint[j + 1].H - HPoint[j].H) * 0.5;

            }
            return sum;
        }


    }
}
