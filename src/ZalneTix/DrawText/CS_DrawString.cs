/*
 * Draws text with GDI+, either anchored at a point by one of nine alignment codes or centered on a
 * point and rotated about it. The anchored overloads store their arguments in the public static
 * fields and then call the one-argument DrawString, which reads everything from those fields,
 * shifts the point by half the measured text size per step and draws. The fields must be set, by
 * an overload taking a Graphics or directly, before a shorter overload runs, and later calls reuse
 * the last values.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalneTix.DrawText
{
	/// <summary>
	/// This is the same static helper as in renvofen.micaps3. State shared through the static fields
	/// carries over between calls in the same way.
	/// </summary>
	static class CS_DrawString
	{
		/// <summary>
		/// Stays null until a full overload or a caller assigns it.
		/// </summary>
		public static Graphics S_graphics;              // 将DrawString函数生成的画布变为静态变量
		public static SolidBrush dsh;                   // 将DrawString函数生成的二级画笔变为静态变量
		public static System.Drawing.Font dfont;        // 将DrawString函数生成的二级字体类型变为静态变量
		public static float angle;                      // 将DrawString函数生成的二级角度变为静态变量
		/// <summary>
		/// The one-argument overload overwrites this with the shifted corner it draws at, so
		/// calling it again without a new point shifts once more unless Arrow is 0.
		/// </summary>
		public static System.Drawing.PointF O_Point;    // 将DrawString函数生成的二级PointF X,Y变为静态变量
		/// <summary>
		/// Read as row * 3 + column (left, middle, right; top, middle, bottom); values above 8 draw
		/// like 0, with the point as the text's top-left corner.
		/// </summary>
		public static byte Arrow;                       // 以右上角为例表示文本的对齐方式
		public static E_StringArrow StringArrow;

		/// <summary>
		/// 输出指定文本的方法
		/// </summary>
		public static void DrawString(string dst)
		{
			int Px = 0, Py = 0;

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

			// Example: Arrow 4, text measured 40 by 12, point (100, 50): X = 100 - 40 / 2 = 80 and
			// Y = 50 - 12 / 2 = 44, so the measured box is centered on (100, 50).
			O_Point.X = O_Point.X + Px * S_graphics.MeasureString(dst, dfont).Width / 2;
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

			// The parameter hides the static StringArrow field, which stays unchanged; an enum
			// value outside these nine leaves Arrow as it was.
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
		public static void DrawString(Graphics f_g, string dst, System.Drawing.Font f_dfont, SolidBrush f_dsh, System.Drawing.PointF pt, byte f_Arrow)
		{
			O_Point = pt;
			S_graphics = f_g;
			dsh = f_dsh;
			dfont = f_dfont;
			Arrow = f_Arrow;
			DrawString(dst);
		}

		/// <summary>
		/// 具有相应文本位置的原形重载函数
		/// </summary>
		public static void DrawString(Graphics f_g, string dst, System.Drawing.Font f_dfont, SolidBrush f_dsh, System.Drawing.PointF pt, E_StringArrow StringArrow)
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
		public static void DrawStringR(Graphics gg, string str, System.Drawing.Font ft, SolidBrush fsh, PointF pf, float Du)
		{
			Matrix martix = new Matrix();        //矩阵类
			// Size is measured before the rotation is set, so the unrotated box is centered on pf
			// and then turned about that same point.
			PointF pf1 = new PointF((pf.X - gg.MeasureString(str, ft).Width / 2), (pf.Y - gg.MeasureString(str, ft).Height / 2));
			martix.RotateAt(Du, pf);
			// RotateAt takes degrees, and this assignment replaces any transform gg already had
			// instead of combining with it.
			gg.Transform = martix;
			gg.DrawString(str, ft, fsh, pf1);
			// Reset yields the identity, so gg ends untransformed rather than with its earlier
			// transform.
			martix.Reset();
			gg.Transform = martix;
		}


		/// <summary>
		/// Same corner and rotation as DrawStringR, with the corner assigned one field at a time.
		/// </summary>
		public static void DrawStringRA(Graphics gg, string str, System.Drawing.Font ft, SolidBrush fsh, PointF pf, float Du)
		{
			Matrix martix = new Matrix();        //矩阵类
			PointF pf1 = new PointF();
			pf1.X = (pf.X - gg.MeasureString(str, ft).Width / 2);
			pf1.Y = (pf.Y - gg.MeasureString(str, ft).Height / 2);
			martix.RotateAt(Du, pf);
			gg.Transform = martix;
			gg.DrawString(str, ft, fsh, pf1);
			martix.Reset();
			gg.Transform = martix;
		}
	}
}
