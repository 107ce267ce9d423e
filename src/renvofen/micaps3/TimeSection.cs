/*
 * Builds a time cross-section of soundings for one station. readAllFiles walks a directory from
 * the newest matching file to older ones, reads each with readCalsaza5, and stores the results
 * newest first in TimeFiles. Geo(staID) then takes that station's first record from each file into
 * ListTime, with hour offsets that accumulate from the first entry. It drops entries whose time
 * repeats and flattens every level into ShowDataStruct items in ListTimeShow. xyChange converts
 * those items to screen coordinates, using the hour offset on X and log pressure on Y, so the
 * calls must come in that order.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace renvofen.micaps3
{
    class TimeSection : Section
    {
        /* type: tlnp剖面 */
        //数据结构信息的定义

        public System.Collections.ArrayList ListTime;//设定数据存储结构的类全局变量
        public System.Collections.ArrayList ListTimeShow;
        /// <summary>
        /// Holds the running hour offset that getUsefulSta leaves behind; xyChange later uses it as
        /// the X extent.
        /// </summary>
        int wholeTimeDist;
        calsazaTimeFileStruct[] TimeFiles;

        public void readAllFiles(string path, string filePattern, DateTime beginTime, DateTime endTime,
            int maxHoursDist, int minHoursDist)
        {
            System.Collections.ArrayList fileNameList = new System.Collections.ArrayList();
            System.Collections.ArrayList fileDate = new System.Collections.ArrayList();
            DateTime date;    //时间类型
            string fileName = "", newName = "", newshotName = "";     //文件名类型
            // An empty path returns early and leaves TimeFiles exactly as it was.
            if (path == null || path.Length < 1)
            {
                fileNameList.Clear();
                fileDate.Clear();
                return;
            }
            // The extra 1 skips the separator after the directory. For example, path "C:\d"
            // (length 4) gives 5, and "C:\d\x.000".Substring(5) gives "x.000". This assumes path
            // has no trailing separator.
            int pathlength = path.Length;
            pathlength = pathlength + 1; 
            string[] fileNames;
            try
            {
                // Any directory or pattern exception ends the method early, again leaving
                // TimeFiles unchanged.
                fileNames = System.IO.Directory.GetFiles(path, filePattern);
                Array.Sort(fileNames);
            }
            catch (Exception)
            {
                return;
            }
            // Builds the chain by starting from the newest file and repeatedly asking for the one
            // before, stopping when a helper returns "". fileNameList therefore runs from newest
            // to oldest.
            fileName = getNewFile(path, filePattern, beginTime, endTime, maxHoursDist, fileNames);    //获取最新的资料
            if (fileName != "") { fileNameList.Add(fileName); }
            while (fileName != "")
            {
                newName = getPrevFile(path, filePattern, beginTime, endTime, maxHoursDist, fileName, minHoursDist, fileNames);   // 从新到旧
                if (newName != "")
                {
                    fileNameList.Add(newName); // 数组中从新到旧
                        fileName = newName;
                }
                else
                {
                    break;
                }
            }

            for (int i = 0; i < fileNameList.Count; i++)
            {
                newshotName = ((string)fileNameList[i]).Substring(pathlength, ((string)fileNameList[i]).Length - pathlength);
                // The first name whose date cannot be parsed stops the loop, so older names after
                // it are dropped rather than skipped.
                if (!getDateFromFilename(newshotName, out date)) break;
                fileDate.Add(date);
            }
            // Sorting puts the dates in ascending order, so files are read oldest first. Each name
            // is then rebuilt from its date instead of reusing the listed name.
            fileDate.Sort();   // 时间排序
            TimeFiles = new calsazaTimeFileStruct[fileDate.Count];
            for (int i = 0; i < fileDate.Count; i++)
            {
                fileName = createFileFromDate(path, filePattern, (DateTime)fileDate[i]);
                // readCalsaza5 refills ListCalsaza, and the entry stores that list by reference. Each
                // file's data stays apart only if readCalsaza5 puts a new list into ListCalsaza.
                readCalsaza5(fileName);
                TimeFiles[i] = new calsazaTimeFileStruct();
                TimeFiles[i].filePatName = fileName;
                TimeFiles[i].fileName = fileName.Substring(pathlength, fileName.Length - pathlength);
                TimeFiles[i].time = (DateTime)fileDate[i];
                TimeFiles[i].staNo = ListCalsaza.Count;
                TimeFiles[i].dataList = ListCalsaza;
            }
            // After the reverse, TimeFiles[0] is the newest file. Every later offset calculation
            // depends on that order.
            Array.Reverse(TimeFiles);
            fileNameList.Clear();
            fileDate.Clear();
        }

        //有用站点 所有实况数据存储结构ListTime;
        public void getUsefulSta(int staID)
        {
            // ListTime is replaced on every call. With no TimeFiles the result is an empty list,
            // not null.
            ListTime = new System.Collections.ArrayList();
            if (TimeFiles == null)
            {
                return;
            }
            for (int i = 0; i < TimeFiles.Length; i++)
            {
                // Only the first record matching staID in each file is taken. The break then moves
                // on to the next file.
                for (int j = 0; TimeFiles[i].dataList != null && j < TimeFiles[i].dataList.Count; j++)
                    if (((newCalsazaDataStruct)TimeFiles[i].dataList[j]).staID == staID)
                    {

                        calsazaTimeDataStruct result = new calsazaTimeDataStruct();
                        result.fileName = TimeFiles[i].fileName;
                        result.staID = staID;
                        result.lon = ((newCalsazaDataStruct)TimeFiles[i].dataList[j]).lon;
                        result.lat = ((newCalsazaDataStruct)TimeFiles[i].dataList[j]).lat;
                        result.hei = ((newCalsazaDataStruct)TimeFiles[i].dataList[j]).hei;
                        result.time = TimeFiles[i].time;
                        result.datalength = ((newCalsazaDataStruct)TimeFiles[i].dataList[j]).datalength;
                        result.data = ((newCalsazaDataStruct)TimeFiles[i].dataList[j]).data;
                        // Offsets accumulate from the first kept entry, with each gap truncated to
                        // whole hours. With TimeFiles ordered 12:00 then 00:00, the entries get 0
                        // and 0 + (00:00 − 12:00) = −12.
                        if (ListTime.Count == 0) { wholeTimeDist = 0; result.timeDist = wholeTimeDist; }
                        else
                        {
                            TimeSpan timedifference = result.time - ((calsazaTimeDataStruct)ListTime[ListTime.Count - 1]).time;
                            wholeTimeDist += (int)timedifference.TotalHours;
                            result.timeDist = wholeTimeDist;
                        }
                        ListTime.Add(result);
                        //获取到一个有用站点 就破坏掉循环
                        break;
                    }
            }
        }
        /// <summary>
        /// Keeps the first entry for each distinct time and preserves list order. It rebuilds
        /// ListTime through a copy, so any reference to the list object stays valid.
        /// </summary>
        private void deleteRe()
        {
            if (ListTime == null) return;
            System.Collections.ArrayList Tmp = new System.Collections.ArrayList();
            for (int i = 0; i < ListTime.Count; i++)
                Tmp.Add(ListTime[i]);
            ListTime.Clear();
            for (int j = 0; j < Tmp.Count; j++)
            {
                if (!InOrNot(ListTime, ((calsazaTimeDataStruct)Tmp[j]).time))
                    ListTime.Add(Tmp[j]);
            }
            Tmp.Clear();
        }
        private bool InOrNot(System.Collections.ArrayList ListT, DateTime Time)
        {
            bool found = false;
            for (int i = 0; i < ListT.Count; i++)
                if (((calsazaTimeDataStruct)ListT[i]).time == Time)
                { found = true; break; }
            return found;

        }
        /* structToShow */
        private void structToShow()
        {
            if (ListTime == null) return;
            ListTimeShow = new System.Collections.ArrayList();
            for (int i = 0; i < ListTime.Count; i++)
            {
                for (int j = 0; j < ((calsazaTimeDataStruct)ListTime[i]).datalength; j++)
                {
                    ShowDataStruct item = new ShowDataStruct();
                    item.staID = ((calsazaTimeDataStruct)ListTime[i]).staID;
                    item.dataDT = ((calsazaTimeDataStruct)ListTime[i]).time;
                    item.lineDistance = ((calsazaTimeDataStruct)ListTime[i]).timeDist;
                    item.LON = ((calsazaTimeDataStruct)ListTime[i]).lon;
                    item.LAT = ((calsazaTimeDataStruct)ListTime[i]).lat;
                    item.P = ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 0];
                    item.H = ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 1];
                    item.T = ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 2];
                    item.LT = ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 3];
                    item.FX = ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 4];
                    item.FS = ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 5];
                    if ((((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 2] == 9999F) || (((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 2] == 999999F) ||
                        (((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 3] == 9999F) || (((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 3] == 999999F))
                    {
                        item.WLC = 9999;
                    }
                    else
                    {
                        item.WLC = ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 2] - ((calsazaTimeDataStruct)ListTime[i]).data[j * 6 + 3];
                    }
                    ListTimeShow.Add(item);
                }
            }

        }

        public void Geo(int staID)
        {
            //第一步：获取那些“有用站点”，存储实况数据
            getUsefulSta(staID);
            //第二步：去掉重复数据
            deleteRe();
            //第三步：把有时间分布的折线上的大数据集初始化
            structToShow();
        }//Geo()


        /// <summary>
        /// X runs from 0 to wholeTimeDist. With wholeTimeDist −24 and a width of 600, k = 600 /
        /// (−24 − 0) = −25. A single time gives a range of 0, so k stays 0 and every X collapses
        /// onto the origin. YMin and YMax must be positive and different: for 1000 and 100 over a
        /// height of 400, k1 = 400 / ln 10 ≈ 173.7.
        /// </summary>
        public void xyChange(RectangleF XOYR, float YMin, float YMax)
        {
            if (ListTimeShow == null) return;
            float XMax = wholeTimeDist , XMin = 0;
            float k, k1;
            k = 0.0F;
            if ((XMax - XMin) != 0.0)
                k = XOYR.Width / (XMax - XMin);
            k1 = (float)(XOYR.Height / (Math.Log(YMin) - Math.Log(YMax)));
            PointF pointF_In;
            // The origin passed to LnPXYChange is the bottom-left corner of XOYR.
            PointF JiageXY0 = new PointF(XOYR.X, XOYR.Y + XOYR.Height);
            for (int i = 0; i < ListTimeShow.Count; i++)
            {
                pointF_In = new PointF(((ShowDataStruct)ListTimeShow[i]).lineDistance, ((ShowDataStruct)ListTimeShow[i]).P);
                PointF xy = PointChange.LnPXYChange(pointF_In, JiageXY0, XMin, YMin, k, k1);
                ((ShowDataStruct)ListTimeShow[i]).X = xy.X;
                ((ShowDataStruct)ListTimeShow[i]).Y = xy.Y;
            }

        }//xyChange


    }
}
