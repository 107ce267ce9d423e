namespace renvofen.micaps3
{
	/// <summary>
	/// One sounding station matched to the route, with its levels held as a flat array.
	/// </summary>
	public class calsazaSpaceDataStruct//3月新气象站和md文件结合的文件数据
	{
        /// <summary> 
		/// 站号
		/// </summary> 
        public int staID;
		/// <summary> 
		/// 经度
		/// </summary> 
		public float lon;
		/// <summary> 
		/// 纬度
		/// </summary> 
		public float lat;
		/// <summary> 
		/// 拔海高度
		/// </summary> 
		public float hei;
		/// <summary> 
		/// 站格距离
		/// </summary> 
		public double distance;	
		/// <summary> 
		/// 到线上起始点的距离
		/// </summary> 
		public double lineDistance;
		/// <summary> 
		/// 长度
		/// </summary> 
		public int datalength;
        /// <summary> 
		/// data数据
		/// </summary> 
		public float[] data;
        public calsazaSpaceDataStruct()
        {
        }
	}
}
