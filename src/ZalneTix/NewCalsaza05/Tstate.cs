namespace ZalneTix.NewCalsaza05
{
    /// <summary>
    /// Holds display switches as public mutable fields with no logic. Most default to true; only
    /// IsShowXoYTm, IsShowXoYPm and IsShowYuanTwxt start false.
    /// </summary>
    public class Tstate
    {
        public bool IsShowXoYTm = false;    // 是否显示模拟温度（XoY曲线）
        /// <summary>
        /// Starts false, like the simulated-temperature curve flag above it.
        /// </summary>
        public bool IsShowXoYPm = false;
        public bool IsShowXoYTb = true;     // 是否显示泥面温度（XoY曲线）
        public bool IsShowXoYTe = true;   // 是否显示出口温度(XoY曲线)
        public bool IsShowXoYq = true;     // 是否显示热流密度（XoY曲线）
        public bool IsShowCengJie = true;  // 是否显示岩层参数
        public bool IsShowTd = true;       // 是否显示温度（井身结构组态）
        public bool IsShowZhuangTai = true;// 是否显示弹框内的状态信息
        public bool IsShowQe = true;        // 是否显示井身结构组态上的热流密度
        public bool IsDrawWind = true;      // 是否画风圈
        /// <summary>
        /// Starts false.
        /// </summary>
        public bool IsShowYuanTwxt = false;
    }
}
