/*
 * Computes stability, moisture and wind indices from one sounding profile held in Cens, with each
 * index exposed as a lazily computed property that has its own backing field. Most numeric getters
 * use 99999 to mean "not computed". They return the cached value once it is set, and leave 99999
 * when the levels they need are missing, so those getters run again on the next call. A few
 * getters use a separate bool flag and compute only once. Levels are reached by index (Cens[i],
 * where index 0 is the starting level with the highest pressure), by standard pressure through
 * PKCen, or by any pressure or temperature through FindCenFromP and FindCenFromT. The four
 * *WdAreas properties split the profile into runs where a quantity falls with index, and the l*,
 * w*, h*, q* and f* getters summarise those runs, so each of them calls an area getter first.
 * Caches are never cleared, so replacing Cens or changing its levels after a getter has run leaves
 * the earlier results in place.
 */
using System;
using ZalneTix.CPhysics;
using ZalneTix.Calsaza.Basic;

namespace ZalneTix.CalsazaLogicAnlysis
{
	public class CCensIndex
	{
		/// <summary>
		/// Keeps the reference to the given profile. Every index below reads from this instance.
		/// </summary>
		public CCensIndex(CCens cen)
		{
			Cens = new CCens();
			Cens = cen;
		}
		public CCensIndex()
		{

		}
		/// <summary>
		/// The initializer runs before either constructor, so the parameterless constructor leaves
		/// an empty profile. Cens is a public field, so it can be replaced at any time, but cached
		/// results computed from the old profile are not recalculated.
		/// </summary>
		public CCens Cens = new CCens();

		#region  属性
		public double A {
			get {
				if (sA != 99999d) {
					return sA;
				}
				// Needs P, T and Td at all three standard levels. Example: T850=20, T500=-10 and
				// T_td of 5 at 500, 2 at 850 and 3 at 700 gives 20+10-5-2-3=20.
				if (Cens.Is850PTd && Cens.Is700PTd && Cens.Is500PTd) {
					sA = CPhysicsChange.Sswr(Cens.PKCen(850d).T - Cens.PKCen(500d).T - Cens.PKCen(500d).T_td - Cens.PKCen(850d).T_td - Cens.PKCen(700d).T_td, 1);
				}
				return sA;
			}
		}

		/// <summary>
		/// 99999 is both the "not yet computed" marker and the value returned when inputs are
		/// missing. Every other numeric cache field below follows the same convention.
		/// </summary>
		private double sA = 99999d;

		/// <summary>
		///  850和500全总指数
		/// </summary>
		public double TT {
			get {
				if (sTT != 99999d) {
					return sTT;
				}
				if (Cens.Is850PTd && Cens.Is500PT) {
					// Not passed through Sswr, unlike most indices. Example: T850=20, Td850=15,
					// T500=-10 gives 20+15+20=55.
					sTT = Cens.PKCen(850d).T + Cens.PKCen(850d).Td - 2d * Cens.PKCen(500d).T;
				}
				return sTT;
			}
		}

		private double sTT = 99999d;

		/// <summary>
		///  平均全总指数
		/// </summary>
		public double mTT {
			get {
				if (smTT != 99999d) {
					return smTT;
				}
				// Cens[0] is accepted on its raw T and Td values (each below 9999) rather than an
				// IsPTd check. Its T+Td is averaged with 850's T+Td before subtracting twice T500.
				if (Cens[0].T < 9999d && Cens[0].Td < 9999d && Cens.Is500PT && Cens.Is850PTd) {
					smTT = 0.5 * (Cens[0].T + Cens[0].Td + Cens.PKCen(850d).T + Cens.PKCen(850d).Td) - 2d * Cens.PKCen(500d).T;
				}
				return smTT;
			}
		}

		private double smTT = 99999d;

		/// <summary>
		///  混合全总指数
		/// </summary>
		public double ChTT {
			get {
				if (sChTT != 99999d) {
					return sChTT;
				}
				if (Cens.Is850PTd && Cens.Is500PT) {
					double sumT = 0d;
					double sumTd = 0d;
					int count = 0;
					// The bound is inclusive and uses the 850 level's No as an index, so rows 0
					// through the 850 row are averaged without any per-row validity check.
					// Example: an 850 row with No=2 averages three rows.
					for (int i = 0; i <= Cens.PKCen(850d).No; i++) {
						sumT += Cens[i].T;
						sumTd += Cens[i].Td;
						count++;
					}
					sumT /= count;
					sumTd /= count;
					sChTT = CPhysicsChange.Sswr(sumT + sumTd - 2d * Cens.PKCen(500d).T, 1);
				}
				return sChTT;
			}
		}

		private double sChTT = 99999d;

		public double K {
			get {
				if (sK != 99999d) {
					return sK;
				}
				if (Cens.Is850PTd && Cens.Is700PTd && Cens.Is500PT) {
					// Example: T850=20, T500=-10, Td850=15, T_td700=3 gives 20+10+15-3=42. The
					// result is not passed through Sswr.
					sK = Cens.PKCen(850d).T - Cens.PKCen(500d).T + Cens.PKCen(850d).Td - Cens.PKCen(700d).T_td;
				}
				return sK;
			}
		}

		private double sK = 99999d;

		public double mK {
			get {
				if (smK != 99999d) {
					return smK;
				}
				if (Cens.Is850PTd && Cens.Is700PTd && Cens.Is500PT) {
					double sumT = 0d;
					double sumTd = 0d;
					int count = 0;
					for (int i = 0; i <= Cens.PKCen(850d).No; i++) {
						// Unlike ChTT, only levels with valid P/T/Td are averaged. If none
						// qualify, count is 0 and the division gives NaN, which is then cached.
						if (Cens[i].IsPTd) {
							sumT += Cens[i].T;
							sumTd += Cens[i].Td;
							count++;
						}
					}
					sumT /= count;
					sumTd /= count;
					smK = CPhysicsChange.Sswr(sumT - Cens.PKCen(500d).T + sumTd - Cens.PKCen(700d).T_td, 1);
				}
				return smK;
			}
		}

		private double smK = 99999d;

		public double mK0 {
			get {
				if (smK0 != 99999d) {
					return smK0;
				}
				if (Cens.Is850PTd && Cens[0].IsPTd && Cens.Is700PTd && Cens.Is500PT) {
					// Same form as K, but T and Td are each the mean of row 0 and the 850 level.
					// This getter needs row 0 to pass IsPTd.
					smK0 = CPhysicsChange.Sswr((Cens[0].T + Cens.PKCen(850d).T) / 2d + (Cens[0].Td + Cens.PKCen(850d).Td) / 2d - Cens.PKCen(500d).T - Cens.PKCen(700d).T_td, 1);
				}
				return smK0;
			}
		}

		private double smK0 = 99999d;

		/// <summary>
		///  杰弗项r带符号数
		/// </summary>
		public double JI {
			get {
				if (sJI != 99999d) {
					return sJI;
				}
				// Uses SteA from row 1, not row 0, together with the 500 temperature and the
				// constants 1.6 and 11.
				if (Cens.Is500PT && Cens[1].SteA < 9999d) {
					sJI = CPhysicsChange.Sswr(1.6 * Cens[1].SteA - Cens.PKCen(500d).T - 11d, 1);
				}
				return sJI;
			}
		}

		private double sJI = 99999d;

		/// <summary>
		///  泰勒修正杰弗项r带符号数
		/// </summary>
		public double TMJ {
			get {
				if (smJI != 99999d) {
					return smJI;
				}
				// Reading JI first fills its cache. If JI could not be computed it is still 99999,
				// and this getter also stays unset. The result is stored in smJI, which belongs to
				// TMJ and not to JI.
				if (Cens.Is700PTd && JI < 99999d) {
					smJI = CPhysicsChange.Sswr(JI - 0.5 * Cens.PKCen(700d).T_td + 3d, 1);
				}
				return smJI;
			}
		}

		private double smJI = 99999d;

		/// <summary>
		///  沙氏指数
		/// </summary>
		public double SI {
			get {
				if (sSI != 99999d) {
					return sSI;
				}
				// Prefers the 850 level as the RiseT start and falls back to 700 only when 850 is
				// incomplete. If neither level is complete, the value stays 99999. This is the
				// only index here passed to Sswr with 2.
				if (Cens.Is500PT) {
					if (Cens.Is850PTd) {
						sSI = CPhysicsChange.Sswr(Cens.PKCen(500d).T - Cens.RiseT(850d, 500d), 2);
					}
					else if (Cens.Is700PTd) {
						sSI = CPhysicsChange.Sswr(Cens.PKCen(500d).T - Cens.RiseT(700d, 500d), 2);
					}
				}
				return sSI;
			}
		}

		private double sSI = 99999d;

		public double Faust {
			get {
				if (sFaust != 99999d) {
					return sFaust;
				}
				if (Cens.Is850PTd && Cens.Is700PTd && Cens.Is500PTd) {
					// The Td passed to LCL is the mean of the 850, 700 and 500 dew points,
					// computed by multiplying by 0.3333 rather than dividing by 3.
					TSingleCen lcl = CPhysicsChange.LCL(Cens.PKCen(850d).P, Cens.PKCen(850d).T, (Cens.PKCen(850d).Td + Cens.PKCen(700d).Td + Cens.PKCen(500d).Td) * 0.3333);
					// If the LCL lies above 500 hPa (lower pressure), the value at 500 comes from
					// the dry curve through the 850 level itself. Otherwise it comes from the
					// moist curve through the LCL.
					if (lcl.P < 500d) {
						sFaust = CPhysicsChange.TSt(500d, CPhysicsChange.St(Cens.PKCen(850d).P, Cens.PKCen(850d).T));
					}
					else {
						sFaust = CPhysicsChange.TSteA2(500d, CPhysicsChange.SteA(lcl.P, lcl.T));
					}
					sFaust = CPhysicsChange.Sswr(sFaust, 1);
				}
				return sFaust;
			}
		}

		private double sFaust = 99999d;

		/// <summary>
		///  对流参数
		/// </summary>
		public double IC {
			get {
				if (sIC != 99999d) {
					return sIC;
				}
				// 500 must be complete. The lower level is 850 when available, otherwise 700, and
				// the result is 500 Ste minus that level's Ste.
				if (Cens.Is500PTd) {
					if (Cens.Is850PTd) {
						sIC = CPhysicsChange.Sswr(Cens.PKCen(500d).Ste - Cens.PKCen(850d).Ste, 1);
					}
					else if (Cens.Is700PTd) {
						sIC = CPhysicsChange.Sswr(Cens.PKCen(500d).Ste - Cens.PKCen(700d).Ste, 1);
					}
				}
				return sIC;
			}
		}

		private double sIC = 99999d;

		public double ICC {
			get {
				if (sICC != 99999d) {
					return sICC;
				}
				if (Cens.Is500PTd && Cens.FindCenFromP(600d).IsPTd) {
					int lowCount = 0;
					double lowSte = 0d;
					int i;
					// Averages Ste upward from row 1 until a row lies more than 100 hPa above row
					// 1. That row is replaced by the value found at exactly row1.P-100, and the
					// loop stops. Example: rows at 1000, 925 and 850 add Ste at 1000 and 925, then
					// Ste at 900, which gives count 3.
					for (i = 1; i < Cens.Count; i++) {
						if (Cens[1].P - Cens[i].P > 100d) {
							lowSte += Cens.FindCenFromP(Cens[1].P - 100d).Ste;
							lowCount++;
							break;
						}
						lowSte += Cens[i].Ste;
						lowCount++;
					}
					if (lowCount > 0) {
						lowSte /= lowCount;
					}
					double upperSte = 0d;
					int upperCount = 0;
					// Walks down from the 500 row toward row 2 and adds each Ste. At the first row
					// below 600 hPa (P>600), it adds the value at exactly 600 and stops, so the
					// upper mean covers 600 through 500.
					for (i = Cens.PKCen(500d).No; i > 1; i--) {
						if (Cens[i].P > 600d) {
							upperSte += Cens.FindCenFromP(600d).Ste;
							upperCount++;
							break;
						}
						upperSte += Cens[i].Ste;
						upperCount++;
					}
					if (upperCount > 0) {
						upperSte /= upperCount;
					}
					sICC = CPhysicsChange.Sswr(lowSte - upperSte, 1);
				}
				return sICC;
			}
		}

		private double sICC = 99999d;

		public double Teffer {
			get {
				if (sTeffer != 99999d) {
					return sTeffer;
				}
				// Both 700 and 600 must have complete P, T and Td, while 850 and 500 only need T.
				// The sum is not passed through Sswr.
				if (Cens.Is700PTd && Cens.Is500PT && Cens.Is850PT && Cens.FindCenFromP(600d).IsPTd) {
					sTeffer = Cens.PKCen(700d).T_td + Cens.FindCenFromP(600d).T_td + Cens.PKCen(850d).T - Cens.PKCen(500d).T;
				}
				return sTeffer;
			}
		}

		private double sTeffer = 99999d;
		public double IL {
			get {
				if (sIL != 99999d) {
					return sIL;
				}
				if (Cens.Is500PTd && Cens[0].IsPTd) {
					// The lower term is the level that PKCen finds at row 0's own pressure, so
					// this compares 500 SteA with Ste at the starting level.
					sIL = CPhysicsChange.Sswr(Cens.PKCen(500d).SteA - Cens.PKCen(Cens[0].P).Ste, 1);
				}
				return sIL;
			}
		}

		private double sIL = 99999d;
		public double ILC {
			get {
				if (sILC != 99999d) {
					return sILC;
				}
				if (Cens.Is500PTd && Cens.Is850PTd && Cens.PKCen(Cens[0].P).IsPTd) {
					// Equals the IL form plus the IC form (500 Ste minus 850 Ste) in a single
					// expression. It requires both 500 and 850 to be complete.
					sILC = CPhysicsChange.Sswr(Cens.PKCen(500d).SteA - Cens.PKCen(Cens[0].P).Ste + Cens.PKCen(500d).Ste - Cens.PKCen(850d).Ste, 1);
				}
				return sILC;
			}
		}

		private double sILC = 99999d;
		public double BIC {
			get {
				if (sBIC == 99999d) {
					double maxSte = -99999d;
					double minSte = 99999d;
					// Scans every 1 hPa over the lowest 150 hPa from row 0's pressure for the
					// largest Ste. The second loop scans 600 down to, but not including, 500 for
					// the smallest Ste.
					for (double p = Cens[0].P; p > Cens[0].P - 150d; p -= 1d) {
						if (Cens.FindCenFromP(p).IsPTd) {
							double ste = Cens.FindCenFromP(p).Ste;
							if (ste > maxSte) {
								maxSte = ste;
							}
						}
					}
					for (double p = 600d; p > 500d; p -= 1d) {
						if (Cens.FindCenFromP(p).IsPTd) {
							double ste = Cens.FindCenFromP(p).Ste;
							if (ste < minSte) {
								minSte = ste;
							}
						}
					}
					// If either scan found no valid level, the cache stays 99999, and both 1 hPa
					// scans run again on every call.
					if (maxSte > -99999d && minSte < 99999d) {
						sBIC = CPhysicsChange.Sswr(maxSte - minSte, 1);
					}
				}
				return sBIC;
			}
		}

		private double sBIC = 99999d;
		public double BI {
			get {
				if (sBI != 99999d) {
					return sBI;
				}
				if (Cens.Is500PTd) {
					if (Cens.Is850PT) {
						sBI = CPhysicsChange.Sswr(Cens.PKCen(500d).SteA - Cens.PKCen(850d).SteA, 1);
					}
					else if (Cens.Is700PT) {
						sBI = CPhysicsChange.Sswr(Cens.PKCen(500d).SteA - Cens.PKCen(700d).SteA, 1);
					}
				}
				return sBI;
			}
		}

		private double sBI = 99999d;
		public double MDPI {
			get {
				// Any exception inside returns 0 without setting the cache, so the next call tries
				// again.
				try {
					if (sMDPI == 99999d) {
						double maxSte;
						double minSte;
						if (Cens[0].IsPTd) {
							maxSte = Cens[0].Ste;
							minSte = Cens[0].Ste;
						}
						else {
							maxSte = Cens[1].Ste;
							minSte = Cens[1].Ste;
						}
						// The loop starts at row 1 and accepts any Ste below 9999. The max and min
						// are seeded from row 0 when it is complete, otherwise from row 1.
						for (int i = 1; i <= Cens.Count - 1; i++) {
							if (Cens[i].Ste < 9999d) {
								double ste = Cens[i].Ste;
								if (ste > maxSte) {
									maxSte = ste;
								}
								if (ste < minSte) {
									minSte = ste;
								}
							}
						}
						// The Ste range is divided by 20. Example: a maximum of 350 and a minimum
						// of 330 give 1.0.
						sMDPI = CPhysicsChange.Sswr((maxSte - minSte) / 20d, 1);
					}
					return sMDPI;
				}
				catch (Exception) {
					return 0d;
				}
			}
		}

		private double sMDPI = 99999d;
		/// <summary>
		///  最大抬升指数
		/// </summary>
		public double BLI {
			get {
				if (sLIMax != 99999d) {
					return sLIMax;
				}
				if (Cens.Is500PT) {
					sLIMax = -99999d;
					// The start pressure is truncated to an integer and stepped down by 10, so 500
					// itself is reached only if the start is a multiple of 10. Example: 1003 runs
					// 1003, 993, … 503. The largest RiseT minus T500 is kept.
					for (int p = (int)Cens[1].P; p >= 500; p -= 10) {
						double diff = Cens.RiseT(p, 500d) - Cens.PKCen(500d).T;
						if (diff > sLIMax) {
							sLIMax = diff;
						}
					}
					sLIMax = CPhysicsChange.Sswr(sLIMax, 1);
				}
				return sLIMax;
			}
		}

		private double sLIMax = 99999d;
		public double Hd_020 {
			get {
				// The -20 and 0 degree heights come from ZH20 and ZH, which fill their own caches
				// as a side effect.
				if (sHd_020 == 99999d && Cens.IsT20PTd && Cens.IsT0PTd) {
					double h20 = ZH20;
					double h0 = ZH;
					if (h20 < 99999d && h0 < 99999d) {
						sHd_020 = CPhysicsChange.Sswr(h20 - h0, 1);
					}
				}
				return sHd_020;
			}
		}

		private double sHd_020 = 99999d;
		public double Hd_204 {
			get {
				// Same pattern as Hd_020, using the -40 and -20 degree heights.
				if (sHd_204 == 99999d && Cens.IsT20PTd && Cens.IsT40PTd) {
					double h40 = ZH40;
					double h20 = ZH20;
					if (h40 < 99999d && h20 < 99999d) {
						sHd_204 = CPhysicsChange.Sswr(h40 - h20, 1);
					}
				}
				return sHd_204;
			}
		}

		private double sHd_204 = 99999d;
		/// <summary>
		///  0度层高度
		/// </summary>
		public double ZH {
			get {
				if (sZH == 99999d) {
					// Takes H from the level that FindCenFromT returns for 0 degrees. The cache is
					// set right after this call, with no check on whether such a level exists.
					sZH = CPhysicsChange.Sswr(Cens.FindCenFromT(0d).H, 1);
				}
				return sZH;
			}
		}

		private double sZH = 99999d;

		/// <summary>
		/// -20度层高度
		/// </summary>	

		public double ZH20 {
			get {
				if (sZH20 == 99999d) {
					sZH20 = CPhysicsChange.Sswr(Cens.FindCenFromT(-20d).H, 1);
				}
				return sZH20;
			}
		}

		private double sZH20 = 99999d;
		/// <summary>
		///  -30度层高度
		/// </summary>
		public double ZH30 {
			get {
				if (sZH30 == 99999d) {
					sZH30 = CPhysicsChange.Sswr(Cens.FindCenFromT(-30d).H, 1);
				}
				return sZH30;
			}
		}

		private double sZH30 = 99999d;
		/// <summary>
		///  -40度层高度
		/// </summary>
		public double ZH40 {
			get {
				if (sZH40 == 99999d) {
					sZH40 = CPhysicsChange.Sswr(Cens.FindCenFromT(-40d).H, 1);
				}
				return sZH40;
			}
		}

		private double sZH40 = 99999d;
		public double IntegralQ {
			get {
				if (sIntegralQ == 99999d) {
					sIntegralQ = 0d;
					// Applies the trapezoid rule over adjacent rows and skips any pair where
					// either row is incomplete. Example: q of 10 and 8 with a 50 hPa gap adds
					// 18*50*0.49=441.
					for (int i = 0; i < Cens.Count - 1; i++) {
						if (Cens[i].IsPTd && Cens[i + 1].IsPTd) {
							sIntegralQ += (Cens[i].q + Cens[i + 1].q) * (Cens[i].P - Cens[i + 1].P) * 0.49;
						}
					}
					sIntegralQ = CPhysicsChange.Sswr(sIntegralQ, 1);
				}
				return sIntegralQ;
			}
		}

		private double sIntegralQ = 99999d;
		/// <summary>
		///  等压面风速变化
		/// </summary>
		public double TQG {
			get {
				if (sTQG == 99999d && Cens.Is850FF && Cens.PKCen(300d).v != 99999d) {
					// Returns the squared magnitude of the vector wind difference between 300 and
					// 850, with no square root. Example: a u difference of 3 and a v difference of
					// 4 give 25.
					sTQG = CPhysicsChange.Sswr(Math.Pow(Cens.PKCen(300d).v - Cens.PKCen(850d).v, 2.0) + Math.Pow(Cens.PKCen(300d).u - Cens.PKCen(850d).u, 2.0), 1);
				}
				return sTQG;
			}
		}

		private double sTQG = 99999d;
		public double Ls {
			get {
				if (sLs == 99999d && Cens.Is500PTd) {
					double sumSte = 0d;
					int count = 0;
					for (int i = 0; i <= Cens.PKCen(500d).No; i++) {
						if (Cens[i].IsPTd) {
							sumSte += Cens[i].Ste;
							count++;
						}
					}
					// If no level up to 500 is valid, count is 0 and the mean is NaN.
					sumSte /= count;
					// Compares Stsw at the row named by MinLi's No against the mean Ste of the
					// valid rows from 0 up to the 500 row.
					sLs = CPhysicsChange.Sswr(Cens[Cens.MinLi.No].Stsw - sumSte, 1);
				}
				return sLs;
			}
		}

		private double sLs = 99999d;
		public double aa4 {
			get {
				if (saa4 == 99999d) {
					TSingleCen crossing = default(TSingleCen);
					bool crossed = false;
					bool matched = false;
					// First pass: climbs in 1 hPa steps from row 0 until the environmental T
					// reaches the TSt curve through row 0 warmed by 4 degrees, and records that
					// point.
					double p = Cens[0].P;
					while (p > Cens[Cens.Count - 1].P) {
						if (Cens.FindCenFromP(p).T >= CPhysicsChange.TSt(p, CPhysicsChange.St(Cens[0].P, Cens[0].T + 4d))) {
							crossing.P = p;
							crossing.T = Cens.FindCenFromP(p).T;
							crossed = true;
							break;
						}
						p -= 1d;
					}
					// Second pass: walks back down from the crossing until the environmental Td
					// reaches the Tdqs value for the crossing point's q. The result is row 0's
					// pressure minus that pressure. Example: row 0 at 1000 and a match at 950 give
					// 50.
					if (crossed) {
						p = crossing.P;
						while (p <= Cens[0].P) {
							if (Cens.FindCenFromP(p).Td >= CPhysicsChange.Tdqs(p, CPhysicsChange.q(crossing.P, crossing.T))) {
								saa4 = Cens[0].P - p;
								matched = true;
								break;
							}
							p += 1d;
						}
					}
					// With no crossing or no match, the result is 0. Either way the cache is
					// filled, so the scans run at most once.
					if (!matched) {
						saa4 = 0d;
					}
				}
				return saa4;
			}
		}

		private double saa4 = 99999d;
		public double aa8 {
			get {
				if (saa8 == 99999d) {
					TSingleCen crossing = default(TSingleCen);
					bool crossed = false;
					bool matched = false;
					double p = Cens[0].P;
					while (p > Cens[Cens.Count - 1].P) {
						// Identical to aa4 except that the starting temperature is raised by 8
						// degrees instead of 4.
						if (Cens.FindCenFromP(p).T >= CPhysicsChange.TSt(p, CPhysicsChange.St(Cens[0].P, Cens[0].T + 8d))) {
							crossing.P = p;
							crossing.T = Cens.FindCenFromP(p).T;
							crossed = true;
							break;
						}
						p -= 1d;
					}
					if (crossed) {
						p = crossing.P;
						while (p <= Cens[0].P) {
							if (Cens.FindCenFromP(p).Td >= CPhysicsChange.Tdqs(p, CPhysicsChange.q(crossing.P, crossing.T))) {
								saa8 = Cens[0].P - p;
								matched = true;
								break;
							}
							p += 1d;
						}
					}
					if (!matched) {
						saa8 = 0d;
					}
				}
				return saa8;
			}
		}

		private double saa8 = 99999d;
		public CWDAreas SteAWdAreas {
			get {
				if (!IsSteAWdAreas) {
					// The flag is set before the scan, so the area list is built only once even if
					// the profile has no SteA data, and an exception mid-scan would leave a
					// partial list.
					IsSteAWdAreas = true;
					bool inArea = false;
					int areaNo = 0;
					// Starts at row 2, so row 0 is never compared. A drop from row i-1 to row i
					// opens an area starting at row i-1, and a later rise closes it at row i-1.
					// Equal values do nothing. Example: SteA 340, 335, 330, 332 on rows 1 to 4
					// gives one area from row 1 to row 3.
					for (int i = 2; i < Cens.Count; i++) {
						if (Cens[i].SteA < Cens[i - 1].SteA && !inArea && Cens[i].SteA < 99999d && Cens[i - 1].SteA < 99999d) {
							inArea = true;
							// Areas are numbered from 1 after each Add. The consumers below loop
							// from index 1 to Count-1, which relies on this numbering.
							sSteAWdAreas.Add();
							areaNo++;
							sSteAWdAreas[areaNo].StartNo = Cens[i - 1].No;
							sSteAWdAreas[areaNo].EndNo = 99999;
						}
						if (Cens[i].SteA > Cens[i - 1].SteA && inArea && Cens[i].SteA < 99999d && Cens[i - 1].SteA < 99999d) {
							inArea = false;
							sSteAWdAreas[areaNo].EndNo = Cens[i - 1].No;
						}
					}
					// An area left open at the top is closed at the last valid level, or removed
					// if that level lies below its start. If no area was opened, areaNo is 0 and
					// element 0 is inspected.
					if (sSteAWdAreas[areaNo].EndNo == 99999) {
						for (int j = Cens.Count - 1; j >= 1; j--) {
							if (Cens[j].SteA < 99999d) {
								if (Cens[j].No >= sSteAWdAreas[areaNo].StartNo) {
									sSteAWdAreas[areaNo].EndNo = j;
									break;
								}
								sSteAWdAreas.Remove(areaNo);
								break;
							}
						}
					}
				}
				return sSteAWdAreas;
			}
		}

		private bool IsSteAWdAreas;

		private CWDAreas sSteAWdAreas = new CWDAreas();
		public CWDAreas SteWdAreas {
			get {
				if (!IsSteWdAreas) {
					// Same run detection as SteAWdAreas, applied to Ste.
					IsSteWdAreas = true;
					bool inArea = false;
					int areaNo = 0;
					for (int i = 2; i < Cens.Count; i++) {
						if (Cens[i].Ste < Cens[i - 1].Ste && !inArea && Cens[i].Ste < 99999d && Cens[i - 1].Ste < 99999d) {
							inArea = true;
							sSteWdAreas.Add();
							areaNo++;
							sSteWdAreas[areaNo].StartNo = Cens[i - 1].No;
							sSteWdAreas[areaNo].EndNo = 99999;
						}
						if (Cens[i].Ste > Cens[i - 1].Ste && inArea && Cens[i].Ste < 99999d && Cens[i - 1].Ste < 99999d) {
							inArea = false;
							sSteWdAreas[areaNo].EndNo = Cens[i - 1].No;
						}
					}
					if (sSteWdAreas[areaNo].EndNo == 99999) {
						for (int j = Cens.Count - 1; j >= 1; j--) {
							if (Cens[j].Ste < 99999d) {
								if (Cens[j].No >= sSteWdAreas[areaNo].StartNo) {
									sSteWdAreas[areaNo].EndNo = j;
									break;
								}
								sSteWdAreas.Remove(areaNo);
								break;
							}
						}
					}
				}
				return sSteWdAreas;
			}
		}

		private bool IsSteWdAreas;

		private CWDAreas sSteWdAreas = new CWDAreas();
		public CWDAreas TtsWdAreas {
			get {
				if (!IsTtsWdAreas) {
					// Same run detection as SteAWdAreas, applied to TtS.
					IsTtsWdAreas = true;
					bool inArea = false;
					int areaNo = 0;
					for (int i = 2; i < Cens.Count; i++) {
						if (Cens[i].TtS < Cens[i - 1].TtS && !inArea && Cens[i].TtS < 99999d && Cens[i - 1].TtS < 99999d) {
							inArea = true;
							sTtsWdAreas.Add();
							areaNo++;
							sTtsWdAreas[areaNo].StartNo = Cens[i - 1].No;
							sTtsWdAreas[areaNo].EndNo = 99999;
						}
						if (Cens[i].TtS > Cens[i - 1].TtS && inArea && Cens[i].TtS < 99999d && Cens[i - 1].TtS < 99999d) {
							inArea = false;
							sTtsWdAreas[areaNo].EndNo = Cens[i - 1].No;
						}
					}
					if (sTtsWdAreas[areaNo].EndNo == 99999) {
						for (int j = Cens.Count - 1; j >= 1; j--) {
							if (Cens[j].TtS < 99999d) {
								if (Cens[j].No >= sTtsWdAreas[areaNo].StartNo) {
									sTtsWdAreas[areaNo].EndNo = j;
									break;
								}
								sTtsWdAreas.Remove(areaNo);
								break;
							}
						}
					}
				}
				return sTtsWdAreas;
			}
		}

		private bool IsTtsWdAreas;

		private CWDAreas sTtsWdAreas = new CWDAreas();
		public CWDAreas TtWdAreas {
			get {
				if (!IsTtWdAreas) {
					// Same run detection as SteAWdAreas, applied to Tt.
					IsTtWdAreas = true;
					bool inArea = false;
					int areaNo = 0;
					for (int i = 2; i < Cens.Count; i++) {
						if (Cens[i].Tt < Cens[i - 1].Tt && !inArea && Cens[i].Tt < 99999d && Cens[i - 1].Tt < 99999d) {
							inArea = true;
							sTtWdAreas.Add();
							areaNo++;
							sTtWdAreas[areaNo].StartNo = Cens[i - 1].No;
							sTtWdAreas[areaNo].EndNo = 99999;
						}
						if (Cens[i].Tt > Cens[i - 1].Tt && inArea && Cens[i].Tt < 99999d && Cens[i - 1].Tt < 99999d) {
							inArea = false;
							sTtWdAreas[areaNo].EndNo = Cens[i - 1].No;
						}
					}
					if (sTtWdAreas[areaNo].EndNo == 99999) {
						for (int j = Cens.Count - 1; j >= 1; j--) {
							if (Cens[j].Tt < 99999d) {
								if (Cens[j].No >= sTtWdAreas[areaNo].StartNo) {
									sTtWdAreas[areaNo].EndNo = j;
									break;
								}
								sTtWdAreas.Remove(areaNo);
								break;
							}
						}
					}
				}
				return sTtWdAreas;
			}
		}

		private bool IsTtWdAreas;

		private CWDAreas sTtWdAreas = new CWDAreas();
		public double lSte {
			get {
				if (s_lSte == 99999d) {
					// Each pass assigns rather than adds, so the stored value comes from the last
					// area in the list. With no areas, the value stays 99999 and the list is
					// rebuilt only if its flag was reset.
					for (int i = 1; i < SteWdAreas.Count; i++) {
						// Height is scaled by 0.01 before being combined with the temperature
						// change. Example: 1500 m and -9 degrees give sqrt(225+81), about 17.49,
						// before Sswr.
						double dH = 0.01 * (Cens[SteWdAreas[i].EndNo].H - Cens[SteWdAreas[i].StartNo].H);
						double dT = Cens[SteWdAreas[i].EndNo].T - Cens[SteWdAreas[i].StartNo].T;
						s_lSte = CPhysicsChange.Sswr(Math.Sqrt(dH * dH + dT * dT), 1);
					}
				}
				return s_lSte;
			}
		}

		private double s_lSte = 99999d;
		public double lSteA {
			get {
				if (s_lSteA == 99999d) {
					// Same calculation as lSte, over the SteA areas.
					for (int i = 1; i < SteAWdAreas.Count; i++) {
						double dH = 0.01 * (Cens[SteAWdAreas[i].EndNo].H - Cens[SteAWdAreas[i].StartNo].H);
						double dT = Cens[SteAWdAreas[i].EndNo].T - Cens[SteAWdAreas[i].StartNo].T;
						s_lSteA = CPhysicsChange.Sswr(Math.Sqrt(dH * dH + dT * dT), 1);
					}
				}
				return s_lSteA;
			}
		}

		private double s_lSteA = 99999d;
		public double lTt {
			get {
				if (s_lTt == 99999d) {
					// Same calculation as lSte, over the Tt areas.
					for (int i = 1; i < TtWdAreas.Count; i++) {
						double dH = 0.01 * (Cens[TtWdAreas[i].EndNo].H - Cens[TtWdAreas[i].StartNo].H);
						double dT = Cens[TtWdAreas[i].EndNo].T - Cens[TtWdAreas[i].StartNo].T;
						s_lTt = CPhysicsChange.Sswr(Math.Sqrt(dH * dH + dT * dT), 1);
					}
				}
				return s_lTt;
			}
		}

		private double s_lTt = 99999d;
		public double lTts {
			get {
				if (s_lTts == 99999d) {
					// Same calculation as lSte, over the TtS areas.
					for (int i = 1; i < TtsWdAreas.Count; i++) {
						double dH = 0.01 * (Cens[TtsWdAreas[i].EndNo].H - Cens[TtsWdAreas[i].StartNo].H);
						double dT = Cens[TtsWdAreas[i].EndNo].T - Cens[TtsWdAreas[i].StartNo].T;
						s_lTts = CPhysicsChange.Sswr(Math.Sqrt(dH * dH + dT * dT), 1);
					}
				}
				return s_lTts;
			}
		}

		private double s_lTts = 99999d;
		public double wSte {
			get {
				if (s_wSte == 99999d) {
					s_wSte = 0d;
					// Adds the absolute change in Ste between each area's start and end rows. With
					// no areas the result is 0, not 99999.
					for (int i = 1; i < SteWdAreas.Count; i++) {
						s_wSte += Math.Abs(Cens[SteWdAreas[i].EndNo].Ste - Cens[SteWdAreas[i].StartNo].Ste);
					}
					s_wSte = CPhysicsChange.Sswr(s_wSte, 1);
				}
				return s_wSte;
			}
		}

		private double s_wSte = 99999d;
		public double wSteA {
			get {
				if (s_wSteA == 99999d) {
					s_wSteA = 0d;
					// Same total as wSte, using SteA over the SteA areas.
					for (int i = 1; i < SteAWdAreas.Count; i++) {
						s_wSteA += Math.Abs(Cens[SteAWdAreas[i].EndNo].SteA - Cens[SteAWdAreas[i].StartNo].SteA);
					}
					s_wSteA = CPhysicsChange.Sswr(s_wSteA, 1);
				}
				return s_wSteA;
			}
		}

		private double s_wSteA = 99999d;
		public double wTt {
			get {
				if (s_wTt == 99999d) {
					s_wTt = 0d;
					// Same total as wSte, using Tt over the Tt areas.
					for (int i = 1; i < TtWdAreas.Count; i++) {
						s_wTt += Math.Abs(Cens[TtWdAreas[i].EndNo].Tt - Cens[TtWdAreas[i].StartNo].Tt);
					}
					s_wTt = CPhysicsChange.Sswr(s_wTt, 1);
				}
				return s_wTt;
			}
		}

		private double s_wTt = 99999d;
		public double wTts {
			get {
				if (s_wTts == 99999d) {
					s_wTts = 0d;
					// Same total as wSte, using TtS over the TtS areas.
					for (int i = 1; i < TtsWdAreas.Count; i++) {
						s_wTts += Math.Abs(Cens[TtsWdAreas[i].EndNo].TtS - Cens[TtsWdAreas[i].StartNo].TtS);
					}
					s_wTts = CPhysicsChange.Sswr(s_wTts, 1);
				}
				return s_wTts;
			}
		}

		private double s_wTts = 99999d;
		public double hSte {
			get {
				if (s_hSte == 99999d) {
					s_hSte = 0d;
					for (int i = 1; i < SteWdAreas.Count; i++) {
						s_hSte += Math.Abs(Cens[SteWdAreas[i].EndNo].H - Cens[SteWdAreas[i].StartNo].H);
					}
					// The summed depth is divided by 10 and passed to Sswr with 0. Example: areas
					// 800 m and 400 m deep give 120.
					s_hSte = CPhysicsChange.Sswr(s_hSte / 10d, 0);
				}
				return s_hSte;
			}
		}

		private double s_hSte = 99999d;
		public double hSteA {
			get {
				if (s_hSteA == 99999d) {
					s_hSteA = 0d;
					// Same total as hSte, over the SteA areas.
					for (int i = 1; i < SteAWdAreas.Count; i++) {
						s_hSteA += Math.Abs(Cens[SteAWdAreas[i].EndNo].H - Cens[SteAWdAreas[i].StartNo].H);
					}
					s_hSteA = CPhysicsChange.Sswr(s_hSteA / 10d, 0);
				}
				return s_hSteA;
			}
		}

		private double s_hSteA = 99999d;
		public double hTt {
			get {
				if (s_hTt == 99999d) {
					s_hTt = 0d;
					// Same total as hSte, over the Tt areas.
					for (int i = 1; i < TtWdAreas.Count; i++) {
						s_hTt += Math.Abs(Cens[TtWdAreas[i].EndNo].H - Cens[TtWdAreas[i].StartNo].H);
					}
					s_hTt = CPhysicsChange.Sswr(s_hTt / 10d, 0);
				}
				return s_hTt;
			}
		}

		private double s_hTt = 99999d;
		public double hTts {
			get {
				if (s_hTts == 99999d) {
					s_hTts = 0d;
					// Same total as hSte, over the TtS areas.
					for (int i = 1; i < TtsWdAreas.Count; i++) {
						s_hTts += Math.Abs(Cens[TtsWdAreas[i].EndNo].H - Cens[TtsWdAreas[i].StartNo].H);
					}
					s_hTts = CPhysicsChange.Sswr(s_hTts / 10d, 0);
				}
				return s_hTts;
			}
		}

		private double s_hTts = 99999d;
		public double qSte {
			get {
				if (s_qSte == 99999d) {
					s_qSte = 0d;
					for (int i = 1; i < SteWdAreas.Count; i++) {
						// Integrates q over height within each area using the trapezoid rule. The
						// loop stops one row short of EndNo because it reads row j+1. Example: q
						// of 10 and 8 across 200 m adds 1800, which becomes 18 after dividing by
						// 100.
						for (int j = SteWdAreas[i].StartNo; j < SteWdAreas[i].EndNo; j++) {
							s_qSte += (Cens[j].q + Cens[j + 1].q) * (Cens[j + 1].H - Cens[j].H) * 0.5;
						}
					}
					s_qSte = CPhysicsChange.Sswr(s_qSte / 100d, 2);
				}
				return s_qSte;
			}
		}

		private double s_qSte = 99999d;
		public double qSteA {
			get {
				if (s_qSteA == 99999d) {
					s_qSteA = 0d;
					for (int i = 1; i < SteAWdAreas.Count; i++) {
						// Same integral as qSte, over the SteA areas.
						for (int j = SteAWdAreas[i].StartNo; j < SteAWdAreas[i].EndNo; j++) {
							s_qSteA += (Cens[j].q + Cens[j + 1].q) * (Cens[j + 1].H - Cens[j].H) * 0.5;
						}
					}
					s_qSteA = CPhysicsChange.Sswr(s_qSteA / 100d, 2);
				}
				return s_qSteA;
			}
		}

		private double s_qSteA = 99999d;
		public double qTt {
			get {
				if (s_qTt == 99999d) {
					s_qTt = 0d;
					for (int i = 1; i < TtWdAreas.Count; i++) {
						// Same integral as qSte, over the Tt areas.
						for (int j = TtWdAreas[i].StartNo; j < TtWdAreas[i].EndNo; j++) {
							s_qTt += (Cens[j].q + Cens[j + 1].q) * (Cens[j + 1].H - Cens[j].H) * 0.5;
						}
					}
					s_qTt = CPhysicsChange.Sswr(s_qTt / 100d, 2);
				}
				return s_qTt;
			}
		}

		private double s_qTt = 99999d;
		public double qTts {
			get {
				if (s_qTts == 99999d) {
					s_qTts = 0d;
					for (int i = 1; i < TtsWdAreas.Count; i++) {
						// Same integral as qSte, over the TtS areas.
						for (int j = TtsWdAreas[i].StartNo; j < TtsWdAreas[i].EndNo; j++) {
							s_qTts += (Cens[j].q + Cens[j + 1].q) * (Cens[j + 1].H - Cens[j].H) * 0.5;
						}
					}
					s_qTts = CPhysicsChange.Sswr(s_qTts / 100d, 2);
				}
				return s_qTts;
			}
		}

		private double s_qTts = 99999d;
		public double fSte {
			get {
				if (s_fSte == 99999d) {
					s_fSte = 0d;
					double totalLength = 0d;
					for (int i = 1; i < SteWdAreas.Count; i++) {
						// Adds F for every row from StartNo through EndNo inclusive. The division
						// below uses the areas' total Lengh rather than the number of rows.
						for (int j = SteWdAreas[i].StartNo; j <= SteWdAreas[i].EndNo; j++) {
							s_fSte += Cens[j].F;
						}
						totalLength += SteWdAreas[i].Lengh;
					}
					if (totalLength > 0d) {
						s_fSte /= totalLength;
					}
					else {
						s_fSte = 0d;
					}
					s_fSte = CPhysicsChange.Sswr(s_fSte, 2);
				}
				return s_fSte;
			}
		}

		private double s_fSte = 99999d;
		public double fSteA {
			get {
				if (s_fSteA == 99999d) {
					s_fSteA = 0d;
					double totalLength = 0d;
					for (int i = 1; i < SteAWdAreas.Count; i++) {
						// Same F average as fSte, over the SteA areas.
						for (int j = SteAWdAreas[i].StartNo; j <= SteAWdAreas[i].EndNo; j++) {
							s_fSteA += Cens[j].F;
						}
						totalLength += SteAWdAreas[i].Lengh;
					}
					if (totalLength > 0d) {
						s_fSteA /= totalLength;
					}
					else {
						s_fSteA = 0d;
					}
					s_fSteA = CPhysicsChange.Sswr(s_fSteA, 2);
				}
				return s_fSteA;
			}
		}

		private double s_fSteA = 99999d;
		public double fTt {
			get {
				if (s_fTt == 99999d) {
					s_fTt = 0d;
					double totalLength = 0d;
					for (int i = 1; i < TtWdAreas.Count; i++) {
						// Same F average as fSte, over the Tt areas.
						for (int j = TtWdAreas[i].StartNo; j <= TtWdAreas[i].EndNo; j++) {
							s_fTt += Cens[j].F;
						}
						totalLength += TtWdAreas[i].Lengh;
					}
					if (totalLength > 0d) {
						s_fTt /= totalLength;
					}
					else {
						s_fTt = 0d;
					}
					s_fTt = CPhysicsChange.Sswr(s_fTt, 2);
				}
				return s_fTt;
			}
		}

		private double s_fTt = 99999d;
		public double fTts {
			get {
				if (s_fTts == 99999d) {
					s_fTts = 0d;
					double totalLength = 0d;
					for (int i = 1; i < TtsWdAreas.Count; i++) {
						// Same F average as fSte, over the TtS areas.
						for (int j = TtsWdAreas[i].StartNo; j <= TtsWdAreas[i].EndNo; j++) {
							s_fTts += Cens[j].F;
						}
						totalLength += TtsWdAreas[i].Lengh;
					}
					if (totalLength > 0d) {
						s_fTts /= totalLength;
					}
					else {
						s_fTts = 0d;
					}
					s_fTts = CPhysicsChange.Sswr(s_fTts, 2);
				}
				return s_fTts;
			}
		}

		private double s_fTts = 99999d;

		public double VV {
			get {
				if (!IsVV) {
					// The flag is set first, so a missing 0 degree level or an incomplete row 0
					// fixes the value at 99999 for the life of this instance.
					IsVV = true;
					if (Cens[0].IsPTd) {
						double steA0 = Cens.FindCenFromT(0d).SteA;
						if (steA0 < 99999d && Cens[0].P < 99999d) {
							// Follows the SteA of the 0 degree level down to row 0's pressure. The
							// result doubles Tg minus that temperature, so VV also fills Tg's and
							// CCL's caches.
							double curveT = CPhysicsChange.TSteA2(Cens[0].P, Cens.FindCenFromT(0d).SteA);
							sVV = CPhysicsChange.Sswr(2d * (Tg - curveT), 1);
						}
						else {
							sVV = 99999d;
						}
					}
					else {
						sVV = 99999d;
					}
				}
				return sVV;
			}
		}

		private double sVV;
		private bool IsVV;
		public double Tg {
			get {
				if (!IsTg) {
					// If CCL has no St, the early return leaves sTg at 99999 with the flag already
					// set, so later calls also return 99999.
					IsTg = true;
					double st = CCL.St;
					if (st == 99999d) {
						return 99999d;
					}
					sTg = CPhysicsChange.Sswr(CPhysicsChange.TSt(Cens[0].P, CCL.St), 1);
				}
				return sTg;
			}
		}

		private double sTg = 99999d;
		private bool IsTg;
		public CCen CCL_mod {
			get {
				if (!IsCCL_Cen_mod) {
					IsCCL_Cen_mod = true;
					sCCL_Cen_mod = new CCen();
					double meanQ = 0d;
					double p0 = 0d;
					int count = 0;
					// p0 is the first row with P and Td below 99999. If there is none, p0 stays 0,
					// the climb below never runs, and an empty CCen is returned.
					for (int i = 0; i < Cens.Count; i++) {
						if (Cens[i].P < 99999d && Cens[i].Td < 99999d) {
							p0 = Cens[i].P;
							break;
						}
					}
					for (int j = 0; j < Cens.Count; j++) {
						// Averages q at the first valid pressure, using the Td of each valid
						// level in the lowest 150 hPa above it.
						if (Cens[j].P > p0 - 150d && Cens[j].IsPTd) {
							meanQ += CPhysicsChange.q(p0, Cens[j].Td);
							count++;
						}
					}
					if (count == 0) {
						meanQ = 0d;
					}
					else {
						meanQ /= count;
					}
					double p = p0;
					// Climbs in 1 hPa steps toward the last row's pressure until the Tdqs for the
					// mean q reaches the environmental T. The level at that pressure becomes the
					// result.
					while (p > Cens[Cens.Count - 1].P) {
						if (CPhysicsChange.Tdqs(p, meanQ) >= Cens.FindCenFromP(p).T) {
							sCCL_Cen_mod = Cens.FindCenFromP(p);
							break;
						}
						p -= 1d;
					}
				}
				return sCCL_Cen_mod;
			}
		}

		private CCen sCCL_Cen_mod;
		private bool IsCCL_Cen_mod;
		public CCen CCL {
			get {
				if (!IsCCL_Cen) {
					IsCCL_Cen = true;
					sCCL_Cen = new CCen();
					double q0 = 0d;
					double p0 = 0d;
					// Unlike CCL_mod, q0 comes only from the first valid row, with no averaging.
					for (int i = 0; i < Cens.Count; i++) {
						if (Cens[i].P < 99999d && Cens[i].Td < 99999d) {
							p0 = Cens[i].P;
							q0 = CPhysicsChange.q(p0, Cens[i].Td);
							break;
						}
					}
					double p = p0;
					// Uses the same 1 hPa climb as CCL_mod. If no crossing is found, the empty
					// CCen created above is kept and cached.
					while (p > Cens[Cens.Count - 1].P) {
						if (CPhysicsChange.Tdqs(p, q0) >= Cens.FindCenFromP(p).T) {
							sCCL_Cen = Cens.FindCenFromP(p);
							break;
						}
						p -= 1d;
					}
				}
				return sCCL_Cen;
			}
		}

		private CCen sCCL_Cen;
		private bool IsCCL_Cen;
		public double SWEAT {
			get {
				if (!IsSWEAT) {
					IsSWEAT = true;
					// Needs 850 P, T and Td, wind at 850 and 500, and 500 temperature. Otherwise
					// the value is fixed at 99999 because the flag is already set.
					if (Cens.Is850PTd && Cens.Is850FF && Cens.Is500FF && Cens.Is500PT) {
						if (Cens.PKCen(850d).Td > 0d) {
							s_SWEAT = 12d * Cens.PKCen(850d).Td;
						}
						else {
							s_SWEAT = 0d;
						}
						// This is the 850/500 total minus 49. Only a positive excess adds to the
						// index, at 20 per degree.
						double ttTerm = Cens.PKCen(850d).Td + Cens.PKCen(850d).T - 2d * Cens.PKCen(500d).T - 49d;
						if (ttTerm > 0d) {
							s_SWEAT += ttTerm * 20d;
						}
						// Wind speeds are multiplied by 1.944, which converts m/s to knots, with
						// 850 counted twice.
						s_SWEAT += 1.944 * (2d * Cens.PKCen(850d).Fv + Cens.PKCen(500d).Fv);
						// The shear term applies only for 850 directions between 130 and 250, 500
						// directions between 210 and 310, direction veering from 850 to 500, and
						// both speeds above 7.73 m/s, which is about 15 knots.
						if (Cens.PKCen(850d).Fd > 130d && Cens.PKCen(850d).Fd < 250d && Cens.PKCen(500d).Fd > 210d && Cens.PKCen(500d).Fd < 310d && Cens.PKCen(850d).Fd < Cens.PKCen(500d).Fd && Cens.PKCen(850d).Fv > 7.73 && Cens.PKCen(500d).Fv > 7.73) {
							s_SWEAT += 125d * (Math.Sin((Cens.PKCen(500d).Fd - Cens.PKCen(850d).Fd) * ConstWeather.Pi / 180d) + 0.2);
						}
						s_SWEAT = CPhysicsChange.Sswr(s_SWEAT, 1);
					}
					else {
						s_SWEAT = 99999d;
					}
				}
				return s_SWEAT;
			}
		}

		private double s_SWEAT;
		private bool IsSWEAT;
		public double Wd_D {
			get {
				// The 800 level is found by FindCenFromP rather than PKCen, and only T is required
				// at both levels.
				if (sWd_D == 99999d && Cens.Is850PT && Cens.FindCenFromP(800d).IsPT) {
					sWd_D = CPhysicsChange.Sswr(Cens.FindCenFromP(800d).TtD - Cens.PKCen(850d).TtD, 1);
				}
				return sWd_D;
			}
		}

		private double sWd_D = 99999d;
		public double Wd_L {
			get {
				if (sWd_L == 99999d && Cens.Is850PTd && Cens.FindCenFromP(800d).IsPTd) {
					// Compares TtS at 800 with Tt at 850, so both levels must have complete P, T
					// and Td.
					sWd_L = CPhysicsChange.Sswr(Cens.FindCenFromP(800d).TtS - Cens.PKCen(850d).Tt, 1);
				}
				return sWd_L;
			}
		}

		private double sWd_L = 99999d;
		public double Wd_S {
			get {
				if (sWd_S == 99999d && Cens.Is850PTd && Cens.Is500PTd) {
					sWd_S = CPhysicsChange.Sswr(Cens.PKCen(500d).T - Cens.PKCen(850d).Tt, 1);
				}
				return sWd_S;
			}
		}

		private double sWd_S = 99999d;
		public double Wd_C {
			get {
				double ttS500 = Cens.PKCen(500d).TtS;
				double tt850 = Cens.PKCen(850d).Tt;
				double tt300 = Cens.PKCen(300d).Tt;
				double tt700 = Cens.PKCen(700d).Tt;
				// Needs complete data at 850, 700, 500 and 300. The result is the 500 TtS minus
				// the 850 Tt, plus the 300 Tt minus the 700 Tt.
				if (sWd_C == 99999d && Cens.Is850PTd && Cens.Is700PTd && Cens.Is500PTd && Cens.PKCen(300d).IsPTd) {
					sWd_C = CPhysicsChange.Sswr(Cens.PKCen(500d).TtS - Cens.PKCen(850d).Tt + Cens.PKCen(300d).Tt - Cens.PKCen(700d).Tt, 1);
				}
				return sWd_C;
			}
		}

		private double sWd_C = 99999d;
		public double Wd_P {
			get {
				if (sWd_P == 99999d && Cens.Is850PTd && Cens.Is500PTd) {
					// Adds the 500 TtS minus the 850 Tt and the 500 Tt minus the 850 TtS.
					sWd_P = CPhysicsChange.Sswr(Cens.PKCen(500d).TtS - Cens.PKCen(850d).Tt + Cens.PKCen(500d).Tt - Cens.PKCen(850d).TtS, 1);
				}
				return sWd_P;
			}
		}

		private double sWd_P = 99999d;
		#endregion
	}
}
