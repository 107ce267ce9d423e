/*
 * Fills a station plot. For each station in the list it writes rounded temperature above-left,
 * height above-right and dew point below-left of the station point, in the configured font and
 * per-quantity colors, and draws a wind barb through DrawWinFlag.DrawWind. Each item appears only
 * when its display flag in property is on and its value differs from both NO_DATA constants; wind
 * also needs a valid direction and a nonzero speed.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace renvofen.micaps3
{
	public class TianTu
	{
		protected const int NO_DATA = 999999;
		protected const int NO_DATA2 = 9999;
		public Property property;
		private bool state;
		private int SelectFlag;
		private int totalStations;


		public TianTu()
		{
			property = new Property();
		}

		public object GetPropertyInstance()
		{
			return property;
		}


		public void drawTianTu(Graphics pDC, int showNum, ArrayList ListData)
		{
			if (ListData == null)
				return;

			float factor = property.风符号大小;

			int ss = 2;
			string sz;
			int tlef = 2, ttop = 2;
			float sx, sy;

			var pt2 = new PointF();

			for (int i = 0; i < ListData.Count; i++)
			{
				//温度
				if (property.温度的填图显示 & ((ShowDataStruct)ListData[i]).T != NO_DATA && ((ShowDataStruct)ListData[i]).T != NO_DATA2)
				{
					int T_Int;
					float T_F;
					// Adds 0.5 to values of zero or more but subtracts only 0.4 from negatives
					// before truncating: 12.5 becomes 13, -3.7 becomes -4 and -3.5 becomes -3.
					if (((ShowDataStruct)ListData[i]).T >= 0)
						T_F = ((ShowDataStruct)ListData[i]).T + 0.5f;
					else
						T_F = ((ShowDataStruct)ListData[i]).T - 0.4f;
					T_Int = (int)(T_F);
					sz = T_Int.ToString("d");

					// ss / 2 is the integer 1, so the text's right edge sits at X + 1 and its
					// bottom at Y + 1; the measured width and height are truncated to whole units.
					sx = (((ShowDataStruct)(ListData[i])).X) - ss / 2 + tlef - (int)(pDC.MeasureString(sz, property.字体字号).Width);
					sy = (((ShowDataStruct)(ListData[i])).Y) - ss / 2 + ttop - (int)(pDC.MeasureString(sz, property.字体字号).Height);
					pDC.DrawString(sz, property.字体字号, new SolidBrush(property.温度的填图颜色), sx, sy);
				}
				//高度---注意负高度时的整数值设定！！！！
				if (property.高度的填图显示 & ((ShowDataStruct)ListData[i]).H != NO_DATA && ((ShowDataStruct)ListData[i]).H != NO_DATA2)
				{
					int H_Int;
					float h_f;
					if (((ShowDataStruct)ListData[i]).H >= 0)
						h_f = ((ShowDataStruct)ListData[i]).H + 0.5f;
					else
						h_f = ((ShowDataStruct)ListData[i]).H - 0.4f;
					H_Int = (int)(h_f);
					sz = H_Int.ToString("d");

					// Left edge at X - 1 and bottom at Y + 1, so the height sits up and to the
					// right.
					sx = (((ShowDataStruct)(ListData[i])).X) + ss / 2 - tlef;
					sy = (((ShowDataStruct)(ListData[i])).Y) - ss / 2 + ttop - (int)(pDC.MeasureString(sz, property.字体字号).Height);
					pDC.DrawString(sz, property.字体字号, new SolidBrush(property.高度的填图颜色), sx, sy);
				}
				//露点
				if (property.露点温度的填图显示 & ((ShowDataStruct)ListData[i]).LT != NO_DATA && ((ShowDataStruct)ListData[i]).LT != NO_DATA2)
				{
					int LT_Int;
					float LT_F;
					if (((ShowDataStruct)ListData[i]).LT >= 0)
						LT_F = ((ShowDataStruct)ListData[i]).LT + 0.5f;
					else
						LT_F = ((ShowDataStruct)ListData[i]).LT - 0.4f;
					LT_Int = (int)(LT_F);
					sz = LT_Int.ToString("d");

					sx = (((ShowDataStruct)(ListData[i])).X) - ss / 2 + tlef - (int)(pDC.MeasureString(sz, property.字体字号).Width);
					// Top at Y - 1 and right edge at X + 1, so the dew point sits down and to the
					// left.
					sy = (((ShowDataStruct)(ListData[i])).Y) + ss / 2 - ttop;
					pDC.DrawString(sz, property.字体字号, new SolidBrush(property.露点温度的填图颜色), sx, sy);
				}
				//风向
				if (property.风的填图显示 & (((ShowDataStruct)ListData[i]).FS != NO_DATA) & (((ShowDataStruct)ListData[i]).FX != NO_DATA) & (((ShowDataStruct)ListData[i]).FS != NO_DATA2) & (((ShowDataStruct)ListData[i]).FX != NO_DATA2) & (((ShowDataStruct)ListData[i]).FS != 0))
				{
					pt2.X = (((ShowDataStruct)(ListData[i])).X);
					pt2.Y = ((ShowDataStruct)(ListData[i])).Y;
					int featherSide;
					// Feathers go on side 0 when the station's Y is not negative and on side 1
					// otherwise; speed and direction pass through unconverted.
					if (((ShowDataStruct)ListData[i]).Y >= 0)
						featherSide = 0;
					else
						featherSide = 1;
					//画风矢,矢半径长的长度用factor控制
					DrawWinFlag.DrawWind(pDC, pt2, ((ShowDataStruct)ListData[i]).FS, ((ShowDataStruct)ListData[i]).FX, factor, property.风的填图颜色.ToArgb(), featherSide);
				}
			}
		}
	}
}
