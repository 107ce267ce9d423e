using System;

namespace renvofen.micaps3
{

	/// <summary>
	/// X and Y are already chart coordinates. 9999 and 999999 in a data field mean missing.
	/// </summary>
	public class ShowDataStruct
	{
		public int staID; // 站点号
		public DateTime dataDT; // 资料时间
		public float X; // X坐标（图上坐标）
		public float Y; // Y坐标（图上坐标）
		public float P;	 // PA值（提供的最下层的数据）
		public float H; // 高度上的数据
		public float T; // 温度上的数据
		public float LT; // 露点温度上的数据
		public float FX; // 风向
		public float FS; // 风速
		public float WLC; // 温度露点差
		public float LON;
		public float LAT;
		public float lineDistance;
	}
}
