using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;
using ZalneTix.NewCalsaza05;
using ZalneTix.CalsaZaData.ReadBasic;


namespace renvofen.micaps3
{
    /// <summary>
    /// 干绝热线属性定义
    /// </summary>
    public class CProperty_Tb
    {
        /// <summary>
        /// 干绝热线间隔
        /// </summary>
        private int sdTb = 20;
        /// <summary>
        /// 线颜色
        /// </summary>
        private Color slColor = Color.Red;
        /// <summary>
        /// 线型
        /// </summary>
        private E_lineStyle sLineStyle;
        /// <summary>
        /// 线宽
        /// </summary>
        private int swline = 1;

        /// <summary>
        /// 干绝热线间隔 属性
        /// </summary>
        [Category("干绝热线设置")]
        public int 干绝热线间隔
        {
            get { return sdTb; }
            set
            {
                // Storing the spacing alone changes nothing on screen; it must be copied to
                // XoY.d_Tb and XoY.Init() run before drawing so the adiabats are rebuilt with the
                // new interval.
                sdTb = value;
                // CCalsaza.XoY is shared static state, so this setter assumes the chart has already
                // been created; before that, these calls have nothing to act on.
                CCalsaza.XoY.d_Tb = sdTb;
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }
        /// <summary>
        /// 线颜色 属性
        /// </summary>
        [Category("干绝热线设置")]
        public Color 线颜色
        {
            get { return slColor; }
            set
            {
                slColor = value;
                // Both TbPen and TbPenA take the colour so every dry-adiabat pen stays the same
                // colour; only TbPen gets the dash style and width below.
                CCalsaza.XoY.TbPen.Color = slColor;
                CCalsaza.XoY.TbPenA.Color = slColor;
                // Init() runs before DrawCalsaza here and in the other XoY pen setters, so the
                // background layer is rebuilt with the changed pen before the curves are drawn
                // over it.
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }
        /// <summary>
        /// 线型 属性
        /// </summary>
        [Category("干绝热线设置")]
        public E_lineStyle 线型
        {
            get { return sLineStyle; }
            set
            {
                sLineStyle = value;
                // Only the three E_lineStyle members are handled; any other value leaves the pen's
                // dash style as it was, though the field still stores it.
                switch (sLineStyle)
                {
                    case E_lineStyle.实线:
                        CCalsaza.XoY.TbPen.DashStyle = DashStyle.Solid;
                        break;
                    case E_lineStyle.点线:
                        CCalsaza.XoY.TbPen.DashStyle = DashStyle.Dot;
                        break;
                    case E_lineStyle.虚线:
                        CCalsaza.XoY.TbPen.DashStyle = DashStyle.Dash;
                        break;
                }
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }
        /// <summary>
        /// 线宽 属性
        /// </summary>
        [Category("干绝热线设置")]
        public int 线宽
        {
            get { return swline; }
            set
            {
                swline = value;
                // An int width goes straight to the pen; a value of 0 or less reaches GDI+
                // unchecked.
                CCalsaza.XoY.TbPen.Width = swline;
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }
    }

    /// <summary>
    /// 等饱和比湿特性定义
    /// </summary>
    public class CProperty_Td
    {
        /// <summary>
        /// 线颜色
        /// </summary>
        private Color slColor = Color.Green;
        /// <summary>
        /// 线型
        /// </summary>
        private E_lineStyle sLineStyle;
        /// <summary>
        /// 线宽
        /// </summary>
        private int swline = 1;

        /// <summary>
        /// 线颜色 属性
        /// </summary>
        [Category("等饱和比湿设置")]
        public Color 线颜色
        {
            get { return slColor; }
            set { slColor = value; }
        }
        /// <summary>
        /// 线型 属性
        /// </summary>
        [Category("等饱和比湿设置")]
        public E_lineStyle 线型
        {
            get { return sLineStyle; }
            set { sLineStyle = value; }
        }
        /// <summary>
        /// 线宽 属性
        /// </summary>
        [Category("等饱和比湿设置")]
        public int 线宽
        {
            get { return swline; }
            set { swline = value; }
        }

    }

    /// <summary>
    /// 层结曲线特性定义
    /// </summary>
    public class CProperty_Tc
    {
        /// <summary>
        /// 线颜色
        /// </summary>
        private Color slColor = Color.Blue;
        /// <summary>
        /// 线型
        /// </summary>
        private E_lineStyle sLineStyle;
        /// <summary>
        /// 线宽
        /// </summary>
        private int swline = 1;
        /// <summary>
        /// 层结点 为True则标层结点
        /// </summary>
        private bool IsTuShow;
        /// <summary>
        /// 是否标值 为True则标值
        /// </summary>
        private bool IsCaption;

        /// <summary>
        /// 线颜色 属性
        /// </summary>
        [Category("层结曲线设置")]
        public Color 线颜色
        {
            get { return slColor; }
            set
            {
                slColor = value;
                // The sounding curve pen is drawn in DrawCalsaza itself, so no Init() is needed; the
                // chart is only redrawn and the picture box refreshed.
                CCalsaza.CPen.Color = slColor;
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }
        /// <summary>
        /// 线型 属性
        /// </summary>
        [Category("层结曲线设置")]
        public E_lineStyle 线型
        {
            get { return sLineStyle; }
            set { sLineStyle = value; }
        }
        /// <summary>
        /// 线宽 属性
        /// </summary>
        [Category("层结曲线设置")]
        public int 线宽
        {
            get { return swline; }
            set
            {
                swline = value;
                CCalsaza.CPen.Width = swline;
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }
        /// <summary>
        /// 是否绘制层结点
        /// </summary>
        [Category("层结曲线设置")]
        public bool 是否显示层结点
        {
            get { return IsTuShow; }
            set
            {
                IsTuShow = value;
                // Shows the points by adding DrawCengJiePoint to the DrawCalsaza multicast delegate,
                // and hides them by removing it. Setting true twice adds it twice, so it draws
                // twice; a single false then removes only one copy.
                if (IsTuShow)
                {
                    CCalsaza.DrawCalsaza += new d_Draw(CCalsaza.DrawCengJiePoint);
                }
                else
                {
                    // Removing a handler that was never added leaves DrawCalsaza unchanged. If the
                    // last handler is removed, DrawCalsaza becomes null and the call below throws.
                    CCalsaza.DrawCalsaza -= new d_Draw(CCalsaza.DrawCengJiePoint);
                }
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }
        /// <summary>
        /// 是否标值(有关层结点)
        /// </summary>
        [Category("层结曲线设置")]
        public bool 是否标值
        {
            get { return IsCaption; }
            set
            {
                IsCaption = value;
                // Works the same way as the level-point switch: each true adds one
                // DrawCengJieString handler and each false removes one, so repeated true values
                // stack labels.
                if (IsCaption)
                {
                    CCalsaza.DrawCalsaza += new d_Draw(CCalsaza.DrawCengJieString);
                }
                else
                {
                    CCalsaza.DrawCalsaza -= new d_Draw(CCalsaza.DrawCengJieString);
                }
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }

    }

    /// <summary>
    /// 状态曲线特性定义
    /// </summary>
    public class CProperty_Tz
    {
        /// <summary>
        /// 线颜色
        /// </summary>
        private Color slColor = Color.FromArgb(255,150,0,0);
        /// <summary>
        /// 线型
        /// </summary>
        private E_lineStyle sLineStyle;
        /// <summary>
        /// 线宽
        /// </summary>
        private int swline = 1;

        /// <summary>
        /// 线颜色属性
        /// </summary>
        [Category("状态曲线设置")]
        public Color 线颜色
        {
            get { return slColor; }
            set
            {
                slColor = value;
                CCalsaza.ZPen.Color = slColor;
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }
        /// <summary>
        /// 线型属性
        /// </summary>
        [Category("状态曲线设置")]
        public E_lineStyle 线型
        {
            get { return sLineStyle; }
            set
            {
                sLineStyle = value;
                switch (sLineStyle)
                {
                    case E_lineStyle.实线:
                        CCalsaza.ZPen.DashStyle = DashStyle.Solid;
                        break;
                    case E_lineStyle.点线:
                        CCalsaza.ZPen.DashStyle = DashStyle.Dot;
                        break;
                    case E_lineStyle.虚线:
                        CCalsaza.ZPen.DashStyle = DashStyle.Dash;
                        break;
                }
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }
        /// <summary>
        /// 线宽属性
        /// </summary>
        [Category("状态曲线设置")]
        public int 线宽
        {
            get { return swline; }
            set
            {
                swline = value;
                CCalsaza.ZPen.Width = swline;
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();

            }
        }

    }

    /// <summary>
    /// 湿绝热线特性定义
    /// </summary>
    public class CProperty_Te
    {
        /// <summary>
        /// 湿绝热线间隔
        /// </summary>
        private int sdTe = 20;
        /// <summary>
        /// 线颜色
        /// </summary>
        private Color slColor = Color.FromArgb(100,0,110,0);
        /// <summary>
        /// 线型
        /// </summary>
        private E_lineStyle sLineStyle;
        /// <summary>
        /// 线宽
        /// </summary>
        private int swline = 1;

        /// <summary>
        /// 湿绝热线间隔 属性
        /// </summary>
        [Category("湿绝热线设置")]
        public int 湿绝热线间隔
        {
            get { return sdTe; }
            set
            {
                sdTe = value;
                // Same as the dry-adiabat spacing: d_Te must be set before Init() so the moist
                // adiabats are regenerated at the new interval.
                CCalsaza.XoY.d_Te = sdTe;
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }
        /// <summary>
        /// 线颜色属性
        /// </summary>
        [Category("湿绝热线设置")]
        public Color 线颜色
        {
            get { return slColor; }
            set
            {
                slColor = value;
                CCalsaza.XoY.TePen.Color = slColor;
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }
        /// <summary>
        /// 线型属性
        /// </summary>
        [Category("湿绝热线设置")]
        public E_lineStyle 线型
        {
            get { return sLineStyle; }
            set
            {
                sLineStyle = value;
                switch (sLineStyle)
                {
                    case E_lineStyle.实线:
                        CCalsaza.XoY.TePen.DashStyle = DashStyle.Solid;
                        break;
                    case E_lineStyle.点线:
                        CCalsaza.XoY.TePen.DashStyle = DashStyle.Dot;
                        break;
                    case E_lineStyle.虚线:
                        CCalsaza.XoY.TePen.DashStyle = DashStyle.Dash;
                        break;
                }
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }
        /// <summary>
        /// 线宽属性
        /// </summary>
        [Category("湿绝热线设置")]
        public int 线宽
        {
            get { return swline; }
            set
            {
                swline = value;
                CCalsaza.XoY.TePen.Width = swline;
                CCalsaza.XoY.Init();
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }
    }

    /// <summary>
    /// 枚举类型风杆停靠方式
    /// </summary>
    public enum e_WindStyle
    {
        /// <summary>
        /// 边停靠
        /// </summary>
        边停靠,
        /// <summary>
        /// 嵌入
        /// </summary>
        嵌入
    }
    /// <summary>
    /// 风向杆属性定义
    /// </summary>
    public class CProperty_Wind 
    {
        /// <summary>
        /// 停靠方式
        /// </summary>
        private e_WindStyle sTing;
        /// <summary>
        /// 尺寸级别
        /// </summary>
        private double s_Size = 1.5;
        /// <summary>
        /// 尺寸级别属性
        /// </summary>
        [Category("风向杆设置")]
        public double 尺寸级别
        {
            get { return s_Size; }
            set
            {
                s_Size = value;
                // SizeJi is a double scale factor; the default is 1.5. TWind.Size is an int and is
                // not set here.
                CCalsaza.SizeJi = s_Size;
                CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                CCalsaza.XoY.PB.Refresh();
            }
        }
        /// <summary>
        /// 停靠方式属性
        /// </summary>
        [Category("风向杆设置")]
        public e_WindStyle 停靠方式
        {
            get { return sTing; }
            set
            {
                sTing = value;
                // Docked mode is shown by an empty ShowType, and embedded mode by "Qian". Any
                // other enum value skips the redraw entirely.
                switch (sTing)
                {
                    case e_WindStyle.边停靠:
                        // Any code that reads tWind.ShowType has to compare against exactly these
                        // two strings.
                        CCalsaza.tWind.ShowType = "";
                        CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                        CCalsaza.XoY.PB.Refresh();
                        break;
                    case e_WindStyle.嵌入:
                        CCalsaza.tWind.ShowType = "Qian";
                        CCalsaza.DrawCalsaza(CCalsaza.XoY.pDC);
                        CCalsaza.XoY.PB.Refresh();
                        break;
                }
            }
        }
    }
}
