/*
 * Draws one station's wind barb with GDI+: a staff toward bearing ang (0 straight up, 90 to the
 * right), then, working back toward the station, outlined triangles, long barbs and at most one
 * half barb. DrawWind builds each part in a local frame with the staff along +x. RotateCoord and
 * FindCoord rotate those points, scale them by factor and move them to the station point, and
 * DrawWindspeed closes FindCoord's three corners into a polygon.
 */
using System;
using System.Drawing;

namespace renvofen.micaps3
{
	class DrawWinFlag
	{
		public static void DrawWind(Graphics canvas, PointF baseXY, float fSpeed, float ang, float factor, int color, int type)
		{
			//画法遵照高空站的风向标方式，以正北90度作为0，顺时针旋转。
			if (fSpeed > 999)
			{
				return;
			}

			//将风向换算成极坐标系，并按MICAPS 3 的方法画风羽。

			ang = 360 - ang + 90;
			// Turns a compass bearing into a math angle, 360 - ang + 90, wrapped once into range.
			// Example: 0 gives 450, wrapped to 90; 90 gives 360, wrapped to 0.
			if (ang >= 360)
			{
				ang -= 360;
			}
			// Degrees to radians; dang below is its negative because screen y grows downward, so
			// the rotated staff lands on the compass bearing.
			ang = ang * 0.017453292f;

			int i;
			var pfBody = new PointF[3];
			fSpeed = fSpeed + 1;


			int ss50 = (int)(fSpeed / 50.0);
			//如果风速太大，则使用大框表示，进行vet风速初始化。

			ss50 = 0;

			// Example: speed 25 becomes 26, so ss20 = 26 / 20 = 1, ss04 = (26 - 20) / 4 = 1 and
			// ss02 = (26 - 20 - 4) / 2 = 1, giving one triangle, one long barb and one half barb.
			int ss20 = ((int)fSpeed - ss50 * 50) / 20;
			//根据整系列风速情况，计算风速的形状变化。
			int ss04 = ((int)fSpeed - ss50 * 50 - ss20 * 20) / 4;
			int ss02 = ((int)fSpeed - ss50 * 50 - ss20 * 20 - 4 * ss04) / 2;

			int xx1, yy1;
			double dang;


			Pen pen = new Pen(Color.FromArgb(color));
			dang = -ang;
			xx1 = (int)(baseXY.X);
			yy1 = (int)(baseXY.Y);
			// pf walks along the staff: it starts at the tip, 14 local units out, and each
			// triangle or barb moves it back toward the station.
			var pf = new PointF();
			var RPf = new PointF();
			var RPfB = new PointF();
			//角平分线的设定。
			pf.X = 14;
			pf.Y = 0;
			if (fSpeed > 0)
			{
				RotateCoord(pf, out RPf, baseXY, dang, factor);
				canvas.DrawLine(pen, xx1, yy1, (int)(RPf.X), (int)(RPf.Y));
			}
			//将计算得到的结果输出到microsoft Graphics2D中
			if (ss50 > 0)
			{
				for (i = 0; i < ss50; i++)
				{
					//每50KT换成三角形。
					pf.X = pf.X - 3;
					FindCoord(baseXY, pf, pfBody, dang, factor, type);
					DrawWindspeed(canvas, pfBody, 1, color);
				}
			}
			if (ss20 > 0)
			{
				for (i = 0; i < ss20; i++)
				{
					//每20KT换成三角形。
					pf.X = pf.X - 3;
					// Each triangle starts 3 units nearer the station; its base spans 3 units on
					// the staff and its apex sits 2 beyond that, 6.5 to the side chosen by type.
					FindCoord(baseXY, pf, pfBody, dang, factor, type);
					DrawWindspeed(canvas, pfBody, 0, color);
				}
			}

			if (ss04 > 0)
			{
				//计算当出现风速来4KT时，起始坐标发生改变。
				if (ss50 > 0 || ss20 > 0)
				{
					pf.X = pf.X - 2;
				}
				for (i = 0; i < ss04; i++)
				{
					// Each long barb runs from pf to a point 4 further out and 6 sideways on the
					// side chosen by type, and consecutive barbs are 2 apart.
					pfBody[1].X = pf.X + 4;
					if (type == 1)
					{
						pfBody[1].Y = pf.Y - 6;
					}
					else
					{
						pfBody[1].Y = pf.Y + 6;
					}
					RotateCoord(pfBody[1], out RPf, baseXY, dang, factor);
					RotateCoord(pf, out RPfB, baseXY, dang, factor);
					canvas.DrawLine(pen, RPfB.X, RPfB.Y, RPf.X, RPf.Y);
					pf.X = pf.X - 2;
				}
			}
			if (ss02 > 0)
			{
				//计算当出现风速来2KT时，起始坐标发生改变。
				if (ss50 > 0 || ss20 > 0)
				{
					if (ss04 == 0)
					{
						pf.X = pf.X - 2;
					}
				}
				// The half barb is a long barb at half size, 2 out and 3 sideways.
				if (type == 1)
				{
					pfBody[1].Y = pf.Y - 3;
				}
				else
				{
					pfBody[1].Y = pf.Y + 3;
				}
				pfBody[1].X = pf.X + 2;
				RotateCoord(pfBody[1], out RPf, baseXY, dang, factor);
				RotateCoord(pf, out RPfB, baseXY, dang, factor);
				canvas.DrawLine(pen, RPfB.X, RPfB.Y, RPf.X, RPf.Y);
			}
		}


		private static void DrawWindspeed(Graphics canvas, PointF[] pt, int style_w, int color)
		{
			var pfb = new PointF[4];
			int i;
			Pen pen = new Pen(Color.FromArgb(color));
			for (i = 0; i < 3; i++)
			{
				pfb[i] = pt[i];
			}
			pfb[3] = pfb[0];
			if (style_w == 0)
			{
				canvas.DrawPolygon(pen, pfb);
			}
			else
			{
				canvas.FillPolygon(new SolidBrush(Color.FromArgb(color)), pfb);
			}
		}


		/// <summary>
		/// 计算风羽的本体位置
		/// </summary>
		private static void FindCoord(PointF base0, PointF first, PointF[] ptxy, double ang, float factor, int type)
		{
			int i;
			var pf = new PointF();
			var pfinit = new PointF[3];
			pfinit[0].X = 0;
			pfinit[0].Y = 0;
			pfinit[1].X = 3;
			pfinit[1].Y = 0;
			pfinit[2].X = 5;
			if (type == 0)
			{
				pfinit[2].Y = 6.5f;
			}
			else
			{
				pfinit[2].Y = -6.5f;
			}
			for (i = 0; i <= 2; i++)
			{
				pf.X = pfinit[i].X + first.X;
				pf.Y = pfinit[i].Y + first.Y;

				ptxy[i].X = base0.X + (float)((pf.X * System.Math.Cos(ang) - pf.Y * System.Math.Sin(ang)) * factor);
				ptxy[i].Y = base0.Y + (float)((pf.X * System.Math.Sin(ang) + pf.Y * System.Math.Cos(ang)) * factor);
			}
		}

		/// <summary>
		/// Scales pt by factor, rotates it by ang radians about the origin and offsets it by base0;
		/// FindCoord applies the same map, rotating before scaling.
		/// </summary>
		private static void RotateCoord(PointF pt, out PointF ptr, PointF base0, double ang, float factor)
		{
			var pfInit = new PointF();
			pfInit.X = pt.X * factor;
			pfInit.Y = pt.Y * factor;

			ptr = new PointF();
			ptr.X = base0.X + (float)(pfInit.X * System.Math.Cos(ang) - pfInit.Y * System.Math.Sin(ang));
			ptr.Y = base0.Y + (float)(pfInit.X * System.Math.Sin(ang) + pfInit.Y * System.Math.Cos(ang));
		}

	}
}
