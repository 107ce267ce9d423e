/*
 * Draws text with GDI+ at a point and positions it by one of nine anchors. The graphics surface,
 * font, brush, point and anchor code live in shared static fields. Each overload fills some of
 * those fields and then calls the one-argument DrawString, which shifts O_Point by the measured
 * text size and draws. The shorter overloads reuse whatever surface, font and brush an earlier
 * call left, so one of the full overloads must run first. DrawStringR and DrawStringRA instead
 * draw text centred on a point and rotated about it.
 */
namespace ZalneTix.CDrawText
{
	using System;
	using System.Drawing;
	internal static class CS_DrawString
	{
		public static Graphics S_graphics;

		public static SolidBrush dsh;

		public static Font dfont;

		public static float angle;

		/// <summary>
		/// The anchored overloads overwrite this with the caller's point, and the one-argument
		/// DrawString then keeps the shifted value. Calling DrawString(dst) twice in a row
		/// therefore shifts it twice.
		/// </summary>
		public static PointF O_Point;

		/// <summary>
		/// Anchor code 0 to 8, read as a 3x3 grid: column = Arrow % 3 picks left, middle or right,
		/// and row = Arrow / 3 picks top, middle or bottom.
		/// </summary>
		public static byte Arrow;

		public static E_StringArrow StringArrow;

		public static void DrawString(string dst)
		{
			// x and y count half-widths and half-heights to move back. Any Arrow outside 0 to 8
			// leaves both at 0, so the text's top-left corner sits on the point.
			int x = 0;
			int y = 0;
			switch (CS_DrawString.Arrow)
			{
			case 0:
				x = 0;
				y = 0;
				break;
			case 1:
				x = -1;
				y = 0;
				break;
			case 2:
				x = -2;
				y = 0;
				break;
			case 3:
				x = 0;
				y = -1;
				break;
			case 4:
				x = -1;
				y = -1;
				break;
			case 5:
				x = -2;
				y = -1;
				break;
			case 6:
				x = 0;
				y = -2;
				break;
			case 7:
				x = -1;
				y = -2;
				break;
			case 8:
				x = -2;
				y = -2;
				break;
			}
			// Example: Arrow 4 with text measuring 40 by 12 at (100,50) moves the point by
			// (-20,-6) to (80,44), which centres the text on the original point.
			CS_DrawString.O_Point.X += x * (CS_DrawString.S_graphics.MeasureString(dst, CS_DrawString.dfont).Width / 2f);
			CS_DrawString.O_Point.Y += y * (CS_DrawString.S_graphics.MeasureString(dst, CS_DrawString.dfont).Height / 2f);
			CS_DrawString.S_graphics.DrawString(dst, CS_DrawString.dfont, CS_DrawString.dsh, CS_DrawString.O_Point);
		}

		public static void DrawString(string dst, PointF pt)
		{
			CS_DrawString.O_Point = pt;
			CS_DrawString.DrawString(dst);
		}

		public static void DrawString(string dst, PointF pt, byte f_Arrow)
		{
			CS_DrawString.O_Point = pt;
			CS_DrawString.Arrow = f_Arrow;
			CS_DrawString.DrawString(dst);
		}

		public static void DrawString(string dst, PointF pt, E_StringArrow StringArrow)
		{
			CS_DrawString.O_Point = pt;
			// Each enum name maps to the matching grid code. An enum value not listed here leaves
			// Arrow at its previous setting.
			switch (StringArrow)
			{
			case E_StringArrow.Left_Up:
				CS_DrawString.Arrow = 0;
				break;
			case E_StringArrow.Mid_Up:
				CS_DrawString.Arrow = 1;
				break;
			case E_StringArrow.Right_Up:
				CS_DrawString.Arrow = 2;
				break;
			case E_StringArrow.Left_Mid:
				CS_DrawString.Arrow = 3;
				break;
			case E_StringArrow.Mid_Mid:
				CS_DrawString.Arrow = 4;
				break;
			case E_StringArrow.Right_Mid:
				CS_DrawString.Arrow = 5;
				break;
			case E_StringArrow.Left_Down:
				CS_DrawString.Arrow = 6;
				break;
			case E_StringArrow.Mid_Down:
				CS_DrawString.Arrow = 7;
				break;
			case E_StringArrow.Right_Down:
				CS_DrawString.Arrow = 8;
				break;
			}
			CS_DrawString.DrawString(dst);
		}

		public static void DrawString(Graphics f_g, string dst, Font f_dfont, SolidBrush f_dsh, PointF pt, byte f_Arrow)
		{
			CS_DrawString.O_Point = pt;
			CS_DrawString.S_graphics = f_g;
			CS_DrawString.dsh = f_dsh;
			CS_DrawString.dfont = f_dfont;
			CS_DrawString.Arrow = f_Arrow;
			CS_DrawString.DrawString(dst);
		}

		public static void DrawString(Graphics f_g, string dst, Font f_dfont, SolidBrush f_dsh, PointF pt, E_StringArrow StringArrow)
		{
			CS_DrawString.O_Point = pt;
			CS_DrawString.S_graphics = f_g;
			CS_DrawString.dsh = f_dsh;
			CS_DrawString.dfont = f_dfont;
			switch (StringArrow)
			{
			case E_StringArrow.Left_Up:
				CS_DrawString.Arrow = 0;
				break;
			case E_StringArrow.Mid_Up:
				CS_DrawString.Arrow = 1;
				break;
			case E_StringArrow.Right_Up:
				CS_DrawString.Arrow = 2;
				break;
			case E_StringArrow.Left_Mid:
				CS_DrawString.Arrow = 3;
				break;
			case E_StringArrow.Mid_Mid:
				CS_DrawString.Arrow = 4;
				break;
			case E_StringArrow.Right_Mid:
				CS_DrawString.Arrow = 5;
				break;
			case E_StringArrow.Left_Down:
				CS_DrawString.Arrow = 6;
				break;
			case E_StringArrow.Mid_Down:
				CS_DrawString.Arrow = 7;
				break;
			case E_StringArrow.Right_Down:
				CS_DrawString.Arrow = 8;
				break;
			}
			CS_DrawString.DrawString(dst);
		}

		public static void DrawStringR(System.Drawing.Graphics gg, System.String str, System.Drawing.Font ft, System.Drawing.SolidBrush fsh, System.Drawing.PointF pf, float Du)
		{
			PointF pf1;
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
			// Subtracting half the measured size from the centre gives a top-left corner, so the
			// text is centred on pf.
			pf1 = new PointF(pf.X - gg.MeasureString(str, ft).Width / 2f, pf.Y - gg.MeasureString(str, ft).Height / 2f);
			// Matrix.RotateAt turns by Du degrees about pf, so the centred text spins around its
			// own middle.
			matrix.RotateAt(Du, pf);
			gg.Transform = matrix;
			gg.DrawString(str, ft, fsh, pf1);
			// Resetting sets the surface to the identity transform, not to any transform gg had
			// before the call.
			matrix.Reset();
			gg.Transform = matrix;
			return ;
		}

		public static void DrawStringRA(System.Drawing.Graphics gg, System.String str, System.Drawing.Font ft, System.Drawing.SolidBrush fsh, System.Drawing.PointF pf, float Du)
		{
			PointF pf1;
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
			pf1 = new PointF(pf.X - gg.MeasureString(str, ft).Width / 2f, pf.Y - gg.MeasureString(str, ft).Height / 2f);
			matrix.RotateAt(Du, pf);
			gg.Transform = matrix;
			gg.DrawString(str, ft, fsh, pf1);
			matrix.Reset();
			gg.Transform = matrix;
			return ;
		}
	}
}
