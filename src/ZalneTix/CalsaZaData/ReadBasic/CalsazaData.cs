namespace ZalneTix.CalsaZaData.ReadBasic
{
    /// <summary>
    /// 单站地面数据
    /// </summary>
    public class CSingleStationSurData
    {
        /// <summary>
        /// AWX 站号
        /// </summary>
        public string Station_No;
        /// <summary>
        /// AWXi T 气温
        /// </summary>
        public double T ;
        /// <summary>
        /// AWXi Td 露点温度
        /// </summary>
        public double Td;
        /// <summary>
        /// AWXi P 气压
        /// </summary>
        public double P;
        /// <summary>
        /// AWXi Fd 风向
        /// </summary>
        public double Fd ;
        /// <summary>
        /// AWXi Fv 风速
        /// </summary>
        public double Fv;
        /// <summary>
        /// AWXi N 总云量
        /// </summary>
        public int N;
        /// <summary>
        /// AWXi CL 低云量
        /// </summary>
        public int CL;
        /// <summary>
        /// AWXi CM 中云量
        /// </summary>
        public int CM;
        /// <summary>
        /// AWXi CH 高云量
        /// </summary>
        public int CH;
        /// <summary>
        /// AWXi NH 低云高度
        /// </summary>
        public int NH;
        /// <summary>
        /// AWXi Hd 低能见度
        /// </summary>
        public int Hd;
        /// <summary>
        /// AWXi WI1 气象要素种类
        /// </summary>
        public int WI1;
        /// <summary>
        /// AWXi WI2 气象要素种类
        /// </summary>
        public int WI2;
        /// <summary>
        /// AWXi WW 现在天气
        /// </summary>
        public int WW;
        /// <summary>
        /// AWXi R6 3小时降水量
        /// </summary>
        public float R6;
    }

    /// <summary>
    /// 某个时刻的所有站的地面资料
    /// </summary>
    public class CStationSurData:System.Collections.CollectionBase 
    {
     
        public CStationSurData()
        {

        }
        /// <summary>
        /// 添加一个数据
        /// </summary>
        public void Add()
        {
            // Adds an empty record whose numeric fields start at zero and whose Station_No is
            // null; callers fill it through the indexer afterwards.
            this.List.Add(new CSingleStationSurData());
        }
        /// <summary>
        /// 添加一个数据
        /// </summary>
        /// <param name="sCen"></param>
        public void Add(CSingleStationSurData sCen)
        {
            this.List.Add(sCen);
        }
        /// <summary>
        /// 索引
        /// </summary>
        public CSingleStationSurData this[int Index]
        {
            // The cast throws InvalidCastException if an object of another type was stored through
            // the untyped List.
            get { return (CSingleStationSurData)this.List[Index]; }
            set { this.List[Index] = value; }
        }
        /// <summary>
        /// 从单个数据资料中取得指定站号的数据
        /// </summary>
        /// <param name="sStation"></param>
        /// <returns></returns>
        public CSingleStationSurData DataFromStation(string sStation)
        {
            CSingleStationSurData scen = new CSingleStationSurData();

            // The object created just above is discarded, so a station that is not found yields
            // null, never an empty record.
            scen = null;

            // Linear scan returning the first match; with duplicate station numbers the later
            // entries are never found.
            for (int i = 0; i < this.Count; i++)
            {
                // Ordinal, case-sensitive string comparison, so " 54511" and "54511" count as
                // different stations.
                if (this[i].Station_No == sStation)
                {
                    scen = this[i];
                    break;
                }
            }
            return scen;
        }
      
    }

    /// <summary>
    /// 单个时间点的地面数据
    /// </summary>
    public class CSingleTimeSurData
    {
        public string Str_Hours;
        /// <summary>
        /// Created eagerly so every time slot has a usable, possibly empty, station list.
        /// </summary>
        public CStationSurData StationSurData =new CStationSurData() ;
    }
    /// <summary>
    /// 多个时间点的地面数据，探空地面数据
    /// </summary>
    public class CCalsazaSurfaceData: System.Collections.CollectionBase
    {
        /// <summary>
        /// 资料时间
        /// </summary>
        public System.DateTime Date;
        public CCalsazaSurfaceData()
        {

        }
        /// <summary>
        /// 添加一个数据
        /// </summary>
        public void Add()
        {
            this.List.Add(new CSingleTimeSurData());
        }
        /// <summary>
        /// 添加一个数据
        /// </summary>
        /// <param name="sCen"></param>
        public void Add(CSingleTimeSurData sCen)
        {
            this.List.Add(sCen);
        }
        /// <summary>
        /// 索引
        /// </summary>
        public CSingleTimeSurData this[int Index]
        {
            get { return (CSingleTimeSurData)this.List[Index]; }
            set { this.List[Index] = value; }
        }
        /// <summary>
        /// 从地面数据中取得指定时间的数据
        /// </summary>
        /// <param name="sTime"></param>
        /// <returns></returns>
        public CSingleTimeSurData DataFromTime(string sTime)
        {
            CSingleTimeSurData scen = new CSingleTimeSurData();

            // Null is the "not found" result; callers must check it before use.
            scen = null;

            for (int i = 0; i < this.Count; i++)
            {
                // Matches the hour text exactly; the first slot with that text wins.
                if (this[i].Str_Hours == sTime)
                {
                    scen = this[i];
                    break;
                }
            }
            return scen;
        }
    }
}
