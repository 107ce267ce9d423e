using System;
using System.Collections;

namespace renvofen.micaps3
{
    /// <summary>
    /// One station at one time, copied out of a file's record list.
    /// </summary>
    public class calsazaTimeDataStruct
    {
        public int staID;
        public float lon;
        public float lat;
        public float hei;
        public string fileName;
        public DateTime time;
        /// <summary>
        /// Hours from the first kept time, as summed in getUsefulSta.
        /// </summary>
        public int timeDist;
        public int datalength;
        public float[] data;
    }
    /// <summary>
    /// One input file with its parsed time and all its station records.
    /// </summary>
    public class calsazaTimeFileStruct
    {
        //文件名字：精确到路径
        public string filePatName;

        //文件名字显示:只有文件名
        public string fileName;

        //Time的Date
        public DateTime time;

        //时间距离
        public int timeDist;

        //这个时刻所有的信息
        public int staNo;
        /// <summary>
        /// This holds the same list object that ListCalsaza held after the file was read.
        /// </summary>
        public ArrayList dataList;
    }
}
