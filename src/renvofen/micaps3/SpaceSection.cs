/*
 * Builds a cross-section of soundings along a path. Geo matches each entry of the inherited
 * ListCalsaza to a grid point and sorts the matches by position along the line. It then drops
 * repeated station IDs, recomputes cumulative distances between neighbouring stations and flattens
 * every level into ListSpaceShow. After that, xyChange maps each level to screen coordinates with
 * log pressure on the Y axis, and preLandFormPoints joins the first level of each station into an
 * outline that starts and ends at the bottom corners of the plot. Geo has to run before xyChange,
 * and xyChange before preLandFormPoints, because each step reads what the previous one wrote.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using renvofen.micaps3;////走读散点文件用
namespace renvofen.micaps3
{
	internal class SpaceSection:Section
	{
		#region "常数区"
		/// <summary>
		/// The value the distance outputs of ptopointset start from, and the value they are reset
		/// to after each matched station.
		/// </summary>
		const double MaxDistance = double.PositiveInfinity; //距离最大值
		#endregion

		#region "成员变量声明区"
		/// <summary>
		/// Holds calsazaSpaceDataStruct entries. After Geo they are in path order, with one entry
		/// per staID.
		/// </summary>
		public ArrayList ListSpace;//存放散点数据集合
		/// <summary>
		/// Set by GetPointsdist and used by xyChange as the X extent. It keeps its previous value
		/// when fewer than two stations remain, and it is 0 before the first run.
		/// </summary>
		private double wholeLineDist;//路径总长
		#endregion

		/// <summary>
		/// 获取距离指定文件中的一个站最近的格点
		/// </summary>
		/// 2009年10月27日修改
		/// <param name="indata">网格数组变量</param>
		/// <param name="stationData">探空文件结构</param>
		/// <param name="distance">求得的格点站距离值</param>
		/// <param name="lineDistance">求得距心点距离值</param>
		/// <param name="dataNo">网格数组变量层</param>
		/// <returns>成功：获取格点; 失败:无法获得格点</returns>
		private bool GetNearestPoint(double [,] indata, newCalsazaDataStruct stationData, 
			int dataNo,ref double distance, ref double lineDistance)
		{
			double lon = stationData.lon;//经度
			double lat = stationData.lat;//纬度
			// lon and lat go in by ref, so copying them to locals keeps any change ptopointset
			// makes away from the station record. distance and lineDistance come back through the
			// caller's refs.
			if(SectionGeometry.ptopointset(dataNo,indata,ref lon, ref lat, ref distance, ref lineDistance))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 得到潜在的探空位置
		/// </summary>
		private void GetNearestPoints(double [,] indata, int dataNo)
		{
			double distance = MaxDistance;			//两点间的距离
			double lineDistance = MaxDistance;		//到路径起始点的距离
			// Replaced on every call, so earlier results are dropped even when ListCalsaza is null.
			ListSpace = new ArrayList();
			if(ListCalsaza==null)
			{
				return;
			}
			for (int nLoop = 0; nLoop < ListCalsaza.Count; nLoop++)//获得路径上所有的探空站
			{				
				// A station that gets no grid point is skipped, so ListSpace can end up shorter
				// than ListCalsaza.
				if (GetNearestPoint(indata, (newCalsazaDataStruct)ListCalsaza[nLoop], dataNo, ref distance, ref lineDistance)) //获取纬度格点
				{
					// 格点判断为某站点的格点，保存列表中信息
					calsazaSpaceDataStruct station = new calsazaSpaceDataStruct();		//探空文件的参数
					station.staID = ((newCalsazaDataStruct)ListCalsaza[nLoop]).staID;
					station.lon = ((newCalsazaDataStruct)ListCalsaza[nLoop]).lon;
					station.lat = ((newCalsazaDataStruct)ListCalsaza[nLoop]).lat;
					station.hei = ((newCalsazaDataStruct)ListCalsaza[nLoop]).hei;
					station.distance = distance;
					station.lineDistance = lineDistance;
					station.datalength=((newCalsazaDataStruct)ListCalsaza[nLoop]).datalength;
					// The data array is shared by reference with the ListCalsaza entry, not copied.
					station.data=((newCalsazaDataStruct)ListCalsaza[nLoop]).data;
					
					ListSpace.Add(station);
					// Resets both values after each hit, so the next station's search starts from
					// infinity again.
					distance = MaxDistance;
					lineDistance = MaxDistance;
				}
			}
		}

		/// <summary>
		/// 冒泡排序
		/// </summary>
		private void sort()
		{
			if(ListSpace == null)
			{
				return;
			}


			// Exchange sort, ascending by lineDistance, with O(n²) comparisons; the order of equal
			// values is not kept. Example: 3.0, 1.0, 2.0 becomes 1.0, 3.0, 2.0 at i=0 and 1.0,
			// 2.0, 3.0 at i=1.
			for(int i=0;i<ListSpace.Count-1;i++)
			{
				for(int j=i+1;j<ListSpace.Count;j++)
				{
					// calsazaSpaceDataStruct is a class, so the casts give references and the field
					// copies below swap contents in place.
					if(((calsazaSpaceDataStruct)ListSpace[i]).lineDistance>((calsazaSpaceDataStruct)ListSpace[j]).lineDistance)
					{
						//交换
						calsazaSpaceDataStruct temp = new calsazaSpaceDataStruct();

						temp.staID =((calsazaSpaceDataStruct)ListSpace[i]).staID;
						temp.lon = ((calsazaSpaceDataStruct)ListSpace[i]).lon;
						temp.lat = ((calsazaSpaceDataStruct)ListSpace[i]).lat;
						temp.hei = ((calsazaSpaceDataStruct)ListSpace[i]).hei;
						temp.distance = ((calsazaSpaceDataStruct)ListSpace[i]).distance;
						temp.lineDistance = ((calsazaSpaceDataStruct)ListSpace[i]).lineDistance;
						temp.datalength = ((calsazaSpaceDataStruct)ListSpace[i]).datalength;
						temp.data = ((calsazaSpaceDataStruct)ListSpace[i]).data;

						((calsazaSpaceDataStruct)ListSpace[i]).staID=((calsazaSpaceDataStruct)ListSpace[j]).staID;
						((calsazaSpaceDataStruct)ListSpace[i]).lon = ((calsazaSpaceDataStruct)ListSpace[j]).lon;
						((calsazaSpaceDataStruct)ListSpace[i]).lat = ((calsazaSpaceDataStruct)ListSpace[j]).lat;
						((calsazaSpaceDataStruct)ListSpace[i]).hei = ((calsazaSpaceDataStruct)ListSpace[j]).hei;
						((calsazaSpaceDataStruct)ListSpace[i]).distance = ((calsazaSpaceDataStruct)ListSpace[j]).distance;
						((calsazaSpaceDataStruct)ListSpace[i]).lineDistance = ((calsazaSpaceDataStruct)ListSpace[j]).lineDistance;
						((calsazaSpaceDataStruct)ListSpace[i]).datalength = ((calsazaSpaceDataStruct)ListSpace[j]).datalength;
						((calsazaSpaceDataStruct)ListSpace[i]).data = ((calsazaSpaceDataStruct)ListSpace[j]).data;


						((calsazaSpaceDataStruct)ListSpace[j]).staID = temp.staID;
						((calsazaSpaceDataStruct)ListSpace[j]).lon = temp.lon;
						((calsazaSpaceDataStruct)ListSpace[j]).lat = temp.lat;
						((calsazaSpaceDataStruct)ListSpace[j]).hei = temp.hei;
						((calsazaSpaceDataStruct)ListSpace[j]).distance = temp.distance;
						((calsazaSpaceDataStruct)ListSpace[j]).lineDistance = temp.lineDistance;
						((calsazaSpaceDataStruct)ListSpace[j]).datalength = temp.datalength;
						((calsazaSpaceDataStruct)ListSpace[j]).data = temp.data;
					}
				}
			}
		}

		/// <summary>
		/// 计算路径总长度
		/// </summary>
		private void GetPointsdist()
		{
			// ListSpace is never null here, because Geo always runs GetNearestPoints first.
			if(ListSpace.Count<1)
			{
				return;
			}
			((calsazaSpaceDataStruct)ListSpace[0]).lineDistance = 0;
			// The grid-based lineDistance was only needed for sorting. From here each value is
			// replaced by the distance along the sorted stations, with the first at 0. Example:
			// legs of 1.5 and 2.0 between three stations give 0, 1.5 and 3.5, and wholeLineDist
			// becomes 3.5.
			double pLineDist = 0;
			for(int i=0;i<ListSpace.Count-1;i++)
			{
				pLineDist = pLineDist + SectionGeometry.PointLengh(((calsazaSpaceDataStruct)ListSpace[i]).lon,((calsazaSpaceDataStruct)ListSpace[i]).lat,
					((calsazaSpaceDataStruct)ListSpace[i+1]).lon,((calsazaSpaceDataStruct)ListSpace[i+1]).lat);
				wholeLineDist = pLineDist;
				((calsazaSpaceDataStruct)ListSpace[i+1]).lineDistance=pLineDist;
			}						
		}

		private void deleteRe()
		{
			if(ListSpace == null)
			{
				return;
			}

			// Copies the entries out, clears ListSpace, then re-adds each entry whose staID is not
			// yet present. This keeps the first occurrence in sorted order, the one nearest the
			// path start, and leaves the order otherwise unchanged.
			ArrayList ListNew = new ArrayList();

			for(int i=0;i<ListSpace.Count;i++)
			{
				ListNew.Add(ListSpace[i]);
			}

			ListSpace.Clear();

			for(int i=0;i<ListNew.Count;i++)
			{
				if(InOrNot(ListSpace,((calsazaSpaceDataStruct)ListNew[i]).staID)==false)
				{
					ListSpace.Add(ListNew[i]);
				}
			}

			ListNew.Clear();
		}

		/// <summary>
		/// Linear scan that returns true at the first entry with the same staID, and false for an
		/// empty list.
		/// </summary>
		private bool InOrNot(ArrayList ListT,int staID)
		{
			bool found = false;

			for(int i=0;i<ListT.Count;i++)
			{
				if(((calsazaSpaceDataStruct)ListT[i]).staID == staID)
				{
					found = true;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// Per-level records built by structToShow, grouped by station in ListSpace order. xyChange
		/// fills in their X and Y.
		/// </summary>
		public ArrayList ListSpaceShow;//存放散点数据集合

		/// <summary>
		/// 数据转换为用于显示的数据
		/// </summary>
		/// <param name="fileName"></param>
		private void structToShow(string fileName)
		{
			if(ListSpace == null)
			{
				return;
			}
			ListSpaceShow = new ArrayList();
			//获得文件的日期时间，作为此数据的日期时间
			DateTime dataDT;
			// ListSpaceShow has already been replaced by an empty list at this point, so a file
			// name whose date cannot be read leaves nothing to show.
			if(getDateFromFilename(fileName,out dataDT)==false)
			{
				return;
			}
			for(int i=0;i<ListSpace.Count;i++)
			{
				// data holds six floats per level, copied into P, H, T, LT, FX and FS in that
				// order, so level j starts at index j*6. datalength must not exceed data.Length /
				// 6.
				for(int j=0; j < ((calsazaSpaceDataStruct)ListSpace[i]).datalength; j++)//每层数据 记录到显示数组里
				{
					ShowDataStruct station = new ShowDataStruct();		//用于显示的参数
					station.staID = ((calsazaSpaceDataStruct)ListSpace[i]).staID;
					station.dataDT = dataDT;
					station.lineDistance = (float)((calsazaSpaceDataStruct)ListSpace[i]).lineDistance;
					station.LON = ((calsazaSpaceDataStruct)ListSpace[i]).lon;
					station.LAT = ((calsazaSpaceDataStruct)ListSpace[i]).lat;
					station.P = ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6];
					station.H = ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+1];
					station.T = ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+2];
					station.LT = ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+3];
					station.FX = ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+4];
					station.FS = ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+5];
					// WLC is T minus LT, unless either one is 9999 or 999999, in which case WLC is
					// 9999. Example: T 12.5 and LT 8.0 give 4.5.
					if(((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+2]==9999 || ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+2]==999999 ||
						((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+3]==9999 || ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+3]==999999)
					{
						station.WLC=9999;
					}
					else
					{
						station.WLC = ((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+2]-((calsazaSpaceDataStruct)ListSpace[i]).data[j*6+3];
					}
					ListSpaceShow.Add(station);
				}
			}
		}

		/// <summary>
		/// 根据文件名读取文件内容
		/// </summary>
		public void readFile(string pathFilename)
		{
			if(pathFilename == null)
			{
				return ;
			}
            if (pathFilename.Length < 1)
            {
                return;
            }
			// Keeps the text after the last backslash. With no backslash, LastIndexOf gives -1 and
			// the whole string is kept.
			string fileName = pathFilename.Substring(pathFilename.LastIndexOf('\\')+1,pathFilename.Length-pathFilename.LastIndexOf('\\')-1);
			DateTime fileTime ;
			// Only a 12-character name whose date getDateFromFilename can read passes. Anything
			// else shows a message and returns.
			if(!getDateFromFilename(fileName,out fileTime) || fileName.Length != 12)
			{		
				MessageBox.Show("文件类型不符");
				return;
			}
			int FHour;
			
			FHour = -1;
			try 
			{
				// Characters 9 to 11 are read as a whole number of hours, so 024 gives 24.
				// Non-numeric text makes ToInt32 throw, and an hour count that pushes the date out
				// of DateTime's range makes AddHours throw; both end in the catch.
				FHour = System.Convert.ToInt32(fileName.Substring(9,3));
				DateTime temptDT =fileTime.AddHours(FHour);
			}
			catch
			{
				MessageBox.Show("文件类型不符");
				return;
			}

			// Passes on the full path, not the trimmed name.
			readCalsaza5(pathFilename);			
		}

		/// <summary>
		/// Geo区域化网格数据和断面坐标关系
		/// </summary>
		/// 2009年10月27日修改
		/// <param name="indata">网格数组数据</param>
		/// <param name="dataNo">网格数组层数</param>
		public void Geo(double [,] indata,int dataNo,string fileName)
		{
			// A null or empty grid returns before anything changes, so ListSpace and ListSpaceShow
			// from an earlier run stay in place.
			if(indata==null || indata.Length==0)
			{
				return;
			}
			// The order matters. deleteRe depends on the sort to keep the duplicate nearest the
			// start, and GetPointsdist needs the stations in path order with duplicates gone
			// before it sums the leg lengths.
			GetNearestPoints(indata,dataNo);
			sort();//排序
			deleteRe();//去除重复点
			GetPointsdist();//获得总长度
			structToShow(fileName);//数据结构转换为用于显示数据结构
		}
		/// <summary>
		/// X Y坐标转换
		/// </summary>
		/// <param name="XOYR"></param>
		/// <param name="YMin"></param>
		/// <param name="YMax"></param>
		public void xyChange(RectangleF XOYR,float YMin,float YMax)
		{
			if(ListSpaceShow==null)
			{
				return;
			}
			//初始化用于转换的坐标 转换XY需要
			float xStart,xEnd;
			xStart = 0;
			xEnd = (float)wholeLineDist;//总路径距离
			// A zero path length, or equal YMin and YMax, would divide by zero, so either case
			// returns and leaves X and Y as they were.
			if(xEnd == xStart || YMax == YMin)
			{
				return;
			}
			float xStep = 0;
			if(xEnd - xStart != 0)
			{
				// Example: a rectangle 600 units wide and a path length of 300 give an xStep of 2.
				xStep = XOYR.Width/(xEnd-xStart);
			}
			// yStep is the number of units per step of natural-log pressure. YMin and YMax must be
			// positive for Math.Log to return finite values.
			float yStep = (float)(XOYR.Height/(Math.Log(YMin)-Math.Log(YMax)));
			for(int i=0;i<ListSpaceShow.Count;i++)
			{
				PointF dataT = new PointF(((ShowDataStruct)ListSpaceShow[i]).lineDistance,((ShowDataStruct)ListSpaceShow[i]).P);
				// Passes the rectangle's bottom-left corner as the origin, with xStart 0 and YMin
				// as the reference values.
				PointF tempF = PointChange.LnPXYChange(dataT,new PointF(XOYR.X,XOYR.Y+XOYR.Height),xStart,YMin,xStep,yStep);
				((ShowDataStruct)ListSpaceShow[i]).X=tempF.X;
				((ShowDataStruct)ListSpaceShow[i]).Y=tempF.Y;
			}
		}

		public bool preLandFormPoints(RectangleF XOYR)
		{
			bool built = false;

			if(ListSpaceShow == null || ListSpaceShow.Count<1)
			{
				return built;
			}
			ArrayList tempxy = new ArrayList();

			// The outline starts at the bottom-left corner, takes each station's first level where
			// staID changes between neighbouring records, and ends at the bottom-right corner.
			PointF startPt = new PointF(XOYR.X,XOYR.Y+XOYR.Height);//底部左边点
			PointF endPt = new PointF(XOYR.X+XOYR.Width,XOYR.Y+XOYR.Height);//底部右边点

			tempxy.Add(startPt);
			tempxy.Add(new PointF(((ShowDataStruct)ListSpaceShow[0]).X,((ShowDataStruct)ListSpaceShow[0]).Y));

			for(int i=0;i<ListSpaceShow.Count-1;i++)
			{
				if(((ShowDataStruct)ListSpaceShow[i]).staID!=((ShowDataStruct)ListSpaceShow[i + 1]).staID)
				{
					tempxy.Add(new PointF(((ShowDataStruct)ListSpaceShow[i+1]).X,((ShowDataStruct)ListSpaceShow[i+1]).Y));
				}
			}
			tempxy.Add(endPt);

			// A station whose datalength is 0 has no records in ListSpaceShow, so the count falls
			// short, false is returned and landFormPoints stays as it was.
			if(tempxy.Count != ListSpace.Count + 2)//GetNearestPoints中重复的点不用在这里计算
			{
				return built;
			}
			landFormPoints = new PointF[tempxy.Count];//包含底边的两个点
			for(int i=0;i<tempxy.Count;i++)
			{
				landFormPoints[i]=(PointF)tempxy[i];
			}
			built = true;
			return built;
		}
		/// <summary>
		/// Assigned only when preLandFormPoints returns true. Otherwise it keeps its previous
		/// value, which is null before the first success.
		/// </summary>
		public PointF[] landFormPoints;
	}
}
