/*
 * Maps a point to screen space, linear in X and by ln(Y / YMin) in Y.
 */
using System;
using System.Drawing;
namespace renvofen.micaps3
{
	public static class PointChange
	{

		public static PointF LnPXYChange(PointF pf, PointF p0, float XMin, float YMin, float kx, float ky)
		{
			return new PointF(p0.X + kx * (pf.X - XMin), p0.Y + ky * ((float)(System.Math.Log(pf.Y) - System.Math.Log(YMin))));
		}

	}
}
