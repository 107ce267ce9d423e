namespace ZalneTix.CPhysics
{
	/// <summary>
	/// 常数记录表
	/// </summary>
	public static class ConstWeather
	{
        //圆周率
        public static double Pi = 3.1415926;
        //定压比热
        public static double Cp = 1004.07;
        //地球半径
        public static double Earth_R = 6370.949;
        //重力加速度
        public static double g=9.80665;
        public static double L0 = 2501;
        public static double L100=2250;
        public static double R = 287.3;        
        /// <summary>
        /// 弧度换成角度
        /// </summary>
        public static double FuToDu = 57.295780490442965;
        /// <summary>
        /// 角度换成弧度
        /// </summary>
        public static double DuToFu = 0.017453292222;
        /// <summary>
        /// 干空气比热
        /// </summary>
        public static double Cpv = 0.24;
        /// <summary>
        /// 干空气气体常数
        /// </summary>
        public static double Rv = 0.110179;        
	}    
}
