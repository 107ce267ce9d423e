/*
 * Computes thermodynamic and wind-shear indices for one air column held in Cens, measured against
 * a lifted parcel whose start point is given through StartPoint. Assigning StartPoint builds the
 * parcel curve ZTCen and finds the condensation point TCL. It then splits the part where the
 * parcel is warmer into the 1-based areas of NengArea and fills LFC, ELC, YDC, CinArea and
 * DingArea. Most index properties read those results and the levels of Cens lazily, keeping their
 * value in a private field that starts at the 99999 marker. Many indices read others, for example
 * GCAPE reads vCAPE, BRN reads CAPE and Shr, and EHI reads SRH and CAPE. The setter compares the
 * parcel with Cens, so the column has to be in Cens before StartPoint is assigned.
 */
using System;
using System.Collections.Generic;
using ZalneTix.CPhysics;
using ZalneTix.Calsaza.Basic;

namespace ZalneTix.CalsazaLogicAnlysis
{
    /// <summary>
    /// 大气热力学指标索引
    /// </summary>
    public class CPhysicsIndex
    {
        #region 属性变量

        /// <summary>
        /// 显示的索引名称
        /// </summary>
        public string TaiTypeCaption;

        /// <summary>
        /// 索引序号
        /// </summary>
        public int No;

        /// <summary>
        /// 从每个指数TLNP温度曲线
        /// </summary>
        public CPointTPCens ZTCen;

        /// <summary>
        /// 正能量面积个数
        /// </summary>
        public int SumNengArea;

        /// <summary>
        /// 正能量面积总和
        /// </summary>
        public double MQeArea;

        /// <summary>
        /// 当前索引条件下的TLNP状态曲线
        /// </summary>
        public CCens Cens = new CCens();

        /// <summary>
        /// 条件索引TLNP图起始点
        /// </summary>
        private PointTdP vStartPoint = new PointTdP();
        // ** 热力学条件 **

        /// <summary>
        /// 起始点
        /// </summary>
        private double RiseT500;

        /// <summary>
        /// 选择热力学能量面积列表
        /// </summary>
        public CNengAreas NengArea = new CNengAreas();

        /// <summary>
        /// CIN热力学能量面积
        /// </summary>
        public CNengArea CinArea = new CNengArea();

        /// <summary>
        /// 正能量面积列表
        /// </summary>
        public CNengArea DingArea = new CNengArea();

        /// <summary>
        /// CAPE能量面积
        /// </summary>
        public CNengArea DCapeArea = new CNengArea();

        /// <summary>
        /// DCAOE下滑能
        /// </summary>
        public CNengArea D600CapeArea = new CNengArea();

        /// <summary>
        /// 抬升凝结高度点
        /// </summary>
        public PointTP TCL = new PointTP(99999, 99999);

        /// <summary>
        /// 自由对流高度
        /// </summary>
        public PointTP LFC = new PointTP(99999, 99999);

        /// <summary>
        /// 自由对流平衡高度
        /// </summary>
        public PointTP ELC = new PointTP(99999, 99999);

        /// <summary>
        /// 最大气块风速位置
        /// </summary>
        public PointTP YDC = new PointTP(99999, 99999);

        /// <summary>
        /// 对流有效位能
        /// </summary>
        private double sCAPE = 99999;

        /// <summary>
        /// 抬升凝结台境的对流有效位能
        /// </summary>
        private double sCAPE2 = 99999;

        /// <summary>
        /// 有效CAPE垂直气块平均温度
        /// </summary>
        private double sWCAPE = 99999;

        /// <summary>
        /// G指数
        /// </summary>
        private double sGCAPE = 99999;

        /// <summary>
        /// 对流有效位能
        /// </summary>
        private double svCAPE = 99999;

        /// <summary>
        /// 对流抑制能
        /// </summary>
        private double sCIN = 99999;

        /// <summary>
        /// 等温线600hPa以下的下滑能
        /// </summary>
        private double sDCAPE600 = 99999;

        /// <summary>
        /// 下滑能
        /// </summary>
        private double sDCAPE = 99999;

        /// <summary>
        /// 计算对流抑制能的速度阀值
        /// </summary>
        private double sw_cin = 99999;

        /// <summary>
        ///  对流抑制能出现垂直上升速度
        /// </summary>
        private double sw_dcape = 99999;

        /// <summary>
        ///  对流有效位能的垂直上升速度
        /// </summary>
        private double sw_cape = 99999;

        /// <summary>
        /// 计算下滑能对应的速度阀值
        /// </summary>
        private double sw_d600cape = 99999;

        /// <summary>
        /// 抬升凝结高度
        /// </summary>
        private double sHd_qy = 99999;

        /// <summary>
        /// 底层稳定层
        /// </summary>
        private double sHd_sy = 99999;

        /// <summary>
        /// 对流厚度
        /// </summary>
        private double sHd_EL = 99999;

        /// <summary>
        /// 对流层等效厚度
        /// </summary>
        private double sWd_EL = 99999;

        /// <summary>
        /// 正能量面积周长
        /// </summary>
        private double sLd_EL = 99999;

        /// <summary>
        /// 第3款的修正状态曲面平均温度交线(850~700hPa)
        /// </summary>
        private double sSLW = 99999;

        /// <summary>
        /// 风暴动力学指数
        /// </summary>
        private double sWm = 99999;

        /// <summary>
        /// 降支结构指数
        /// </summary>
        private double sDm = 99999;

        /// <summary>
        /// 对流风暴指数
        /// </summary>
        private double sLI = 99999;

        /// <summary>
        /// 订正抬升指数
        /// </summary>
        private double sMDCI = 99999;

        /// <summary>
        /// 拉平指数
        /// </summary>
        private double sDCI = 99999;

        /// <summary>
        /// 强风暴指数
        /// </summary>
        private double s_SSI = 99999;

        /// <summary>
        /// 强天气威胁0-30分钟预报
        /// </summary>
        private double s_SWISS00 = 99999;

        /// <summary>
        /// 强天气威胁30-120分钟预报
        /// </summary>
        private double s_SWISS12 = 99999;

        /// <summary>
        /// 风暴相对补偿螺线高
        /// </summary>
        private double sShr = 99999;

        /// <summary>
        /// 强风暴参数能量螺线高度乘积
        /// </summary>
        private double sEHI = 99999;

        /// <summary>
        /// 风暴矽对螺线高
        /// </summary>
        private double sSRH = 99999;

        /// <summary>
        /// 浮力参数风垂直风切
        /// </summary>
        private double sBRN = 99999;

        #endregion 属性变量

        #region 方法

        /// <summary>
        /// 建议一个实例
        /// </summary>
        public CPhysicsIndex()
        {
        }

        /// <summary>
        /// 建议一个实例
        /// </summary>
        public CPhysicsIndex(int sNo, string sCaption)
        {
            // StartPoint is left at its default, so no parcel curve or energy area is built until
            // StartPoint is assigned.
            No = sNo;
            TaiTypeCaption = sCaption;
        }

        /// <summary>
        /// 建议一个实例
        /// </summary>
        public CPhysicsIndex(int sNo, string sCaption, PointTdP ptd)
        {
            No = sNo;
            TaiTypeCaption = sCaption;
            // Assigning StartPoint here runs the whole parcel analysis at once, against whatever
            // Cens holds at this moment.
            StartPoint = ptd;
        }

        /// <summary>
        /// 场
        /// </summary>
        public PointTdP StartPoint
        {
            get
            {
                return vStartPoint;
            }
            set
            {
                // The new point is stored before any check, so a point with P of 0 or 99999 is
                // kept but runs no analysis and leaves the earlier results in place.
                vStartPoint = value;

                if (vStartPoint.P != 99999 & vStartPoint.P != 0)
                {
                    // Dry ascent: the parcel keeps the St value of its start point and is lifted
                    // in 10 hPa steps, each step appending the temperature TSt gives at the new
                    // pressure.
                    double StepP = 10;
                    double StepTP = vStartPoint.P;
                    ZTCen = new CPointTPCens();
                    ZTCen[0].P = vStartPoint.P;
                    ZTCen[0].T = vStartPoint.T;
                    double StartSt = CPhysicsChange.St(
                        vStartPoint.P, vStartPoint.T);

                    // A start point with T equal to Td is its own condensation point, so no dry
                    // step is taken and ZTCen holds only the start point.
                    if (vStartPoint.T == vStartPoint.Td)
                    {
                        TCL = new PointTP(vStartPoint.P, vStartPoint.T);
                    }
                    else
                    {
                        if (StepTP > 0)
                        {
                            // Stepping stops at the first pressure where qSt on the dry curve is
                            // no longer above q of the start dew point; from 1000 hPa the steps go
                            // 990, 980 and so on, and the last pressure appended becomes TCL.
                            while (
                                CPhysicsChange.qSt(StepTP, StartSt)
                                > CPhysicsChange.q(
                                    vStartPoint.P, vStartPoint.Td))
                            {
                                StepTP = StepTP - StepP;
                                ZTCen.Add(new PointTP(
                                    StepTP,
                                    CPhysicsChange.TSt(StepTP, StartSt)));
                            }
                        }
                        // TCL is the last point appended to ZTCen; if StepTP is not positive no
                        // step was taken and TCL is the start point.
                        TCL = new PointTP(ZTCen[ZTCen.Count - 1].P,
                            ZTCen[ZTCen.Count - 1].T);
                    }

                    // Moist ascent: SteA is taken once at TCL and TSteA2 gives the temperature
                    // every 2 hPa from TCL.P up to the last step at or above 50 hPa; with TCL.P of
                    // 874 that is 874, 872, ..., 50, which is 413 points.
                    double SteA = CPhysicsChange.SteA(TCL.P, TCL.T);
                    for (double k = TCL.P; k >= 50; k -= 2)
                    {
                        ZTCen.Add(new PointTP(k, CPhysicsChange.TSteA2(k, SteA)));
                    }
                    ///求能量面积列表
                    int StepK = 0;
                    // Counters, the total area and the LFC, ELC and YDC points are reset before
                    // the scan, so each assignment builds them afresh.
                    SumNengArea = 0;
                    double DingAreaSum = 0;
                    MQeArea = 0;
                    LFC = new PointTP();
                    ELC = new PointTP();
                    YDC = new PointTP();
                    D600CapeArea = new CNengArea();
                    DCapeArea = new CNengArea();
                    bool InArea = false;
                    CCen StepCen = new CCen();
                    // Walks the parcel curve bottom-up and compares each parcel temperature with
                    // the Cens level found for the same pressure. Becoming strictly warmer opens a
                    // new area and records its LFC, and becoming strictly colder closes it with
                    // EL. Equal temperatures change nothing.
                    for (int i = 0; i <= ZTCen.Count - 1; i++)
                    {
                        if (this.ZTCen[i].T > (this.Cens.FindCenFromP(this.ZTCen[i].P).T) && (InArea == false))
                        {
                            InArea = true;
                            // NengArea is indexed from 1: Add makes room and the new area is put
                            // at position SumNengArea, so the first area is NengArea[1].
                            this.NengArea.Add();
                            this.SumNengArea++;
                            this.NengArea[this.SumNengArea] = new CNengArea();
                            this.NengArea[this.SumNengArea].LFC = new PointTP(this.ZTCen[i].P, this.ZTCen[i].T);
                        }
                        if (this.ZTCen[i].T < (this.Cens.FindCenFromP(this.ZTCen[i].P).T) && (InArea == true))
                        {
                            InArea = false;
                            this.NengArea[this.SumNengArea].EL = new PointTP(this.ZTCen[i].P, this.ZTCen[i].T);
                        }
                        if (InArea)
                        {
                            StepCen = this.Cens.FindCenFromP(this.ZTCen[i].P);
                            // Only environment levels with both pressure and temperature (IsPT)
                            // enter the area. Each is stored as a parcel point and an environment
                            // level under the same index StepK. That keeps ZTLines and CJLines
                            // aligned for the pairwise sums in the energy properties.
                            if (StepCen.IsPT)
                            {
                                this.NengArea[this.SumNengArea].SumCen++;
                                StepK = this.NengArea[this.SumNengArea].SumCen;
                                this.NengArea[this.SumNengArea].ZTLines.Add();
                                this.NengArea[this.SumNengArea].CJLines.Add();
                                this.NengArea[this.SumNengArea].ZTLines[StepK] = this.ZTCen[i];
                                this.NengArea[this.SumNengArea].CJLines[StepK].P = StepCen.P;
                                this.NengArea[this.SumNengArea].CJLines[StepK].T = StepCen.T;
                                this.NengArea[this.SumNengArea].CJLines[StepK].H = StepCen.H;
                                this.NengArea[this.SumNengArea].CJLines[StepK].Td = StepCen.Td;
                                // A virtual temperature of 9999 or more counts as missing and the
                                // plain temperature is stored instead, so vCAPE always has a value
                                // to subtract.
                                if (StepCen.Tv < 9999)
                                {
                                    this.NengArea[this.SumNengArea].CJLines[StepK].Tv = StepCen.Tv;
                                }
                                else
                                {
                                    this.NengArea[this.SumNengArea].CJLines[StepK].Tv = StepCen.T;
                                }
                            }
                        }
                    }

                    // Areas whose GetArea is below 1E-03 are dropped and the count is lowered to
                    // match, so negligible areas are not counted.
                    for (int i = 1; i <= SumNengArea; i++)
                    {
                        if (this.NengArea[i].GetArea() < 1E-03)
                        {
                            this.NengArea.Remove(i);
                            SumNengArea = SumNengArea - 1;
                        }

                    }
                    // MQeArea is the total area of the areas that remain; YDC below is the level
                    // where the area above ELC reaches this total.
                    this.MQeArea = this.NengArea.Area;
                    // With no area left, LFC, ELC and YDC keep the values set by the reset above,
                    // and CinArea and DingArea keep their earlier contents.
                    if (SumNengArea > 0)
                    {
                        // LFC comes from the first area in the list and ELC from the last, so with
                        // several areas the pair spans all of them, including any colder layer
                        // between.
                        LFC.P = this.NengArea[1].LFC.P;

                        LFC.T = this.NengArea[1].LFC.T;
                        ELC.P = this.NengArea[SumNengArea].EL.P;
                        ELC.T = this.NengArea[SumNengArea].EL.T;
                        CinArea = new CNengArea();
                        DingArea = new CNengArea();
                        StepK = 0;
                        // CinArea takes the parcel curve from the start point up to the LFC
                        // pressure, together with the environment P, T and Tv at each of those
                        // pressures. The loop stops at the first parcel point above the LFC.
                        for (int i = 0; i < ZTCen.Count; i++)
                        {
                            if (ZTCen[i].P < LFC.P) break;
                            CinArea.ZTLines.Add();
                            CinArea.CJLines.Add();
                            StepK++;
                            CinArea.ZTLines[StepK] = ZTCen[i];
                            CinArea.CJLines[StepK].P
                                = Cens.FindCenFromP(ZTCen[i].P).P;
                            CinArea.CJLines[StepK].T
                                = Cens.FindCenFromP(ZTCen[i].P).T;
                            CinArea.CJLines[StepK].Tv
                                = Cens.FindCenFromP(ZTCen[i].P).Tv;
                        }
                        CinArea.SumCen = StepK;
                        StepK = 0;
                        DingAreaSum = 0;

                        // Above ELC the area between environment and parcel is summed with the
                        // trapezoid rule in ln p. For example, differences of 3 and 5 between 250
                        // and 200 hPa add (3+5)/2 × ln(250/200) = 4 × 0.223 ≈ 0.893.
                        for (int i = 1; i < ZTCen.Count; i++)
                        {
                            if (ZTCen[i].P < ELC.P)
                            {
                                DingArea.ZTLines.Add();
                                DingArea.CJLines.Add();
                                StepK++;
                                DingArea.ZTLines[StepK] = ZTCen[i];
                                DingArea.CJLines[StepK].P
                                    = Cens.FindCenFromP(ZTCen[i].P).P;
                                DingArea.CJLines[StepK].T
                                    = Cens.FindCenFromP(ZTCen[i].P).T;
                                if (StepK > 1)
                                {
                                    DingAreaSum
                                        = DingAreaSum
                                        + (System.Math.Abs(
                                        DingArea.CJLines[StepK - 1].T -
                                        DingArea.ZTLines[StepK - 1].T) +
                                        System.Math.Abs(DingArea.CJLines[StepK].T
                                        - DingArea.ZTLines[StepK].T))
                                        * (System.Math.Log(
                                        DingArea.CJLines[StepK - 1].P) -
                                        System.Math.Log(
                                        DingArea.CJLines[StepK].P)) / 2;
                                    // YDC is the first level above ELC where this sum reaches
                                    // MQeArea, and DingArea ends there; if the sum never reaches
                                    // it, YDC keeps its reset value.
                                    if (DingAreaSum >= MQeArea)
                                    {
                                        YDC.P = DingArea.CJLines[StepK].P;
                                        YDC.T = DingArea.CJLines[StepK].T;
                                        break;
                                    }
                                }
                            }
                        }
                        DingArea.SumCen = StepK;
                    }
                }
            }
        }

        /// <summary>
        /// 返回对流有效位能
        /// </summary>
        public double CAPE
        {
            get
            {
                if (this.sCAPE == 99999)
                {
                    // CAPE is computed once and then cached. It sums GetArea of areas 1 to
                    // SumNengArea, multiplies by ConstWeather.R and passes the result to Sswr with
                    // 1. With no area the result is 0, not the marker. For example, areas of 0.4
                    // and 0.1 give 0.5 × ConstWeather.R.
                    if (this.SumNengArea != 0)
                    {
                        this.sCAPE = 0;
                        for (int i = 1; i <= SumNengArea; i++)
                        {
                            this.sCAPE = this.sCAPE + this.NengArea[i].GetArea();
                        }
                        this.sCAPE = this.sCAPE * ConstWeather.R;
                        this.sCAPE = CPhysicsChange.Sswr(this.sCAPE, 1);
                    }
                    else
                    {
                        this.sCAPE = 0;
                    }
                }
                return this.sCAPE;
            }
        }

        /// <summary>
        /// 返回对流有效位能
        /// </summary>
        public double CAPE2
        {
            get
            {
                // CAPE2 is recomputed on every read and is not passed to Sswr. The first inner
                // loop sums, for neighbouring entries j and j+1, the mean of the absolute
                // parcel-environment temperature differences times the height difference between
                // the two CJLines entries.
                this.sCAPE2 = 0;
                double S0 = 0;
                double S1 = 0;
                for (int i = 1; i < NengArea.Count; i++)
                {
                    for (int j = 1; j < NengArea[i].ZTLines.Count - 1; j++)
                    {
                        S0 = NengArea[i].ZTLines[j].T - NengArea[i].CJLines[j].T;
                        S0 = Math.Abs(S0);
                        S1 = NengArea[i].ZTLines[j + 1].T - NengArea[i].CJLines[j + 1].T;
                        S1 = Math.Abs(S1);
                        this.sCAPE2 = this.sCAPE2 + (S0 + S1) * (NengArea[i].CJLines[j + 1].H - NengArea[i].CJLines[j].H) * 0.5;
                    }
                    for (int j = 1; j < NengArea[i].ZTLines.Count - 1; j++)
                    {
                        S0 = 0.5 * (NengArea[i].CJLines[j + 1].T + NengArea[i].CJLines[j].T);
                        S0 = S0 * Math.Log(NengArea[i].CJLines[j + 1].P) - Math.Log(Math.Log(NengArea[i].CJLines[j].P));
                        S1 = NengArea[i].CJLines[j + 1].H - NengArea[i].CJLines[j].H;
                        S1 = S1 * 9.8;
                    }
                }
                return this.sCAPE2;
            }
        }

        /// <summary>
        /// 返回WCAOE对流有效位能
        /// </summary>
        public double WCAPE
        {
            get
            {
                // WCAPE uses the same height-based trapezoid sum and is recomputed on every read;
                // its unit is temperature times height. For example, differences of 2 and 4 over
                // 500 m add 3 × 500 = 1500.
                this.sWCAPE = 0;
                double S0 = 0;
                double S1 = 0;
                for (int i = 1; i < NengArea.Count; i++)
                {
                    for (int j = 1; j < NengArea[i].ZTLines.Count - 1; j++)
                    {
                        S0 = Math.Abs(NengArea[i].ZTLines[j].T - NengArea[i].CJLines[j].T);
                        S1 = Math.Abs(NengArea[i].ZTLines[j + 1].T - NengArea[i].CJLines[j + 1].T);
                        this.sWCAPE = this.sWCAPE + (S0 + S1) * 0.5 * (NengArea[i].CJLines[j + 1].H - NengArea[i].CJLines[j].H);
                    }
                }
                this.sWCAPE = CPhysicsChange.Sswr(this.sWCAPE, 1);
                return this.sWCAPE;
            }
        }

        /// <summary>
        /// 返回G指数
        /// </summary>
        public double GCAPE
        {
            get
            {
                if (this.sGCAPE == 99999)
                {
                    // GCAPE divides vCAPE by the pressure depth from LFC to ELC, and a depth of
                    // zero or less gives 0. For example, vCAPE 1200 with LFC 850 and ELC 250 gives
                    // 1200 / 600 = 2.
                    if (this.LFC.P - this.ELC.P <= 0)
                    {
                        this.sGCAPE = 0;
                    }
                    else
                    {
                        this.sGCAPE = this.vCAPE / ((this.LFC.P - this.ELC.P));
                    }
                    this.sGCAPE = CPhysicsChange.Sswr(this.sGCAPE, 1);
                }
                return this.sGCAPE;
            }
        }

        /// <summary>
        /// 返回对流有效位能
        /// </summary>
        public double vCAPE
        {
            get
            {
                if (this.svCAPE == 99999)
                {
                    // vCAPE subtracts the stored environment Tv from the parcel temperature and
                    // sums trapezoids in ln p from the lower entry j to the upper entry j+1, then
                    // multiplies by ConstWeather.R. For example, differences of 2 and 4 between
                    // 800 and 700 hPa add 3 × ln(800/700) ≈ 0.401 before that factor.
                    double S0 = 0;
                    double S1 = 0;
                    this.svCAPE = 0;
                    for (int i = 1; i < NengArea.Count; i++)
                    {
                        for (int j = 1; j < NengArea[i].ZTLines.Count - 1; j++)
                        {
                            S0 = Math.Abs(NengArea[i].ZTLines[j].T - NengArea[i].CJLines[j].Tv);
                            S1 = Math.Abs(NengArea[i].ZTLines[j + 1].T - NengArea[i].CJLines[j + 1].Tv);
                            this.svCAPE = this.svCAPE + (S0 + S1) * 0.5 * (Math.Log(NengArea[i].CJLines[j].P) - Math.Log(NengArea[i].CJLines[j + 1].P));
                        }
                    }
                    this.svCAPE = CPhysicsChange.Sswr(this.svCAPE * ConstWeather.R, 1);
                }
                return this.svCAPE;
            }
        }

        /// <summary>
        /// 返回等温线600hPa以下的下滑能
        /// </summary>
        public double DCAPE600
        {
            get
            {
                if (this.sDCAPE600 == 99999)
                {
                    // DCAPE600 uses ln p of the upper entry minus that of the lower, the reverse
                    // order of vCAPE. When the area has no pair of entries the loop adds nothing
                    // and the result is Sswr of 0.
                    double S0 = 0;
                    double S1 = 0;
                    this.sDCAPE600 = 0;
                    for (int j = 1; j < D600CapeArea.ZTLines.Count - 1; j++)
                    {
                        S0 = Math.Abs(D600CapeArea.ZTLines[j].T - D600CapeArea.CJLines[j].T);
                        S1 = Math.Abs(D600CapeArea.ZTLines[j + 1].T - D600CapeArea.CJLines[j + 1].T);
                        this.sDCAPE600 = this.sDCAPE600 + (S0 + S1) * 0.5 * (Math.Log(D600CapeArea.CJLines[j + 1].P) - Math.Log(D600CapeArea.CJLines[j].P));
                    }
                    this.sDCAPE600 = CPhysicsChange.Sswr(this.sDCAPE600 * ConstWeather.R, 1);
                }
                return this.sDCAPE600;
            }
        }

        /// <summary>
        /// 返回下滑能
        /// </summary>
        public double DCAPE
        {
            get
            {
                if (this.sDCAPE == 99999)
                {
                    // DCAPE works on DCapeArea in the same way as DCAPE600, with the same log
                    // order and the same result of Sswr of 0 when no pair of entries exists.
                    double S0 = 0;
                    double S1 = 0;
                    this.sDCAPE = 0;
                    for (int j = 1; j < DCapeArea.ZTLines.Count - 1; j++)
                    {
                        S0 = Math.Abs(DCapeArea.ZTLines[j].T - DCapeArea.CJLines[j].T);
                        S1 = Math.Abs(DCapeArea.ZTLines[j + 1].T - DCapeArea.CJLines[j + 1].T);
                        this.sDCAPE = this.sDCAPE + (S0 + S1) * 0.5 * (Math.Log(DCapeArea.CJLines[j + 1].P) - Math.Log(DCapeArea.CJLines[j].P));
                    }
                    this.sDCAPE = CPhysicsChange.Sswr(this.sDCAPE * ConstWeather.R, 1);
                }
                return this.sDCAPE;
            }
        }

        /// <summary>
        /// 返回对流抑制能
        /// </summary>
        public double CIN
        {
            get
            {
                if (this.sCIN == 99999)
                {
                    // CIN works on CinArea, from the start point up to the LFC, against the
                    // environment Tv copied by the setter. Absolute differences are summed, so the
                    // result measures the size of that layer's area whichever curve is warmer.
                    double S0 = 0;
                    double S1 = 0;
                    this.sCIN = 0;
                    for (int j = 1; j < CinArea.ZTLines.Count - 1; j++)
                    {
                        S0 = Math.Abs(CinArea.ZTLines[j].T - CinArea.CJLines[j].Tv);
                        S1 = Math.Abs(CinArea.ZTLines[j + 1].T - CinArea.CJLines[j + 1].Tv);
                        this.sCIN = this.sCIN + (S0 + S1) * 0.5 * (Math.Log(CinArea.CJLines[j].P) - Math.Log(CinArea.CJLines[j + 1].P));
                    }
                    this.sCIN = CPhysicsChange.Sswr(this.sCIN * ConstWeather.R, 1);
                }
                return this.sCIN;
            }
        }

        /// <summary>
        /// 计算对流抑制能的速度阀值
        /// </summary>
        public double w_cin
        {
            get
            {
                // Turns CIN into the speed whose kinetic energy per unit mass equals it, sqrt(2 ×
                // CIN); CIN 50 gives 10. Reading CIN here also computes it if needed.
                if ((this.sw_cin == 99999) && (this.CIN < 99999))
                {
                    this.sw_cin = CPhysicsChange.Sswr(Math.Sqrt(2 * this.CIN), 1);
                }
                return this.sw_cin;
            }
        }

        /// <summary>
        /// 返回对流抑制能出现垂直上升速度
        /// </summary>
        public double w_dcape
        {
            get
            {
                if ((this.sw_dcape == 99999) && (this.DCAPE < 99999))
                {
                    // A downward speed, so the root is negated: DCAPE 800 gives −40.
                    this.sw_dcape = CPhysicsChange.Sswr((-1) * Math.Sqrt(2 * this.DCAPE), 1);
                }
                return this.sw_dcape;
            }
        }

        /// <summary>
        /// 返回对流有效位能的垂直上升速度
        /// </summary>
        public double w_cape
        {
            get
            {
                if ((this.sw_cape == 99999) && (this.CAPE < 99999))
                {
                    // For example, CAPE 1250 gives sqrt(2500) = 50.
                    this.sw_cape = CPhysicsChange.Sswr(Math.Sqrt((2 * this.CAPE)), 1);
                }
                return this.sw_cape;
            }
        }

        /// <summary>
        /// 返回对流有效位能的垂直上升速度
        /// </summary>
        public double w_d600cape
        {
            get
            {
                if ((this.sw_d600cape == 99999) && (this.DCAPE600 < 99999))
                {
                    // Works like w_dcape but on DCAPE600: a value of 450 gives −30.
                    this.sw_d600cape = CPhysicsChange.Sswr((-1) * Math.Sqrt((2 * this.DCAPE600)), 1);
                }
                return this.sw_d600cape;
            }
        }

        /// <summary>
        /// 返回抬升凝结高度
        /// </summary>
        public double Hd_qy
        {
            get
            {
                // Height of the TCL level above the lowest height in Cens, the level that MinH
                // points to. It stays 99999 while no TCL has been found.
                if (this.sHd_qy == 99999 && (this.TCL.P != 99999))
                {
                    this.sHd_qy = this.Cens.FindCenFromP(this.TCL.P).H - this.Cens[this.Cens.MinH.No].H;
                    this.sHd_qy = CPhysicsChange.Sswr(this.sHd_qy, 1);
                }
                return this.sHd_qy;
            }
        }

        /// <summary>
        /// 返回底层稳定层
        /// </summary>
        public double Hd_sy
        {
            get
            {
                // Height of the 0 °C level above TCL. It needs IsT0PTd, a TCL and a 0 °C level
                // with a height. For example, 0 °C at 3800 m and TCL at 1200 m give 2600.
                if (this.sHd_sy == 99999 && this.Cens.IsT0PTd && (this.TCL.P != 99999) && (this.Cens.FindCenFromT(0).H < 99999))
                {
                    this.sHd_sy = this.Cens.FindCenFromT(0).H - this.Cens.FindCenFromP(this.TCL.P).H;
                    this.sHd_sy = CPhysicsChange.Sswr(this.sHd_sy, 1);
                }
                return this.sHd_sy;
            }
        }

        /// <summary>
        /// 返回对流厚度
        /// </summary>
        public double Hd_EL
        {
            get
            {
                if (this.sHd_EL == 99999)
                {
                    // Height difference between the Cens levels at the ELC and LFC pressures, for
                    // example 10500 − 1500 = 9000.
                    this.sHd_EL = this.Cens.FindCenFromP(this.ELC.P).H - this.Cens.FindCenFromP(this.LFC.P).H;
                    this.sHd_EL = CPhysicsChange.Sswr(this.sHd_EL, 1);
                }
                return this.sHd_EL;
            }
        }

        /// <summary>
        /// 返回对流有效层等效厚度
        /// </summary>
        public double Wd_EL
        {
            get
            {
                if (this.sWd_EL == 99999)
                {
                    // Takes the MaxWidth of NengArea, or 0 when no area remains.
                    if (SumNengArea > 0)
                    {
                        this.sWd_EL = this.NengArea.MaxWidth;
                    }
                    else
                    {
                        this.sWd_EL = 0;
                    }
                    this.sWd_EL = CPhysicsChange.Sswr(sWd_EL, 1);
                }
                return this.sWd_EL;
            }
        }

        /// <summary>
        /// 返回正能量面积周长
        /// </summary>
        public double Ld_EL
        {
            get
            {
                if (this.sLd_EL == 99999)
                {
                    // Uses Wd_EL and one tenth of the LFC-to-ELC pressure span as the two sides of
                    // a right triangle. For example, Wd_EL 6 with LFC 850 and ELC 250 gives
                    // sqrt(36 + 60²) = sqrt(3636) ≈ 60.3.
                    this.sLd_EL = Math.Sqrt(
                        this.Wd_EL * this.Wd_EL
                        + Math.Pow((this.ELC.P - this.LFC.P) * 0.1, 2));
                    this.sLd_EL = CPhysicsChange.Sswr(this.sLd_EL, 1);
                }
                return this.sLd_EL;
            }
        }

        /// <summary>
        /// 返回第3款的修正状态曲面平均温度交线(850～700hPa)
        /// </summary>
        public double SLW
        {
            get
            {
                // Needs the parcel curve, T and Td at 850 hPa, T at 500 hPa, and T and Td at 700
                // hPa. Sum500850 is the parcel excess over the environment at 500 hPa, the
                // negative of the raw LI value. The result is Sum500850 − Sum7050 × Sum500850 ×
                // (q700 − qsw850) / (1 + 0.2 × q700).
                if (this.sSLW == 99999 && (this.ZTCen != null) && this.Cens.Is850PTd && this.Cens.Is500PT && this.Cens.Is700PTd)
                {
                    //ZT850~T500
                    double Sum500850 = this.ZTCen.FindCenFromP(500).T - this.Cens.PKCen(500).T;
                    // T850～T500 的垂直稳定度
                    double Sum7050 = this.Cens.PKCen(850).T - this.Cens.PKCen(500).T + this.Cens.PKCen(850).Td - this.Cens.PKCen(700).T_td;
                    // qsw850 is q at the TCL pressure, taken with the 850 hPa environment
                    // temperature as its second argument.
                    double qsw850 = CPhysicsChange.q(this.TCL.P, this.Cens.PKCen(850).T);// 850hPa气块绝对湿度
                    // 值域
                    this.sSLW = CPhysicsChange.Sswr(
                        Sum500850 - Sum7050 * Sum500850
                        * (this.Cens.PKCen(700).q - qsw850)
                        / (1 + 0.2 * this.Cens.PKCen(700).q), 1);
                }
                return this.sSLW;
            }
        }

        /// <summary>
        /// 返回风暴动力学指数(Wm)
        /// </summary>
        public double Wm
        {
            get
            {
                // Wm needs an LFC pressure other than 99999. A pressure of 0 or below gives 0, and
                // only a pressure strictly between 0 and 99999 runs the formula.
                if ((this.sWm == 99999) && LFC.P != 99999)
                {
                    double LFCP;
                    double LFCT;
                    double ZD;
                    double QCAperConver = 0;
                    //ZD为气块的下逼真度
                    double LFCMaxNengArea;
                    LFCP = LFC.P;
                    LFCT = LFC.T;
                    if (LFC.P > 0 && LFC.P < 99999)
                    {
                        LFCMaxNengArea = NengArea.MaxWidthP;
                        // ZD is the temperature at MaxWidthP on the dry curve through the LFC, the
                        // same St/TSt pair the setter uses for the dry ascent. QCAperConver is its
                        // relative departure from LFCT, set to 1 when LFCT is 0 so that nothing is
                        // divided by zero.
                        ZD = CPhysicsChange.TSt(
                            LFCMaxNengArea, CPhysicsChange.St(LFCP, LFCT));
                        if (LFCT == 0)
                        {
                            QCAperConver = 1;
                        }
                        else
                        {
                            QCAperConver = Math.Abs(1 - ZD / LFCT);
                        }
                        // Wm = sqrt(2 × QCAperConver × ConstWeather.R × MaxWidth × ln(LFCP /
                        // MaxWidthP)); the logarithm is positive when the widest point lies at a
                        // lower pressure than the LFC.
                        sWm = CPhysicsChange.Sswr(Math.Sqrt(
                            2 * (QCAperConver * ConstWeather.R
                            * (NengArea.MaxWidth
                            * (Math.Log(LFCP) - Math.Log(LFCMaxNengArea))))), 1);
                    }
                    else
                    {
                        this.sWm = 0;
                    }
                }
                return this.sWm;
            }
        }

        /// <summary>
        /// 返回降枝结构指数(Wm)
        /// </summary>
        public double Dm
        {
            get
            {
                if ((this.sDm == 99999) && (Wm != 99999))
                {
                    // Dm scales the square of Wm: Wm 30 gives 900 × 0.0044 = 3.96. Reading Wm here
                    // may compute it first.
                    this.sDm = CPhysicsChange.Sswr(Math.Pow(Wm, 2) * 0.0044, 1);
                }
                return this.sDm;
            }
        }

        /// <summary>
        /// 返回对流风暴指数(LI)
        /// </summary>
        public double LI
        {
            get
            {
                // LI is the environment T at 500 hPa minus the parcel curve at 500 hPa, so a
                // warmer parcel gives a negative value, for example −12 − (−8) = −4. The raw
                // difference is cached and Sswr with 2 is applied on every read.
                if ((this.sLI == 99999) && this.Cens.Is500PT && (this.ZTCen != null))
                {
                    this.sLI = (this.Cens.PKCen(500).T - this.ZTCen.FindCenFromP(500).T);
                }
                return CPhysicsChange.Sswr(this.sLI, 2);
            }
        }

        /// <summary>
        /// 返回拉平指数
        /// </summary>
        public double DCI
        {
            get
            {
                if ((this.sDCI == 99999) && this.Cens.Is850PTd && LI < 99999)
                {
                    // DCI = T850 + Td850 − LI, for example 20 + 15 − (−4) = 39.
                    this.sDCI = CPhysicsChange.Sswr((this.Cens.PKCen(850).T + this.Cens.PKCen(850).Td - LI), 1);
                }
                return this.sDCI;
            }
        }

        /// <summary>
        ///返回订正抬升指数
        /// </summary>
        public double MDCI
        {
            get
            {
                if ((this.sMDCI == 99999) && this.Cens.Is850PTd && this.Cens[0].IsPTd && LI < 99999)
                {
                    // The 850 hPa temperature and dew point and the lowest level's temperature and
                    // dew point are averaged together. The result stays 99999 when either level
                    // lacks a dew point or LI is missing.
                    this.sMDCI = CPhysicsChange.Sswr((this.Cens.PKCen(850).T + this.Cens.PKCen(850).Td + this.Cens[0].T + this.Cens[0].Td) * 0.5 - LI, 1);
                }
                return this.sMDCI;
            }
        }

        /// <summary>
        /// 返回强天气威胁0-30分钟预报
        /// </summary>
        public double SWISS00
        {
            get
            {
                if (this.s_SWISS00 == 99999)
                {
                    // SWISS00 adds SI, 0.4 × the shear between 3000 and 6000 m above the first
                    // level with height and wind direction, and 0.1 × T_td at 600 hPa. It stays
                    // 99999 when SI is missing or the 600 hPa level lacks a dew point.
                    double SIValue = this.SI();
                    // SI is called again below instead of reusing SIValue, and the two calls give the
                    // same result.
                    if ((SIValue < 99999) && (this.Cens.FindCenFromP(600.0).IsPTd))
                    {
                        this.s_SWISS00 = this.SI() + 0.4 * this.SHR3(6000.0, 3000.0) + 0.1 * this.Cens.FindCenFromP(600.0).T_td;
                        this.s_SWISS00 = CPhysicsChange.Sswr(this.s_SWISS00, 1);
                    }
                }
                return this.s_SWISS00;
            }
        }

        /// <summary>
        /// 返回强天气威胁30-120分钟预报
        /// </summary>
        public double SWISS12
        {
            get
            {
                if ((this.s_SWISS12 == 99999))
                {
                    double SIValue = this.SI();
                    if ((SIValue < 99999) && (this.Cens.FindCenFromP(650.0).IsPTd))
                    {
                        // This forecast uses the shear from the base up to 3000 m above it and
                        // T_td at 650 hPa, both weighted 0.3.
                        this.s_SWISS12 = this.SI() + 0.3 * this.SHR3(3000, 0) + 0.3 * this.Cens.FindCenFromP(650.0).T_td;
                        this.s_SWISS12 = CPhysicsChange.Sswr(this.s_SWISS12, 1);
                    }
                }
                return this.s_SWISS12;
            }
        }

        /// <summary>
        /// 返回强风暴指数
        /// </summary>
        public double SSI
        {
            get
            {
                if ((this.s_SSI == 99999))
                {
                    // The layer depth is 12000 ft in metres (3657.6 m). SHR3 measures it from the
                    // first level that has both height and wind.
                    double HH = 12000 * 0.3048;
                    double Shear;
                    for (int i = 0; i < this.Cens.Count; i++)
                    {
                        if ((this.Cens[i].H < 99999) && (this.Cens[i].IsFF))
                        {
                            break;
                        }
                    }
                    Shear = this.SHR3(HH, 0);
                    // SSI = 100 × (2 + 0.276 × ln Shear + 2.011e-4 × CAPE), and the 0.001 floor
                    // keeps the logarithm defined. For example, Shear 2 and CAPE 1000 give 100 ×
                    // (2 + 0.191 + 0.201) ≈ 239.2. If either condition fails, the marker is passed
                    // to Sswr.
                    if (Shear >= 0.001 && this.CAPE < 99999)
                    {
                        this.s_SSI = 100 * (2 + 0.276 * (Math.Log(Shear)) + 2.011 * this.CAPE * 0.0001);
                    }
                    this.s_SSI = CPhysicsChange.Sswr(this.s_SSI, 1);
                }
                return this.s_SSI;
            }
        }

        /// <summary>
        ///返回强风暴参数能量螺线高度乘积(EHI)
        /// </summary>
        public double EHI
        {
            get
            {
                if ((this.sEHI == 99999))
                {
                    // EHI = SRH × CAPE / 1.6, reading both properties and so computing them if
                    // needed. For example, SRH 150 and CAPE 2000 give 187500.
                    this.sEHI = this.SRH * this.CAPE / 1.6;
                    this.sEHI = CPhysicsChange.Sswr(this.sEHI, 1);
                }
                return this.sEHI;
            }
        }

        /// <summary>
        /// 返回风暴矽对螺线高(SRH)
        /// </summary>
        public double SRH
        {
            get
            {
                if ((this.sSRH == 99999))
                {
                    this.sSRH = 99999;
                    double Gu = 0;
                    double Gv = 0;
                    double Gs = 0;
                    double Gd;
                    int Num = 0;
                    // The mean u and v are taken over levels from index 1 with wind (IsFF) between
                    // 850 and 400 hPa. With no such level the mean stays zero, Gs becomes 0 and
                    // the storm motion below is zero.
                    for (int i = 1; i <= this.Cens.Count - 1; i++)
                    {
                        if ((this.Cens[i].P <= 850) && (this.Cens[i].P >= 400) && this.Cens[i].IsFF)
                        {
                            Gu = Gu + this.Cens[i].u;
                            Gv = Gv + this.Cens[i].v;
                            Num = Num + 1;
                        }
                    }
                    if (Num > 0)
                    {
                        Gu = Gu / Num;
                        Gv = Gv / Num;
                    }
                    // The branches below handle a mean wind close to pure east-west or pure
                    // north-south.
                    if (Math.Abs(Gv) < 0.0001)
                    {
                        if (Gu > 0)
                        {
                            Gs = ConstWeather.Pi * 1.5;
                        }
                        if (Gu < 0)
                        {
                            Gs = ConstWeather.Pi * 0.5;
                        }
                    }
                    else if ((Math.Abs(Gu) < 0.0001) && (Gv != 0))
                    {
                        if (Gv > 0)
                        {
                            Gs = ConstWeather.Pi;
                        }
                        if (Gv <= 0)
                        {
                            Gs = 0;
                        }
                    }
                    else
                    {
                        // Atan2(Gu, Gv) + Pi is the direction the mean wind comes from, measured
                        // clockwise from north, in radians.
                        Gs = (Math.Atan2(Gu, Gv)) + ConstWeather.Pi;
                    }
                    // Gs is in radians here, turned 40° to the right.
                    Gs = Gs + ConstWeather.Pi * 40 / 180.0;
                    // The storm motion speed is 75% of the mean wind speed. Subtracting Pi from
                    // the turned angle gives the direction of travel before it is split into u and
                    // v components.
                    Gd = 0.75 * (Math.Sqrt(Gu * Gu + Gv * Gv));
                    Gu = Gd * (Math.Sin(Gs - ConstWeather.Pi));
                    Gv = Gd * (Math.Cos(Gs - ConstWeather.Pi));
                    int Num1 = 0;
                    double Height3000 = 0;
                    this.sSRH = 0;
                    // The layer top is 3000 m above the first level that has a height.
                    for (int i = 0; i <= this.Cens.Count - 1; i++)
                    {
                        if (this.Cens[i].H < 99999)
                        {
                            Height3000 = this.Cens[i].H + 3000;
                            break;
                        }
                    }
                    int ii = 0;
                    // The first wind level below the top becomes the start ii. Each later wind
                    // level adds the cross product of the storm-relative winds at the previous and
                    // current levels. For example, with zero storm motion, winds (0,5) then (5,5)
                    // add 5 × 5 − 0 × 5 = 25.
                    for (int i = 0; i < this.Cens.Count; i++)
                    {
                        if ((this.Cens[i].IsFF) && (this.Cens[i].H < 99999) && (this.Cens[i].H < Height3000))
                        {
                            ii = i;
                            Num1 = Num1 + 1;
                            break;
                        }
                    }
                    for (int i = ii + 1; i < this.Cens.Count - 1; i++)
                    {
                        if ((this.Cens[i].IsFF) && (this.Cens[i].H < 99999) && (this.Cens[i].H < Height3000))
                        {
                            Num1 = Num1 + 1;
                            this.sSRH = this.sSRH + ((((this.Cens[i].u - Gu) * (this.Cens[ii].v - Gv)) - ((this.Cens[ii].u - Gu) * (this.Cens[i].v - Gv))));
                            ii = i;
                        }
                    }
                    // This closes the sum with the layer-top wind and the last level used.
                    this.sSRH = this.sSRH + ((this.Cens.FindCenFromH(Height3000).u - Gu) * (this.Cens[ii].v - Gv) - (this.Cens[ii].u - Gu) * (this.Cens.FindCenFromH(Height3000).v - Gv));
                    // The summed helicity is scaled by 0.01 before Sswr.
                    this.sSRH = CPhysicsChange.Sswr(this.sSRH * 0.01, 1);
                }
                return this.sSRH;
            }
        }

        /// <summary>
        /// 辅助风暴参数
        /// </summary>
        /// <param name="il"></param>
        /// <returns></returns>
        private double RR(int il)
        {
            // Density of a level by the ideal-gas law: P divided by 287 times the temperature
            // converted from °C to K. Shr uses it as a weight.
            return this.Cens[il].P / (287.0 * (273.15 + this.Cens[il].T));
        }

        /// <summary>
        /// 返回风暴相对补偿螺线高(Shr)
        /// </summary>
        public double Shr
        {
            get
            {
                double Height;
                Height = 99999;
                if ((this.sShr == 99999))
                {
                    double Height500;
                    double Height6000;
                    int i;
                    //气块起始高度
                    for (i = 0; i < this.Cens.Count; i++)
                    {
                        // Shr starts from the first level with a height and IsPTd; without one the
                        // getter returns the marker at once.
                        if ((this.Cens[i].H < 99999) && this.Cens[i].IsPTd)
                        {
                            Height = this.Cens[i].H;
                            break;
                        }
                    }
                    if (Height == 99999)
                    {
                        return this.sShr;
                    }
                    Height6000 = Height + 6000;
                    // 0-底层
                    Height500 = Height + 500.0;
                    // 0-底层
                    double SumRhoFv = 0;
                    double SumRho = 0;
                    CCen Cen6000;
                    Cen6000 = this.Cens.FindCenFromH(Height6000);
                    // The layer top, found by height, gets its own density with the constant
                    // 287.04.
                    double Rho6000 = Cen6000.P / (287.04 * (273.15 + Cen6000.T));
                    int ii = 0;
                    int LastNo = 0;
                    // LastNo is the first wind level from index 1 that lies below the top. The
                    // walk starts there, so its first pass adds zero thickness and only sets the
                    // base.
                    for (i = 1; i < this.Cens.Count; i++)
                    {
                        if ((this.Cens[i].IsFF) && (this.Cens[i].H < 99999) && (this.Cens[i].H < Height6000))
                        {
                            LastNo = i;
                            ii = ii + 1;
                            break;
                        }
                    }
                    int k = LastNo;
                    // Each wind level adds its density-weighted Fv times the height from the
                    // previous wind level. The walk ends at the first level at or above the top or
                    // at the last level, and the top closes both sums, so SumRhoFv / SumRho is a
                    // density-weighted mean of Fv over the layer.
                    while (this.Cens[k].H < Height6000)
                    {
                        if ((this.Cens[k].IsFF) && (this.Cens[k].H < 99999))
                        {
                            ii = ii + 1;
                            SumRhoFv = SumRhoFv + (this.RR(k) * this.Cens[k].Fv * (this.Cens[k].H - this.Cens[LastNo].H));
                            SumRho = SumRho + (this.RR(k) * (this.Cens[k].H - this.Cens[LastNo].H));
                            LastNo = k;
                        }
                        if (k == this.Cens.Count - 1)
                        {
                            ii = k;
                            break;
                        }
                        k = k + 1;
                    }
                    SumRhoFv = SumRhoFv + (Rho6000 * Cen6000.Fv * (Height6000 - this.Cens[LastNo].H));
                    SumRho = SumRho + (Rho6000 * (Height6000 - this.Cens[LastNo].H));
                    CCen Cen500 = this.Cens.FindCenFromH(Height500);
                    // From that mean it subtracts half the absolute sum of Fv at 500 m above the
                    // base and at the first wind level among the first eleven. When the 500 m
                    // value is missing it subtracts the absolute Fv at that level alone.
                    for (i = 0; i <= 10; i++)
                    {
                        if ((this.Cens[i].IsFF))
                        {
                            if ((Cen500.Fv < 99999))
                            {
                                this.sShr = SumRhoFv / SumRho - 0.5 * (Math.Abs(Cen500.Fv + this.Cens[i].Fv));
                                break;
                            }
                            else
                            {
                                this.sShr = SumRhoFv / SumRho - (Math.Abs(this.Cens[i].Fv));
                                break;
                            }
                        }
                    }
                    this.sShr = CPhysicsChange.Sswr(this.sShr, 1);
                }
                return this.sShr;
            }
        }

        /// <summary>
        /// 返回浮力参数风垂直风切(BRN)
        /// </summary>
        public double BRN
        {
            get
            {
                if ((this.sBRN == 99999) && (this.CAPE < 99999) && (Shr < 99999))
                {
                    // BRN is CAPE divided by Shr, since the factors of 2 cancel. When |Shr| is
                    // below 1 it uses 2 × CAPE rather than dividing by a small number. For
                    // example, CAPE 1500 and Shr 10 give 150.
                    if (Math.Abs(this.Shr) >= 1)
                    {
                        this.sBRN = 2 * this.CAPE / (this.Shr * 2);
                    }
                    else
                    {
                        this.sBRN = 2 * this.CAPE;
                    }
                    this.sBRN = CPhysicsChange.Sswr(this.sBRN, 1);
                }
                return this.sBRN;
            }
        }

        /// <summary>
        /// 返回自由对流通量对流速度
        /// </summary>
        public double Dc
        {
            get
            {
                // Dc is the pressure depth from TCL to ELC, for example 900 − 300 = 600. It is 0
                // when ELC has no pressure between 0 and 99999, and it is computed on each read.
                if (this.ELC.P > 0 && this.ELC.P < 99999)
                {
                    return this.TCL.P - this.ELC.P;
                }
                return 0;
            }
        }

        /// <summary>
        /// 计算指定高度的地面矢量
        /// </summary>
        private void Cal_H0_UV(double H0, ref double U0, ref double V0)
        {
            // Both outputs start at the 99999 missing marker.
            U0 = 99999;
            V0 = 99999;
            for (int i = 1; i <= (this.Cens.Count - 2); i++)
            {
            }
        }

        /// <summary>
        /// 计算起止高度间的垂直风切
        /// </summary>
        private double SHR3(double Hstart, double Hend)
        {
            double H0 = 0;
            int i;
            // The base height H0 is the first level with both a height and a wind direction (Fd),
            // and the heights passed in are measured from it.
            for (i = 0; i <= this.Cens.Count - 1; i++)
            {
                if ((this.Cens[i].H < 99999) && (this.Cens[i].Fd < 99999))
                {
                    H0 = this.Cens[i].H;
                    break;
                }
            }
            CCen StartCen = this.Cens.FindCenFromH(Hstart + H0);
            CCen EndCen = this.Cens.FindCenFromH(Hend + H0 + 1);
            // Length of the vector wind difference times 1000 over the distance between the
            // heights, that is, per 1000 m of depth. For example, a difference of 15 between 3000
            // and 6000 m gives 1000 × 15 / 3000 = 5.
            return 1000 * Math.Sqrt(Math.Pow(StartCen.u - EndCen.u, 2) + Math.Pow((StartCen.v - EndCen.v), 2)) / Math.Abs((Hstart - Hend));
        }

        /// <summary>
        /// 计算从地面至起始高度间的垂直风切
        /// </summary>
        private double SHR3(double HH)
        {
            // This overload takes the first level with any height as both the base and the lower
            // wind, and compares it with the wind HH above.
            double H0 = 0;
            int ii = 0;
            for (int i = 0; i <= this.Cens.Count - 1; i++)
            {
                if ((this.Cens[i].H < 99999))
                {
                    H0 = this.Cens[i].H;
                    ii = i;
                    break;
                }
            }
            CCen TopCen = this.Cens.FindCenFromH(HH + H0);
            return 1000 * Math.Sqrt(Math.Pow(TopCen.u - this.Cens[ii].u, 2) + Math.Pow(TopCen.v - this.Cens[ii].v, 2)) / Math.Abs(HH);
        }

        /// <summary>
        /// 返回Tt
        /// </summary>
        private double TT()
        {
            // TT = T850 + Td850 − 2 × T500, with each value required below 9999. For example, 20 +
            // 15 − 2 × (−10) = 55.
            if (this.Cens.PKCen(850).T < 9999 && this.Cens.PKCen(850).Td < 9999 && this.Cens.PKCen(500).T < 9999)
            {
                return this.Cens.PKCen(850).T + this.Cens.PKCen(850).Td - 2 * this.Cens.PKCen(500).T;
            }
            return 99999;
        }

        /// <summary>
        /// 返回CI
        /// </summary>
        private double SI()
        {
            // Needs P and Td at 850 hPa. Cens.RiseT(850, 500) is kept in RiseT500 and subtracted
            // from the 500 hPa temperature, for example −10 − (−14) = 4. Either value missing
            // gives 99999.
            if (this.Cens.PKCen(850).IsPTd)
            {
                this.RiseT500 = this.Cens.RiseT(850, 500);
                if (this.Cens.PKCen(500).T < 99999 && this.RiseT500 < 99999)
                {
                    return this.Cens.PKCen(500).T - this.RiseT500;
                }
                return 99999;
            }
            return 99999;
        }

        #endregion 方法
    }
}
