using System.Windows.Forms;

using ZalneTix.Calsaza.Basic;
using ZalneTix.CalsazaLogicAnlysis;


namespace ZalneTix.CalsaZaData.ReadT213
{
    /// <summary>
    /// 地理位置点 
    /// </summary>
    public class TGeoPoint : TGPoint
    {
        /// <summary>
        /// 扩展值
        /// </summary>
        public double Value;
        /// <summary>
        /// 地理位置点 
        /// </summary>
        public TGeoPoint()
        { }
        /// <summary>
        /// 地理位置点 
        /// </summary>
        /// <param name="TP"></param>
        public TGeoPoint(TGeoPoint TP)
        {
            // Copies only the position; Value is left at its default and is not taken from the
            // source point.
            this.Long = TP.Long;
            this.Lat = TP.Lat;
        }
        /// <summary>
        /// 地理位置点 
        /// </summary>
        /// <param name="flat"></param>
        /// <param name="flong"></param>
        public TGeoPoint(float flat, float flong)
        {
            // Arguments arrive latitude first, but are stored into Long and Lat, so callers must
            // pass (lat, long) in that order.
            this.Long = flong;
            this.Lat = flat;
        }
    }

    /// <summary>
    /// 风场点(具有经纬度和风速)
    /// </summary>
    public class TWindGeoPoint : TGeoPoint
    {

        /// <summary>
        /// 风速(单位：m/s)
        /// </summary>
        public double Speed;
        /// <summary>
        /// 风近点
        /// </summary>
        public TWindGeoPoint()
        { }
        /// <summary>
        /// 风近点
        /// </summary>
        /// <param name="TP"></param>
        public TWindGeoPoint(TWindGeoPoint TP)
        {
            // Copies only the position; Speed and Value are not taken from the source point.
            this.Long = TP.Long;
            this.Lat = TP.Lat;
        }
        /// <summary>
        /// 风近点
        /// </summary>
        /// <param name="flat"></param>
        /// <param name="flong"></param>
        public TWindGeoPoint(float flat, float flong)
        {
            // Same argument order as the base class: latitude first, then longitude.
            this.Long = flong;
            this.Lat = flat;
        }

    }
}
