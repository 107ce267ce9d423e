/*
 * Holds a latitude and longitude bounding box as four float edges: north, south, west and east.
 */
namespace ZalneTix.CalsaZaData.ReadT213
{
    /// <summary>
    /// 探空特征层中所有有效站点的经纬度
    /// </summary>
    public struct TRange
    {
        public float North_Lat;
        public float South_Lat;
        public float West_Long;
        public float East_Long;
    }
}
