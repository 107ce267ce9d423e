/*
 * Draws a circular polar diagram on a GDI+ surface and converts between polar positions and screen
 * points around the centre O. RdPoint holds one angle in both degrees and radians, plus a radius.
 * CYuan places 0° straight above O, with angles growing clockwise, so 90° lies to the right. Radii
 * use two units: RdToXyPoint and the DrawLine overloads take pixels, while RdVToXyPoint,
 * DrawVLine, DrawText and XyToRdPoint scale by R / R_Vlaue, so R_Vlaue is the value that falls on
 * the outer ring. draw sets the ring spacing and assigns bfont, the font DrawText uses.
 */
using System;
using System.Drawing;
using ZalneTix.CPhysics;
using ZalneTix.DrawText;
using System.Drawing.Drawing2D;

namespace ZalneTix.NewCalsaza05
{
    #region 气象极坐标类
    /// <summary>
    /// 气象极坐标类
    /// </summary>
    public class RdPoint
    {
        /// <summary>
        /// 角度/压值  可用Du属性
        /// </summary>
        public float R = 0;

        private float sDu;
        /// <summary>
        /// 角度   可用 -360<Du<360
        /// </summary>
        public float Du
        {
            set
            {
                sDu = value;
                // The same angle is stored in radians so CYuan's trigonometry can read fD
                // directly, e.g. 90° becomes about 1.5708.
                sfD = sDu * 3.1415925f / 180;
            }
            get
            {
                return sDu;
            }
        }
        private float sfD;
        /// <summary>
        /// 角度    -2π<fD<2π
        /// </summary>
        public float fD
        {
            set
            {
                sfD = value;
                // Converts back to degrees, so Du and fD always describe one angle whichever
                // setter ran last.
                sDu = sfD * 180 / 3.1415925f;
            }
            get
            {
                return sfD;
            }
        }
        /// <summary>
        /// Leaves R and both angles at zero, which maps to the centre point.
        /// </summary>
        public RdPoint()
        { }
        /// <summary>
        /// 气象极坐标类
        /// </summary>
        /// <param name="dd">角度值</param>
        /// <param name="RR">压值</param>
        public RdPoint(float dd, float RR)
        {
            this.Du = dd;
            this.R = RR;
        }
    }
    #endregion

    #region 气象笛卡尔坐标类

    /// <summary>
    /// O is the pixel centre, R the pixel radius of the outermost value ring and SumV the number of
    /// rings; every method takes its Graphics as a parameter rather than reading the pDC field.
    /// </summary>
    public class CYuan
    {
        public Graphics pDC;
        public PointF O;
        private float sR;
        /// <summary>
        /// 半径（包括足够绘制风杆，均匀分布在外层单元体上）
        /// </summary>
        public float R
        {
            set
            {
                sR = value;
                // Setting R also sets Lengh to R / 2, e.g. R = 200 gives Lengh = 100.
                sLengh = sR / 2;
            }
            get
            {
                return sR;
            }
        }
        private float sLengh;
        /// <summary>
        /// 边长
        /// </summary>
        public float Lengh
        {
            set
            {
                sLengh = value;
                // Setting Lengh sets R to Lengh / 2, e.g. Lengh = 100 gives R = 50.
                sR = sLengh / 2;
            }
            get
            {
                return sLengh;
            }
        }

        /// <summary>
        /// Pixel spacing and value spacing between rings, recomputed at the start of each draw
        /// call.
        /// </summary>
        private float dR;
        private float dV;
        public System.Drawing.Pen dPen;
        public System.Drawing.Pen fPen;
        public float R_Vlaue = 0;
        public System.Drawing.Font bfont;
        public int SumV;
        public void DrawText(Graphics pDC, SolidBrush sB, string Str, float d1, float r1)
        {
            // r1 is in value units; RdVToXyPoint turns it into pixels and the text is centred on
            // that point.
            RdPoint rd = new RdPoint(d1, r1);
            CS_DrawString.DrawString(pDC, Str, bfont, sB, RdVToXyPoint(rd), E_StringArrow.Mid_Mid);
        }
        public void draw(Graphics pDC)
        {
            // With R = 200, R_Vlaue = 50 and SumV = 5, rings are 40 px apart and labelled 10, 20,
            // 30, 40 and 50.
            dR = sR / SumV;
            dV = R_Vlaue / SumV;
            GraphicsPath path = new GraphicsPath();
            // The gradient path has four times the drawn radius, so the filled disk shows only the
            // inner quarter of the white-to-dark blend.
            path.AddEllipse(O.X - 4 * sR, O.Y - 4 * sR, 8 * sR, 8 * sR);
            PathGradientBrush brush = new PathGradientBrush(path);
            brush.CenterColor = Color.FromArgb(255, 255, 255, 255);
            Color[] colors ={ Color.FromArgb(255, 0, 0, 50) };
            brush.SurroundColors = colors;
            pDC.FillEllipse(brush, O.X - sR, O.Y - sR, 2 * sR, 2 * sR);
            Font dFont = new Font("宋体", sR / 20);
            bfont = new Font("宋体", sR / 25);
            SolidBrush sB = new SolidBrush(this.dPen.Color);
            float rr;
            String str;
            float ha, Wx;
            for (int hh = 1; hh <= SumV; hh++)
            {
                rr = hh * dR;
                str = (dV * hh).ToString();
                Wx = pDC.MeasureString(str, bfont).Width / 2;
                ha = pDC.MeasureString(str, bfont).Height;
                float da;
                // da is the half-angle, in degrees, that the label height subtends at radius rr,
                // e.g. ha = 12 and rr = 40 give atan(0.15) ≈ 8.5°.
                da = (float)(Math.Atan(ha / (2 * rr)) * 180 / ConstWeather.Pi);

                // GDI+ arcs start on the positive x axis and run clockwise, so starting at da and
                // sweeping 360 − 2da leaves a gap centred on the right, where this ring's label
                // goes.
                pDC.DrawArc(this.dPen, O.X - rr, O.Y - rr, 2 * rr, 2 * rr, da, 360 - 2 * da);
                // Angle 90 is the right side of O in this convention, so each label lands in its
                // ring's gap.
                CS_DrawString.DrawString(pDC, str, bfont, sB, RdToXyPoint(new RdPoint(90, dR * hh)), E_StringArrow.Mid_Mid);
                // Joins the previous ring's label to this one along the right half of the
                // horizontal axis, keeping the axis clear of the labels; both ends use this
                // label's half width.
                pDC.DrawLine(dPen, new PointF(O.X + rr - dR + Wx, O.Y), new PointF(O.X + rr - Wx, O.Y));
            }

            rr = sR;
            Wx = pDC.MeasureString(dV.ToString(), bfont).Width / 2;
            pDC.DrawLine(this.dPen, new PointF(O.X, O.Y - rr), new PointF(O.X, O.Y + rr));
            // The left part of the horizontal axis is drawn in one piece, up to just short of the
            // first ring's label.
            pDC.DrawLine(this.dPen, new PointF(O.X - rr, O.Y), new PointF(O.X + dR - Wx, O.Y));
            // The degree scale sits outside the value rings at 1.17 R: 10° ticks with labels
            // rotated to their angle, then shorter 5° and 1° ticks.
            rr = sR * 1.17f;
            for (int ii = 10; ii <= 360; ii += 10)
            {
                DrawLine(pDC, dPen, ii, rr * 0.94f, ii, rr);
                CS_DrawString.DrawStringR(pDC, ii.ToString(), dFont, sB, RdToXyPoint(new RdPoint(ii, rr * 0.9f)), ii);
            }
            float dDu = 5f;
            for (int ii = 1; ii <= 360 / dDu; ii++) DrawLine(pDC, dPen, ii * dDu, rr * 0.96f, ii * dDu, rr);//十状
            // Integer division makes 5 * (ii / 5) equal ii only for multiples of 5, so these 1°
            // ticks skip positions already ticked; e.g. ii = 7 gives 5 * 1 = 5 ≠ 7.
            for (int ii = 1; ii <= 360; ii++) if (5 * (ii / 5) != ii) DrawLine(pDC, dPen, ii, rr * 0.98f, ii, rr);//5状

            pDC.DrawEllipse(dPen, O.X - rr, O.Y - rr, 2 * rr, 2 * rr);
            // A second circle 2 px further out gives the rim a double line.
            rr = rr + 2;
            pDC.DrawEllipse(dPen, O.X - rr, O.Y - rr, 2 * rr, 2 * rr);
        }
        public void DrawVLine(Graphics pDC, Pen sPen, float d1, float r1, float d2, float r2)
        {
            // Radii here are in value units, unlike the DrawLine overloads, which take pixel
            // radii.
            RdPoint rd1 = new RdPoint(d1, r1), rd2 = new RdPoint(d2, r2);
            pDC.DrawLine(sPen, RdVToXyPoint(rd1), RdVToXyPoint(rd2));
        }
        public void DrawLine(Graphics pDC, Pen sPen, float d1, float r1, float d2, float r2)
        {
            RdPoint rd1 = new RdPoint(d1, r1), rd2 = new RdPoint(d2, r2);
            pDC.DrawLine(sPen, RdToXyPoint(rd1), RdToXyPoint(rd2));
        }
        public void DrawLine(Graphics pDC, float d1, float r1, float d2, float r2)
        {
            RdPoint rd1 = new RdPoint(d1, r1), rd2 = new RdPoint(d2, r2);
            pDC.DrawLine(fPen, RdToXyPoint(rd1), RdToXyPoint(rd2));
        }

        public void DrawLine(Graphics pDC, Pen fpen, RdPoint rd1, RdPoint rd2)
        {
            pDC.DrawLine(fPen, RdToXyPoint(rd1), RdToXyPoint(rd2));
        }
        /// <summary>
        /// 转换为笛卡尔坐标
        /// </summary>
        /// <param name="rd">输入极坐标</param>
        /// <returns>输出笛卡尔坐标</returns>
        public PointF RdToXyPoint(RdPoint rd)
        {
            PointF pt = new PointF();
            // Screen Y grows downward, hence the minus sign: Du = 0 lands directly above O, and Du
            // = 90 lands at (O.X + R, O.Y).
            pt.X = O.X + rd.R * (float)Math.Sin(rd.fD);
            pt.Y = O.Y - rd.R * (float)Math.Cos(rd.fD);
            return pt;
        }
        /// <summary>
        /// 转换为笛卡尔坐标
        /// </summary>
        /// <param name="rd">输入极坐标</param>
        /// <returns>输出笛卡尔坐标</returns>
        public PointF RdVToXyPoint(RdPoint rd)
        {
            PointF pt = new PointF();
            // Rescales the caller's RdPoint in place, so passing the same object twice scales it
            // twice; e.g. R = 200, R_Vlaue = 50 and a value of 25 give 100 px.
            rd.R = rd.R * R / R_Vlaue;
            pt.X = O.X + rd.R * (float)Math.Sin(rd.fD);
            pt.Y = O.Y - rd.R * (float)Math.Cos(rd.fD);
            return pt;
        }
        public RdPoint XyToRdPoint(PointF pt)
        {
            RdPoint rd = new RdPoint();
            float xx = pt.X - O.X;
            float yy = O.Y - pt.Y;
            rd.R = (float)Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy, 2));
            // Turns the pixel distance back into value units, undoing RdVToXyPoint's scaling.
            rd.R = R_Vlaue * rd.R / R;
            // yy = 0 would divide by zero in the atan below, so points level with O are assigned
            // directly; O itself gets 90°.
            if (yy == 0 && xx >= 0)
            {
                rd.Du = 90;
                return rd;
            }
            if (yy == 0 && xx < 0)
            {
                rd.Du = 270;
                return rd;
            }
            // Atan gives −90° to 90°, and the branches below spread the result over 0–360: the
            // upper-left quadrant adds 360 and the lower half adds 180, e.g. xx = −1, yy = −1
            // gives 45 + 180 = 225°.
            rd.fD = (float)Math.Atan(xx / yy);
            if (yy > 0)
            {
                if (xx < 0) rd.Du += 360;
            }
            else
            {
                rd.Du += 180;
            }
            return rd;
        }
    }
    #endregion
}
