using System;

namespace ZalneTix.CPhysics
{
    /// <summary>
    /// 更改热力学参数类
    /// </summary>
    public static class CPhysicsChange
    {
        /// <summary>
        /// 气压
        /// </summary>
        public static float P;
        /// <summary>
        /// 温度
        /// </summary>
        public static float T;
        /// <summary>
        /// 露点温度
        /// </summary>
        public static float Td;
        /// <summary>
        /// 规定位数的值
        /// </summary>
        /// <param name="V"></param>
        /// <param name="i_Wei"></param>
        /// <returns></returns>
        static public double Sswr(Double V, int i_Wei)
        {
            // Rounds half away from zero to i_Wei decimals by scaling one extra digit, adding 5
            // (-5 below zero) and truncating through Int32. Example: V=2.345, i_Wei=2 gives
            // 2345+5=2350, then 235, then 2.35. Scaled values beyond the Int32 range overflow.
            return (Int32)(V * Math.Pow(10, i_Wei + 1) + (V < 0 ? -5 : 5)) / 10 / Math.Pow(10, i_Wei);
        }

        static public double Td_FromRh(float sT, float sRH)
        {
            // Bisection on E between -180 and 60 for the temperature whose saturation pressure
            // equals sRH*E(sT), so sRH is a fraction (0..1), not a percent. A target above E(60),
            // as from a missing T or RH, gives the missing value 99999.
            double y = sRH*E(sT), c_left = -180, c_right = 60, c_midle = (c_left + c_right) / 2, chazhi,temp;
            if (y > E(c_right)) return 99999;
            temp = E(c_midle);
            chazhi = y - temp;
            // The stop test is on the vapour-pressure difference in hPa, not on the temperature
            // interval.
            while (!(chazhi > -0.0001) || !(chazhi < 0.0001))
            {
                temp = E(c_midle);
                chazhi = y - temp;
                if (chazhi > 0) c_left = c_midle;
                else c_right = c_midle;
                c_midle = (c_left + c_right) / 2;
            }
            return c_midle;

        }

        /// <summary>
        /// Same bisection as the float overload, with the same range and termination conditions.
        /// </summary>
        static public double Td_FromRh(double sT, double sRH)
        {
            double y = sRH * E(sT), c_left = -180, c_right = 60, c_midle = (c_left + c_right) / 2, chazhi, temp;
            if (y > E(c_right)) return 99999;
            temp = E(c_midle);
            chazhi = y - temp;
            while (!(chazhi > -0.0001) || !(chazhi < 0.0001))
            {
                temp = E(c_midle);
                chazhi = y - temp;
                if (chazhi > 0) c_left = c_midle;
                else c_right = c_midle;
                c_midle = (c_left + c_right) / 2;
            }
            return c_midle;

        }

        static public double PuckerLnP(double PP, double PMax)
        {
            // Scales PP by PMax/1000 through logarithms and rounds to a whole number. Example:
            // PP=500, PMax=1000 gives 500.
            return Sswr(Math.Exp(Math.Log(PMax) - Math.Log(1000.0) + Math.Log(PP)), 0);
        }

        /// <summary>
        /// 已知P求lnP
        /// </summary>
        /// <param name="PP"></param>
        /// <param name="PMax"></param>
        /// <returns></returns>
        static public double PuckerArcLnP(double PP, double PMax)
        {
            // Inverse of PuckerLnP, scaling PP by 1000/PMax and rounding to an integer.
            return Sswr(Math.Exp(Math.Log(1000.0) - Math.Log(PMax) + Math.Log(PP)), 0);
        }

        /// <summary>
        /// 水汽蒸发潜热
        /// </summary>
        /// <param name="TT">温度</param>
        /// <returns></returns>
        static public double L(double TT)
        {
            // TT in deg C gives cal/g. Example: TT=0 gives 597.3 and TT=20 gives 585.98.
            return 597.3 - 0.566 * TT;
        }
        /// <summary>
        /// 角度转弧度
        /// </summary>
        /// <param name="Du">角度</param>
        /// <returns></returns>
        static public double fd(double Du)
        {

            return Du * ConstWeather.Pi / 180;
        }

        /// <summary>
        /// 饱和水汽压, hPa
        /// </summary>
        /// <param name="T">计算点的温度</param>
        /// <returns></returns>
        static public double E(double T)
        {
            // Magnus form with water coefficients at or above 0 and ice coefficients below 0, so
            // the curve has a step at 0. Example: E(0)=6.112 hPa and E(20) is about 23.4 hPa.
            double a, b, A1 = 7.5, B1 = 237.3, a2 = 9.5, B2 = 265.5;
            if (T >= 0)
            {
                a = A1;
                b = B1;
            }
            else
            {
                a = a2;
                b = B2;
            }
            return 6.112 * Math.Pow(10, a * T / (b + T));
        }

        /// <summary>
        /// 饱和水汽压, hPa
        /// </summary>
        /// <param name="T">计算点的温度</param>
        /// <returns></returns>		
        static public double E0(double T)
        {
            double a, b;
            double a1 = 21.8745584, b1 = 7.66, a2 = 17.2693882, b2 = 35.86;

            // Switches to the ice coefficients below -15, not at 0, so near the freezing point E0
            // and E disagree.
            if (T >= -15) { a = a1; b = b1; } else { a = a2; b = b2; }
            return 6.1078 * Math.Exp(a * T / (273.16 - b + T));
        }

        /// <summary>
        /// 已知地面气压,地面气温,计算比湿
        /// </summary>
        /// <param name="PP">地面气压</param>
        /// <param name="TT">地面气温</param>
        /// <returns></returns>
        static public double q(double PP, double TT)
        {
            // Specific humidity in g/kg from the saturation pressure at TT. Passing a dew point as
            // TT gives the actual humidity.
            return 622 * E(TT) / (PP - 0.378 * E(TT));
        }
        /// <summary>
        /// 已知地面气压,地面气温,计算混合比
        /// </summary>
        /// <param name="PP">地面气压</param>
        /// <param name="TT">地面气温</param>
        /// <returns></returns>
        static public double Rs(double PP, double TT)
        {
            // Saturation mixing ratio in g/kg. It grows without bound as E(TT) approaches PP.
            return 622 * E(TT) / (PP - E(TT));
        }

        /// <summary>
        /// 已知地面气温,露点,计算相对湿度
        /// </summary>
        /// <param name="TT">地面气温</param>
        /// <param name="Td">露点</param>
        /// <returns></returns>
        static public double RH(double TT, double Td)
        {
            // Fraction from 0 to 1. It exceeds 1 when Td > TT.
            return E(Td) / E(TT);
        }

        /// <summary>
        /// 已知地面气温,露点,计算饱和水汽压差
        /// </summary>
        /// <param name="TT">地面气温</param>
        /// <param name="Td">露点</param>
        /// <returns></returns>
        static public double D(double TT, double Td)
        {
            // Negative whenever Td < TT.
            return E(Td) - E(TT);
        }

        ///**
        // * 三升图(doc3)
        // * calculate lifting potential temperature by the way of reserval adiabatic.
        // * @param P absolute pressure level
        // * @param TT temperature at point P
        // * @return potential temperature,deg.C.
        // */
        static public double tR1(double P, double TT)
        {
            double Ta;
            Ta = TT + 273.16;
            // Dry part uses the partial pressure of dry air (P - e), moist part uses a latent heat
            // that falls with TT. Rs is in g/kg, and the exponent (L in J/kg, cp 1005) wants kg/kg.
            // Returns Kelvin, not deg C.
            return Ta * Math.Pow((1000 / (P - E(TT))), 0.286) * Math.Exp((2.5e+6 - 2368 * TT) * Rs(P, TT) * 0.001 / (1005 * (TT + 273.15)));
        }

        /// <summary>
        /// 虚温1
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <param name="Td">露点</param>
        /// <returns></returns>
        static public double Tv(double PP, double TT, double Td)
        {
            // TT and the result are in deg C and q is in g/kg. The dew point, not TT, sets the
            // moisture.
            return (1.0 + 0.000608 * q(PP, Td)) * (TT + 273.15) - 273.15;
        }

        /// <summary>
        /// 虚温位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <param name="Td">露点</param>
        /// <returns></returns>
        static public double STv(double PP, double TT, double Td)
        {
            // Returns the Kelvin value raised to the 1000 hPa level.
            return Tv(PP, TT, Td) * Math.Pow(1000 /PP, 0.2856);
        }


        /// <summary>
        /// 每千克干空气混有q千克干物质时湿空气的分压强
        /// </summary>
        /// <param name="TT">温度</param>
        /// <param name="q">比湿</param>
        /// <returns></returns>
        static public double Pq(double TT, double q)
        {
            // Inverse of q for pressure. q=0 divides by zero.
            return 0.378 * E(TT) + 622.0 * E(TT) / q;
        }

        /// <summary>
        /// 已知气压和比湿求饱和水汽分压
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="q">比湿</param>
        /// <returns></returns>
        static public double Eq(double PP, double q)
        {
            // Vapour pressure from q in g/kg, the inverse of q(PP,T) for e.
            return PP * q / (622 + 0.378 * q);
        }




        private static double FF(double PP, double Td)
        {
            Double Tdk, L2, qs;
            Tdk = Td + 273.15;
            L2 = L(Td);
            qs = q(PP, Td);
            // Td is in deg C while Tdk is in Kelvin. Both appear in the denominator as written.
            return qs * Tdk / PP * (L2 * ConstWeather.R - 0.0264 * Tdk) / (0.0264 * Td * Td + qs * L2 * L2);
        }

        /// <summary>
        /// 地面气压
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="Td">露点</param>
        /// <returns></returns>
        public static double F(double PP, double Td)
        {
            double Tdk, L2, qs;
            double t1, t2, t3;
            Tdk = Td + 273.15;
            L2 = L(Td);
            qs = q(PP, Td);
            t1 = qs * (0.622 * L2 / (0.24 * Tdk) - 1) / (PP - 0.378 * E(Td));
            // qs is in g/kg, and 0.02644 (cp*Rd/0.622 in cal/g/K) wants g/g.
            t2 = L2 * L2 * qs * 0.001 * PP / (0.02644 * Tdk * Tdk * (PP - 0.378 * E(Td)));
            t3 = (1 + t2);
            return 100 * t1 / t3;
        }



        /// <summary>
        /// 已知气压,温度求假势相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <returns></returns>
        static public double St(double PP, double TT)
        {
            // Dry potential temperature in deg C with a Poisson exponent of 0.286. Example: TT=0
            // and PP=500 give about 59.8.
            return (TT + 273.16) * Math.Pow(1000.00 / PP, 0.286) - 273.16;
        }
        /// <summary>
        /// 已知气压,温度求假相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <returns></returns>
        static public double SteA4(double PP, double TT)
        {
            double a, b, c, mixR;
            double tk;
            tk = TT + 273.15;
            // Saturation mixing ratio in g/kg at TT, so TT is treated as saturated.
            mixR = 621.98 * E(TT) / (PP - E(TT));
            a = tk * Math.Pow((1000 + 1.6078 * mixR) / PP, 0.28544);
            b = Math.Exp((3.1329 - 0.00237 * tk) * (mixR / (tk)));
            c = a * b * Math.Exp(Math.Exp(3 * Math.Log(b) + 13.5 * Math.Log(tk) - 99.55)) - 273.16;
            // Adds 0.5 to the deg C result.
            return c + 0.5;
        }
        /// <summary>
        /// 已知气压,温度求假相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <returns></returns>
        static public double SteA2(double PP, double TT)
        {
            double a, b;
            double tk;
            tk = TT + 273.16;
            // Returns Kelvin with no 273.16 subtracted, unlike SteA.
            a = tk * Math.Pow(1000 / (PP - E(TT)), 0.2856);
            // Rs is in g/kg, and the exponent wants kg/kg.
            b = a * Math.Exp((2.5e+6 - 2368 * TT) * Rs(PP, TT) * 0.001 / (1005 * tk));
            return b;
        }
        /// <summary>
        /// 已知气压,温度求假相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <returns></returns>
        static public double SteA3(double PP, double TT)
        {
            double b, T, x, z;
            // Computes the water-branch Magnus pressure inline for all temperatures, so it does
            // not switch to ice below 0 as E does.
            b = 7.5 * TT / (237.3 + TT);
            T = TT + 273.16;
            x = 6.11 * Math.Pow(10, b);
            z = Math.Pow(1000 / (PP - x), 0.286);
            // The mixing ratio 0.622 x / (PP - x) is in kg/kg.
            return T * z * Math.Exp((2.5e+6 - 2368 * TT) * 0.622 * x / (1004 * T * (PP - x)));
        }
        /// <summary>
        /// 已知气压,温度求假相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <returns></returns>
        static public double SteA(double PP, double TT)
        {
            double Ta = TT + 273.15;
            // Assumes saturation at TT and returns deg C. TSteA2 and TSteAA invert this function,
            // so changing it shifts those results too.
            return Ta * Math.Pow(1000 / (PP - E(TT)), 0.2866) * Math.Exp(2.490086 * q(PP, TT) / Ta) - 273.15;
        }

        /// <summary>
        /// 已知气压,温度求假相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <returns></returns>
        static public double SteAA(double PP, double TT, double Td)
        {
            // Evaluates at the LCL pressure and temperature but keeps the surface Td for q.
            double TTT = LCL(PP, TT, Td).T;
            double PPP = LCL(PP, TT, Td).P;
            TT = TTT;
            double Ta = TTT + 273.15;
            PP = PPP;
            return Ta * Math.Pow(1000 / (PP - E(TT)), 0.2866) * Math.Exp(2.490086 * q(PP, Td) / Ta) - 273.15;

        }

        /// <summary>
        /// 基于通过抬升冷凝高度的假相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <param name="Td">露点</param>
        /// <returns></returns>
        static public double Ste2(double PP, double TT, double Td)
        {
            double a, b, T;
            T = TT + 273.16;
            // The RH power term corrects for unsaturated air. At TT=Td it equals 1. Result is in
            // Kelvin. Rs is in g/kg, and both terms want kg/kg.
            a = T * Math.Pow(1000 / (PP - E(TT)), 0.2856) * Math.Pow(RH(TT, Td), Rs(PP, TT) * 0.001 * 0.4592);
            b = a * Math.Exp((2.5e+6 - 2368 * TT) * Rs(PP, TT) * 0.001 / (1005 * T));
            return b;
        }
        /// <summary>
        /// 已知气压,假势相当位温求温度
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="St">假相当位温</param>
        /// <returns></returns>
        static public double TSt(double PP, double St)
        {
            // Inverse of St. Feeding St(PP,T) back returns T.
            return (St + 273.16) * Math.Pow((1000.0 / PP), -0.286) - 273.16;
        }
        /// <summary>
        /// 已知气压,比湿求露点
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="qq">比湿</param>
        /// <returns></returns>
        static public double Tdqs(double PP, double qq)
        {
            double c, c2, c4, e, c3;
            c = -100;
            c2 = 100;
            c3 = (c + c2) / 2;
            c4 = 1;

            // Converts q in g/kg to vapour pressure, the same as Eq.
            e = PP * qq / (622 + 0.378 * qq);
            // 99999 marks an out-of-range result. It is the same sentinel the height profiles use
            // for missing values.
            if (e < E(-100) || e > E(60))
            {
                return 99999;
            }
            // The bracket halves until the last step is 0.1 or less.
            while (c4 > 0.1)
            {
                if (e < E(c3))
                {
                    c4 = c2 - c3;
                    c2 = c3;
                }
                else
                {
                    c4 = c3 - c;
                    c = c3;

                }
                c3 = (c + c2) / 2;
            }
            return c3;
        }
        /// <summary>
        /// 已知气压求假相当位温计算的温度
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="v_SteA">假相当位温</param>
        /// <returns></returns>
        static public double TSteAA(double PP, double v_SteA)
        {
            double TSteA, dt;
            TSteA = -100;
            dt = 0.1;
            // The TSteA < 150 test only runs once, before the loop. The scan steps 0.1 degrees
            // upward from -100 and keeps going if v_SteA is never reached.
            if (TSteA < 150 && PP > 0)
            {
                while (v_SteA > SteA(PP, TSteA))
                {
                    TSteA = TSteA + dt;
                }

            }

            return TSteA;
        }
        /// <summary>
        /// 已知气压,假相当位温求温度
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="v_SteA">假相当位温</param>
        /// <returns></returns>
        static public double TSteA2(double PP, double v_SteA)
        {
            double a, b, c, d;
            a = -180;
            b = 60;
            c = (a + b) / 2;
            d = 1;
            while (d > 0.2)
            {
                // Relies on SteA rising with temperature at fixed PP. It halves until the step is
                // 0.2 or less.
                if (v_SteA > SteA(PP, c))
                {
                    d = (c - a);
                    a = c;
                }
                else
                {
                    d = (b - c);
                    b = c;
                }
                c = (a + b) / 2;

            }
            return c;

        }
        /// <summary>
        /// 已知气压,假相当位温求比湿
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="St">假相当位温</param>
        /// <returns></returns>
        static public double qSt(double PP, double St)
        {
            // Saturation specific humidity at the dry-adiabat temperature for this pressure.
            return q(PP, TSt(PP, St));
        }

        /// <summary>
        /// 求温度层结曲线与抬升凝结曲线的交点的假相当位温
        /// </summary>
        /// <param name="PP">气压</param>
        /// <param name="TT">温度</param>
        /// <param name="Td">露点</param>
        /// <returns></returns>
        static public double Ste(double PP, double TT, double Td)
        {
            // LCL is computed twice. Each call repeats the full pressure scan.
            return SteA(LCL(PP, TT, Td).P, LCL(PP, TT, Td).T);
        }

        /// <summary>
        /// 已知气压,温度,露点,计算抬升凝结高度
        /// </summary>
        /// <param name="P0">气压</param>
        /// <param name="T0">温度</param>
        /// <param name="Td0">露点</param>
        /// <returns></returns>
        static public TSingleCen LCL(double P0, double T0, double Td0)
        {
            TSingleCen LCL;
            LCL = new TSingleCen();
            double step = 0.1;
            double LCLP = P0;
            double St = CPhysicsChange.St(P0, T0);

            // Exact equality only. A nearly saturated parcel still goes through the scan.
            if (T0 == Td0)
            {
                LCL.P = P0;
                LCL.T = T0;
            }
            else
            {
                if (LCLP > 0)
                {
                    // Lowers pressure in 0.1 hPa steps along the dry adiabat until saturation q
                    // drops to the parcel's actual q. The result is accurate only to that step,
                    // and each iteration evaluates qSt and q afresh.
                    while (qSt(LCLP, St) > q(P0, Td0))
                    {
                        LCLP -= step;
                    }
                }
            }
            LCL.P = LCLP;
            LCL.T = TSt(LCLP, St);
            return LCL;
        }

        /// <summary>
        /// 已知气压,温度,露点,计算环境气体的上升
        /// </summary>
        /// <param name="P0">气压</param>
        /// <param name="T0">温度</param>
        /// <param name="Td0">露点</param>
        /// <param name="Pe">目标气压</param>
        /// <returns></returns>
        static public double RiseT(double P0, double T0, double Td0, double Pe)
        {
            TSingleCen v_LCL;
            v_LCL = new TSingleCen();
            v_LCL = LCL(P0, T0, Td0);
            // Below the LCL, meaning Pe is at a higher pressure than the LCL, the parcel follows
            // the dry adiabat. Above it, the parcel follows the moist adiabat through the LCL's
            // SteA.
            if (v_LCL.P < Pe)
            {
                return TSt(Pe, St(P0, T0));
            }
            else
            {
                return TSteA2(Pe, SteA(v_LCL.P, v_LCL.T));
            }

        }
    }
}
