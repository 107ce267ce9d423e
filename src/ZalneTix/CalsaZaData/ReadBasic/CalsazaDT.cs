using System;
using System.Collections.Generic;
using ZalneTix.Calsaza.Basic;
using ZalneTix.CalsazaLogicAnlysis;
using System.Runtime.InteropServices;

namespace ZalneTix.CalsaZaData.ReadBasic 
{
    /// <summary>
    /// Both reads return raw pointers into native memory, so callers need an unsafe context; the
    /// length and owner of that memory are not set here.
    /// </summary>
    public unsafe static class CalsazaDT
    {
        #region 不安全的部分
        /// <summary>
        /// 读取Micaps5型点数据到内存文件
        /// </summary>
        /// <param name="filename">要读取的Micaps5型点文件文件名</param>
        /// <returns></returns>
        [DllImport("readdata5.dll")]
        public static extern float* readMicapsData5(string filename);
        /// <summary>
        /// 读取特定格式的文件读入文件
        /// </summary>
        /// <param name="filename">需要的特定文件</param>
        /// <returns>数据</returns>
        [DllImport("readdata5.dll")]
        public static extern float* readTexingData(string filename); 
        #endregion
   
        /// <summary>
        /// Shared instances used from any caller; they also share CAnalyseFile's static stepping
        /// state.
        /// </summary>
        public static CCalsazaSinData CalsazaData = new CCalsazaSinData();
        public static CCalsazaSinData tmpCalsazaData = new CCalsazaSinData();
        
    }
 

    /// <summary>
    /// 单站探空数据类型
    /// </summary>
    public class CSingleStationData
    {
        /// <summary>
        /// 站号
        /// </summary>
        public string Station_No;
        /// <summary>
        /// 纬度
        /// </summary>
        public float fLat;
        /// <summary>
        /// 经度
        /// </summary>
        public float fLong;
        /// <summary>
        /// 海拔高度
        /// </summary>
        public float fHai;

        /// <summary>
        /// 探空数据
        /// </summary>
        public CCens Cen = new CCens();
        /// <summary>
        /// 物理量计算
        /// </summary>
        public CCensIndex CenIndex = new CCensIndex();
        
        /// <summary>
        /// 简化指数 
        /// </summary>
        public CJianCenIndex JianIndex = new CJianCenIndex();

        /// <summary>
        /// Built from the levels once reading ends; the instance created here only stands in until
        /// ReadFile replaces it.
        /// </summary>
        public CPhysicsIndexes PhysiceIndex = new CPhysicsIndexes();
    }
    /// <summary>
    /// 记录站点数据
    /// </summary>
    public class CCalsazaStationData : System.Collections.CollectionBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CCalsazaStationData()
        {
        }
        /// <summary>
        /// 添加节
        /// </summary>
        public void Add()
        {
            // Adds an empty station; callers then fill it through the indexer using their own
            // running index.
            List.Add(new CSingleStationData());
        }
        /// <summary>
        /// 添加节
        /// </summary>
        /// <param name="sCen"></param>
        public void Add(CSingleStationData sCen)
        {
            List.Add(sCen);
        }
        /// <summary>
        /// 读取特定节
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public CSingleStationData this[int Index]
        {
            get { return (CSingleStationData)List[Index]; }
            set { List[Index] = value; }
        }

        /// <summary>
        /// 查找满足站号条件的数据
        /// </summary>
        /// <param name="sStation"></param>
        /// <returns></returns>
        public CSingleStationData DataFromStation(string sStation)
        {
            // The new object is thrown away at once; null comes back when no station number
            // matches.
            CSingleStationData reStationData = new CSingleStationData();
            reStationData = null;
            for (int i = 0; i < this.Count; i++)
            {
                // Exact, case-sensitive match on the stored text, so padding or leading zeros must
                // be the same; the first match wins.
                if (this[i].Station_No == sStation)
                {
                    reStationData = this[i];
                    break;
                }
            }
            return reStationData;
        }
    }
}
