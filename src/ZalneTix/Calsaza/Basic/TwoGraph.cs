using System;

namespace ZalneTix.Calsaza.Basic
{
    public class PointTP
    {
        /// <summary>
        /// 气压
        /// </summary>
        public double P = 99999;
        /// <summary>
        /// 气温
        /// </summary>
        public double T = 99999;
        public PointTP()
        {
        }
        public PointTP(double PP,double TT)
        {
            P = PP;
            T = TT;
        }
        /// <summary>
        /// 复制为PointTP
        /// </summary>
        /// <returns></returns>
        public PointTP ToPointTP()
        {
            PointTP scc = new PointTP();
            scc.P = P;
            scc.T = T;
            return scc;
        }
    }
    /// <summary>
    /// 气温、露点温度、气压坐标
    /// </summary>
    public class PointTdP : PointTP
    {
        /// <summary>
        /// 露点温度
        /// </summary>
        public double Td = 99999;
        /// <summary>
        /// 编号
        /// </summary>
        public int No = -1;
        public PointTdP()
        {
        }

        public PointTdP(double PP,double TT,double TTd)
        {
            P = PP;
            T = TT;
            Td = TTd;
        }
        public PointTdP(int iNo,double PP, double TT, double TTd)
        {
            No = iNo;
            P = PP;
            T = TT;
            Td = TTd;
        }

    }
    /// <summary>
    /// 探空基类
    /// </summary>
    public class CBasicCen : PointTdP
    {
        /// <summary>
        /// 风向
        /// </summary>
        public double Fd
        {
            get 
            {
                // Fd is derived from the components only while it is still missing and Fv is
                // non-zero, and the result is cached: the direction the wind comes from, in
                // degrees 0..360, the inverse of u and v below.
                if (sFd == 99999 && Fv != 0 && this.su < 99999 && sv < 99999)
                {
                    sFd = (Math.Atan2(-this.su, -sv) * ZalneTix.CPhysics.ConstWeather.FuToDu + 360) % 360;
                }
                return sFd; 
            }     
            set { sFd = value; }
        }

        /// <summary>
        /// 风速
        /// </summary>
        public double Fv
        {
            get
            {
                // The derived speed is cached; later changes to u or v do not update it unless Fv
                // is set back to 99999.
                if (sFv == 99999 && su < 99999 &&  sv < 99999)
                {
                    sFv = Math.Sqrt (su*su+sv*sv);
                }
                return sFv;
            }
            set { sFv = value; }
        }
        /// <summary>
        /// 纬向风
        /// </summary>
        public double u
        {
            get 
            {
                if (su == 99999 && Fv < 99999 && Fd < 99999)
                {
                    // (Fd - 180) turns the direction the wind comes from into the direction it
                    // blows toward. Example: Fd 270 and Fv 10 give u = 10 sin 90° = 10, blowing
                    // east.
                    su = Fv * 
                        Math.Sin((this.Fd-180)
                        *ZalneTix.CPhysics.ConstWeather.Pi/180);                    
                }
                return su; 
            }
            set { su = value; }
        }
        /// <summary>
        /// 经向风
        /// </summary>
        public double v
        {
            get 
            {
                // This compares Fv with 9999 where u compares with 99999, so speeds between 9999
                // and 99999 leave v missing.
                if (sv == 99999 && Fv < 9999 && Fd < 99999)
                {
                    sv = Fv *
                        Math.Cos((this.Fd - 180) * ZalneTix.CPhysics.ConstWeather.Pi / 180);
                }
                return sv;
                                
            }
            set { sv = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public double H = 99999;


        double sFd = 99999;
        double sFv = 99999;
        double su = 99999;
        double sv =99999;



    }
}
