/*
 * Loads upper-air sounding files into per-station level lists and surface plot files into per-hour
 * station lists, then builds the index objects for every station read. ReadFile picks one of two
 * text layouts from the file's first line and sorts the later lines by their field count. Only
 * once the whole file is read does it attach CenIndex, JianIndex and PhysiceIndex to each station.
 * The FileName setter also parses the name into the static CAnalyseFile. The surface readers take
 * their directory and yyMMddHH time from there, and NextDay, NextCi, PreviousDay and PreviousCi
 * shift that shared time and read again, so setting FileName on any instance moves what every
 * other instance navigates from.
 */
using System;
using System.Text;

using ZalneTix.Calsaza.Basic;
using ZalneTix.CalsazaLogicAnlysis;
using System.IO;

namespace ZalneTix.CalsaZaData.ReadBasic
{
    /// <summary>
    /// 探空数据结构
    /// </summary>
    public class calsazaDataStruct
    {
        /// <summary>
        /// 台站号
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
        /// 海拔高度
        /// </summary>      
        public float hei;

        /// <summary>
        /// 数据长度
        /// </summary>
        public int datalength;
       
        /// <summary>
        /// 数据数组
        /// </summary>
        public float[] data;

        /**********************下面的字段仅是逐行datatype，slectkind=62才有的*************/

        /// <summary>
        /// 底层高度
        /// </summary>
        public float zeroHei;

        /// <summary>
        /// 底层气压
        /// </summary>
        public float zeroPres;

        /// <summary>
        /// 沙氏K指数
        /// </summary>
        public float tt;

        /// <summary>
        /// Ki指数
        /// </summary>
        public float ki;

        /// <summary>
        /// 总温度指数
        /// </summary>
        public float sweat;

        /// <summary>
        /// 沙氏指数
        /// </summary>
        public float si;

        /// <summary>
        /// 抬升凝结高度
        /// </summary>
        public float lcl;

        /// <summary>
        /// 抬升凝结温度
        /// </summary>
        public float lclTemp;

        /// <summary>
        /// 抬升凝结高度
        /// </summary>
        public float lclHei;

         /// <summary>
        /// 600hpa风向
        /// </summary>
        public float sixWinddir;

        /// <summary>
        /// 600hpa风速
        /// </summary>
        public float sixWindspeed;

        /// <summary>
        /// 平衡层
        /// </summary>
        public float ccl;

        /// <summary>
        /// 自由对流高度
        /// </summary>
        public float lfc;

        /// <summary>
        /// 自由对流温度
        /// </summary>
        public float lfcTemp;

        /// <summary>
        /// 自由对流高度
        /// </summary>
        public float lfcHei;
        
        /// <summary>
        /// 平衡界限
        /// </summary>
        public float el;

        /// <summary>
        /// 有效位能
        /// </summary>
        public float cape;

        /// <summary>
        /// 对流抑制能量
        /// </summary>
        public float cin;

        /// <summary>
        /// 层状云指数
        /// </summary>
        public float bRi;

        /// <summary>
        /// 下一个要素
        /// </summary>
        public calsazaDataStruct next;
    }
    /// <summary>
    /// 探空曲线读取对象
    /// </summary>
    public class CCalsazaSinData
    {
       
        /// <summary>
        /// 探空曲线绘制初始化
        /// </summary>
        public S_IsDraw IsDraw;
        
        /// <summary>
        /// 当前物理量
        /// </summary>
        public string CurrPhyfic;
        /// <summary>
        /// 文件名
        /// </summary>
        private string sFileName;
        /// <summary>
        /// 文件所在目录
        /// </summary>
        private string sSurfaceDir;
        /// <summary>
        /// 是否已经读取
        /// </summary>
        public bool IsReaded;
        /// <summary>
        /// Set once ReadSurfaceFileA has found and read its surface file; while it is true, later
        /// calls read nothing, and this class never sets it back to false.
        /// </summary>
        private bool IsReadSurA;

        /// <summary>
        /// ReadSurfaceFile sets this to true before it looks for any file, so it shows that a read
        /// was tried, not that any hour file existed.
        /// </summary>
        public bool IsReadSur;

        /// <summary>
        /// 曲线所在文件目录 
        /// </summary>
        public string SurfaceDir 
        {
            get 
            {
                // An empty directory falls back to the full file name; any other value, null
                // included, is returned as stored.
                if (sSurfaceDir == "")
                {
                    sSurfaceDir = sFileName;
                }
                return sSurfaceDir;
            }
            set 
            {
                sSurfaceDir = value;
            }

        }
        /// <summary>
        /// 曲线文件名（全名）
        /// </summary>
        public string FileName
        {
            get { return sFileName; }
            set 
            {
                this.sFileName = value;
                // Because CAnalyseFile is static, this resets the directory, extension, time and
                // PreDir climb shared by all instances; a name that does not end in a yyMMddHH
                // stamp plus a four-character extension makes this setter throw.
                CAnalyseFile.FileName = this.sFileName;
            }
        }

         
        /// <summary>
        /// 读数据
        /// </summary>
        public void ReadFile()
        {
            // A fresh collection replaces whatever an earlier read left, even when the file turns
            // out to be missing, so a failed read leaves StationData empty.
            StationData = new CCalsazaStationData();
                       
            // When the file is missing, nothing is parsed and IsReaded is set false; the shared
            // CAnalyseFile time is not rolled back.
            if (File.Exists(this.sFileName))
            {
                
                // The file is read as text in the platform's default encoding, and its first line
                // alone decides which layout the rest is parsed as.
                FileStream fs = new FileStream(this.sFileName, FileMode.Open, FileAccess.Read);
                StreamReader Tr = new StreamReader(fs, System.Text.Encoding.Default);

               
                // Assigning InputString is how a line gets parsed: the code then reads that line's
                // fields through OutString, and each later assignment replaces them.
                CstringSpilt.InputString=Tr.ReadLine();
                // k is the position of the current station in StationData and stays -1 until a
                // station line is met, so a file must have a station line before its first level
                // line or StationData[-1] throws.
                int k = -1;
                // index is the next free level slot of the current station; each station line sets
                // it back to 0, so the first level lands in slot 0.
                int index = 0;
                double TmpDouble;
                // Layout one: the first line's first two fields are "diamond" and "5". Its second
                // line is skipped, and every later line is a station line or a level line, told
                // apart by field count.
                if (CstringSpilt.OutString[0].ToString().Trim() == "diamond" && CstringSpilt.OutString[1].ToString().Trim() == "5")//T202 TFile
                {
                    Tr.ReadLine();
                    k = -1;
                    // Lines whose field count is not 5, 6 or 12 pass through this loop without
                    // effect.
                    while (!Tr.EndOfStream)
                    {
                        CstringSpilt.InputString = Tr.ReadLine();//获得台站数据
                        // A five-field line opens a new station: fields 0 to 3 become Station_No,
                        // fLong, fLat and fHai, and field 4 is not stored.
                        if (CstringSpilt.OutString.Count == 5)
                        {
                            // Add appends an empty station, so k, raised next, names the station
                            // just appended.
                            StationData.Add();
                            k++;

                            index = 0;
                          StationData[k].Station_No = CstringSpilt.OutString[0].ToString();
                          StationData[k].fLong =float.Parse( CstringSpilt.OutString[1].ToString());
                          StationData[k].fLat = float.Parse(CstringSpilt.OutString[2].ToString());
                          StationData[k].fHai = float.Parse(CstringSpilt.OutString[3].ToString());
                        }
                        
                        // A six-field line is one level, with fields 0 to 5 going to P, H, T, Td,
                        // Fd and Fv. Any field equal to 9999 is stored as 99999; every other value
                        // is stored as read, except that H is multiplied by ten.
                        if (CstringSpilt.OutString.Count == 6)//探空数据
                        {
                            // The first level of a station (index 0) fills the blank slot 0.
                            if (index ==0)
                            {
                                StationData[k].Cen[0].No=index;
                                TmpDouble = double.Parse(CstringSpilt.OutString[0].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[0].P = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].P = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[1].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[0].H = 99999;
                                }
                                else
                                {
                                    // For example, a file height of 585 is stored as 5850, while
                                    // 9999 becomes 99999 with no scaling.
                                    StationData[k].Cen[0].H = 10 * TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[2].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[0].T = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].T = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[3].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[0].Td = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].Td = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[4].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[0].Fd = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].Fd = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[5].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[0].Fv = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].Fv = TmpDouble;
                                }

                                // Once slot 0 is filled, later six-field lines of the same station
                                // take the else branch and append a slot each.
                                index++;
                            }
                            else
                            {
                                // Later levels go to slot index; this relies on Cen handing out
                                // slots in step with Add.
                                StationData[k].Cen.Add();

                                // No matches the slot's position in Cen: 0, 1, 2 and so on within
                                // each station.
                                StationData[k].Cen[index].No = index;
                                TmpDouble = double.Parse(CstringSpilt.OutString[0].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[index].P = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].P = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[1].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[index].H = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].H = 10 * TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[2].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[index].T = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].T = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[3].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[index].Td = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].Td = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[4].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[index].Fd = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].Fd = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[5].ToString());
                                if (TmpDouble == 9999)
                                {
                                    StationData[k].Cen[index].Fv = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].Fv = TmpDouble;
                                }
                                index++;
                            }//index
                        }
                        // A twelve-field line carries two levels side by side, fields 0 to 5 and 6
                        // to 11, each in the order P, H, T, Td, Fd, Fv. Here values are stored as
                        // parsed, with only H multiplied by ten and no 9999 substitution.
                        if (CstringSpilt.OutString.Count == 12)//探空数据
                        {
                            if (index == 0)
                            {
                                StationData[k].Cen[0].No = index;
                                StationData[k].Cen[0].P = double.Parse(CstringSpilt.OutString[0].ToString());
                                StationData[k].Cen[0].H = 10 * double.Parse(CstringSpilt.OutString[1].ToString());
                                StationData[k].Cen[0].T = double.Parse(CstringSpilt.OutString[2].ToString());
                                StationData[k].Cen[0].Td = double.Parse(CstringSpilt.OutString[3].ToString());
                                StationData[k].Cen[0].Fd = double.Parse(CstringSpilt.OutString[4].ToString());
                                StationData[k].Cen[0].Fv = double.Parse(CstringSpilt.OutString[5].ToString());

                                // Slot 0 already exists, so one Add makes slot 1 for the second
                                // half of the line.
                                StationData[k].Cen.Add();
                                StationData[k].Cen[1].No = 1;
                                StationData[k].Cen[1].P = double.Parse(CstringSpilt.OutString[6].ToString());
                                StationData[k].Cen[1].H = 10 * double.Parse(CstringSpilt.OutString[7].ToString());
                                StationData[k].Cen[1].T = double.Parse(CstringSpilt.OutString[8].ToString());
                                StationData[k].Cen[1].Td = double.Parse(CstringSpilt.OutString[9].ToString());
                                StationData[k].Cen[1].Fd = double.Parse(CstringSpilt.OutString[10].ToString());
                                StationData[k].Cen[1].Fv = double.Parse(CstringSpilt.OutString[11].ToString());

                                // Two slots are now filled, so the next level line of this station
                                // starts at slot 2; e.g. a second twelve-field line fills slots 2
                                // and 3 and leaves index at 4.
                                index = 2;
                            }
                            else
                            {
                                // Each half of the line gets its own Add, which keeps index equal
                                // to the next new slot.
                                StationData[k].Cen.Add();

                                StationData[k].Cen[index].No = index;
                                StationData[k].Cen[index].P = double.Parse(CstringSpilt.OutString[0].ToString());
                                StationData[k].Cen[index].H = 10 * double.Parse(CstringSpilt.OutString[1].ToString());
                                StationData[k].Cen[index].T = double.Parse(CstringSpilt.OutString[2].ToString());
                                StationData[k].Cen[index].Td = double.Parse(CstringSpilt.OutString[3].ToString());
                                StationData[k].Cen[index].Fd = double.Parse(CstringSpilt.OutString[4].ToString());
                                StationData[k].Cen[index].Fv = double.Parse(CstringSpilt.OutString[5].ToString());
                                index++;

                                StationData[k].Cen.Add();

                                StationData[k].Cen[index].No = index;
                                StationData[k].Cen[index].P = double.Parse(CstringSpilt.OutString[6].ToString());
                                StationData[k].Cen[index].H = 10 * double.Parse(CstringSpilt.OutString[7].ToString());
                                StationData[k].Cen[index].T = double.Parse(CstringSpilt.OutString[8].ToString());
                                StationData[k].Cen[index].Td = double.Parse(CstringSpilt.OutString[9].ToString());
                                StationData[k].Cen[index].Fd = double.Parse(CstringSpilt.OutString[10].ToString());
                                StationData[k].Cen[index].Fv = double.Parse(CstringSpilt.OutString[11].ToString());
                                index++;
                            }//if index

                        }//探空数据
                    }
                }
                else if (CstringSpilt.OutString[0].ToString().Length == 8 && CstringSpilt.OutString[1].ToString().Length == 5 && CstringSpilt.OutString.Count == 5)//T213 TFile
                {
                    // The header line becomes station 0 at once, so k starts at 0 instead of -1;
                    // fields 1 to 4 give Station_No, fLong, fLat and fHai, and field 0 is not
                    // stored.
                    StationData.Clear();
                    StationData.Add();
                    k = 0;
                    StationData[0].Station_No = CstringSpilt.OutString[1].ToString();
                    StationData[0].fLong = float.Parse(CstringSpilt.OutString[2].ToString());
                    StationData[0].fLat = float.Parse(CstringSpilt.OutString[3].ToString());
                    StationData[0].fHai = float.Parse(CstringSpilt.OutString[4].ToString());

                    // Lines whose field count is not 5 or 7 pass through this loop without effect.
                    while (!Tr.EndOfStream)
                    {
                        CstringSpilt.InputString = Tr.ReadLine();//获得台站数据

                        // Later five-field lines open further stations with the same field
                        // positions as the first line, and index restarts at 0.
                        if (CstringSpilt.OutString.Count == 5)
                        {
                            StationData.Add();
                            k++;
                            index = 0;
                            StationData[k].Station_No = CstringSpilt.OutString[1].ToString();
                            StationData[k].fLong = float.Parse(CstringSpilt.OutString[2].ToString());
                            StationData[k].fLat = float.Parse(CstringSpilt.OutString[3].ToString());
                            StationData[k].fHai = float.Parse(CstringSpilt.OutString[4].ToString());
                        }
                        // A seven-field line is one level: fields 0, 2, 3, 4, 5 and 6 go to P, H,
                        // T, Td, Fd and Fv, and field 1 is not read. In this layout the value
                        // replaced by 99999 is 999999, not 9999.
                        if (CstringSpilt.OutString.Count == 7)//探空数据
                        {
                            if (index == 0)
                            {
                                StationData[k].Cen[0].No = 0;
                                TmpDouble = double.Parse(CstringSpilt.OutString[0].ToString());
                                // The comparison is made on the parsed double, so "999999.0"
                                // matches as well, while 9999 is kept as read.
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[0].P = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].P = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[3].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[0].T = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].T = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[4].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[0].Td = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].Td = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[5].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[0].Fd = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].Fd = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[6].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[0].Fv = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[0].Fv = TmpDouble;
                                }

                                // Height is field 2, as for the later levels.
                                TmpDouble = double.Parse(CstringSpilt.OutString[2].ToString());

                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[0].H = 99999;
                                }
                                else
                                {
                                    // In this layout H is a tenth of the file value, e.g. 58800
                                    // becomes 5880, the reverse of layout one's scaling by ten.
                                    StationData[k].Cen[0].H = 0.1 * TmpDouble;
                                }

                                index++;
                            }
                            else
                            {
                                // Later levels append a slot and fill it at index, as in the
                                // six-field branch of layout one.
                                StationData[k].Cen.Add();

                                StationData[k].Cen[index].No = index;
                                TmpDouble = double.Parse(CstringSpilt.OutString[0].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[index].P = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].P = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[2].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[index].H = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].H = 0.1 * TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[3].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[index].T = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].T = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[4].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[index].Td = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].Td = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[5].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[index].Fd = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].Fd = TmpDouble;
                                }

                                TmpDouble = double.Parse(CstringSpilt.OutString[6].ToString());
                                if (TmpDouble == 999999)
                                {
                                    StationData[k].Cen[index].Fv = 99999;
                                }
                                else
                                {
                                    StationData[k].Cen[index].Fv = TmpDouble;
                                }
                                index++;
                            }//if index

                        }//探空数据
                    }
                }
                // Both layouts end here; a first line that matches neither leaves StationData
                // empty, yet IsReaded is still set true below.
                Tr.Dispose();
                fs.Dispose();

                // The index objects are built only after every level of the file is in place, so
                // each one is created from its station's complete Cen list.
                for (int i = 0; i < StationData.Count; i++)
                {
                    StationData[i].CenIndex.Cens = this.StationData[i].Cen;
                    StationData[i].JianIndex = new CJianCenIndex(StationData[i].Cen);
                    StationData[i].PhysiceIndex = new CPhysicsIndexes(StationData[i].Cen);
                }
                // True means the file existed and was read to its end, not that any station was
                // found in it.
                this.IsReaded = true;
            }
            else
            {
                this.IsReaded = false;
            }
                    
        }

        /// <summary>
        /// 读取地面数据
        /// </summary>
        public void ReadSurfaceFileA()
        {
            // Re-parsing the file name restarts CAnalyseFile's PreDir climb, so the first PreDir
            // read below gives the parent of the sounding directory.
            CAnalyseFile.FileName = this.sFileName;
            string CurDir = CAnalyseFile.PreDir;

            string SurfaceFile ;

             int k = -1;
             // The surface file sits under the sounding directory's grandparent (PreDir is read
             // twice), in surface\plot, named by the same yyMMddHH plus ".000".
             SurfaceFile = CAnalyseFile.PreDir + @"surface\plot\" + CAnalyseFile.DT.ToString("yyMMddHH") + ".000";

            // Reads at most once per instance; the flag is set only when the file exists, so a
            // call that finds no file leaves it false and a later call may still read.
            if(File.Exists(SurfaceFile) && !IsReadSurA)
            {
                IsReadSurA = true;
                this.SurfaceData .Add();
                k++;

                // Str_Hours gets the HH of the time parsed from the sounding name, e.g. "08" for a
                // name ending "24061508.000".
                this.SurfaceData[k].Str_Hours = CAnalyseFile.DT.ToString("HH");

                int r;

                FileStream fs = new FileStream(SurfaceFile, FileMode.Open, FileAccess.Read);
                StreamReader Tr = new StreamReader(fs, System.Text.Encoding.Default);

                // The first two lines are headers and are skipped; every later line is taken as
                // one station row.
                Tr.ReadLine();
                Tr.ReadLine();

                r = -1;
                while (!Tr.EndOfStream)
                {
                    // Each row must have at least 22 fields, since field 21 is read, or the
                    // indexing below throws.
                    CstringSpilt.InputString = Tr.ReadLine();
                    r++;
                    // Rows go into SurfaceData[0], one per line, with r as the row's position.
                    this.SurfaceData[0].StationSurData.Add();
                    SurfaceData[0].StationSurData[r].Station_No = CstringSpilt.OutString[0].ToString();
                    SurfaceData[0].StationSurData[r].T = double.Parse(CstringSpilt.OutString[19].ToString());
                    SurfaceData[0].StationSurData[r].Td = double.Parse(CstringSpilt.OutString[16].ToString());
                    SurfaceData[0].StationSurData[r].P = double.Parse(CstringSpilt.OutString[8].ToString());
                    SurfaceData[0].StationSurData[r].Fd = double.Parse(CstringSpilt.OutString[6].ToString());
                    SurfaceData[0].StationSurData[r].Fv = double.Parse(CstringSpilt.OutString[7].ToString());

                    // CL, CM, CH, Hd, N, NH, WI1, WI2 and WW are parsed as integers and R6 as a
                    // float, so a decimal point in an integer field throws FormatException.
                    SurfaceData[0].StationSurData[r].CL = int.Parse(CstringSpilt.OutString[13].ToString());
                    SurfaceData[0].StationSurData[r].CM = int.Parse(CstringSpilt.OutString[20].ToString());
                    SurfaceData[0].StationSurData[r].CH = int.Parse(CstringSpilt.OutString[21].ToString());
                    SurfaceData[0].StationSurData[r].Hd = int.Parse(CstringSpilt.OutString[15].ToString());
                    SurfaceData[0].StationSurData[r].N = int.Parse(CstringSpilt.OutString[5].ToString());
                    SurfaceData[0].StationSurData[r].NH = int.Parse(CstringSpilt.OutString[14].ToString());
                    SurfaceData[0].StationSurData[r].R6 = float.Parse(CstringSpilt.OutString[12].ToString());
                    SurfaceData[0].StationSurData[r].WI1 = int.Parse(CstringSpilt.OutString[10].ToString());
                    SurfaceData[0].StationSurData[r].WI2 = int.Parse(CstringSpilt.OutString[11].ToString());
                    SurfaceData[0].StationSurData[r].WW = int.Parse(CstringSpilt.OutString[18].ToString());

                    // Only T, Td, Fd and Fv get the 9999 to 99999 swap; pressure follows its own
                    // rule below, and the integer fields are kept as read.
                    if (SurfaceData[0].StationSurData[r].T == 9999)
                    {
                        SurfaceData[0].StationSurData[r].T = 99999;
                    }

                    if (SurfaceData[0].StationSurData[r].Td == 9999)
                    {
                        SurfaceData[0].StationSurData[r].Td = 99999;
                    }

                    if (SurfaceData[0].StationSurData[r].Fd == 9999)
                    {
                        SurfaceData[0].StationSurData[r].Fd = 99999;
                    }

                    if (SurfaceData[0].StationSurData[r].Fv == 9999)
                    {
                        SurfaceData[0].StationSurData[r].Fv = 99999;
                    }

                    // Pressure is scaled by a tenth and then raised: add 1000 below 60 and 900
                    // below 999. For example, 132 gives 13.2 and then 1013.2, and 985 gives 98.5
                    // and then 998.5.
                    SurfaceData[0].StationSurData[r].P = SurfaceData[0].StationSurData[r].P * 0.1;
                    if (SurfaceData[0].StationSurData[r].P < 60)
                    {
                        SurfaceData[0].StationSurData[r].P = SurfaceData[0].StationSurData[r].P + 1000;
                    }
                    else if (SurfaceData[0].StationSurData[r].P < 999)
                    {
                        SurfaceData[0].StationSurData[r].P = SurfaceData[0].StationSurData[r].P + 900;
                    }
                    else
                    {
                        // 9999 (999.9 after scaling) marks a missing pressure.
                        SurfaceData[0].StationSurData[r].P = 99999;
                    }
                }
                Tr.Dispose();
                fs.Dispose();
            }
        }

        /// <summary>
        /// 读取地面数据
        /// </summary>
        public void ReadSurfaceFile()
        {
            // PreDir and FileName are reset so the climb starts from the sounding directory: the
            // first read gives its parent, and the read on the next line gives the grandparent,
            // under which surface\plot is looked for.
            CAnalyseFile.PreDir = null;
            CAnalyseFile.FileName = this.sFileName;
            string CurDir = CAnalyseFile.PreDir;

            // CurDir is a name prefix rather than a directory, e.g. the grandparent plus
            // "surface\plot\240615", to which each hour and ".000" are appended.
            CurDir = CAnalyseFile.PreDir + @"surface\plot\" + CAnalyseFile.DT.ToString("yyMMdd");
            string SurfaceFile;
            // Only these five hours of the sounding's date are tried, whatever hour the sounding
            // itself is for.
            string[] Hours = { "08", "11", "14", "17", "20" };
            int k = -1;
            int r;
                        
            IsReadSur = true;
            for(int i = 0;i<Hours.Length;i++)
            {
                SurfaceFile = CurDir + Hours[i] + ".000";
                // Missing hours are skipped without adding an entry, so entries hold only the
                // hours found; with files for 08 and 14 only, entry 0 is "08" and entry 1 is "14".
                if (File.Exists(SurfaceFile))
                {
                    this.SurfaceData.Add();
                    k++;

                    this.SurfaceData[k].Str_Hours = Hours[i];

                    FileStream fs = new FileStream(SurfaceFile, FileMode.Open, FileAccess.Read);
                    StreamReader Tr = new StreamReader(fs, System.Text.Encoding.Default);

                    // As in ReadSurfaceFileA, two header lines are skipped, and each later line is
                    // one station row with the same field positions.
                    Tr.ReadLine();
                    Tr.ReadLine();

                    r = -1;
                    while (!Tr.EndOfStream)
                    {
                        CstringSpilt.InputString = Tr.ReadLine();
                        r++;
                        // Rows go to entry k, just added for this hour, with r restarting from -1
                        // for each file.
                        this.SurfaceData[k].StationSurData.Add();
                        SurfaceData[k].StationSurData[r].Station_No = CstringSpilt.OutString[0].ToString();
                        SurfaceData[k].StationSurData[r].T = double.Parse(CstringSpilt.OutString[19].ToString());
                        SurfaceData[k].StationSurData[r].Td = double.Parse(CstringSpilt.OutString[16].ToString());
                        SurfaceData[k].StationSurData[r].P = double.Parse(CstringSpilt.OutString[8].ToString());
                        SurfaceData[k].StationSurData[r].Fd = double.Parse(CstringSpilt.OutString[6].ToString());
                        SurfaceData[k].StationSurData[r].Fv = double.Parse(CstringSpilt.OutString[7].ToString());
                        SurfaceData[k].StationSurData[r].CL = int.Parse(CstringSpilt.OutString[13].ToString());
                        SurfaceData[k].StationSurData[r].CM = int.Parse(CstringSpilt.OutString[20].ToString());
                        SurfaceData[k].StationSurData[r].CH = int.Parse(CstringSpilt.OutString[21].ToString());
                        SurfaceData[k].StationSurData[r].Hd = int.Parse(CstringSpilt.OutString[15].ToString());
                        SurfaceData[k].StationSurData[r].N = int.Parse(CstringSpilt.OutString[5].ToString());
                        SurfaceData[k].StationSurData[r].NH = int.Parse(CstringSpilt.OutString[14].ToString());
                        SurfaceData[k].StationSurData[r].R6 = float.Parse(CstringSpilt.OutString[12].ToString());
                        SurfaceData[k].StationSurData[r].WI1 = int.Parse(CstringSpilt.OutString[10].ToString());
                        SurfaceData[k].StationSurData[r].WI2 = int.Parse(CstringSpilt.OutString[11].ToString());
                        SurfaceData[k].StationSurData[r].WW = int.Parse(CstringSpilt.OutString[18].ToString());

                        if (SurfaceData[k].StationSurData[r].T == 9999)
                        {
                            SurfaceData[k].StationSurData[r].T = 99999;
                        }

                        if (SurfaceData[k].StationSurData[r].Td == 9999)
                        {
                            SurfaceData[k].StationSurData[r].Td = 99999;
                        }

                        if (SurfaceData[k].StationSurData[r].Fd == 9999)
                        {
                            SurfaceData[k].StationSurData[r].Fd = 99999;
                        }

                        if (SurfaceData[k].StationSurData[r].Fv == 9999)
                        {
                            SurfaceData[k].StationSurData[r].Fv = 99999;
                        }

                        // Same pressure rule as ReadSurfaceFileA: e.g. 9999 gives 999.9, which is
                        // neither below 60 nor below 999, so it becomes 99999.
                        SurfaceData[k].StationSurData[r].P = SurfaceData[k].StationSurData[r].P * 0.1;
                        if (SurfaceData[k].StationSurData[r].P < 60)
                        {
                            SurfaceData[k].StationSurData[r].P = SurfaceData[k].StationSurData[r].P + 1000;
                        }
                        else if (SurfaceData[k].StationSurData[r].P < 999)
                        {
                            SurfaceData[k].StationSurData[r].P = SurfaceData[k].StationSurData[r].P + 900;
                        }
                        else
                        {
                            SurfaceData[k].StationSurData[r].P = 99999;
                        }
                    }
                    // Each hour's reader and stream are disposed before the next hour is tried.
                    Tr.Dispose();
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// 下一天
        /// </summary>
        public void NextDay()
        {
           
            // Shifts the shared CAnalyseFile time by one day and reads again. sFileName is set
            // directly, not through FileName, so CAnalyseFile is not re-parsed and repeated calls
            // keep moving from its last time, e.g. 24061508 to 24061608 to 24061708.
            sFileName = CAnalyseFile.NextDayFile;
            ReadFile();
        }

        /// <summary>
        /// 下一时次
        /// </summary>
        public void NextCi()
        {
            // Steps the shared time 12 hours forward and reads again, e.g. 24061508 to 24061520;
            // NextCi and NextDay can be mixed because both move the same DT.
            sFileName = CAnalyseFile.NextHourFile;
            ReadFile();
        }
        /// <summary>
        /// 前1天
        /// </summary>
        public void PreviousDay()
        {
            // Steps the shared time back one day, e.g. 24061508 to 24061408, then reads; a missing
            // file only leaves IsReaded false, and the time stays moved.
            sFileName = CAnalyseFile.PreviousDayFile;
            ReadFile();
        }
        /// <summary>
        /// 上一时次
        /// </summary>
        public void PreviousCi()
        {
            // Steps back 12 hours, e.g. 24061508 to 24061420, then reads that file.
            sFileName = CAnalyseFile.PreviousHourFile;
            ReadFile();
        }

        /// <summary>
        /// 探空数据
        /// </summary>
        public CCalsazaStationData StationData=new CCalsazaStationData();
        /// <summary>
        /// 地面数据
        /// </summary>
        public CCalsazaSurfaceData SurfaceData = new CCalsazaSurfaceData();
    }
}
