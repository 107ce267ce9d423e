/*
 * Draws contour lines from station values with SanJiao, a native routine from micapsBaseA.dll.
 * isoLanalysis makes five passes over the station list, and in each it keeps the X, Y and one
 * quantity of stations whose display flag in property is on and whose value is neither 9999 nor
 * 999999. It also takes that quantity's pen, interval and start value, then hands the arrays to
 * useSanJiao. useSanJiao calls SanJiao, copies the returned float buffer into anaLine, passes the
 * buffer to freecPointer, then draws each encoded line with its value at the first point.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace renvofen.micaps3
{
	public unsafe class IsoLine
	{

		public Property property;
		private bool state;
		private int totalStations;



		private float sx, sy;
		private float[] vs;

		/// <summary>
		/// Copy of the native result: records of point count, line value, then that many x, y
		/// pairs, one after another.
		/// </summary>
		private float[] anaLine;
		[DllImport("micapsBaseA.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern float* SanJiao(float[] xx, float[] yy, float[] zz, float[] anaVals, int jj, int autoAna, float startV, float fJianju, int lineNum);
		[DllImport("micapsBaseA.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern void freecPointer(float* anaValue);


		public IsoLine()
		{
			state = true;
			property = new Property();
		}

		public object GetPropertyInstance()
		{
			return property;
		}

		/// <summary>
		/// 高空等值线的显示
		/// </summary>
		public void isoLanalysis(Graphics pDC, ArrayList ListData, int showNum, int LineNum)
		{
			if (ListData == null)
				return;
			//默认该点数值不能为9999或999999 

			var Vlistx = new ArrayList();
			var Vlisty = new ArrayList();
			var Vlistm = new ArrayList();
			float[] ax, ay, am;

			Pen LPen = null;

			// These hold over between passes; a pass with no qualifying station leaves LPen null,
			// so nothing is drawn for it.
			float fJianju = 10;
			float startV = -50;

			// The five passes are height, temperature, dew point, wind speed and
			// temperature-dewpoint spread. Each pass reuses the lists and the pen and clears them at the end.
			for (int w = 0; w < 5; w++)
			{
				for (int i = 0; i < ListData.Count; i++)
				{
					//如果等值线的类型有多个情况下，此处处理成多次显示。
					switch (w)
					{
						case 0:

							//用于处理高度值
							if ((property.高度的等值线显示 == true)
							  & ((ShowDataStruct)ListData[i]).H != 9999 & ((ShowDataStruct)ListData[i]).H != 999999)
							{
								Vlistx.Add(((ShowDataStruct)ListData[i]).X);
								Vlisty.Add(((ShowDataStruct)ListData[i]).Y);
								Vlistm.Add(((ShowDataStruct)ListData[i]).H);
								LPen = property.高度画笔;
								fJianju = property.高度增量;
								startV = property.高度下限;
							}
							break;
						case 1:
							//用于处理温度值
							if ((property.温度的等值线显示 == true)
							  & ((ShowDataStruct)ListData[i]).T != 9999 & ((ShowDataStruct)ListData[i]).T != 999999)
							{
								Vlistx.Add(((ShowDataStruct)ListData[i]).X);
								Vlisty.Add(((ShowDataStruct)ListData[i]).Y);
								Vlistm.Add(((ShowDataStruct)ListData[i]).T);
								LPen = property.温度画笔;
								fJianju = property.温度增量;
								startV = property.温度下限;

							}
							break;
						case 2:
							//用于处理露点温度值 
							if ((property.露点温度的等值线显示 == true)
							  & ((ShowDataStruct)ListData[i]).LT != 9999 & ((ShowDataStruct)ListData[i]).LT != 999999)
							{
								Vlistx.Add(((ShowDataStruct)ListData[i]).X);
								Vlisty.Add(((ShowDataStruct)ListData[i]).Y);
								Vlistm.Add(((ShowDataStruct)ListData[i]).LT);
								LPen = property.露点温度画笔;
								//绘图间距
								fJianju = property.露点温度增量;
								//绘图起始值
								startV = property.露点温度下限;
							}
							break;
						case 3:
							//风速
							if ((property.风速的等值线显示 == true)
							  & ((ShowDataStruct)ListData[i]).FS != 9999 & ((ShowDataStruct)ListData[i]).FS != 999999)
							{
								Vlistx.Add(((ShowDataStruct)ListData[i]).X);
								Vlisty.Add(((ShowDataStruct)ListData[i]).Y);
								Vlistm.Add(((ShowDataStruct)ListData[i]).FS);
								LPen = property.风速画笔;
								fJianju = property.风速增量;
								startV = property.风速下限;
							}
							break;
						case 4:
							//温度露点差
							if ((property.温度露点差的等值线显示 == true)
							  & ((ShowDataStruct)ListData[i]).WLC != 9999 & ((ShowDataStruct)ListData[i]).WLC != 999999)
							{
								Vlistx.Add(((ShowDataStruct)ListData[i]).X);
								Vlisty.Add(((ShowDataStruct)ListData[i]).Y);
								Vlistm.Add(((ShowDataStruct)ListData[i]).WLC);
								LPen = property.温度露点差画笔;
								//绘图间距
								fJianju = property.温度露点差增量;
								//绘图起始值
								startV = property.温度露点差下限;
							}
							break;
					}

				}
				if (Vlistx.Count == Vlisty.Count & Vlisty.Count == Vlistm.Count)
				{
					//存储要绘图的数组，方便转换格式为特定的数组，以进行计算。
					ax = (float[])(Vlistx.ToArray(typeof(float)));
					// ToArray(typeof(float)) needs each element to be a float, which holds since
					// X, Y and every quantity are float fields.
					ay = (float[])(Vlisty.ToArray(typeof(float)));
					am = (float[])(Vlistm.ToArray(typeof(float)));
					useSanJiao(pDC, LPen, ax, ay, am, Vlistx.Count, LineNum, fJianju, startV);
				}
				Vlistx.Clear();
				Vlisty.Clear();
				Vlistm.Clear();
				// Clearing the lists and the pen keeps one pass's stations out of the next.
				LPen = null;
			}
		}


		/// <summary>
		/// 使用micapsBaseA.dll的三角形插值功能绘制等值线
		/// </summary>
		private void useSanJiao(Graphics pDC, Pen sectionPen, float[] xx, float[] yy, float[] value, int showNum, int LineNum, float fJianju, float startV)
		{
			// A null pen covers a pass in which no station qualified.
			if (sectionPen == null)
				return;


			float* af = SanJiao(xx, yy, value, vs, showNum, 1, startV, fJianju, LineNum);
			// A null result from the native call draws nothing.
			if (af == null)
			{
				return;
			}

			// The copy reads af[0] as the buffer length counting itself, so af[1] through af[af[0]
			// - 1] are copied and anaLine's last slot stays 0. Example: af = {7, 2, 500, 10, 20,
			// 30, 40} yields one line of value 500 through (10, 20) and (30, 40), after which pp
			// is 6 and the loop ends.
			anaLine = new float[(int)af[0]];
			int i;
			for (i = 0; i < af[0] - 1; i++)
				anaLine[i] = af[i + 1];
			// The copy must finish first, because af is not read again after being handed back.
			freecPointer(af);  //释放指针所指向的空间
			var ptxy = new PointF[0];
			int pp = 0;

			while (pp < anaLine.Length - 1)
			{
				if (ptxy != null)
				{
					ptxy = null;
				}
				//每一条线的点个数
				float lineValue;
				float pointCount = anaLine[pp];
				pp = pp + 1;
				//绘等值线的值
				lineValue = anaLine[pp];
				pp = pp + 1;

				// A negative count ends all drawing for this call.
				if (pointCount < 0)
				{
					return;
				}
				ptxy = new PointF[(int)pointCount];
				int j;
				for (j = 0; j < pointCount; j++)
				{
					sx = anaLine[pp];
					pp = pp + 1;
					sy = anaLine[pp];
					pp = pp + 1;
					ptxy[j].X = sx;
					ptxy[j].Y = sy;
				}

				Font fontV = new Font("黑体", 10, FontStyle.Bold);
				SolidBrush dshV = new SolidBrush(sectionPen.Color);

				// The label is the value truncated toward zero, drawn with its top-left corner at
				// the line's first point.
				pDC.DrawString(((int)lineValue).ToString(), fontV, dshV, ptxy[0]);


				pDC.DrawLines(sectionPen, ptxy);

			}



		}



	}


}
