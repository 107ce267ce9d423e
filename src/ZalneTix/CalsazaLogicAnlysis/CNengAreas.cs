/*
 * Measures the area between two temperature profiles, CJLines and ZTLines, on a diagram whose
 * vertical axis is the logarithm of pressure. Each CNengArea holds SumCen levels, read through
 * indexes 1 to SumCen, and gives its area, widest temperature gap, the pressure at that gap, its
 * height and its mean width. CNengAreas collects areas behind a placeholder at index 0 that its
 * totals skip, and caches the widest gap across them on first use.
 */
using System;
using System.Collections.Generic;
using ZalneTix.Calsaza.Basic;

namespace ZalneTix.CalsazaLogicAnlysis
{
    //数值预报广场图上的面积对象
    public class CNengArea
    {
        public int SumCen;
        public CSingleCens CJLines;
        public CPointTPCens ZTLines;

        public PointTP LFC;
        public PointTP EL;

        private double Area;

        public CNengArea()
        {
            SumCen = 0;
            CJLines = new CSingleCens();
            ZTLines = new CPointTPCens();
        }
        /// <summary>
        /// 计算当前层面积
        /// </summary>
        /// <returns></returns>
        public double GetArea()
        {
            // Trapezoid rule in ln P over adjacent levels: widths 2 and 4 at 850 and 700 give (2 +
            // 4) * (ln 850 - ln 700) * 0.5 ≈ 0.58. Widths are absolute, so which curve is warmer
            // does not matter, and SumCen 0 or 1 gives 0.
            Area = 0;

            for (int i = 1; i <= SumCen - 1; i++)
            {
                Area += (Math.Abs(ZTLines[i + 1].T - CJLines[i + 1].T) + Math.Abs(ZTLines[i].T - CJLines[i].T)) * (Math.Log(CJLines[i].P) - Math.Log(CJLines[i + 1].P)) * 0.5;
            }
            return Area;
        }

        /// <summary>
        /// Largest ZTLines.T minus CJLines.T over all levels. Because maxWidth starts at 0, only levels
        /// where ZTLines is warmer count, and the result is 0 when there are none.
        /// </summary>
        public double MaxWidth()
        {
            double maxWidth = 0;
            double width = 0;
            for (int i = 1; i <= SumCen; i++)
            {
                width = ZTLines[i].T - CJLines[i].T;
                if (width > maxWidth)
                {
                    maxWidth = width;
                }
            }
            return maxWidth;
        }

        /// <summary>
        /// Returns the CJLines pressure at the level of MaxWidth; on ties the first level is kept,
        /// and the result is 0 when ZTLines is warmer at no level.
        /// </summary>
        public double MaxWidthP()
        {
            double maxWidth = 0;
            double width = 0;
            double maxWidthP = 0;
            for (int i = 1; i <= SumCen; i++)
            {
                width = ZTLines[i].T - CJLines[i].T;
                if (width > maxWidth)
                {
                    maxWidth = width;
                    maxWidthP = CJLines[i].P;
                }
            }
            return maxWidthP;
        }

        /// <summary>
        /// Pressure of the last level minus the first, so it is negative when pressure falls as the
        /// index rises.
        /// </summary>
        public double MaxHight()
        {
            return CJLines[SumCen].P - CJLines[1].P;
        }

        /// <summary>
        /// Mean signed gap, so levels where CJLines is warmer lower it; SumCen 0 gives 0 / 0, which
        /// is NaN for double.
        /// </summary>
        public double AverageWidth()
        {
            double s = 0;
            for (int i = 1; i <= SumCen; i++)
            {
                s += ZTLines[i].T - CJLines[i].T;
            }
            return s / SumCen;
        }

        /// <summary>
        /// When MaxWidth is 0 the double division yields an infinity or NaN rather than an
        /// exception.
        /// </summary>
        public double ScaleWidth()
        {
            return AverageWidth() / MaxWidth();
        }
    }
    /// <summary>
    /// 预报广场图上的面积集合
    /// </summary>
    public class CNengAreas : System.Collections.CollectionBase
    {
        /// <summary>
        /// Index 0 is created here and is skipped by Area, MaxWidth and MaxWidthP, which all start
        /// at 1.
        /// </summary>
        public CNengAreas()
        {
            Add();
        }
        public void Add()
        {
            List.Add(new CNengArea());
        }
        public void Add(CNengArea sCen)
        {
            List.Add(sCen);
        }
        /// <summary>
        /// Removes by object: the first entry equal to the one at Index.
        /// </summary>
        public void Remove(int Index)
        {
            List.Remove(this[Index]);
        }
        public CNengArea this[int Index]
        {
            get
            {
                return (CNengArea)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }

        public double Area
        {
            get
            {
                double s = 0;
                for (int i = 1; i < this.Count; i++)
                {
                    s += this[i].GetArea();
                }
                return s;
            }
        }

        private double sMaxWidth;
        private double sMaxWidthP;

        /// <summary>
        /// Set on the first read of MaxWidth or MaxWidthP and never cleared, so both keep returning
        /// the cached values after areas are added or removed; reading either needs an entry at
        /// index 1.
        /// </summary>
        private bool IsMaxWidth;
        public double MaxWidth
        {
            get
            {
                if (!IsMaxWidth)
                {
                    IsMaxWidth = true;
                    sMaxWidth = this[1].MaxWidth();
                    sMaxWidthP = this[1].MaxWidthP();
                    // Keeps the area with the largest MaxWidth, the first one on ties, and takes
                    // its MaxWidthP.
                    for (int i = 2; i < this.Count; i++)
                    {
                        if (sMaxWidth < this[i].MaxWidth())
                        {
                            sMaxWidth = this[i].MaxWidth();
                            sMaxWidthP = this[i].MaxWidthP();
                        }
                    }

                }
                return sMaxWidth;
            }
        }

        public double MaxWidthP
        {
            get
            {
                if (!IsMaxWidth)
                {
                    IsMaxWidth = true;
                    sMaxWidth = this[1].MaxWidth();
                    sMaxWidthP = this[1].MaxWidthP();
                    for (int i = 2; i < this.Count; i++)
                    {
                        if (sMaxWidth < this[i].MaxWidth())
                        {
                            sMaxWidth = this[i].MaxWidth();
                            sMaxWidthP = this[i].MaxWidthP();
                        }
                    }
                }
                return sMaxWidthP;
            }
        }
    }
}
