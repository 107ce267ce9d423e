/*
 * Static 2D helpers on PointF: distances, bearings, rectangle and segment containment tests,
 * segment intersection, clipping a segment against a rectangle, Catmull-Rom smoothing, and cutting
 * a polyline at a given distance around a point. The intersection helpers share one pipeline. They
 * reject zero-length, parallel and box-disjoint segments, intersect the infinite lines with
 * PointLineJiao, then keep the point only if IsPointInLineA places it in both segments' boxes.
 * PointLineJiaoK and the List overload of LineJiaoLines use (-9999,-9999) as the no-crossing
 * marker. The LinesByPointf overloads scale a vector when the cut lies beside P1, and use
 * CSanJueA.PointD further out.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace ZalneTix.CGeometry
{
	public  static class Geometry
	{
		///<summary>  求两条线的上下端点之间的角度</summary>
		///<param name="StartP">两点其中的一个点</param>
		///<param name="EndP">两点另一个点</param>
		///<returns>返回 0 到 2π 的  </returns>    
		public static double fDu(PointF StartP,PointF EndP)
		{   
			
			double l = Math.Sqrt(Math.Pow(StartP.X-EndP.X,2) + Math.Pow(StartP.Y-EndP.Y,2));
			if(l==0)
				return 0;
			// With y growing downward, this is a bearing measured clockwise from straight up. End
			// one unit right of Start gives π/2, one unit below gives 2π − acos(−1) = π, one unit
			// left gives 3π/2. Straight up falls in the else branch and gives 2π, not 0.
			if(StartP.X < EndP.X)
				return Math.Acos((StartP.Y-EndP.Y)/l); // 弧度制度
			else
				return 2*Math.PI-Math.Acos((StartP.Y-EndP.Y)/l);
			
		}

		///<summary>  
		///角度制
		///</summary>
		public static double Du(PointF p1,PointF p2)
		{
			// 57.29578... is 180/π, so the result runs from 0 to 360 degrees.
			return (Geometry.fDu(p1,p2)*57.29578049044);
		}

		///<summary>  判断点是否在 矩形内</summary>
		///<param name="P1">点</param>
		///<param name="RR">RR</param>
		///<returns>在返回 true</returns>    
		public static bool  IsInRect(PointF P1,RectangleF RR)
		{
			// Edges are inclusive, so a point exactly on the border counts as inside.
			if(P1.X < RR.X || P1.X > RR.X+RR.Width || P1.Y < RR.Y || P1.Y > RR.Y+RR.Height)
				return false;
			else
				return true;		
		}

		///<summary>  线与点数组各段的交点</summary>
		public static PointFs  LineJiaoLines(PointF P1,PointF P2,PointFs Pf)
		{
			// PointFs is used 1-based here. Input segments run from pointf[i] to pointf[i+1] for i
			// = 1..CountPointF−1, and hits are stored from PR.pointf[1] upward, with CountPointF
			// as their count.
			PointFs PR = new PointFs();
			PR.CountPointF=0;
			for( int i=1 ; i < Pf.CountPointF ; i++)
				if( Geometry.IsLineJiao(P1,P2,Pf.pointf[i],Pf.pointf[i+1])==true)
				{
					PR.CountPointF++;
					PR.pointf[PR.CountPointF] = Geometry.PointLineJiao(P1,P2,Pf.pointf[i],Pf.pointf[i+1]);
				}
			return PR;
		}
		
		///<summary>线条的平滑函数</summary>
		///<param name="tlines">原始坐标点序列</param>
		///<returns>平滑后的坐标点序列</returns>    
		public static List<PointF> LineSmooth(List<PointF> tlines)
		{
			float t1,t2,t3,b1,b2,b3,b4;
			int i,j,Precision;
			List<PointF> NPF=new List<PointF>();
			PointF tempv=new PointF();
			// Each window yields Precision − 1 = 29 interpolated points plus its end vertex. An
			// open line of n points becomes 1 + 30(n−1) points, for example 61 for three. An empty
			// list throws at tlines[0].
			Precision=30;
			tlines = new List<PointF>(tlines); // the end points are added to a copy, not to the caller's list
			// An open line repeats its first and last points so the end segments get four control
			// points. A closed line (first equals last) is padded with the point before the
			// closing one and the point after the start, so the curve runs smoothly through the
			// join.
			if (tlines[0] != tlines[tlines.Count-1])
			{
				tlines.Insert(0,tlines[0]);
				tlines.Add(tlines[tlines.Count-1]);
				NPF.Add(tlines[0]);
			}
			else 
			{
				tlines.Insert(0,tlines[tlines.Count-2]);
				tlines.Add(tlines[2]);
				NPF.Add(tlines[1]);
			}
			// t1 = j/60 for j = 1..29, so 0 < t1 < 0.5. The weights are the Catmull-Rom basis at s
			// = 2·t1 and always sum to 1. t1 = 0 would give exactly tlines[i+1] and t1 = 0.5
			// exactly tlines[i+2].
			float TPrecision=0.5f/Precision;    
			for (i=0;i<(tlines.Count)-3;i++)
			{
				for (j=1;j<Precision;j++)
				{
					t1=j*TPrecision;
					t2=t1*t1;
					t3=t2*t1;
					b1=4f*t2-t1-4f*t3;
					b2=1f-10f*t2+12f*t3;
					b3=t1+8f*t2-12f*t3;
					b4=4f*t3-2f*t2;
					tempv.X=b1*tlines[i].X+b2*tlines[i+1].X+b3*tlines[i+2].X+b4*tlines[i+3].X;
					tempv.Y=b1*tlines[i].Y+b2*tlines[i+1].Y+b3*tlines[i+2].Y+b4*tlines[i+3].Y;
					NPF.Add(tempv);
				}
				// The end vertex of the window is added exactly, after the interpolated points
				// between tlines[i+1] and tlines[i+2].
				NPF.Add(tlines[i+2]);
			}
			return NPF;
		}

		/// <summary>
		/// Returns crossings in segment order. A crossing exactly on a vertex, found by both of its
		/// segments, is kept once; a touch there (the line does not pass between the neighbours) is
		/// dropped.
		/// </summary>
		public static List<PointF> LineJiaoLines(PointF P1,PointF P2, List<PointF> PLine )
		{
			List<PointF> AP =new List<PointF> ();
			PointF  tP=new PointF ();    
		  
			for( int i=0 ; i < PLine.Count -1  ; i++)
			{
				tP = Geometry.PointLineJiaoK(P1,P2,PLine[i],PLine[i+1]);
				if( tP != new PointF(-9999,-9999))
				{
					// A crossing equal to PLine[i] lies on the vertex shared with segment i−1,
					// which has already reported it. Testing the line against the chord
					// PLine[i−1]–PLine[i+1] tells a pass-through from a touch.
					if( i > 0 && tP == PLine[i])
					{
						if(!Geometry.IsLineJiao(P1,P2,PLine[i-1],PLine[i+1]))
							AP.RemoveAt(AP.Count-1); // 去掉 斜率不为的交点
						continue; // 如果交点和原始点有交点 不重复加入
					}
					AP.Add(tP); 
				}
			}
			return AP;
		}

		/// <summary>
		/// 根据 P1 点 长度  直线找出 str 点 和 End 点
		/// </summary>
		/// <param name="P1">圆点</param>
		/// <param name="Lengh">长度</param>
		/// <param name="Pf">直线上的点</param>
		public static LinesJiao LinesByPointf(PointF P1,float  Lengh,PointFs Pf) // 根据 P1 点 长度  直线找出 str 点 和 End 点
		{
			// Each cut point lies iAL = Lengh/2 in straight-line distance from P1, one before it
			// and one after it along the line.
			float iAL = Lengh/2;

			LinesJiao  LJ = new LinesJiao();
			LJ.CountLine=2;
			LJ.line[1] = new LinePoint();
			LJ.line[2] = new LinePoint();

			int iu =0,id=0;
			CSanJueA  S ;
			for( int i = 1 ; i < Pf.CountPointF ; i++)
			{
				// The first segment whose bounding box holds P1 is taken as P1's segment; the two
				// searches walk outward from its ends.
				if( Geometry.IsPointInLineA(P1,Pf.pointf[i],Pf.pointf[i+1]))
				{
					for( iu= i;iu >=1 ;iu --)
					{
						if( Geometry.PointLengh(P1,Pf.pointf[iu]) > iAL)
						{
							// When the first vertex beyond iAL is the segment's own end, the cut
							// lies on the straight line from P1 to that vertex. For example,
							// P1(0,0), vertex (10,0) and iAL 4 give (4,0).
							if(iu==i)
							{
								LJ.UpPointF.X =(float)( P1.X + (Pf.pointf[iu].X - P1.X )*iAL/Geometry.PointLengh(P1,Pf.pointf[iu]));
								LJ.UpPointF.Y =(float)( P1.Y + (Pf.pointf[iu].Y - P1.Y )*iAL/Geometry.PointLengh(P1,Pf.pointf[iu]));
							}
							else
							{
								// Here vertex iu is beyond iAL and iu+1 is not, which matches the
								// range CSanJueA.PointD requires. It returns the point on that
								// segment at distance iAL from P1.
								S = new CSanJueA(P1,Pf.pointf[iu],Pf.pointf[iu+1],iAL);
								LJ.UpPointF =  S.PointD; 
							}
							break;
						}
					}
					for( id= i+1;id <= Pf.CountPointF ;id ++)
					{
						if( Geometry.PointLengh(P1,Pf.pointf[id]) > iAL)
						{
							if(id==i+1)
							{
								LJ.DownPointF.X =(float)( P1.X + (Pf.pointf[id].X - P1.X)*iAL/Geometry.PointLengh(P1,Pf.pointf[id]));
								LJ.DownPointF.Y =(float)( P1.Y + (Pf.pointf[id].Y - P1.Y)*iAL/Geometry.PointLengh(P1,Pf.pointf[id]));
							}
							else
							{
								S = new  CSanJueA(P1,Pf.pointf[id],Pf.pointf[id-1],iAL);
								LJ.DownPointF = S.PointD;
							}
							break;
						}
					}
					break;
				}
			} 
			// line[1] runs from the first vertex to the cut before P1. line[2] runs backward from
			// the last vertex to the cut after P1. If no vertex on a side is beyond iAL, that
			// side's list holds only its cut point at its default value.
			for( int j =1;j <=iu ;j ++)
				LJ.line[1].AddPointF(Pf.pointf[j]);
			LJ.line[1].AddPointF(LJ.UpPointF);
			for( int j =Pf.CountPointF ;j >= id ;j --)
				LJ.line[2].AddPointF(Pf.pointf[j]);
			LJ.line[2].AddPointF(LJ.DownPointF);
				
			return LJ;
		}

		/// <summary>
		/// 根据 P1 点 长度  直线找出分断点
		/// </summary>
		/// <param name="P1">圆点</param>
		/// <param name="d_Lengh">长度</param>
		/// <param name="line">直线点</param>
		/// <returns>分框后数组集合</returns>
		public static List<List<PointF>> LinesByPointf(PointF P1,float d_Lengh,List<PointF> line) //  根据 P1 点 长度  直线找出 出 str 点 和 End 点
		{
			List<List<PointF>> res = new List<List<PointF>> (); 
			// res stays null unless a vertex farther than d_Lengh is found on at least one side of
			// P1's segment, so callers must handle null.
			res =null;
			List<PointF>  flist; 
			List<PointF>  tlist;  
			bool tu=false ,td=false;
			PointF tempu=new PointF ();     
			PointF tempd=new PointF ();      

			int iu = 0,id = 0;

			CSanJueA  S ;
			for( int i = 0 ; i < line.Count-1 ; i++)
			{
				// This is an inclusive bounding-box test with no tolerance, unlike IsPointInLineA.
				if( ( ( P1.X-line[i].X) * ( P1.X-line[i+1].X) <= 0 )&&
                   ( ( P1.Y-line[i].Y) * ( P1.Y-line[i+1].Y) <= 0 ))
				{
					for( iu= i ; iu >= 0 ;iu--)
					{
						if(Geometry.PointLengh(P1,line[iu]) > d_Lengh)
						{
							tu = true;
							res = new List<List<PointF>>();
							if( iu==i )
							{    
								tempu.X =(float)( P1.X + (line[iu].X - P1.X)*d_Lengh/Geometry.PointLengh(P1,line[iu]));
								tempu.Y =(float)( P1.Y + (line[iu].Y - P1.Y)*d_Lengh/Geometry.PointLengh(P1,line[iu]));
							}
							else
							{
								S = new CSanJueA(P1,line[iu],line[iu+1],d_Lengh);
								tempu = S.PointD;
							}
							break;
						}
					}
					id = i+1; 
					for( id=i+1 ; id < line.Count ;id++)
					{
						if( Geometry.PointLengh(P1,line[id]) > d_Lengh)
						{
							td = true;
							res = new List<List<PointF>>();
							if( id==i+1)
							{   
								tempd.X =(float)( P1.X + (line[id].X - P1.X)*d_Lengh/Geometry.PointLengh(P1,line[id]));
								tempd.Y =(float)( P1.Y + (line[id].Y - P1.Y)*d_Lengh/Geometry.PointLengh(P1,line[id]));
							}
							else
							{
								S = new CSanJueA(P1,line[id],line[id-1],d_Lengh);
								tempd = S.PointD;
							}
							break;
						}
					}
					break;
				}
			}  
			// d_Lengh is the full distance on each side, not halved as in the PointFs overload.
			// The first part keeps line[0..iu] and ends at the cut; the second starts at the cut
			// and keeps line[id..] in the original order.
			if( tu )
			{
				flist = new List<PointF>();
				for( int i = 0 ; i <= iu ; i++ )
					flist.Add(line[i]);
				flist.Add(tempu); 
				res.Add(flist);
			}
			if( td )
			{
				tlist = new List<PointF>();
				tlist.Add(tempd);
				for( int i = id ; i < line.Count ; i++ )
					tlist.Add(line[i]);
				res.Add(tlist); 
			}

			return res;
		}

		/// <summary>
		/// 根据 P1 点 长度  直线找出分断点
		/// </summary>
		/// <param name="FirstOrEnd">取起点还是终端点</param>
		/// <param name="d_Lengh">长度</param>
		/// <param name="line">直线点</param>
		/// <returns>断点</returns>
		public static PointF     LinesByPointf(string FirstOrEnd,float  d_Lengh,List<PointF> line) // 根据 P1 点 长度  直线找出 出 str 点 和 End 点
		{
			PointF P1 = new PointF();
			PointF temp = new PointF();
			// Any value other than "End" takes the start. From line[0] the backward search finds
			// nothing, so the forward search sets temp. From the last point the forward search
			// finds only P1 itself, so temp comes from the backward search. If no vertex is
			// farther than d_Lengh, (0,0) is returned.
			if( FirstOrEnd == "End")
				P1 = line[line.Count-1];
			else
				P1 = line[0];

			int iu = 0,id = 0;

			CSanJueA  S ;
			for( int i = 0 ; i < line.Count-1 ; i++)
			{
				if( ( ( P1.X-line[i].X) * ( P1.X-line[i+1].X) <= 0 )&&
					( ( P1.Y-line[i].Y) * ( P1.Y-line[i+1].Y) <= 0 ))
				{
					for( iu= i ; iu >= 0 ;iu--)
					{
						if(Geometry.PointLengh(P1,line[iu]) > d_Lengh)
						{    
							if( iu==i )
							{    
								temp.X =(float)( P1.X + (line[iu].X - P1.X)*d_Lengh/Geometry.PointLengh(P1,line[iu]));
								temp.Y =(float)( P1.Y + (line[iu].Y - P1.Y)*d_Lengh/Geometry.PointLengh(P1,line[iu]));
							}
							else
							{
								S = new CSanJueA(P1,line[iu],line[iu+1],d_Lengh);
								temp = S.PointD;
							}
							break;
						}
					}
					id = i+1; 
					for( id=i+1 ; id < line.Count ;id++)
					{
						if( Geometry.PointLengh(P1,line[id]) > d_Lengh)
						{
							if( id==i+1)
							{   
								temp.X =(float)( P1.X + (line[id].X - P1.X)*d_Lengh/Geometry.PointLengh(P1,line[id]));
								temp.Y =(float)( P1.Y + (line[id].Y - P1.Y)*d_Lengh/Geometry.PointLengh(P1,line[id]));
							}
							else
							{
								S = new CSanJueA(P1,line[id],line[id-1],d_Lengh);
								temp = S.PointD;
							}
							break;
						}
					}
					break;
				}
			}  
			return  temp;
		}

		/// <summary>
		/// 根据 P1 点 长度  直线找出分断点
		/// </summary>
		/// <param name="d_Lengh">长度</param>
		/// <param name="line">直线点</param>
		/// <returns>断点</returns>
		public static PointF     LinesByPointf(float  d_Lengh,List<PointF> line) // 根据 P1 点 在直线 中找出断点
		{
			PointF P1 = new PointF();
			// The marker is returned when no vertex lies farther than d_Lengh from line[0].
			// Otherwise the result is the point at distance d_Lengh from the start.
			PointF temp = new PointF(-9999,-9999);
			int iu = 0,id = 0;
			P1 = line[0];
			CSanJueA  S ;
			for( int i = 0 ; i < line.Count-1 ; i++)
			{
				if( ( ( P1.X-line[i].X) * ( P1.X-line[i+1].X) <= 0 )&&
					( ( P1.Y-line[i].Y) * ( P1.Y-line[i+1].Y) <= 0 ))
				{
					for( iu= i ; iu >= 0 ;iu--)
					{
						if(Geometry.PointLengh(P1,line[iu]) > d_Lengh)
						{    
							if( iu==i )
							{    
								temp.X =(float)( P1.X + (line[iu].X - P1.X)*d_Lengh/Geometry.PointLengh(P1,line[iu]));
								temp.Y =(float)( P1.Y + (line[iu].Y - P1.Y)*d_Lengh/Geometry.PointLengh(P1,line[iu]));
							}
							else
							{
								S = new CSanJueA(P1,line[iu],line[iu+1],d_Lengh);
								temp = S.PointD;
							}
							break;
						}
					}
					id = i+1; 
					for( id=i+1 ; id < line.Count ;id++)
					{
						if( Geometry.PointLengh(P1,line[id]) > d_Lengh)
						{
							if( id==i+1)
							{   
								temp.X =(float)( P1.X + (line[id].X - P1.X)*d_Lengh/Geometry.PointLengh(P1,line[id]));
								temp.Y =(float)( P1.Y + (line[id].Y - P1.Y)*d_Lengh/Geometry.PointLengh(P1,line[id]));
							}
							else
							{
								S = new CSanJueA(P1,line[id],line[id-1],d_Lengh);
								temp = S.PointD;
							}
							break;
						}
					}
					break;
				}
			}  
			return  temp;
		}

		/// <summary>
		/// 线线 交点（点式）
		/// </summary>
        public static PointF  PointLineJiao(PointF P1 ,PointF P2,PointF Q1,PointF Q2)
        {
            PointF  Ptemp =new PointF ();
            double A2,B2,C2,A1,B1,C1;
            // Each line is written as A·x + B·y + C = 0 and solved by Cramer's rule. P1(0,0),
            // P2(2,2), Q1(0,2), Q2(2,0) give A1=−2, B1=2, C1=0, A2=2, B2=2, C2=−4, denominator −8,
            // result (1,1). Parallel or coincident lines leave Ptemp at (0,0).
            A1=( P1.Y - P2.Y);
            B1=( P2.X - P1.X);
            C1=( P1.X*P2.Y - P1.Y*P2.X);
            A2=( Q1.Y - Q2.Y);
            B2=( Q2.X - Q1.X);
            C2=( Q1.X*Q2.Y - Q1.Y*Q2.X);
            if( B2 * A1 != B1*A2)
            {
                Ptemp.X = (float)(( B1*C2 - B2*C1) / ( B2*A1 - B1*A2));
                Ptemp.Y = (float)(( A2*C1 - A1*C2) / ( B2*A1 - B1*A2));
            }
            return Ptemp;
        }

		/// <summary>
		/// Returns the crossing of segments P1P2 and Q1Q2. It returns (-9999,-9999) for a
		/// zero-length segment, parallel or collinear segments, disjoint bounding boxes, or a
		/// crossing outside either segment's box.
		/// </summary>
		public static PointF  PointLineJiaoK(PointF P1 ,PointF P2,PointF Q1,PointF Q2)
		{
			PointF  Ptemp =new PointF (-9999,-9999);
			if( Math.Abs(P2.X - P1.X) + Math.Abs(P2.Y - P1.Y) == 0 ||
				Math.Abs(Q2.X - Q1.X) + Math.Abs(Q2.Y - Q1.Y) == 0 )
				return Ptemp;
			if( ( Q2.Y - Q1.Y )*( P2.X - P1.X ) == ( P2.Y - P1.Y )*( Q2.X - Q1.X ))
				return Ptemp;
			// This cheaply rejects pairs where one segment lies wholly above, below, left or right
			// of the other, before the lines are solved.
			if( P1.Y < Q1.Y && P2.Y < Q1.Y && P1.Y < Q2.Y && P2.Y < Q2.Y)
				return Ptemp;
			if( P1.Y > Q1.Y && P2.Y > Q1.Y && P1.Y > Q2.Y && P2.Y > Q2.Y)
				return Ptemp;
			if( P1.X < Q1.X && P2.X < Q1.X && P1.X < Q2.X && P2.X < Q2.X)
				return Ptemp;
			if( P1.X > Q1.X && P2.X > Q1.X && P1.X > Q2.X && P2.X > Q2.X)
				return Ptemp;
			Ptemp = PointLineJiao(P1,P2,Q1,Q2);
			if(IsPointInLineA(Ptemp,P1,P2) && IsPointInLineA(Ptemp,Q1,Q2))
				return Ptemp;
			return new PointF(-9999,-9999);
		}
		/// <summary>
		///是否在线间上     
		/// </summary>
		public static bool  IsPointInLineA(PointF PP ,PointF P1,PointF P2)
		{
			// Only checks that PP lies within the bounding box of P1P2, not that it is on the
			// line. The 0.01 tolerance applies to the product: for P1(0,0), P2(10,0), the point
			// (5,0.05) passes (0.0025) and (5,3) fails (9). The allowed overshoot past an end
			// shrinks as the segment grows.
			if ( ((PP.Y - P1.Y)*(PP.Y - P2.Y)< 0.01 ) && ((PP.X-P1.X)*(PP.X-P2.X) < 0.01 ) )
				return true;
			else
				return false;
		}
		/// <summary>
		///  线线是否相交 
		/// </summary>
		public static bool IsLineJiao(PointF P1,PointF P2,PointF Q1,PointF Q2)
		{
			// Zero-length segments and parallel ones, overlapping collinear ones included, count
			// as not crossing.
			if( Math.Abs(P2.X - P1.X) + Math.Abs(P2.Y - P1.Y) == 0 ||
				Math.Abs(Q2.X - Q1.X) + Math.Abs(Q2.Y - Q1.Y) == 0 )
				return false;
			if( ( Q2.Y - Q1.Y )*( P2.X - P1.X ) == ( P2.Y - P1.Y )*( Q2.X - Q1.X ))
				return false;
			if( P1.Y < Q1.Y && P2.Y < Q1.Y && P1.Y < Q2.Y && P2.Y < Q2.Y)
				return false;
			if( P1.Y > Q1.Y && P2.Y > Q1.Y && P1.Y > Q2.Y && P2.Y > Q2.Y)
				return false;
			if( P1.X < Q1.X && P2.X < Q1.X && P1.X < Q2.X && P2.X < Q2.X)
				return false;
			if( P1.X > Q1.X && P2.X > Q1.X && P1.X > Q2.X && P2.X > Q2.X)
				return false;
			PointF  Ptemp = PointLineJiao(P1,P2,Q1,Q2);
			if(IsPointInLineA(Ptemp,P1,P2) && IsPointInLineA(Ptemp,Q1,Q2))
				return true;
			return false;
		}
		/// <summary>
		///  线线是否平行
		/// </summary>
		public static bool IsLinePing(PointF P1,PointF P2,PointF Q1,PointF Q2)
		{
			// Collinear segments count as parallel, while a zero-length segment never does. The
			// cross-product comparison is exact.
			if( Math.Abs(P2.X - P1.X) + Math.Abs(P2.Y - P1.Y) == 0 ||
				Math.Abs(Q2.X - Q1.X) + Math.Abs(Q2.Y - Q1.Y) == 0 )
				return false;
			if( ( Q2.Y - Q1.Y )*( P2.X - P1.X ) == ( P2.Y - P1.Y )*( Q2.X - Q1.X ))
				return true;
			return false;
		}


		public static double PointLengh(PointF P1, PointF P2)
		{
			return  Math.Sqrt(Math.Pow(P1.X-P2.X,2) + Math.Pow(P1.Y-P2.Y,2));
		}

		/// <summary>
		/// Only the endpoints are tested, so a segment crossing the rectangle with both ends
		/// outside returns false.
		/// </summary>
		public static bool IsLineInRect(PointF P1,PointF P2,RectangleF  RR)
		{
			if(Geometry.IsInRect(P1,RR) || Geometry.IsInRect(P2,RR))
				return true;
			else
				return false;
		}

		public static bool IsLineAllInRect(PointF P1,PointF P2,RectangleF  RR)
		{
			if(Geometry.IsInRect(P1,RR) && Geometry.IsInRect(P2,RR))
				return true;
			else
				return false;
		}
	
		public  static LineD LineJiaoRect(PointF P1,PointF P2,RectangleF RR)
		{
			LineD LD = new LineD();
			bool iSetP1 = false;
			// Both ends inside: P1 and P2 become (0,0). Both outside: edges are tested in the
			// order x=RR.X, y=RR.Y+Height, x=RR.X+Width, y=RR.Y; the first crossing goes to P1 and
			// each later one to P2. One end inside: each crossing edge overwrites P1, and P2 is
			// the inside end.
			if(Geometry.IsInRect(P1,RR) && Geometry.IsInRect(P2,RR))
			{
				LD.P1 = new PointF(0,0);
				LD.P2 = new PointF(0,0);
			}
			else if( !Geometry.IsInRect(P1,RR) && !Geometry.IsInRect(P2,RR))
			{
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X,RR.Y) ,new PointF(RR.X,RR.Y+RR.Height)))
				{
					if(iSetP1 == false)
					{
						iSetP1 = true;
						LD.P1 = Geometry.PointLineJiao(P1,P2,new PointF(RR.X,RR.Y) ,new PointF(RR.X,RR.Y+RR.Height)); 
					}
					else
					{
						LD.P2 = Geometry.PointLineJiao(P1,P2,new PointF(RR.X,RR.Y) ,new PointF(RR.X,RR.Y+RR.Height));
					}
				}
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y+RR.Height)))
				{
					if(iSetP1 == false)
					{
						iSetP1 = true;
						LD.P1 =Geometry.PointLineJiao(P1,P2,new PointF(RR.X,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y+RR.Height));
					}
					else
					{
						LD.P2 = Geometry.PointLineJiao(P1,P2,new PointF(RR.X,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y+RR.Height));
					}
				}
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y)))
				{
					if(iSetP1 == false)
					{
						iSetP1 = true;
						LD.P1 =Geometry.PointLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y));
					}
					else
					{
						LD.P2 = Geometry.PointLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y));
					}
				}
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y) ,new PointF(RR.X,RR.Y)))
				{
					if(iSetP1 == false)
					{
						iSetP1 = true;
						LD.P1 =Geometry.PointLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y) ,new PointF(RR.X,RR.Y));
					}
					else
					{
						LD.P2 = Geometry.PointLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y) ,new PointF(RR.X,RR.Y));
					}
				}
			}
			else
			{
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X,RR.Y) ,new PointF(RR.X,RR.Y+RR.Height)))
				{
					LD.P1 =Geometry.PointLineJiao(P1,P2,new PointF(RR.X,RR.Y) ,new PointF(RR.X,RR.Y+RR.Height));
				}
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y+RR.Height)))
				{
					LD.P1 =Geometry.PointLineJiao(P1,P2,new PointF(RR.X,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y+RR.Height));
				}
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y)))
				{
					LD.P1 =Geometry.PointLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y+RR.Height) ,new PointF(RR.X+RR.Width,RR.Y));
				}
				if(Geometry.IsLineJiao(P1,P2,new PointF(RR.X+RR.Width,RR.Y) ,new PointF(RR.X,RR.Y)))
				{
					LD.P1 =Geometry.PointLineJiao(P1,P2,new PointF(RR.X,RR.Y) ,new PointF(RR.X+RR.Width,RR.Y));
				}
				if(Geometry.IsInRect(P1,RR))
					LD.P2 =P1;
				else if(Geometry.IsInRect(P2,RR))
					LD.P2 = P2;
			}
			return LD;
		}
	}
}
