namespace ZalneTix.CPhysics
{
    /// <summary>
    /// 封装单层探空信息
    /// </summary>
    public struct TSingleCen
    {
        /// <summary>
        /// double 压强:(单位：hPa)
        /// </summary>
        public double P;
        /// <summary>
        /// double 温度：(单位：摄氏度)
        /// </summary>
        public double T;
        /// <summary>
        /// double 露点:(单位：摄氏度)
        /// </summary>
        public double Td;
    }
}
