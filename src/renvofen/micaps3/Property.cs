/*
 * Holds the display settings for the chart: contour pen colors and one shared line width, fill
 * colors, a wind symbol scale, a font, show/hide switches for fills, contours, the title and
 * helper lines, contour steps and lower bounds, and the Y-axis pressure range as text. Apart from
 * the five read-only pen properties, each public property only gets or sets one protected field,
 * with no checks and no change event. The Category, Description, Browsable and TypeConverter
 * attributes tell a property grid how to group, label, hide or edit each entry. The pen properties
 * rebuild all five pens from the current colors and width every time any of them is read.
 */
using System.Drawing;
using System.ComponentModel;

namespace renvofen.micaps3
{
   public class Property
    {
        /// <summary>
        /// Starts null because nothing here assigns a default, so 字体字号 returns null until a font is
        /// set through it.
        /// </summary>
        protected Font font;//字体设置

        /// <summary>
        /// Every pen built by GetIsoPen uses this width. A new value only shows up in pens built by
        /// a later pen-property read.
        /// </summary>
        protected float LineWide=1.0f;//所有等值线宽度
        /// <summary>
        /// The setter of 风符号大小 stores any float, including zero or a negative value, with no range
        /// check.
        /// </summary>
        protected float symbolSize = 2.0f;//风符号大小倍数

        /// <summary>
        /// Does nothing. Every default comes from a field initializer, and fields without one start
        /// at their type default: null pens and font, Color.Empty fill colors, and false flags.
        /// </summary>
        public Property()
        {

        }
        //画笔
        protected Pen TPen;//温度线的颜色
        /// <summary>
        /// These pen fields stay null until a pen property is read, because GetIsoPen is the only
        /// code that assigns them. Derived code that reads the fields directly gets null, or
        /// whatever pen was built last.
        /// </summary>
        protected Pen LTPen;//露点温度线的颜色
        protected Pen WLCPen;
        protected Pen FSPen;
        protected Pen HPen;//高度值颜色
        //颜色
        protected Color TColor;//温度填图颜色 
        /// <summary>
        /// Fill colors have no initializer, so they are Color.Empty until set through the 填图颜色
        /// properties.
        /// </summary>
        protected Color LTColor;//露点温度填图颜色 
        protected Color FColor;//风填图颜色 
        protected Color HColor;//高度值填图颜色 
        //等值线颜色
        protected Color TPenColor = Color.Blue;
        /// <summary>
        /// Together with TPenColor above, these are the contour defaults: blue for temperature,
        /// green for dew point and wind speed, gray for the depression lines and black for height.
        /// </summary>
        protected Color LTPenColor=Color.Green;
        protected Color WLCPenColor = Color.Gray;
        protected Color FSPenColor = Color.Green;
        protected Color HPenColor = Color.Black;

        /// <summary>
        /// Creates five new Pen objects from the current colors and LineWide and replaces whatever
        /// the pen fields held. Every pen getter calls it, so reading any one pen rebuilds all
        /// five.
        /// </summary>
        protected void GetIsoPen()//获取等值线画笔
        {
            TPen = new Pen(TPenColor, LineWide);
            LTPen = new Pen(LTPenColor, LineWide);
            WLCPen = new Pen(WLCPenColor, LineWide);
            FSPen = new Pen(FSPenColor, LineWide);
            HPen = new Pen(HPenColor, LineWide);
        }
        //等值线颜色
        #region 等值线颜色
        /// <summary>
        /// 等值线线宽
        /// </summary>
        [Category("等值线画笔设置"), Description("等值线画笔线宽")]
        public float 线宽
        {
            get
            {
                return LineWide;
            }
            set
            {
                // Any float is accepted. The value only reaches a Pen when a pen property is read
                // next.
                LineWide = value;
            }
        }
        /// <summary>
        /// The color setters only store the value. Pens already handed out keep their old color, so
        /// a caller has to read the pen property again to get one in the new color.
        /// </summary>
        [Category("等值线画笔设置"), Description("温度等值线")]
        public Color 温度等值线颜色
        {
            get
            {
                return TPenColor;
            }
            set
            {
                TPenColor = value;
            }
        }
        [Category("等值线画笔设置"), Description("露点温度等值线")]
        public Color 露点温度等值线颜色
        {
            get
            {
                return LTPenColor;
            }
            set
            {
                LTPenColor = value;
            }
        }
        [Category("等值线画笔设置"), Description("温度露点差等值线")]
        public Color 温度露点差等值线颜色
        {
            get
            {
                return WLCPenColor;
            }
            set
            {
                WLCPenColor = value;
            }
        }
        [Category("等值线画笔设置"), Description("风速等值线")]
        public Color 风速等值线颜色
        {
            get
            {
                return FSPenColor;
            }
            set
            {
                FSPenColor = value;
            }
        }
        [Category("等值线画笔设置"), Description("高度等值线")]
        public Color 高度等值线颜色
        {
            get
            {
                return HPenColor;
            }
            set
            {
                HPenColor = value;
            }
        }
        #endregion

        //符号大小设置
        #region 符号大小设置

        [Category("符号大小"), Description("风符号大小")]
        public float 风符号大小
        {
            get
            {
                return symbolSize;
            }
            set
            {
                symbolSize = value;
            }
        }

        #endregion
        //字体设置
        #region 字体设置
        /// <summary>
        /// 字体设置
        /// </summary>
        [Category("填图字体设置"), Description("设置字体、字号")]
        public Font 字体字号
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        #endregion    
        //填图颜色设置
        #region 填图颜色设置
        /// <summary>
        /// 温度填图颜色设置
        /// </summary>
        [Category("填图颜色设置"), Description("设置温度颜色")]
        public Color 温度的填图颜色
        {
            get
            {
                return TColor;
            }
            set
            {
                TColor = value;
            }
        }
        [Category("填图颜色设置"), Description("设置高度颜色")]
        public Color 高度的填图颜色
        {
            get
            {
                return HColor;
            }
            set
            {
                HColor = value;
            }
        }
        /// <summary>
        /// 露点温度填图颜色设置
        /// </summary>
        [Category("填图颜色设置"),Description("设置露点温度颜色")]
        public Color 露点温度的填图颜色
        {
            get
            {
                return LTColor;
            }
            set
            {
                LTColor = value;
            }
        }
        /// <summary>
        /// 风填图颜色设置
        /// </summary>
        [Category("填图颜色设置"), Description("设置风颜色")]
        public Color 风的填图颜色
        {
            get
            {
                return FColor;
            }
            set
            {
                FColor = value;
            }
        }

        #endregion
        //填图异现设置
        #region 填图异现设置 
        /// <summary>
        /// 温度填图异现
        /// </summary>
        [Category("常用填图显隐设置"),Description("隐现温度要素，双击可切换")]
        public bool 温度的填图显示
        {
            get
            {
                return showTtiantu;
            }
            set
            {
                showTtiantu = value;
            }
        }
        /// <summary>
        /// This field is declared after the property that uses it, which C# allows; the other three
        /// fill flags are declared further down.
        /// </summary>
        protected bool showTtiantu = true;
        [Category("常用填图显隐设置"), Description("隐现高度要素，双击可切换")]
        public bool 高度的填图显示
        {
            get
            {
                return showHtiantu;
            }
            set
            {
                showHtiantu = value;
            }
        }
        /// <summary>
        /// 露点温度填图异现
        /// </summary>
        [Category("常用填图显隐设置"),Description("隐现温度露点差要素，双击可切换")]
        public bool 露点温度的填图显示
        {
            get
            {
                return showLTtiantu;
            }
            set
            {
                showLTtiantu = value;
            }
        }
        /// <summary>
        /// 风填图异现
        /// </summary>
        [Category("常用填图显隐设置"), Description("隐现风要素，双击可切换")]
        public bool 风的填图显示
        {
            get
            {
                return showFtiantu;
            }
            set
            {
                showFtiantu = value;
            }
        }

        /// <summary>
        /// With showTtiantu above, this gives the fill defaults: temperature and height fills
        /// shown, the fills in showLTtiantu and showFtiantu hidden.
        /// </summary>
        protected bool showHtiantu = true;
        protected bool showLTtiantu = false;
        protected bool showFtiantu = false;
        
        #endregion  
        //等值线显隐设置
        #region 等值线显隐设置
        /// <summary>
        /// 温度等值线显示
        /// </summary>
        [Browsable(false), Category("等值线画笔设置"), Description("设置温度画笔")]
        public Pen 温度画笔
        {
            // Because GetIsoPen runs first, each read returns a freshly built pen with the current
            // 温度等值线颜色 and 线宽. Two reads return different Pen instances.
            get
            {
                GetIsoPen();
                return TPen;
            }
        }
        /// <summary>
        /// 露点温度等值线显示
        /// </summary>
        [Browsable(false),Category("等值线画笔设置"), Description("设置露点温度画笔")]
        public Pen 露点温度画笔
        {
            get
            {
                GetIsoPen();
                return LTPen;
            }
        }
        /// <summary>
        /// 温度露点差等值线显示
        /// </summary>
        [Browsable(false), Category("等值线画笔设置"), Description("设置温度露点差画笔")]
        public Pen 温度露点差画笔
        {
            get
            {
                GetIsoPen();
                return WLCPen;
            }
        }
        /// <summary>
        /// 风速等值线显示
        /// </summary>
        [Browsable(false), Category("等值线画笔设置"), Description("设置风速画笔")]
        public Pen 风速画笔
        {
            get
            {
                GetIsoPen();
                return FSPen;
            }
        }
        /// <summary>
        /// Browsable(false) keeps these read-only Pen properties out of the property grid. There,
        /// only the color and width entries can be edited.
        /// </summary>
        [Browsable(false), Category("等值线画笔设置"), Description("设置高度画笔")]
        public Pen 高度画笔
        {
            get
            {
                GetIsoPen();
                return HPen;
            }
        }
        [Category("常用等值线显隐设置"), Description("隐现温度要素，双击可切换")]
        public bool 温度的等值线显示
        {
            get
            {
                return showTisoline;
            }
            set
            {
                showTisoline = value;
            }
        }
        [Category("常用等值线显隐设置"), Description("隐现高度要素，双击可切换")]
        public bool 高度的等值线显示
        {
            get
            {
                return showHisoline;
            }
            set
            {
                showHisoline = value;
            }
        }
        [Category("常用等值线显隐设置"), Description("隐现露点温度要素，双击可切换")]
        public bool 露点温度的等值线显示
        {
            get
            {
                return showLTisoline;
            }
            set
            {
                showLTisoline = value;
            }
        }
        [Category("常用等值线显隐设置"), Description("隐现温度露点差要素，双击可切换")]
        public bool 温度露点差的等值线显示
        {
            get
            {
                return showWLCisoline;
            }
            set
            {
                showWLCisoline = value;
            }
        }
        [Category("常用等值线显隐设置"), Description("隐现风要素，双击可切换")]
        public bool 风速的等值线显示
        {
            get
            {
                return showFSisoline;
            }
            set
            {
                showFSisoline = value;
            }
        }
        /// <summary>
        /// showTisoline, showWLCisoline and showFSisoline have no initializer, so like
        /// showLTisoline they start false. Only showHisoline is true, so only height contours are
        /// on by default.
        /// </summary>
        protected bool showTisoline;
        protected bool showLTisoline = false;
        protected bool showWLCisoline;
        protected bool showFSisoline;
        protected bool showHisoline = true;

        #endregion 


        #region 等值线及填涂增量设置

        /// <summary>
        /// 温度增量
        /// </summary>
        [Category("增量设置"), Description("设置温度增量")]
        public int 温度增量
        {
            get
            {
                return TfJianju;
            }
            set
            {
                TfJianju = value;
            }
        }
        /// <summary>
        /// 露点温度增量
        /// </summary>
        [Category("增量设置"), Description("设置露点温度增量")]
        public int 露点温度增量
        {
            get
            {
                return LTfJianju;
            }
            set
            {
                LTfJianju = value;
            }
        }
        /// <summary>
        /// 温度露点差温度增量
        /// </summary>
        [Category("增量设置"), Description("设置温度露点差增量")]
        public int 温度露点差增量
        {
            get
            {
                return WLCfJianju;
            }
            set
            {
                WLCfJianju = value;
            }
        }
        /// <summary>
        /// 风速增量
        /// </summary>
        [Category("增量设置"), Description("设置风速增量")]
        public int 风速增量
        {
            get
            {
                return FSfJianju;
            }
            set
            {
                FSfJianju = value;
            }
        }
        [Category("增量设置"), Description("设置高度增量")]
        public int 高度增量
        {
            get
            {
                return HfJianju;
            }
            set
            {
                HfJianju = value;
            }
        }


        /// <summary>
        /// Default steps are 5 for temperature, dew point and the depression, 2 for wind speed and
        /// 500 for height. They are ints, so no fractional step can be set, and zero or a negative
        /// step is stored as given.
        /// </summary>
        protected int TfJianju = 5; //基本步长
        protected int LTfJianju = 5; 
        protected int WLCfJianju = 5;
        protected int FSfJianju = 2;
        protected int HfJianju = 500;
        /// <summary>
        /// 温度初级值
        /// </summary>
        [Category("下限设置"), Description("设置温度下限")]
        public int 温度下限
        {
            get
            {
                return TstartV;
            }
            set
            {
                TstartV = value;
            }
        }
        /// <summary>
        /// 露点温度初级值
        /// </summary>
        [Category("下限设置"), Description("设置露点温度下限")]
        public int 露点温度下限
        {
            get
            {
                return LTstartV;
            }
            set
            {
                LTstartV = value;
            }
        }
        /// <summary>
        /// 温度露点差温度初级值
        /// </summary>
        [Category("下限设置"), Description("设置温度露点差下限")]
        public int 温度露点差下限
        {
            get
            {
                return WLCstartV;
            }
            set
            {
                WLCstartV = value;
            }
        }
        /// <summary>
        /// 风速初级值
        /// </summary>
        [Category("下限设置"), Description("设置风速下限")]
        public int 风速下限
        {
            get
            {
                return FSstartV;
            }
            set
            {
                FSstartV = value;
            }
        }
        [Category("下限设置"), Description("设置高度下限")]
        public int 高度下限
        {
            get
            {
                return HstartV;
            }
            set
            {
                HstartV = value;
            }
        }
        /// <summary>
        /// Default lower bounds are -70 for temperature and dew point and 0 for the depression,
        /// wind speed and height. No check ties them to the steps or to each other.
        /// </summary>
        protected int TstartV = -70;
        protected int LTstartV = -70;
        protected int WLCstartV = 0;
        protected int FSstartV = 0;
        protected int HstartV = 0;

        #endregion 线增量

        #region 标题显隐
        protected bool titleShow = true;//右上角 标题显隐
        [Category("显示标题设置"), Description("右上角的标题显隐设置,双击可切换")]
        public bool 标题显示
        {
            get
            {
                return titleShow;
            }
            set
            {
                // Setting this only changes the stored flag and raises no event. Code that draws
                // from these settings has to read them again after an edit to see the change.
                titleShow = value;
            }
        }
        #endregion

        #region 辅助线显隐
        protected bool fuZuLineShow=true;//辅助线显隐
        [Category("辅助线显隐设置"), Description("辅助线显隐设置,双击可切换")]
        public bool 辅助线显示
        {
            get
            {
                return fuZuLineShow;
            }
            set
            {
                fuZuLineShow = value;
            }
        }
        #endregion

        #region 坐标轴范围
        /// <summary>
        /// The axis range is kept as text with the unit, such as 200hPa, not as numbers. Here
        /// 200hPa is the minimum and 800hPa the maximum, and the setters store any string without
        /// parsing it.
        /// </summary>
        protected string LowHeigh="200hPa";
        protected string HigHeight="800hPa";
        
        /// <summary>
        /// The TypeConverter attribute tells the property grid which converter type handles editing
        /// this entry. The getter and setter themselves do no conversion.
        /// </summary>
        [TypeConverter(typeof(LowHeightConverter)), Category("坐标轴设置"), Browsable(true), Description("Y轴压强最小值")]
        public string Y轴最小值
        {
            get
            {
                return LowHeigh;
            }
            set
            {
                LowHeigh = value;
            }
        }
        /// <summary>
        /// Uses its own converter type, HigHeightConverter, and is otherwise the same as Y轴最小值: the
        /// string is stored as given.
        /// </summary>
        [Browsable(true), TypeConverter(typeof(HigHeightConverter)), Category("坐标轴设置"), Description("Y轴压强最大值")]
        public string Y轴最大值
        {
            get
            {
                return HigHeight;
            }
            set
            {
                HigHeight = value;
            }
        }



        #endregion
    }
}
