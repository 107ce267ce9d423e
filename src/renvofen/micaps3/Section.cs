/*
 * Reads station records for a cross-section from a data file through the native readMicapsData5
 * routine, and picks data files in a directory by the date and hour encoded in their names.
 * readCalsaza5 checks that the file exists and that its name parses as a date, then walks the
 * float buffer returned by the native call and fills ListCalsaza with newCalsazaDataStruct
 * entries. getNewFile and getPrevFile both turn a list of full paths into dates with
 * getDateFromFilename, sort them ascending, and scan from newest to oldest for the first date that
 * fits the time window. They then rebuild a path from that date with createFileFromDate.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.IO;
namespace renvofen.micaps3
{
    /// <summary>
    /// Section 的摘要说明。
    /// </summary>
    /// 
    internal class   Section
    {
        /// <summary>
        /// 定义一新的DLL类型，WINAPI为STDCALL方式
        /// </summary>
        [DllImport("readdata5.dll", CallingConvention = CallingConvention.StdCall)]
       unsafe public static  extern float * readMicapsData5(string filename);
       /// <summary>
       /// Replaced with a new empty list at the start of every readCalsaza5 call, so it holds only
       /// the last file read. It stays empty when the file is missing, its name is rejected or the
       /// native call fails.
       /// </summary>
       public ArrayList ListCalsaza;
       unsafe public    void readCalsaza5(string filename)
       {
           ListCalsaza = new ArrayList();
           if (System.IO.File.Exists(filename) == false)
           {
               MessageBox.Show("文件不存在");
               return;
           }
           // Keeps the text after the last backslash; with no backslash LastIndexOf gives -1 and
           // the whole string is kept.
           string fname = filename.Substring(filename.LastIndexOf('\\') + 1, filename.Length - filename.LastIndexOf('\\') - 1);
           System.DateTime aDate;
           // The parsed date is not used here; the check only rejects files whose name is not the
           // 12-character form getDateFromFilename expects.
           if (getDateFromFilename(fname, out aDate) == false)
           {
               MessageBox.Show("文件名不正确");
               return;
           }
           if (filename != null)
           {
               float * ptlnp;
               try
               {
                   // Any exception from the native call, for example when the DLL cannot be
                   // loaded, is swallowed and leaves ListCalsaza empty.
                   ptlnp = readMicapsData5(filename);
               }
               catch(Exception)
               {
                   return;
               }
               if (ptlnp == null)
                   return;
                int vcount; 
                // The first float holds the buffer length, which bounds every index below; records
                // start at index 6.
                vcount = (int)*ptlnp;
                int i = 6;
                // A station id of -9999 ends the record list; the i<vcount test comes first, so no
                // value at or past vcount is read.
                while(i<vcount && (int)ptlnp[i] != -9999)
                {
                    // Fewer than five values left cannot hold a record header, so parsing stops
                    // here.
                    if (vcount - i < 5)
                        break;
                    newCalsazaDataStruct calsazaData = new newCalsazaDataStruct();
                    calsazaData.staID=(int)ptlnp[i];
                    i++;
                    calsazaData.lon =ptlnp[i];
                    i++;
                    calsazaData.lat = ptlnp[i];
                    i++;
                    calsazaData.hei = ptlnp[i];
                    i++;
                    calsazaData.datalength = (int) ptlnp[i];
                    i++;
                    // Rejects a negative count or one whose 6-value groups would run past vcount;
                    // e.g. with vcount 100 and i 11, at most (100-11)/6 = 14 groups fit.
                    if (calsazaData.datalength < 0 || calsazaData.datalength > (vcount - i) / 6)
                        break;
                    // Each entry takes six consecutive floats, stored flat so entry j occupies
                    // data[j*6] to data[j*6+5].
                    calsazaData.data=new  float[calsazaData.datalength *6];
                    for(int j=0;j<calsazaData.datalength;j++)
                    {
                        calsazaData.data[j*6]=ptlnp[i];
                        i++;
                        calsazaData.data[j*6+1]=ptlnp[i];
                        i++;
                        calsazaData.data[j*6+2]=ptlnp[i];
                        i++;
                        calsazaData.data[j*6+3]=ptlnp[i];
                        i++;
                        calsazaData.data[j*6+4]=ptlnp[i];
                        i++;
                        calsazaData.data[j*6+5]=ptlnp[i];
                        i++;
                    }
                    // Skips 19 values after each record's data before the next station id; if this
                    // passes vcount, the loop test stops the walk.
                    i += 19;
                    ListCalsaza.Add(calsazaData);
                }
           }
       }

        #region

        /// <summary>
        ///
        ///从文件中得到分析查询日期
        /// </summary>
        /// <param name="filename">分析查询日期的文件名</param>
        /// <param name="fileDateTime">分析查询日期</param>
        /// <returns>是否成功</returns>
        protected bool getDateFromFilename(string filename,
            out System.DateTime fileDateTime)
        {
            // Assigned before any return so the out parameter is set on every path; callers get
            // this default whenever false is returned.
            fileDateTime = new DateTime(1, 1, 1, 0, 0, 0);
            if (filename == null)
                return false;
            // Only the first eight characters are parsed, as yyMMddHH, and the last four are not
            // checked; e.g. "23061512.000" gives 15 June 2023 12:00.
            if (filename.Length != 12)
                return false;
            string syear = filename.Substring(0, 2);
            string smonth = filename.Substring(2, 2);
            string sday = filename.Substring(4, 2);
            string shour = filename.Substring(6, 2);
            //转换为时间变量
            try
            {
                // Two-digit years above 50 map to 19xx and 0 to 50 map to 20xx, so "51" is 1951
                // and "50" is 2050.
                if (Convert.ToInt32(syear) > 50)
                {
                    fileDateTime = new System.DateTime(Convert.ToInt32(syear) + 1900,
                        Convert.ToInt32(smonth),
                        Convert.ToInt32(sday),
                        Convert.ToInt32(shour),
                        0, 0);
                }
                else
                {
                    fileDateTime = new System.DateTime(Convert.ToInt32(syear) + 2000,
                        Convert.ToInt32(smonth),
                        Convert.ToInt32(sday),
                        Convert.ToInt32(shour),
                        0, 0);
                }
                return true;
            }
            catch
            {
                // Non-numeric text makes Convert.ToInt32 throw, and an out-of-range month, day or
                // hour makes the DateTime constructor throw; both end here as false.
                return false;
            }
        }
        /// <summary>
        /// 产生小于当前日期的一个文件名
        /// </summary>
        /// <param name="path">文件名存放的目录</param>
        /// <param name="filePattern">文件名命名格式</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="maxHoursDist">结束时间到文件名时间的最大时间差，单位小时</param>
        /// <param name="miFiles">该路径下的所有文件名</param>
        /// <returns>指定格式的文件名</returns>
        public string getNewFile(string path, string filePattern,
            System.DateTime beginTime, System.DateTime endTime,
            int maxHoursDist, string[] miFiles)
        {
            // The empty string is the result for every failure: bad path, null list, no parsable
            // names or no date in the window.
            string sFileName = "";
            if (path == null || path.Length < 1 || miFiles == null)
                return sFileName;
            System.Collections.ArrayList arrTime = new System.Collections.ArrayList();
            bool bsucceed = false;
            System.DateTime dt;
            System.TimeSpan ts;
            System.TimeSpan ts1;
            int i;
            //得到每一个文件名中的时间
            for (i = 0; i < miFiles.Length; i++)
            {
                // Each entry must start with path plus one separator character, which is cut off
                // to leave the bare file name; an entry shorter than that makes Substring throw.
                string s = miFiles[i].Substring(path.Length + 1,
                    miFiles[i].Length - path.Length - 1);
                try
                {
                    bsucceed = getDateFromFilename(s, out dt);
                }
                catch
                {
                    dt = new DateTime(1, 1, 1, 0, 0, 0);
                    bsucceed = false;
                }
                if (bsucceed == true)
                    arrTime.Add(dt);
            }
            if (arrTime != null && arrTime.Count > 0)
            {
                //对时间进行排序，由小到大排序
                try
                {
                    arrTime.Sort();
                    // Scanning from the latest date down yields the newest date between beginTime
                    // and endTime that is at most maxHoursDist hours before endTime; e.g. endTime
                    // 12:00, maxHoursDist 6 and files at 06, 08 and 14 give 08, since 14 is after
                    // endTime.
                    for (i = arrTime.Count - 1; i >= 0; i--)
                    {
                        //endTime比文件名时间晚时值
                        ts = endTime - (DateTime) arrTime[i];
                        ts1 = (DateTime) arrTime[i] - beginTime;
                        if (ts.TotalHours >= 0 && ts1.TotalHours >= 0 &&
                            maxHoursDist >= ts.TotalHours)
                            break;
                    }
                    // With no match the loop ends with i at -1, so the result stays empty.
                    if (i <= (arrTime.Count - 1) && i >= 0)
                    {
                        sFileName = createFileFromDate(path, filePattern,
                            (DateTime) arrTime[i]);
                    }
                    return sFileName;
                }
                catch
                {
                    return sFileName;
                }
            }
            return sFileName;
        }

        /// <summary>
        ///   得到小于当前日期hour小时的一个文件名
        /// </summary>
        /// <param name="path">文件名存放的目录</param>
        /// <param name="filePattern">文件名命名格式</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="maxHoursDist">结束时间到文件名时间的最大时间差，单位小时</param>
        /// <param name="curFilePathName">当前文件</param>
        /// <param name="hour">当前文件和前一个文件相差的小时数</param>
        /// <param name="miFiles">该路径下的所有文件名</param>
        /// <returns>指定格式的文件名</returns>
        public string getPrevFile(string path, string filePattern,
            System.DateTime beginTime, System.DateTime endTime,
            int maxHoursDist, string curFilePathName, int hour,
            string[] miFiles)
        {
            string sFileName = "";
            if (path == null || path.Length < 1 || curFilePathName == null ||
                curFilePathName.Length < 1)
                return sFileName;

            int j;
            int p = path.Length;
            bool bsucceed = false;
            p++; //最后是一个符号  \
            
            string sf = curFilePathName.Substring(p, curFilePathName.Length - p);
            DateTime curDt = new DateTime(1, 1, 1, 0, 0, 0);
            // The current file's own name must parse too, because its date is the reference the
            // hour offset is measured from.
            if (!this.getDateFromFilename(sf, out curDt))
                return sFileName;
            System.Collections.ArrayList arrTime = new System.Collections.ArrayList();
            System.TimeSpan ts, ts1, ts2;
            //得到每一个文件名中的时间
            string s;
            DateTime dt = new DateTime(1, 1, 1, 0, 0, 0);
            for (j = 0; j < miFiles.Length; j++)
            {
                s = miFiles[j].Substring(p, miFiles[j].Length - p);
                try
                {
                    bsucceed = getDateFromFilename(s, out dt);
                }
                catch
                {
                    dt = new DateTime(1, 1, 1, 0, 0, 0);
                    bsucceed = false;
                }
                if (bsucceed == true)
                    arrTime.Add(dt);
            }
            if (arrTime.Count > 0)
            {
                try
                {
                    arrTime.Sort();
                }
                catch
                {
                    return sFileName;
                }
                // Same newest-first scan as getNewFile, plus two conditions: the date is at least
                // hour hours before the current file's date and is not equal to it, which matters
                // when hour is zero or negative. E.g. current 12:00 and hour 3, with files at 06,
                // 09 and 11 inside the window, give 09.
                for (j = arrTime.Count - 1; j >= 0; j--)
                {
                    ts = endTime - (DateTime) arrTime[j]; //endTime比文件名时间晚时值
                    ts1 = (DateTime) arrTime[j] - beginTime;
                    ts2 = curDt - (DateTime) arrTime[j];
                    if (ts2.TotalHours >= hour &&
                        (DateTime) arrTime[j] != curDt && ts.TotalHours >= 0 &&
                        ts1.TotalHours >= 0 && maxHoursDist >= ts.TotalHours)
                        break;
                }
                if (j <= (arrTime.Count - 1) && j >= 0)
                {
                    sFileName = createFileFromDate(path, filePattern,
                        (DateTime) arrTime[j]);
                }
                return sFileName;
            }
            else
            {
                return sFileName;
            }
        }

        /// <summary>
        /// 根据指定格式和时间得到文件名
        /// </summary>
        /// <param name="filePattern">文件名格式，例如C11102420</param>
        /// <param name="myDateTime">分析时间</param>
        /// <returns>路径名</returns>
        protected string createFileFromDate(string path, string filePattern,
            System.DateTime myDateTime)
        {
            string sFileName = "";
            string stime = myDateTime.ToString("yyyyMMddHHmmss");
            // Builds path\yyMMddHH followed by filePattern without its first character; e.g. 15
            // June 2023 12:00 with pattern "X.000" gives path\23061512.000, which
            // getDateFromFilename reads back to the same date. Only years 1951 to 2050 survive
            // that round trip, since the century is dropped.
            sFileName = path + "\\" + stime.Substring(2, 8) +
                        filePattern.Substring(1, filePattern.Length - 1);

            return sFileName;
        }
        #endregion
    }
}
