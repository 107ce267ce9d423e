/*
 * Models a triangle from three corner points: side lengths come from Geometry.PointLengh and
 * corner angles from those lengths by the law of cosines, and Draw and DrawPoint render it with
 * System.Drawing. Each length and angle is computed on its first read and cached behind its IsCal
 * flag. The angle properties read the length properties they need. Set the points before reading
 * any of these, because later changes to PointFA, PointFB or PointFC do not clear the caches.
 */
using System;
using System.Drawing;
using ZalneTix.CPhysics;

namespace ZalneTix.CGeometry
{
	public class CSanJue
	{
		protected double	sLenghAB;
		protected double	sLenghCA;
		protected double	sLenghBC;
		protected bool		IsCalLenghAB=false;
		protected bool		IsCalLenghCA=false;
		protected bool		IsCalLenghBC=false;

		/// <summary>
		/// sfDuA..sfDuC hold the radian result of Math.Acos that the properties return; sDuA..sDuC
		/// hold that value scaled by ConstWeather.FuToDu.
		/// </summary>
		protected double   sDuA;
		protected double   sDuB;
		protected double   sDuC;
		protected double   sfDuA;
		protected double   sfDuB;
		protected double   sfDuC;
		protected bool IsCalDuA;
		protected bool IsCalDuB;
		protected bool IsCalDuC;

		public PointF[]	point=new PointF[3];
		/// <summary>
		/// 三角形的点，如果不一定是  p1,p2,p3;
		/// </summary>
		public PointF  PointFA	= new PointF();
		public PointF  PointFB	= new PointF();
		public PointF  PointFC	= new PointF();

		public CSanJue()
		{
		}
		public CSanJue(PointF  pA,PointF pB,PointF pC)
		{
			PointFA	=pA;
			PointFB	=pB;
			PointFC	=pC;
		}



		public double LenghAB 
		{
			get
			{
				if(!IsCalLenghAB)
				{
					IsCalLenghAB=true;
					sLenghAB	=Geometry.PointLengh(PointFA,PointFB);;
				}
				return sLenghAB;
			}
		}
		public double	LenghCA
		{
			get
			{
				if(!IsCalLenghCA)
				{
					IsCalLenghCA=true;
					sLenghCA	=Geometry.PointLengh(PointFA,PointFC);;
				}
				return sLenghCA;
			}
		}
		public double LenghBC
		{
			get
			{
				if(!IsCalLenghBC)
				{
					IsCalLenghBC=true;
					sLenghBC	=Geometry.PointLengh(PointFB,PointFC);;
				}
				return sLenghBC;
			}
		}
		public double fDuA
		{	
			get
			{
 				if(!IsCalDuA)
				{
					IsCalDuA=true;
					// This is the law of cosines for the angle at A, between sides AB and CA. For
					// A(0,0), B(3,0), C(0,4) it gives acos((9+16-25)/24) = acos(0) = π/2. A
					// zero-length side makes the quotient 0/0 and the result NaN.
					sfDuA=Math.Acos((Math.Pow(LenghAB,2)+Math.Pow(LenghCA,2) -Math.Pow(LenghBC,2)  )/(2*LenghAB*LenghCA));
				}
				// Rescaled on every read from the cached radian value.
				sDuA=sfDuA*ConstWeather.FuToDu;
				return sfDuA;
			}
		}
		public double fDuB
		{
			get
			{
				if(!IsCalDuB)
				{
					IsCalDuB=true;
					sfDuB=Math.Acos((Math.Pow(LenghAB,2)+Math.Pow(LenghBC,2) - Math.Pow(LenghCA,2)  )/(2*LenghAB*LenghBC));
				}
				sDuB=sfDuB*ConstWeather.FuToDu;
				return sfDuB;
			}
		}
		public double fDuC
		{
			get
			{
				if(!IsCalDuC)
				{
					IsCalDuC=true;
					sfDuC=Math.Acos(( Math.Pow(LenghBC,2)+ Math.Pow(LenghCA,2) - Math.Pow(LenghAB,2)  )/(2*LenghCA*LenghBC));
				}
				sDuC=sfDuC*ConstWeather.FuToDu;
				return sfDuC;
			}
		}
		public void Draw(Graphics pDC,Pen hPen)
		{
			// 以下为画三角形
			pDC.DrawLine(hPen,PointFA,PointFB);			
			pDC.DrawLine(hPen,PointFC,PointFB);
			pDC.DrawLine(hPen,PointFA,PointFC);
		}

		/// <summary>
		/// 画三角形的一个角
		/// </summary>
		/// <param name="pDC">DC</param>
		/// <param name="hpen">笔</param>
		/// <param name="Ding">哪个角 A=干线 , B=终端会合 , C=分支会合</param>
		public void DrawPoint(Graphics pDC,Pen hpen,string Ding)
		{
			switch(Ding)
			{
				case "A":
					// Draws a circle of diameter 4 centred on the chosen corner; any Ding other
					// than "A", "B" or "C" draws nothing.
					pDC.DrawEllipse(hpen,PointFA.X-2,PointFA.Y-2,4,4);
					break;
				case "B":
					pDC.DrawEllipse(hpen,PointFB.X-2,PointFB.Y-2,4,4);
					break;
				case "C":
					pDC.DrawEllipse(hpen,PointFC.X-2,PointFC.Y-2,4,4);
					break;
				default:
					return;
			}
		}
	}
}
