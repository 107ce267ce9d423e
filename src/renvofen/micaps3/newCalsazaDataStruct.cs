namespace renvofen.micaps3
{
    /// <summary>
	/// newCalsazaDataStruct 的摘要说明。
	/// </summary>
	public class newCalsazaDataStruct
	{
		public int staID;//站点
		public float lon;//站点经度
		public float lat;//站点纬度
		public float hei;//海拔
		public int datalength;//数据长度
		/// <summary>
		/// Holds datalength levels with six consecutive values per level.
		/// </summary>
		public float [] data;//由欧米茄等六部分组成
	}
}
