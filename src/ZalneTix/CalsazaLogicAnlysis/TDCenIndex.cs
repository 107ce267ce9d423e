namespace ZalneTix.CalsazaLogicAnlysis
{
    /// <summary>
    /// 天气指数结构
    /// </summary>
    public struct TDCenIndex
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Caption;
        /// <summary>
        /// 里查逊数
        /// </summary>
        public double Ri;
        /// <summary>
        /// 垂直速度
        /// </summary>
        public double Vi;
        /// <summary>
        /// 单位体积不稳定能量
        /// </summary>
        public double Umol;
        /// <summary>
        /// 沙富曼斯特指数
        /// </summary>
        public double Sti;
        /// <summary>
        /// 对流情况
        /// </summary>
        public double OL;

        /// <summary>
        /// StartCenP and EndCenP are int values, while the level pressures in TSingleCen.P are
        /// double, so any fractional hPa value is lost when it is stored here.
        /// </summary>
        public int StartCenP;
        public int EndCenP;
    }
}
