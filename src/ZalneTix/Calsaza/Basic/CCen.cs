/*
 * Models single sounding levels and ordered lists of them. CCen and CSingleCen take P, H, T, Td,
 * Fd, Fv, u and v from CBasicCen and derive further values on demand through
 * CPhysics.CPhysicsChange. Each derived value is cached in a field that starts at 99999, which
 * this code also uses to mean "missing". CCens starts with one empty CCen at index 0, and its
 * scans expect P to fall as the index rises; it answers queries by exact pressure, by
 * interpolation in pressure, height or temperature, and by searches for special levels, most of
 * them cached once found. Inputs should be set before any derived property is read, because the
 * validity flags and caches are never reset.
 */
using System;
using System.Collections.Generic;


namespace ZalneTix.Calsaza.Basic
{
    /// <summary>
    /// Every getter below returns its cached field once that field is filled. Otherwise it computes
    /// the value only when its inputs pass their checks, and it leaves 99999 in place when they do
    /// not.
    /// </summary>
    public class CCen : CBasicCen
    {


        /// <summary>
        /// sT_td caches T_td. IsT_td, not the 99999 sentinel, marks this cache as filled.
        /// </summary>
        private double sT_td = 99999;
        private bool IsT_td = false;

        public double T_td
        {
            get
            {
                if (IsT_td)
                {
                    return sT_td;
                }
                else
                {
                    if (IsPTd)
                    {
                        // Passes T - Td with 2 to Sswr and keeps the result. For example, T = 15
                        // and Td = 9 hand 6 to Sswr.
                        sT_td = CPhysics.CPhysicsChange.Sswr((T - Td), 2);
                        IsT_td = true;
                        return sT_td;
                    }
                    else
                    {
                        // Nothing is cached on this path, but IsPTd is cached, so later reads keep
                        // returning 99999 even if T or Td are set afterwards.
                        return 99999;

                    }
                }
            }

        }
        public bool IsPTd
        {
            get
            {
                // The test runs once. Is_PTd records that it ran and sIsPTd keeps the answer, so
                // changes to T, P or Td after the first read are not seen.
                if (Is_PTd == false)
                {
                    Is_PTd = true;
                    // Td is tested against 9999 while T and P use 99999. So Td = 9999.5 already
                    // counts as missing, but T = 9999.5 does not.
                    if (T < 99999 && P < 99999 && Td < 9999)
                    {
                        sIsPTd = true;
                    }
                    else
                    {
                        sIsPTd = false;
                    }
                }
                return sIsPTd;

            }
        }
        public bool IsFF
        {
            get
            {
                if (Is_FF == false)
                {
                    Is_FF = true;
                    // This is the same one-time test for Fd and Fv, with Fv held to the lower 9999
                    // bound.
                    if (Fd < 99999 && Fv < 9999)
                    {
                        sIsFF = true;
                    }
                    else
                    {
                        sIsFF = false;
                    }
                }
                return sIsFF;

            }
        }
        public bool IsPT
        {
            get
            {
                if (Is_PT == false)
                {
                    Is_PT = true;
                    // This is IsPTd without Td. Getters that need only P and T, such as St, SteA
                    // and qs, use this gate.
                    if (T < 99999 && P < 99999)
                    {
                        sIsPT = true;
                    }
                    else
                    {
                        sIsPT = false;
                    }

                }
                return sIsPT;
            }
        }

        public double Stsw
        {
            get
            {
                if (sStsw == 99999 && IsPTd)
                {
                    // Calls LCL(P, T, Td) twice, once for its P and once for its T, and feeds that
                    // pair to SteA. TSteA2 then takes 1000 and that result, and Temp_Dou only
                    // carries the middle value.
                    Temp_Dou = CPhysics.CPhysicsChange.SteA(CPhysics.CPhysicsChange.LCL(P, T, Td).P, CPhysics.CPhysicsChange.LCL(P, T, Td).T);
                    sStsw = CPhysics.CPhysicsChange.TSteA2(1000, Temp_Dou);
                }
                return sStsw;
            }
        }

        /// <summary>
        /// These are the caches for the derived getters. Because 99999 means "not computed", a
        /// getter retries on every read while its inputs stay missing.
        /// </summary>
        private double sSt = 99999, sSte = 99999, sSteA = 99999, sStsw = 99999, sTv = 99999, sStv = 99999, Temp_Dou, ses = 99999, sRH = 99999, sq = 99999, sqs = 99999, se = 99999, sD = 99999, sF = 99999;

        public double Tsw = 99999;

        private double sTtD = 99999, sTt = 99999, sTtS = 99999;

        /// <summary>
        /// Each Is_ flag records that the matching check has run, and the sIs field beside it holds
        /// the answer.
        /// </summary>
        private bool sIsPTd, sIsFF, sIsPT, Is_PTd = false, Is_FF = false, Is_PT = false;

        public double St
        {
            get
            {
                // Needs only P and T, through IsPT.
                if (sSt == 99999 && IsPT)
                {
                    sSt = CPhysics.CPhysicsChange.St(P, T);
                }
                return sSt;
            }
        }
        public double Ste
        {
            get
            {
                if (sSte == 99999 && IsPTd)
                {
                    // Needs P, T and Td through IsPTd, and Tv and Stv below use the same gate.
                    sSte = CPhysics.CPhysicsChange.Ste(P, T, Td);
                }
                return sSte;
            }
        }

        public double SteA
        {
            get
            {
                if (IsPT && sSteA == 99999)
                {
                    sSteA = CPhysics.CPhysicsChange.SteA(P, T);
                }
                return sSteA;
            }
        }

        public double Tv
        {
            get
            {
                if (sTv == 99999 && IsPTd)
                {
                    sTv = CPhysics.CPhysicsChange.Tv(P, T, Td);
                }
                return sTv;
            }

        }
        public double Stv
        {
            get
            {
                if (sStv == 99999 && IsPTd)
                {
                    sStv = CPhysics.CPhysicsChange.STv(P, T, Td);
                }
                return sStv;

            }
        }
        public double q
        {
            get
            {
                if (IsPTd && sq == 99999)
                {
                    // q reads only P and Td, yet the gate also requires T.
                    sq = CPhysics.CPhysicsChange.q(P, Td);
                }
                return sq;
            }
        }

        public double qs
        {
            get
            {
                if (IsPT && sqs == 99999)
                {
                    // Calls the same q function with T in place of Td.
                    sqs = CPhysics.CPhysicsChange.q(P, T);
                }
                return sqs;

            }
        }

        public double e
        {
            get
            {
                // Guarded by Td alone, so e can be read without P or T.
                if (Td < 99999 && se == 99999)
                {
                    se = CPhysics.CPhysicsChange.E(Td);
                }
                return se;
            }
        }
        public double es
        {
            get
            {
                // Needs only T.
                if (ses == 99999 && T < 99999)
                {
                    ses = CPhysics.CPhysicsChange.E(T);
                }
                return ses;

            }
        }

        public double RH
        {
            get
            {
                if (IsPTd && sRH == 99999)
                {
                    // Gated by IsPTd, so P must be present too, although RH reads only T and Td.
                    sRH = CPhysics.CPhysicsChange.RH(T, Td);
                }
                return sRH;
            }
        }
        public double D
        {
            get
            {
                if (sD == 99999 && Td < 99999 && T < 99999)
                {
                    // Checks T and Td directly instead of IsPTd, so P is not needed. Td = 10000
                    // passes here but would fail IsPTd.
                    sD = CPhysics.CPhysicsChange.D(T, Td);
                }
                return sD;

            }
        }
        public double F
        {
            get
            {
                if (IsPTd && sF == 99999)
                {
                    sF = CPhysics.CPhysicsChange.F(P, Td);
                }
                return sF;
            }

        }

        public double TtD
        {
            get
            {
                if (sTtD == 99999 && H < 99990 && T < 9999)
                {
                    // Needs H below 99990 and T below 9999. For example, T = 20 and H = 1500 give
                    // 20 + 15 = 35.
                    sTtD = T + H * 0.01;
                }
                return sTtD;
            }
        }
        public double Tt
        {
            get
            {
                if (sTt == 99999)
                {
                    if (TtD < 9999 && IsPTd)
                    {
                        // The TtD < 9999 test filters out TtD's own 99999 result. With TtD = 35
                        // and q = 10 the value is 35 + 25 = 60.
                        sTt = TtD + 2.5 * q;
                    }
                }
                return sTt;
            }
        }
        public double TtS
        {
            get
            {
                if (sTtS == 99999)
                {
                    if (H < 99999 && IsPT && TtD < 9999)
                    {
                        // Works like Tt but adds 2.5 times qs, so besides H it needs only P and T.
                        sTtS = TtD + 2.5 * qs;
                    }
                }
                return sTtS;
            }

        }
        public bool CheckCen()
        {
            // Returns true only when all six inputs are below 9999, and the first failing field
            // ends the chain. u and v are not checked.
            if (P >= 9999)
                return false;
            else if (T >= 9999)
                return false;
            else if (Td >= 9999)
                return false;
            else if (H >= 9999)
                return false;
            else if (Fd >= 9999)
                return false;
            else if (Fv >= 9999)
                return false;
            else
                return true;
        }
        public bool CheckCen(string ss)
        {
            // The name must match one of the six cases exactly, including letter case, so "td" or
            // "u" falls to default and returns false. A present field breaks out to the final
            // true.
            switch (ss)
            {
                case "T":
                    if (T >= 9999)
                    {
                        return false;
                    }
                    break;
                case "P":
                    if (P >= 9999)
                    {
                        return false;
                    }
                    break;
                case "H":
                    if (H >= 9999)
                    {
                        return false;
                    }
                    break;
                case "Td":
                    if (Td >= 9999)
                    {
                        return false;
                    }
                    break;
                case "Fd":
                    if (Fd >= 9999)
                    {
                        return false;
                    }
                    break;
                case "Fv":
                    if (Fv >= 9999)
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            return true;

        }

        public bool IsStandardCen()
        {
            // Compares the double exactly against 15 listed pressures, so 850 matches but 850.1
            // does not.
            if ((P == 1000) || (P == 925) || (P == 850) || (P == 700) || (P == 500) || (P == 400) || (P == 300) || (P == 250) || (P == 200) || (P == 150) || (P == 100) || (P == 30) || (P == 50) || (P == 20) || (P == 10))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public CCen()
        {

        }
        public CCen(CBasicCen BasicCen)
        {
            // Copies only the six basic inputs; u, v and No are not copied. All caches start
            // empty, so every derived value is recomputed from the copy.
            P = BasicCen.P;
            H = BasicCen.H;
            T = BasicCen.T;
            Td = BasicCen.Td;
            Fd = BasicCen.Fd;
            Fv = BasicCen.Fv;
        }

    }


    /// <summary>
    /// A lighter level that derives only Tv, St and Stsw, with the same one-time validity flags as
    /// CCen.
    /// </summary>
    public class CSingleCen : CBasicCen
    {
        public double Tv
        {
            get
            {
                if (sTv == 99999 && IsPTd)
                {
                    sTv = CPhysics.CPhysicsChange.Tv(P, T, Td);
                }
                return sTv;
            }
            set
            {
                // Writes the cache directly. Any value other than 99999 stops the getter from
                // computing, and writing 99999 makes the next read compute again.
                sTv = value;
            }
        }
        public double St
        {
            get
            {
                if (sSt == 99999 && IsPT)
                {
                    sSt = CPhysics.CPhysicsChange.St(P, T);
                }
                return sSt;
            }
        }

        public PointTP ToPointTP()
        {
            return new PointTP(P, T);
        }

        /// <summary>
        /// sTv and sSt are public, so code outside the class can fill or clear these caches as
        /// well.
        /// </summary>
        public double sTv = 99999;
        public double sSt = 99999;
        private double sStsw = 99999;


        private bool sIsPTd, sIsFF, sIsPT, Is_PTd = false, Is_FF = false, Is_PT = false;
        public bool IsPTd
        {
            get
            {
                if (Is_PTd == false)
                {
                    Is_PTd = true;
                    if (T < 99999 && P < 99999 && Td < 9999)
                    {
                        sIsPTd = true;
                    }
                    else
                    {
                        sIsPTd = false;
                    }
                }
                return sIsPTd;

            }
        }
        public bool IsFF
        {
            get
            {
                if (Is_FF == false)
                {
                    Is_FF = true;
                    if (Fd < 99999 && Fv < 9999)
                    {
                        sIsFF = true;
                    }
                    else
                    {
                        sIsFF = false;
                    }
                }
                return sIsFF;

            }
        }
        public bool IsPT
        {
            get
            {
                if (Is_PT == false)
                {
                    Is_PT = true;
                    if (T < 99999 && P < 99999)
                    {
                        sIsPT = true;
                    }
                    else
                    {
                        sIsPT = false;
                    }

                }
                return sIsPT;
            }
        }

        public double Stsw
        {
            get
            {
                if (sStsw == 99999 && IsPTd)
                {
                    // Uses the same chain as CCen.Stsw, without the intermediate field.
                    sStsw = CPhysics.CPhysicsChange.TSteA2(1000, CPhysics.CPhysicsChange.SteA(CPhysics.CPhysicsChange.LCL(P, T, Td).P, CPhysics.CPhysicsChange.LCL(P, T, Td).T));
                }
                return sStsw;
            }
        }
        public CSingleCen()
        {

        }

    }
    /// <summary>
    /// The public PointTdP fields below also serve as caches for the matching properties. Assigning
    /// them from outside changes what those properties return.
    /// </summary>
    public class CCens : System.Collections.CollectionBase
    {
        public int No;
        /// <summary>
        /// Scratch values shared by the scan properties; each scan sets them before using them.
        /// </summary>
        private int TempNo;
        private double TempValue;
        /// <summary>
        /// The scan properties recompute while the cached point's P is 99999, and the two average
        /// properties while its No is 99999.
        /// </summary>
        public PointTdP sMaxLiSt = new PointTdP(99999, 0, 0);
        public PointTdP sMaxLiSte = new PointTdP(99999, 0, 0);
        public PointTdP sMinSte = new PointTdP(99999, 0, 0);
        public PointTdP sMinH = new PointTdP(99999, 0, 0);
        public PointTdP sMinLi = new PointTdP(99999, 0, 0);
        public PointTdP sAvgSur100 = new PointTdP(99999, 0, 0, 0);
        public PointTdP sAvgSur200 = new PointTdP(99999, 0, 0, 0);
        /// <summary>
        /// -1 marks MinSteNo as not yet computed.
        /// </summary>
        private int sMinSteNo = -1;

        public int MinSteNo
        {
            get
            {
                if (sMinSteNo == -1)
                {
                    // Index 1 is the fallback. At least two elements are needed, because this[1]
                    // is otherwise null and reading Ste from it throws.
                    sMinSteNo = 1;
                    double S = this[1].Ste;
                    // The last element is skipped because each step compares a level with the next
                    // one, which must be at least 1 lower in P. Levels without Ste hold 99999 and
                    // so can never become the minimum.
                    for (int i = 1; i < Count - 1; i++)
                    {
                        // S follows the lowest Ste so far, so the result is the minimum.
                        if (this[i].Ste < S && this[i].P - this[i + 1].P >= 1)
                        {
                            sMinSteNo = i;
                            S = this[i].Ste;
                        }
                    }
                }
                return sMinSteNo;
            }
        }

        public CCens()
        {
            // Adds an empty CCen at index 0, so Count starts at 1.
            Add();
        }
        public void Add()
        {
            List.Add(new CCen());

        }
        public void Add(CCen sCen)
        {
            List.Add(sCen);
        }
        public void Remove(int Index)
        {
            // Looks up the element at Index and removes it by value, so if the same object sits at
            // several indices, its first occurrence is removed.
            List.Remove(this[Index]);
        }
        public void Insert(int Index, CCen sCen)
        {
            List.Insert(Index, sCen);
        }
        public void Insert(int Index)
        {
            List.Insert(Index, new CCen());
        }
        public CCen this[int Index]
        {
            get
            {
                // Any failure of the lookup or the cast, such as an index out of range, yields
                // null instead of an exception.
                try
                {
                    return (CCen)List[Index];
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                List[Index] = value;
            }
        }




        public CCen FindCenFromP(double PP)
        {
            // Every output variable starts at 99999, so any variable that cannot be interpolated
            // stays missing.
            CCen OutPut = new CCen();
            OutPut.H = 99999;
            OutPut.P = PP;
            OutPut.T = 99999;
            OutPut.Td = 99999;
            OutPut.u = 99999;
            OutPut.v = 99999;
            // Each table has a row of pressures and a row of values. Columns are filled from 1
            // upward, hence Count + 1 columns.
            double[,] HPValue = new double[2, this.Count + 1];
            double[,] TPValue = new double[2, this.Count + 1];
            double[,] TdPValue = new double[2, this.Count + 1];
            double[,] uPValue = new double[2, this.Count + 1];
            double[,] vPValue = new double[2, this.Count + 1];
            int iH = 0;
            int iT = 0;
            int iTd = 0;
            int iuv = 0;
            // Each variable gets its own table because a level may carry some values and lack
            // others. P = 0 is skipped since ChaValueP takes its logarithm, and H uses a 99990
            // bound while T, Td, u and v use 9999.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].H < 99990 && this[i].P < 99990 && this[i].P != 0)
                {
                    iH++;
                    HPValue[0, iH] = this[i].P;
                    HPValue[1, iH] = this[i].H;
                }
            }
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].P < 99990 && this[i].T < 9999 && this[i].P != 0)
                {
                    iT++;
                    TPValue[0, iT] = this[i].P;
                    TPValue[1, iT] = this[i].T;
                }

            }
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].P < 99990 && this[i].Td < 9999 && this[i].P != 0)
                {
                    iTd++;
                    TdPValue[0, iTd] = this[i].P;
                    TdPValue[1, iTd] = this[i].Td;
                }
            }

            for (int i = 0; i < this.Count; i++)
            {
                // u and v are taken only as a pair, so both tables share the count iuv.
                if (this[i].P < 99990 && this[i].u < 9999 && this[i].v < 9999 && this[i].P != 0)
                {
                    iuv++;
                    uPValue[0, iuv] = this[i].P;
                    vPValue[0, iuv] = this[i].P;
                    uPValue[1, iuv] = this[i].u;
                    vPValue[1, iuv] = this[i].v;

                }
            }
            if (this[0].P < 99990)
            {
                HPValue[0, 0] = this[0].P;
                HPValue[1, 0] = 0;
            }
            //此处的求值是针对封闭地区，所以必须满足高度是递增关系的

            OutPut.H = ChaValueP(PP, HPValue, iH);
            OutPut.T = ChaValueP(PP, TPValue, iT);
            OutPut.Td = ChaValueP(PP, TdPValue, iTd);
            OutPut.u = ChaValueP(PP, uPValue, iuv);
            OutPut.v = ChaValueP(PP, vPValue, iuv);
            return OutPut;
        }
        public CCen FindCenFromH(double HH)
        {
            CCen OutPut = new CCen();
            OutPut.H = HH;
            OutPut.P = 99999;
            OutPut.T = 99999;
            OutPut.Td = 99999;
            OutPut.u = 99999;
            OutPut.v = 99999;


            int iP, iT, iTd, iuv;
            double[,] PHValue = new double[2, this.Count + 1];
            double[,] THValue = new double[2, this.Count + 1];
            double[,] TdHValue = new double[2, this.Count + 1];
            double[,] uHValue = new double[2, this.Count + 1];
            double[,] vHValue = new double[2, this.Count + 1];



            iP = 0;
            iT = 0;
            iTd = 0;
            iuv = 0;
            // Unlike FindCenFromP, every filter here compares with 99999 and P = 0 is not
            // excluded, because ChaValue interpolates linearly without logarithms.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].H < 99999 && this[i].P < 99999)
                {
                    iP++;
                    PHValue[0, iP] = this[i].H;
                    PHValue[1, iP] = this[i].P;
                }
            }
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].H < 99999 && this[i].T < 99999)
                {
                    iT++;
                    THValue[0, iT] = this[i].H;
                    THValue[1, iT] = this[i].T;
                }
            }
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].H < 99999 && this[i].Td < 99999)
                {
                    iTd++;
                    TdHValue[0, iTd] = this[i].H;
                    TdHValue[1, iTd] = this[i].Td;
                }
            }

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].H < 99999 && this[i].u < 99999 && this[i].v < 99999)
                {
                    iuv++;
                    uHValue[0, iuv] = this[i].H;
                    vHValue[0, iuv] = this[i].H;
                    uHValue[1, iuv] = this[i].u;
                    vHValue[1, iuv] = this[i].v;

                }
            }






            if (this[0].P < 99990)
            {
                PHValue[0, 0] = 0;
                PHValue[1, 0] = this[0].P;
            }
            //此处的求值是针对封闭地区，所以必须满足高度是递增关系的

            OutPut.P = ChaValue(HH, PHValue, iP);
            OutPut.T = ChaValue(HH, THValue, iT);
            OutPut.Td = ChaValue(HH, TdHValue, iTd);
            OutPut.u = ChaValue(HH, uHValue, iuv);
            OutPut.v = ChaValue(HH, vHValue, iuv);
            return OutPut;
        }

        public CCen FindCenFromT(double TT)
        {
            CCen OutPut = new CCen();
            OutPut.H = 99999;
            OutPut.P = 99999;
            OutPut.T = TT;
            OutPut.Td = 99999;
            double[,] PTValue = new double[2, this.Count + 1];
            double[,] HTValue = new double[2, this.Count + 1];
            double[,] TdTValue = new double[2, this.Count + 1];

            int iP = 0;
            int iH = 0;
            int iTd = 0;
            int iTT = 0;
            // Finds the last level that has both H and T. If no level has them, iTT stays 0.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].H < 99999 && this[i].T < 99999)
                {
                    iTT = i;
                }
            }
            // A target colder than that level's T returns at once with only T set. For example, TT
            // = -60 returns early when that level holds -50.
            if (TT < this[iTT].T)
            {
                return OutPut;
            }
            // The tables are keyed by T, which need not fall steadily. ChaValue takes the first
            // enclosing pair from the bottom, so with an inversion the lowest crossing wins.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].H < 99999 && this[i].T < 99999)
                {
                    iH++;
                    HTValue[0, iH] = this[i].T;
                    HTValue[1, iH] = this[i].H;
                }
            }
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].T < 99999 && this[i].P < 99999)
                {
                    iP++;
                    PTValue[0, iP] = this[i].T;
                    PTValue[1, iP] = this[i].P;
                }

            }
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].T < 99999 && this[i].Td < 99999)
                {
                    iTd++;
                    TdTValue[0, iTd] = this[i].T;
                    TdTValue[1, iTd] = this[i].Td;
                }
            }
            OutPut.P = ChaValue(TT, PTValue, iP);
            OutPut.T = TT;
            OutPut.Td = ChaValue(TT, TdTValue, iTd);
            OutPut.H = ChaValue(TT, HTValue, iH);
            return OutPut;
        }

        private double ChaValue(double H0, double[,] HValue, int iH0)
        {
            double t;
            double Result = 99999;

            // Walks consecutive pairs and uses the first whose keys enclose H0, meaning the
            // product of the two differences is zero or negative. For example, keys 1000 and 2000
            // with values 10 and 4 and H0 = 1500 give t = 0.5 and a result of 7. If H0 lies
            // outside the keys or fewer than two columns are filled, 99999 is returned.
            for (int i = 1; i < iH0; i++)
            {
                if ((HValue[0, i] - H0) * (HValue[0, i + 1] - H0) <= 0)
                {
                    t = (H0 - HValue[0, i]) / (HValue[0, i + 1] - HValue[0, i]);
                    Result = HValue[1, i] + t * (HValue[1, i + 1] - HValue[1, i]);
                    break;
                }
            }
            return Result;

        }
        private double ChaValueP(double P0, double[,] PValue, int iP0)
        {
            double t;
            double Result = 99999;
            // P0 must not be below the last collected pressure and must not be the missing value;
            // otherwise the result is 99999.
            if (P0 >= PValue[0, iP0] && P0 < 99999)
            {
                for (int i = 1; i < iP0; i++)
                {
                    // Pairs with equal or zero pressures are skipped so that the logarithms and
                    // the divisor stay valid.
                    if ((PValue[0, i] - P0) * (PValue[0, i + 1] - P0) <= 0 && PValue[0, i] != PValue[0, i + 1] && PValue[0, i] != 0 && PValue[0, i + 1] != 0)
                    {

                        // Interpolates in ln P. With 1000 at T = 20 and 850 at T = 10, P0 = 925
                        // gives t of about 0.480 and T of about 15.2.
                        t = (System.Math.Log(P0) - System.Math.Log(PValue[0, i])) / (System.Math.Log(PValue[0, i + 1]) - System.Math.Log(PValue[0, i]));
                        Result = PValue[1, i] + t * (PValue[1, i + 1] - PValue[1, i]);
                        break;
                    }
                }
            }
            return Result;

        }

        public CCen PKCen(double PP)
        {
            CCen OutPut = new CCen();
            // Matches P exactly across all indices, including 0, and PP = 99999 never matches. The
            // stored level itself is returned with its No set to the index, so a match changes the
            // list's element; without a match a new CCen is returned.
            for (int i = 0; i <= Count - 1; i++)
            {
                if (PP == this[i].P && this[i].P != 99999)
                {
                    OutPut = this[i];
                    OutPut.No = i;
                    break;
                }
            }
            return OutPut;
        }

        public double RisePKT(double StatP, double EndP)
        {
            // Calls PKCen twice, once for T and once for Td, so StatP must be a stored level.
            return CPhysics.CPhysicsChange.RiseT(StatP, PKCen(StatP).T, PKCen(StatP).Td, EndP);
        }
        public double RiseT(double StatP, double EndP)
        {
            // Uses T and Td interpolated at StatP, so StatP need not be a stored level.
            // FindCenFromP runs twice, once for each value.
            return CPhysics.CPhysicsChange.RiseT(StatP, FindCenFromP(StatP).T, FindCenFromP(StatP).Td, EndP);
        }



        /// <summary>
        /// 获取斜温线最大对流层的相关属性
        /// </summary>
        public PointTdP MaxLiSt
        {
            get
            {
                if (sMaxLiSt.P == 99999)
                {
                    TempNo = 1;
                    // The scan stops above 500 hPa. It takes the first level where St drops toward
                    // the next level, with at least 5 hPa between them. When nothing matches,
                    // level 1 is used.
                    // The last level is skipped because the check needs the next level.
                    for (int i = 1; i < Count - 1; i++)
                    {
                        if (this[i].P < 500)
                        {
                            break;
                        }
                        if (this[i].St > this[i + 1].St && this[i].P - this[i + 1].P >= 5)
                        {
                            TempNo = i;
                            break;
                        }
                    }
                    // Stores the index, P, T and T_td of the chosen level, or of level 1 when
                    // nothing matched. Because P is then normally a real pressure, the scan runs
                    // only once.
                    sMaxLiSt = new PointTdP(TempNo, this[TempNo].P, this[TempNo].T, this[TempNo].T_td);
                }
                return sMaxLiSt;

            }
        }

        public PointTdP MaxLiSte
        {
            get
            {
                if (sMaxLiSte.P == 99999)
                {
                    TempNo = 1;
                    // Uses the same scan, stop and fallback as MaxLiSt, except that the test
                    // compares a level's St with the next level's Ste.
                    for (int i = 1; i < Count - 1; i++)
                    {
                        if (this[i].P < 500)
                        {
                            break;
                        }
                        if (this[i].St > this[i + 1].Ste && this[i].P - this[i + 1].P >= 5)
                        {
                            TempNo = i;
                            break;
                        }
                    }
                    sMaxLiSte = new PointTdP(TempNo, this[TempNo].P, this[TempNo].T, this[TempNo].T_td);
                }
                return sMaxLiSte;
            }
        }

        /// <summary>
        /// 获取Ste最小值点的相关属性
        /// </summary>
        public PointTdP MinSte
        {
            get
            {
                if (sMinSte.P == 99999)
                {
                    TempNo = 1;
                    TempValue = this[1].Ste;
                    // Same search as MinSteNo: a running minimum of Ste.
                    for (int i = 1; i < Count - 1; i++)
                    {
                        if (this[i].Ste < TempValue && this[i].P - this[i + 1].P >= 1)////这里不存在最后一个，因为需要下一个点
                        {
                            TempNo = i;
                            TempValue = this[i].Ste;
                        }
                    }
                    // Cached separately from MinSteNo, although both apply the same test to the
                    // same data.
                    sMinSte = new PointTdP(TempNo, this[TempNo].P, this[TempNo].T, this[TempNo].T_td);
                }
                return sMinSte;

            }

        }
        /// <summary>
        /// 求出对流顶
        /// </summary>
        public PointTdP MinH
        {
            get
            {
                if (sMinH.P == 99999)
                {
                    // Takes the first element from index 0 whose H is present. If none has H,
                    // nothing is stored and the search repeats on every read.
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].H < 99999)
                        {
                            sMinH = new PointTdP(i, this[i].P, this[i].T, this[i].T_td);
                            break;
                        }
                    }
                }
                return sMinH;
            }
        }

        public PointTdP MinLi
        {
            get
            {
                if (sMinLi.P == 99999)
                {
                    TempNo = 1;
                    // Starts at 2 so that the previous level is at index 1 or later, and stops
                    // once P drops below 500. It picks the first level whose T is not lower than
                    // either neighbour's, with the next level at least 5 lower in P; otherwise
                    // index 1 is used.
                    for (int i = 2; i < Count - 1; i++)
                    {
                        if (this[i].P < 500)
                            break;
                        if (this[i].T >= this[i - 1].T && this[i].T >= this[i + 1].T && this[i].P - this[i + 1].P >= 5)
                        {
                            TempNo = i;
                            break;
                        }
                    }
                    sMinLi = new PointTdP(TempNo, this[TempNo].P, this[TempNo].T, this[TempNo].T_td);
                }
                return sMinLi;

            }
        }
        public PointTdP AvgSur100
        {
            get
            {
                if (sAvgSur100.No == 99999)
                {
                    double SurP = 0;
                    int StartNo = 0;
                    int count;
                    // The reference pressure SurP comes from the first level after index 0 that has
                    // P, T and Td.
                    for (int i = 1; i < Count; i++)
                    {
                        if (this[i].IsPTd)
                        {
                            SurP = this[i].P;
                            StartNo = i;
                            break;
                        }
                    }
                    count = 0;
                    // For example, SurP = 1000 with levels 1000, 950, 900 and 850 leaves out 850,
                    // which is 150 away, so P averages to 950. Levels need not be adjacent, and
                    // levels with a higher P than SurP also pass because the difference is
                    // negative.
                    for (int i = StartNo; i < Count; i++)
                    {
                        // Every level from there on that has P, T and Td and lies at most 100 hPa
                        // above SurP is averaged.
                        if (this[i].IsPTd && SurP - this[i].P <= 100)
                        {
                            // The sums accumulate in the cached point's own fields and are divided
                            // by count below.
                            sAvgSur100.P = sAvgSur100.P + this[i].P;
                            sAvgSur100.T = sAvgSur100.T + this[i].T;
                            sAvgSur100.Td = sAvgSur100.Td + this[i].Td;
                            count = count + 1;
                        }
                    }
                    // Setting No to 0 marks the cache as filled. When no level qualifies, No stays
                    // 99999 and the search runs again on the next read.
                    if ((count != 0))
                    {
                        sAvgSur100.No = 0 ;
                        sAvgSur100.P = sAvgSur100.P / count;
                        sAvgSur100.T = sAvgSur100.T / count;
                        sAvgSur100.Td = sAvgSur100.Td / count;
                    }
                }
                return sAvgSur100;

            }
        }
        public PointTdP AvgSur200
        {
            get
            {
                // Works like AvgSur100 with a 200 span.
                if (sAvgSur200.No == 99999)
                {
                    double SurP = 0;
                    int StartNo = 0;
                    int count;
                    for (int i = 1; i < Count; i++)
                    {
                        if (this[i].IsPTd)
                        {
                            SurP = this[i].P;
                            StartNo = i;
                            break;
                        }
                    }
                    count = 0;
                    for (int i = StartNo; i < Count; i++)
                    {
                        if (this[i].IsPTd && SurP - this[i].P <= 200)
                        {
                            sAvgSur200.P = sAvgSur200.P + this[i].P;
                            sAvgSur200.T = sAvgSur200.T + this[i].T;
                            sAvgSur200.Td = sAvgSur200.Td + this[i].Td;
                            count = count + 1;
                        }
                    }
                    if ((count != 0))
                    {
                        sAvgSur200.No = 0;
                        sAvgSur200.P = sAvgSur200.P / count;
                        sAvgSur200.T = sAvgSur200.T / count;
                        sAvgSur200.Td = sAvgSur200.Td / count;
                    }
                }
                return sAvgSur200;
            }
        }


        /// <summary>
        /// One-time flags for the checks below. Each Is_ flag marks that its test ran, and the
        /// matching s field keeps the answer, so levels added after the first read are not seen.
        /// </summary>
        private bool sIs850PTd, sIs850FF, sIs850PT, Is_850PTd = false, Is_850FF = false, Is_850PT = false, sIs500PTd, sIs500FF, sIs500PT, Is_500PTd = false, Is_500FF = false, Is_500PT = false, sIs700PTd, sIs700FF, sIs700PT, Is_700PTd = false, Is_700FF = false, Is_700PT = false, sT0PTd, sT20PTd, sT40PTd, Is_T0PTd = false, Is_T20PTd = false, Is_T40PTd = false;


        public bool Is850PTd
        {
            get
            {
                if (Is_850PTd == false)
                {
                    Is_850PTd = true;
                    // Requires a level with P exactly 850; without one, the test runs on the fresh
                    // CCen that PKCen returns. PKCen runs three times here and sets No on the
                    // matched level.
                    if (PKCen(850).T < 99999 && PKCen(850).P < 99999 && PKCen(850).Td < 9999 )
                    {
                        sIs850PTd = true;
                    }
                    else
                    {
                        sIs850PTd = false;

                    }
                }
                return sIs850PTd;

            }
        }
        public bool Is850FF
        {
            get
            {
                if (Is_850FF == false)
                {
                    Is_850FF = true;
                    // Fv is bounded by 9999 and Fd by 99999, as in CCen.IsFF.
                    if (PKCen(850).Fd < 99999 && PKCen(850).Fv < 9999)
                    {
                        sIs850FF = true ;
                    }
                    else
                    {
                        sIs850FF = false;
                    }
                }
                return sIs850FF;

            }
        }
        public bool Is850PT
        {
            get
            {
                if (Is_850PT == false)
                {
                    Is_850PT = true;
                    if (PKCen(850).T < 99999 && PKCen(850).P < 99999)
                    {
                        sIs850PT = true;
                    }
                    else
                    {
                        sIs850PT = false;
                    }

                }
                return sIs850PT;
            }
        }

        public bool Is500PTd
        {
            get
            {
                if (Is_500PTd == false)
                {
                    Is_500PTd = true;
                    // Same test at exactly 500.
                    if (PKCen(500).T < 99999 && PKCen(500).P < 99999 && PKCen(500).Td < 9999 )
                    {
                        sIs500PTd = true;
                    }
                    else
                    {
                        sIs500PTd = false;
                    }
                }
                return sIs500PTd;

            }
        }
        public bool Is500FF
        {
            get
            {
                if (Is_500FF == false)
                {
                    Is_500FF = true;
                    if (PKCen(500).Fd < 99999 && PKCen(500).Fv < 9999)
                    {
                        sIs500FF = true;
                    }
                    else
                    {
                        sIs500FF = false;
                    }
                }
                return sIs500FF;

            }
        }
        public bool Is500PT
        {
            get
            {
                if (Is_500PT == false)
                {
                    Is_500PT = true;
                    if (PKCen(500).T < 99999 && PKCen(500).P < 99999)
                    {
                        sIs500PT = true;
                    }
                    else
                    {
                        sIs500PT = false;
                    }

                }
                return sIs500PT;
            }
        }

        public bool Is700PTd
        {
            get
            {
                if (Is_700PTd == false)
                {
                    Is_700PTd = true;
                    // Same test at exactly 700.
                    if (PKCen(700).T < 99999 && PKCen(700).P < 99999 && PKCen(700).Td < 9999 )
                    {
                        sIs700PTd = true;
                    }
                    else
                    {
                        sIs700PTd = false;
                    }
                }
                return sIs700PTd;

            }
        }
        public bool Is700FF
        {
            get
            {
                if (Is_700FF == false)
                {
                    Is_700FF = true;
                    if (PKCen(700).Fd < 99999 && PKCen(700).Fv < 9999)
                    {
                        sIs700FF = true;
                    }
                    else
                    {
                        sIs700FF = false;
                    }
                }
                return sIs700FF;

            }
        }
        public bool Is700PT
        {
            get
            {
                if (Is_700PT == false)
                {
                    Is_700PT = true;
                    if (PKCen(700).T < 99999 && PKCen(700).P < 99999)
                    {
                        sIs700PT = true;
                    }
                    else
                    {
                        sIs700PT = false;
                    }

                }
                return sIs700PT;
            }
        }
        public bool IsT0PTd
        {
            get
            {
                if (Is_T0PTd == false)
                {
                    Is_T0PTd = true ;
                    // True when FindCenFromT finds both P and Td where T reaches 0. FindCenFromT
                    // runs twice, rebuilding its tables each time.
                    if (FindCenFromT(0).P < 99999 && FindCenFromT(0).Td < 99999)
                    {
                        sT0PTd = true;
                    }
                    else
                    {
                        sT0PTd = false;
                    }
                }
                return sT0PTd;

            }
        }
        public bool IsT20PTd
        {
            get
            {
                if (Is_T20PTd == false)
                {
                    Is_T20PTd = true ;
                    // Same check at -20.
                    if (FindCenFromT(-20).P < 99999 && FindCenFromT(-20).Td < 99999)
                    {
                        sT20PTd = true;
                    }
                    else
                    {
                        sT20PTd = false;
                    }
                }
                return sT20PTd;

            }
        }
        public bool IsT40PTd
        {
            get
            {
                if (Is_T40PTd == false)
                {
                    Is_T40PTd = true;
                    // Same check at -40.
                    if (FindCenFromT(-40).P < 99999 && FindCenFromT(-40).Td < 99999)
                    {
                        sT40PTd = true;
                    }
                    else
                    {
                        sT40PTd = false;
                    }
                }
                return sT40PTd;

            }
        }
    }


    /// <summary>
    /// A list of PointTP values whose constructor adds an initial element at index 0; the lookups
    /// below start at index 1.
    /// </summary>
    public class CPointTPCens : System.Collections.CollectionBase
    {
        /// <summary>
        /// 防止空列表
        /// </summary>
        public CPointTPCens()
        {
            Add();
        }
        public void Add()
        {
            List.Add(new PointTP());

        }
        public void Add(PointTP sCen)
        {
            List.Add(sCen);
        }
        public PointTP this[int Index]
        {
            get
            {
                return (PointTP)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }


        /// <summary>
        /// 此程序默认，第一列为最低层
        /// </summary>
        public PointTP FindCenFromP(double PP)
        {
            CSingleCen OutPut = new CSingleCen();

            OutPut.P = PP;
            OutPut.T = 99999;
            // Only values strictly between this[1].P and the last element's P are interpolated,
            // with P expected to fall as the index rises; anything else returns T = 99999.
            if (PP < this[1].P && PP > this[Count - 1].P)
            {
                // The loop does not stop at a match, so the last enclosing pair sets T. At an
                // exact level, both neighbouring pairs yield that level's own T.
                for (int i = 1; i < Count - 1; i++)
                {
                    if ((PP - this[i].P) * (PP - this[i + 1].P) <= 0)
                    {
                        OutPut.T = this[i].T + ((System.Math.Log(PP) - System.Math.Log(this[i].P)) * (this[i + 1].T - this[i].T) / (System.Math.Log(this[i + 1].P) - System.Math.Log(this[i].P)));
                    }
                }

            }
            return OutPut;

        }
        public PointTP PCen(double PP)
        {
            PointTP OutPut = new PointTP();

            // Exact match from index 1, so the initial element is never returned as a match;
            // without a match a new PointTP is returned.
            for (int i = 1; i <= Count - 1; i++)
            {
                if (PP == this[i].P)
                {
                    OutPut = this[i];
                    break;
                }
            }
            return OutPut;
        }
    }

    /// <summary>
    /// Works like CPointTPCens but holds CSingleCen levels.
    /// </summary>
    public class CSingleCens : System.Collections.CollectionBase
    {
        /// <summary>
        /// 防止空列表
        /// </summary>
        public CSingleCens()
        {
            Add();
        }
        public void Add()
        {
            List.Add(new CSingleCen());

        }
        public void Add(CSingleCen sCen)
        {
            List.Add(sCen);
        }




        public CSingleCen this[int Index]
        {
            get
            {
                return (CSingleCen)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }

        /// <summary>
        /// 此程序默认，第一列为最低层
        /// </summary>
        public CSingleCen FindCenFromP(double PP)
        {
            CSingleCen OutPut = new CSingleCen();

            OutPut.P = PP;
            OutPut.T = 99999;
            // Uses the same bounds and loop as CPointTPCens.FindCenFromP, and only P and T of the
            // result are set.
            if (PP < this[1].P && PP > this[Count - 1].P)
            {
                for (int i = 1; i < Count - 1; i++)
                {
                    if ((PP - this[i].P) * (PP - this[i + 1].P) <= 0)
                    {
                        OutPut.T = this[i].T + ((System.Math.Log(PP) - System.Math.Log(this[i].P)) * (this[i + 1].T - this[i].T) / (System.Math.Log(this[i + 1].P) - System.Math.Log(this[i].P)));
                    }
                }

            }
            return OutPut;

        }
        public CSingleCen PCCen(double PP)
        {
            CSingleCen OutPut = new CSingleCen();

            // Exact match from index 1. The stored CSingleCen itself is returned with No set to
            // its index, so the list element changes.
            for (int i = 1; i <= Count - 1; i++)
            {
                if (PP == this[i].P)
                {
                    OutPut = this[i];
                    OutPut.No = i;
                    break;
                }
            }
            return OutPut;
        }
    }

}
