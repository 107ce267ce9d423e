/*
 * Holds simple 2-D geometry for drawing: a two-point segment with its line equation, and polylines
 * kept in fixed arrays. LinePoint and Lines both index from 1, so slot 0 stays unused and items
 * sit in 1..Count.
 */
namespace ZalneTix.CGeometry
{
	using System;
	using System.Drawing;
	public class LineD
	{
		public PointF P1;

		public PointF P2;

		public bool IsNull;

		private float s_k;

		private float s_b;

		private float s_A;

		private float s_B;

		private float s_C;

		public LineD()
		{
		}

		public LineD(PointF fp1, PointF fp2)
		{
			this.P1 = fp1;
			this.P2 = fp2;
		}

		public float k
		{
			get
			{
				// For a vertical segment both k and b return 0 rather than dividing by zero.
				// Example: P1 (0,1) and P2 (2,5) give k = -4 / -2 = 2 and b = 1.
				if (this.P1.X != this.P2.X)
				{
					this.s_k = (this.P1.Y - this.P2.Y) / (this.P1.X - this.P2.X);
				}
				else
				{
					this.s_k = 0f;
				}
				return this.s_k;
			}
		}

		public float b
		{
			get
			{
				if (this.P1.X != this.P2.X)
				{
					this.s_b = this.P1.Y - this.P1.X * (this.P1.Y - this.P2.Y) / (this.P1.X - this.P2.X);
				}
				else
				{
					this.s_b = 0f;
				}
				return this.s_b;
			}
		}

		/// <summary>
		/// A, B and C give A·x + B·y + C = 0 for every point on the line through P1 and P2.
		/// </summary>
		public float A
		{
			get
			{
				this.s_A = this.P1.Y - this.P2.Y;
				return this.s_A;
			}
		}

		public float B
		{
			get
			{
				this.s_B = this.P2.X - this.P1.X;
				return this.s_B;
			}
		}

		public float C
		{
			get
			{
				this.s_C = this.P1.X * this.P2.Y - this.P1.Y * this.P2.X;
				return this.s_C;
			}
		}

		public void draw(Graphics g, Pen lpen)
		{
			g.DrawLine(lpen, this.P1, this.P2);
		}

		public float Getlengh()
		{
			return (float)System.Math.Sqrt(System.Math.Pow(this.P1.X - this.P2.X, 2.0) + System.Math.Pow(this.P1.Y - this.P2.Y, 2.0));
		}
	}

	public class PointFs
	{
		public int CountPointF;

		public PointF[] pointf = new PointF[3000];

		public PointFs()
		{
		}
	}

	public class LinePoint : PointFs
	{
		/// <summary>
		/// Increments before storing, so the first point goes into slot 1. With 3000 slots the
		/// array holds at most 2999 points, and one more throws IndexOutOfRangeException.
		/// </summary>
		public void AddPointF(PointF pf)
		{
			this.CountPointF++;
			this.pointf[this.CountPointF] = pf;
		}

		public void AddPointF(int No, PointF pf)
		{
			// Example: with count 3 and No 2, slots 4 and 3 take the old 3 and 2, and then pf
			// fills slot 2.
			if (No <= this.CountPointF)
			{
				this.CountPointF++;
				int i = this.CountPointF;
				while (i > No)
				{
					this.pointf[i] = this.pointf[i - 1];
					i--;
				}
				this.pointf[No] = pf;
			}
			else
			{
				this.AddPointF(pf);
			}
		}

		public void DelPointF(int No, PointF pf)
		{
			if (No <= this.CountPointF)
			{
				this.CountPointF--;
				int i = No;
				// Shifts each later point down one slot, overwriting slot No.
				while (i >= 0 && i <= this.CountPointF)
				{
					this.pointf[i] = this.pointf[i + 1];
					i++;
				}
			}
		}

		public void Draw(Graphics g, Pen bPen)
		{
			int i = 1;
			// Joins each point to the next, from slot 1 to slot CountPointF.
			while (i < this.CountPointF)
			{
				g.DrawLine(bPen, this.pointf[i], this.pointf[i + 1]);
				i++;
			}
		}
	}

	public class Lines
	{
		public int CountLine;

		public LinePoint[] line = new LinePoint[200];

		public void Draw(Graphics g, Pen bPen)
		{
			int i = 1;
			// Every entry from 1 to CountLine must be non-null.
			while (i <= this.CountLine)
			{
				this.line[i].Draw(g, bPen);
				i++;
			}
		}
	}

	public class LinesJiao : Lines
	{
		public PointF UpPointF;

		public PointF DownPointF;
	}
}
