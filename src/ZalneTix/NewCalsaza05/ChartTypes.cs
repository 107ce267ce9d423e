namespace ZalneTix.NewCalsaza05
{
    /// <summary>
    /// 风杆结构
    /// </summary>
    public struct TWind
    {
        /// <summary>
        /// 显示风杆的方式(嵌入方式或者线性方式)
        /// </summary>
        public string ShowType;
        /// <summary>
        /// 风杆尺寸(比例值)
        /// </summary>
        public int Size;
        /// <summary>
        /// 画笔宽度
        /// </summary>
        public int lWidth;
        /// <summary>
        /// 线画笔颜色
        /// </summary>
        public System.Drawing.Color color;
    }

    /// <summary>
    /// 绘图委托
    /// </summary>
    /// <param name="g">绘图表面</param>
    public delegate void d_Draw(System.Drawing.Graphics g);

    /// <summary>
    /// 坐标方式
    /// </summary>
    public enum e_Style
    {
        /// <summary>
        /// This has the same names and values as renvofen.micaps3.e_Style, but it is a separate
        /// type.
        /// </summary>
        LOG,
        LOG2,
        XY
    }

    /// <summary>
    /// 坐标轴类型
    /// </summary>
    public enum e_Type
    {
        beeline,
        diagonal
    }
}
