/*
 * Adds to the triangle a point D on line BC at distance LenghAD from A. D is found from the angle
 * at B, using A's perpendicular distance to BC and the half-chord of the circle of radius LenghAD
 * about A.
 */
using System;
using System.Drawing;

namespace ZalneTix.CGeometry
{
	/// <summary>
	/// 已知两点最短距离，和另外两个角，求三角形多余的一点 
	/// 已知一角B，一边CA。求一点D，使BD等于CA，返回求出的点
	/// </summary>
	public class CSanJueA : CSanJue
	{
		public double   LenghAD;
		private PointF  sPD=new PointF();
		private bool    IsCalPointD;
		public double	sLenghBD;
		private double  sLenghAO;

		public CSanJueA(PointF  pA,PointF pB,PointF pC,double lAD)
		{
			PointFA	= pA;
			PointFB	= pB;
			PointFC	= pC;			
			LenghAD	= lAD; 
		}

		public PointF PointD
		{
			get
			{
				if(!IsCalPointD)
				{
					// The range CA ≤ LenghAD ≤ AB puts C inside or on the circle about A and B
					// outside or on it, so exactly one crossing lies on segment BC. Outside that
					// range the result is (0,0).
					if((LenghAD>=LenghCA)&&(LenghAD<=LenghAB))
					{
						sLenghAO	=LenghAB*Math.Sin(fDuB);
						// BD is the foot of the perpendicular from A (AB·cos B along BC) minus the
						// half-chord. For A(0,3), B(4,0), C(0,0) and LenghAD 4: cos B = 0.8, AO =
						// 3, BD = 4 − √7 ≈ 1.354, so D ≈ (2.646, 0), which is 4 from A.
						sLenghBD	=LenghAB*Math.Cos(fDuB)-Math.Sqrt(Math.Pow(LenghAD,2)-Math.Pow(sLenghAO,2));
						sPD.X		=(float)(PointFB.X-sLenghBD*(PointFB.X-PointFC.X)/LenghBC);
						sPD.Y		=(float)(PointFB.Y-sLenghBD*(PointFB.Y-PointFC.Y)/LenghBC);
					}
					else
						sPD			=new PointF(0,0);
				}
				return sPD;
			}
		}
	}
}
