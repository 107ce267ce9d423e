namespace ZalneTix.CalsaZaData.ReadBasic
{
    /// <summary>
    /// 判断哪些要画，哪些不画
    /// </summary>
    public struct S_IsDraw
    {
        /// <summary>
        /// 风
        /// </summary>
        public bool A;
        /// <summary>
        /// 温度
        /// </summary>
        public bool Tg;
        /// <summary>
        /// 湿度
        /// </summary>
        public bool TQ;
    }
    /// <summary>
    /// 基本时间要素类
    /// </summary>
    public static class TD
    {
        /// <summary>
        /// 当期探空时间
        /// </summary>
        public static string CurrTimeData;
        /// <summary>
        /// 中间探空时间
        /// </summary>
        public static string tmpData;
    }
}
