namespace renvofen.micaps3
{
    /// <summary>
    /// 合成画布代表ID
    /// </summary>
    public struct TPhysis
    {
        /// <summary>
        /// 标识
        /// </summary>
        public string ID;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 值
        /// </summary>
        public string sValue;
    }

    /// <summary>
    /// 退出面板委托
    /// </summary>
    /// <param name="panelDisposed">面板是否已退出</param>
    /// <param name="fromPanel">来源面板</param>
    public delegate void UIPanel(bool panelDisposed, int fromPanel);

    /// <summary>
    /// 文字停靠方位
    /// </summary>
    public enum E_StringArrow
    {
        /// <summary>
        /// The name gives horizontal alignment first, then vertical, for example Left_Up. Values
        /// run 0 to 8 in declaration order.
        /// </summary>
        Left_Up,
        Left_Mid,
        Left_Down,
        Mid_Up,
        Mid_Mid,
        Mid_Down,
        Right_Up,
        Right_Mid,
        Right_Down
    }

    /// <summary>
    /// 线型
    /// </summary>
    public enum E_lineStyle
    {
        /// <summary>
        /// 实线
        /// </summary>
        实线,
        /// <summary>
        /// 虚线
        /// </summary>
        虚线,
        /// <summary>
        /// 点线
        /// </summary>
        点线
    }

    /// <summary>
    /// 坐标方式
    /// </summary>
    public enum e_Style
    {
        /// <summary>
        /// This duplicates ZalneTix.NewCalsaza05.e_Style. The two types do not convert implicitly, so
        /// code has to pick one namespace.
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

    /// <summary>
    /// 窗口接口
    /// 具有退出窗口事件
    /// </summary>
    public interface FORM_Interface
    {
        /// <summary>
        /// 退出面板事件
        /// </summary>
        event UIPanel disposePanel;
    }
}
