/*
 * Places text on a GDI+ canvas either by a nine-way alignment code relative to a point or centered
 * on a point and rotated about it. Every anchored overload writes its inputs into the public
 * static fields and then funnels into the one-argument DrawString, so canvas, font, brush, point
 * and code persist between calls. The shorter overloads depend on those fields having been set,
 * through a Graphics-taking overload or directly. The rotated variants use only their own
 * arguments.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

namespace renvofen.micaps3
{
	static class CS_DrawString
	{
		/// <summary>
		/// Null until assigned by a full overload or a caller; the short overloads dereference it.
		/// </summary>
		public static Graphics S_graphics;// 将DrawString函数生成的画布变为静态变量
		public static SolidBrush dsh;// 将DrawString函数生成的二级画笔变为静态变量
		public static System.Drawing.Font dfont;// 将DrawString函数生成的二级字体类型变为静态变量
		public static float angle;// 将DrawString函数生成的二级角度变为静态变量
		/// <summary>
		/// Left holding the shifted top-left corner after each one-argument draw, so a repeat call
		/// without a new point moves again unless Arrow is 0.
		/// </summary>
		public static System.Drawing.PointF O_Point;// 将DrawString函数生成的二级PointF X,Y变为静态变量
		//以右上角为例表示文本的对齐方式
		public static byte Arrow;


		public static E_StringArrow StringArrow;


		/// <summary>
		/// 输出指定文本的方法
		/// </summary>
		public static void DrawString(string dst)
		{
			int Px = 0, Py = 0;
			// Arrow 0 to 8 is row * 3 + column, and each step shifts by half the text's width or
			// height; other values fall through with no shift.
			switch (Arrow)
			{
				case 0:
					Px = 0;
					Py = 0;
					break;
				case 1:
					Px = -1;
					Py = 0;
					break;
				case 2:
					Px = -2;
					Py = 0;
					break;
				case 3:
					Px = 0;
					Py = -1;
					break;
				case 4:
					Px = -1;
					Py = -1;
					break;
				case 5:
					Px = -2;
					Py = -1;
					break;
				case 6:
					Px = 0;
					Py = -2;
					break;
				case 7:
					Px = -1;
					Py = -2;
					break;
				case 8:
					Px = -2;
					Py = -2;
					break;
			}

			O_Point.X = O_Point.X + Px * S_graphics.MeasureString(dst, dfont).Width / 2;
			// Example: Arrow 8 (right, bottom) with text 60 by 14 at (200, 100) draws from (200 -
			// 60, 100 - 14) = (140, 86), so the box's bottom-right corner meets the point.
			O_Point.Y = O_Point.Y + Py * S_graphics.MeasureString(dst, dfont).Height / 2;

			S_graphics.DrawString(dst, dfont, dsh, O_Point);
		}

		/// <summary>
		/// 输出指定文本的等方法
		/// </summary>
		public static void DrawString(string dst, System.Drawing.PointF pt)
		{
			O_Point = pt;
			DrawString(dst);
		}

		/// <summary>
		/// 具有字符串方位A
		/// </summary>
		public static void DrawString(string dst, System.Drawing.PointF pt, byte f_Arrow)
		{
			O_Point = pt;
			Arrow = f_Arrow;
			DrawString(dst);
		}

		/// <summary>
		/// 具有字符串方位B
		/// </summary>
		public static void DrawString(string dst, System.Drawing.PointF pt, E_StringArrow StringArrow)
		{
			O_Point = pt;

			// Only the Arrow field is set here; the static StringArrow field is hidden by this
			// parameter and stays unchanged, and an unlisted value keeps the previous Arrow.
			switch (StringArrow)
			{
				case E_StringArrow.Left_Up:
					Arrow = 0;

					break;
				case E_StringArrow.Mid_Up:
					Arrow = 1;
					break;
				case E_StringArrow.Right_Up:
					Arrow = 2;
					break;
				case E_StringArrow.Left_Mid:
					Arrow = 3;
					break;
				case E_StringArrow.Mid_Mid:
					Arrow = 4;
					break;
				case E_StringArrow.Right_Mid:
					Arrow = 5;
					break;
				case E_StringArrow.Left_Down:
					Arrow = 6;
					break;
				case E_StringArrow.Mid_Down:
					Arrow = 7;
					break;
				case E_StringArrow.Right_Down:
					Arrow = 8;
					break;
			}

			DrawString(dst);
		}

		/// <summary>
		/// 具有相应画布字体字型画笔画路方位角度的文本
		/// </summary>
		public static void DrawString(System.Drawing.Graphics f_g, string dst, System.Drawing.Font f_dfont, SolidBrush f_dsh, System.Drawing.PointF pt, byte f_Arrow)
		{
			O_Point = pt;
			// Stored for later calls too, so the short overloads keep using this canvas, brush and
			// font.
			S_graphics = f_g;
			dsh = f_dsh;
			dfont = f_dfont;
			Arrow = f_Arrow;
			DrawString(dst);
		}

		/// <summary>
		/// 具有相应文本位置的原形重载函数
		/// </summary>
		public static void DrawString(System.Drawing.Graphics f_g, string dst, System.Drawing.Font f_dfont, SolidBrush f_dsh, System.Drawing.PointF pt, E_StringArrow StringArrow)
		{
			O_Point = pt;
			S_graphics = f_g;
			dsh = f_dsh;
			dfont = f_dfont;

			switch (StringArrow)
			{
				case E_StringArrow.Left_Up:
					Arrow = 0;
					break;
				case E_StringArrow.Mid_Up:
					Arrow = 1;
					break;
				case E_StringArrow.Right_Up:
					Arrow = 2;
					break;
				case E_StringArrow.Left_Mid:
					Arrow = 3;
					break;
				case E_StringArrow.Mid_Mid:
					Arrow = 4;
					break;
				case E_StringArrow.Right_Mid:
					Arrow = 5;
					break;
				case E_StringArrow.Left_Down:
					Arrow = 6;
					break;
				case E_StringArrow.Mid_Down:
					Arrow = 7;
					break;
				case E_StringArrow.Right_Down:
					Arrow = 8;
					break;
			}
			DrawString(dst);
		}


		/// <summary>
		/// 输出一个中心为文本的指定旋转角度的字符串样式
		/// </summary>
		public static void DrawStringR(System.Drawing.Graphics gg, string str, System.Drawing.Font ft, SolidBrush fsh, System.Drawing.PointF pf, System.Single Du)
		{
			System.Drawing.Drawing2D.Matrix martix = new System.Drawing.Drawing2D.Matrix();//矩阵类
			// Measured without rotation, so the text box is centered on pf and the rotation below
			// turns it about its own center.
			System.Drawing.PointF pf1 = new System.Drawing.PointF((pf.X - gg.MeasureString(str, ft).Width / 2f), (pf.Y - gg.MeasureString(str, ft).Height / 2f));
			martix.RotateAt(Du, pf);
			// This overwrites any transform already on gg; Du is in degrees, and a positive value
			// turns clockwise on screen because y grows downward.
			gg.Transform = martix;
			gg.DrawString(str, ft, fsh, pf1);
			martix.Reset();
			// Assigning the reset identity matrix leaves gg with no transform, not the one it had
			// before the call.
			gg.Transform = martix;
		}

		/// <summary>
		/// Same result as DrawStringR; the corner is built field by field.
		/// </summary>
		public static void DrawStringRA(System.Drawing.Graphics gg, string str, System.Drawing.Font ft, SolidBrush fsh, System.Drawing.PointF pf, System.Single Du)
		{
			System.Drawing.Drawing2D.Matrix martix = new System.Drawing.Drawing2D.Matrix();//矩阵类
			System.Drawing.PointF pf1 = new System.Drawing.PointF();
			pf1.X = pf.X - gg.MeasureString(str, ft).Width / 2f;
			pf1.Y = pf.Y - gg.MeasureString(str, ft).Height / 2f;
			martix.RotateAt(Du, pf);
			gg.Transform = martix;
			gg.DrawString(str, ft, fsh, pf1);
			martix.Reset();
			gg.Transform = martix;
		}
	}
}
