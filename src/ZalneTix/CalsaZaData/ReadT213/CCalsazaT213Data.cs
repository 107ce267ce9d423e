/*
 * Reads T213 forecast files named by an XML configuration into a tree in memory and answers point
 * queries against it. LoadXml fills the shared LayerOption lists and range. InitObject then
 * builds, for each forecast time, four type entries (Height, Temper, Td, Wind), each holding one
 * CLayerData per level with its file path. ReadTimeFileFromNo or ReadAllTimeFile loads those files
 * and turns the Td entries from relative humidity into dew point in place. CLayerData reads
 * gridded files row by row and CWindLayerData reads point lists grouped by longitude; both keep
 * only points inside LayerOption.Range and find values by snapping a coordinate to the nearest
 * grid index. CTypeDatas combines the four types at one location into a per-level table in its Cen
 * field, and PBar, SetT213Path, YMD and SetStartTime must be set before InitObject and the read
 * methods run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using ZalneTix.Calsaza.Basic;
using ZalneTix.CPhysics;
using ZalneTix.CalsazaLogicAnlysis;

namespace ZalneTix.CalsaZaData.ReadT213
{
    /// <summary>
    /// T213数据读取对象
    /// </summary>
    public static class CCalsazaT213Data
    {
        /// <summary>
        /// 处理时提示进度条
        /// </summary>
        public static ProgressBar PBar;
        /// <summary>
        /// T213物理量文件路径
        /// </summary>
        public static string SetT213Path;
        /// <summary>
        /// 年月日时
        /// </summary>
        public static string YMD;
        /// <summary>
        /// 起始时间
        /// </summary>
        public static string SetStartTime;
        /// <summary>
        /// 预报时间
        /// </summary>
        public static string SetForecastTime;

        /// <summary>
        /// 读取取数据区域配置数据文件
        /// </summary>
        /// <param name="XmlFile"></param>
        public static void LoadXml(string XmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();   //新建XmlDocument对象
            // Setting XmlResolver to null keeps the document from resolving external resources
            // such as DTDs or entities while it loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlFile);           //加载XML数据

            //DocumentElement  返回XmlDocument的document根结点
            XmlElement xe = xmlDoc.DocumentElement;

            //遍历节点数
            for (XmlNode xn = xmlDoc.DocumentElement.FirstChild; xn != null; xn = xn.NextSibling)
            {
                //如果是配置信息
                #region 如果是配置信息
                if (xn.Name == "Calsaza" && xn.Attributes[0].Value == "T213Mode")
                {
                    // Only a root child named Calsaza whose first attribute is T213Mode is read;
                    // its TimeForcast, Layer and Range children may come in any order.
                    for (XmlNode x = xn.FirstChild; x != null; x = x.NextSibling)
                    {
                        if (x.Name == "TimeForcast")
                        {
                            // Each TimeForcast element replaces the list, so if it appears twice
                            // only the last one's children remain; entries stay raw InnerText
                            // strings and are later compared as strings.
                            LayerOption.TimeForcast = new ArrayList();
                            for (XmlNode x1 = x.FirstChild; x1 != null; x1 = x1.NextSibling)
                            {
                                LayerOption.TimeForcast.Add(x1.InnerText);
                            }
                        }
                        if (x.Name == "Layer")
                        {
                            // Level labels stay text; InitObject uses each one as a folder name
                            // and as the PP label, which the point queries later parse as a
                            // double.
                            LayerOption.Layers = new ArrayList();
                            for (XmlNode x1 = x.FirstChild; x1 != null; x1 = x1.NextSibling)
                            {
                                LayerOption.Layers.Add(x1.InnerText);
                            }
                        }
                        if (x.Name == "Range")
                        {
                            // Range children only overwrite the bounds they name, and float.Parse
                            // uses the current culture, so the decimal separator in the file must
                            // match it. These bounds filter every loaded point and every lookup.
                            for (XmlNode x1 = x.FirstChild; x1 != null; x1 = x1.NextSibling)
                            {
                                if (x1.Name == "North_latitude")
                                {
                                    LayerOption.Range.North_Lat = float.Parse(x1.InnerText);
                                }
                                if (x1.Name == "South_latitude")
                                {
                                    LayerOption.Range.South_Lat = float.Parse(x1.InnerText);
                                }
                                if (x1.Name == "West_longitude")
                                {
                                    LayerOption.Range.West_Long = float.Parse(x1.InnerText);
                                }
                                if (x1.Name == "East_longitude")
                                {
                                    LayerOption.Range.East_Long = float.Parse(x1.InnerText);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 根据图层配置文件初始化T213文件数据对象
        /// </summary>
        public static void InitObject()
        {
            // Requires LoadXml to have run and SetT213Path, YMD and SetStartTime to be set,
            // because each CLayerData fixes its file path here, not at load time. Rebuilding
            // ForeData discards any layers already read.
            ForeData = new CForeTimeData();

            // 4个大类：温度、湿度、高度、风向

            
            for (int nT = 0; nT < LayerOption.TimeForcast.Count; nT++)
            {
                CSingleForeTimeData sForeTimeData = new CSingleForeTimeData();

                sForeTimeData.strForeTime = LayerOption.TimeForcast[nT].ToString();

                // The four types are added in the fixed order Height, Temper, Td, Wind; the point
                // queries read indexes 0, 1 and 2 as height, temperature and dew point, and the
                // read methods rely on Temper coming before Td.
                CSingleTypeData sTypeData = new CSingleTypeData();

                sTypeData.Name = "Height";
                for (int j = 0; j < LayerOption.Layers.Count; j++)
                {
                    // With level 850, YMD 091105, start time 12 and forecast time 24 the path is
                    // SetT213Path\Height\850\09110512.24.
                    CLayerData sLayerData = new CLayerData(
                                            SetT213Path,
                                            "Height", LayerOption.Layers[j].ToString(), YMD, SetStartTime, sForeTimeData.strForeTime);
                    sLayerData.PP = LayerOption.Layers[j].ToString();
                    sTypeData.LayerData.Add(sLayerData);
                }
                sForeTimeData.TypeData.Add(sTypeData);

                sTypeData = new CSingleTypeData();
                sTypeData.Name = "Temper";

                for (int j = 0; j < LayerOption.Layers.Count; j++)
                {
                    CLayerData sLayerData = new CLayerData(
                                            SetT213Path,
                                            "Temper", LayerOption.Layers[j].ToString(), YMD, SetStartTime, sForeTimeData.strForeTime);
                    sLayerData.PP = LayerOption.Layers[j].ToString();
                    sTypeData.LayerData.Add(sLayerData);
                }
                sForeTimeData.TypeData.Add(sTypeData);

                sTypeData = new CSingleTypeData();
                sTypeData.Name = "Td";

                for (int j = 0; j < LayerOption.Layers.Count; j++)
                {
                    // The Td entry reads its file from the RH folder; its values are relative
                    // humidity until a read method converts them to dew point in place.
                    CLayerData sLayerData = new CLayerData(
                                            SetT213Path,
                                            "RH", LayerOption.Layers[j].ToString(), YMD, SetStartTime, sForeTimeData.strForeTime);
                    sLayerData.PP = LayerOption.Layers[j].ToString();
                    sTypeData.LayerData.Add(sLayerData);
                }
                sForeTimeData.TypeData.Add(sTypeData);

                sTypeData = new CSingleTypeData();
                sTypeData.Name = "Wind";

                for (int j = 0; j < LayerOption.Layers.Count; j++)
                {
                    // Wind levels use CWindLayerData, which reads a point list and overrides the
                    // wind lookup that the base class answers with null.
                    CWindLayerData sLayerData = new CWindLayerData(
                                            SetT213Path,
                                            "Wind", LayerOption.Layers[j].ToString(), YMD, SetStartTime, sForeTimeData.strForeTime);
                    sLayerData.PP = LayerOption.Layers[j].ToString();
                    sTypeData.LayerData.Add(sLayerData);
                }
                sForeTimeData.TypeData.Add(sTypeData);
                


                ForeData.Add(sForeTimeData);

            }

            // Four files per level per forecast time: 10 levels and 5 times give 40 and 200, used
            // as progress bar maximums by the two read methods.
            SumSinglTimeFile = LayerOption.Layers.Count * 4;
            SumFile = SumSinglTimeFile * LayerOption.TimeForcast.Count; 
        }

        /// <summary>
        /// 设置当前日期（年月日）
        /// </summary>
        public static DateTime SetDate
        {
            set
            {
                // Two-digit year, month and day, six characters, which InitObject places before
                // SetStartTime in each file name; the time of day is dropped.
                YMD = value.ToString("yyMMdd");
            }
        }

        /// <summary>
        /// T213数据实体
        /// </summary>
        public static CTypeDatas Data = new CTypeDatas();
        /// <summary>
        /// Replaced by InitObject; its CurrentIndex is set by ReadTimeFileFromNo and moved by the
        /// navigation methods of CForeTimeData.
        /// </summary>
        public static CForeTimeData ForeData=new CForeTimeData();
        /// <summary>
        /// 单个时间点象征文件数量
        /// </summary>
        static int SumSinglTimeFile = 0;
        /// <summary>
        /// 象征文件数量
        /// </summary>
        static long SumFile = 0;

        /// <summary>
        /// 根据时间点读取单个时间文件
        /// </summary>
        public static void ReadTimeFileFromStr(string TimeStr)
        {
            // Only the argument is trimmed before comparing with the configured strings; when no
            // time matches nothing is read and CurrentIndex is unchanged.
            for (int nT = 0; nT < LayerOption.TimeForcast.Count; nT++)
            {
                if (LayerOption.TimeForcast[nT].ToString() == TimeStr.Trim())
                {
                    ReadTimeFileFromNo(nT);
                    break;
                }
            }
        }
        /// <summary>
        /// 根据预报时间数组index读取单个时间文件
        /// </summary>
        public static void ReadTimeFileFromNo(int TimeNo)
        {
            // PBar must be assigned before this call; its maximum is the file count of one
            // forecast time and it is set back to 0 at the end.
            PBar.Maximum = SumSinglTimeFile;            
            PBar.Value = 0;            
            CLayerData sData = new CLayerData();
            ForeData.CurrentIndex = TimeNo;
            // The loop covers TimeNo only; an index outside ForeData throws from the list indexer.
            for (int nT = TimeNo; nT < TimeNo + 1; nT++)
            {
                for (int nW = 0; nW < ForeData[nT].TypeData.Count; nW++)
                {
                    for (int nH = 0; nH < ForeData[nT].TypeData[nW].LayerData.Count; nH++)
                    {
                        // Skipping layers already read avoids rereading and keeps a converted Td
                        // layer from being converted twice; LoadFile also needs this check, since
                        // it empties ValueData before testing IsRead.
                        if (!ForeData[nT].TypeData[nW].LayerData[nH].IsRead)
                        {
                            sData = new CLayerData();
                            // sData is the same object stored in ForeData, so the Td conversion
                            // below writes into the stored layer.
                            sData = ForeData[nT].TypeData[nW].LayerData[nH];
                            sData.LoadFile();

                            PBar.Value += 1;

                            #region     
                            // Temper precedes Td in TypeData, so this loop has already loaded the
                            // Temper layer of level nH. Each RH value in percent is scaled by
                            // 0.01, paired with the temperature found at the same point, passed to
                            // CPhysicsChange.Td_FromRh and then to CPhysicsChange.Sswr with 1 as
                            // its second argument.
                            if (ForeData[nT].TypeData[nW].Name == "Td")//温度露点
                            {
                                ArrayList arr = ForeData[nT].TypeData.TypeDataFromName("Temper").LayerData[nH].ValueData;

                                for (int dw = 0; dw < sData.ValueData.Count; dw++)
                                {
                                    double T = ForeData[nT].TypeData.TypeDataFromName("Temper").LayerData[nH].FindDataFromPoint((TGeoPoint)sData.ValueData[dw]).Value;
                                    ((TGeoPoint)ForeData[nT].TypeData[nW].LayerData[nH].ValueData[dw]).Value = CPhysicsChange.Sswr(CPhysicsChange.Td_FromRh(T, (((TGeoPoint)(sData.ValueData[dw])).Value * 0.01)), 1);
                                }

                            }

                            #endregion
                        }
                    }
                }

            }
            PBar.Value = 0;          
        }
        /// <summary>
        /// 读取全部时间文件
        /// </summary>
        public static void ReadAllTimeFile()
        {
            CLayerData sData = new CLayerData();

            // PBar must be set; the maximum is the total from InitObject, the bar is raised before
            // each load, and unlike ReadTimeFileFromNo this leaves ForeData.CurrentIndex alone.
            PBar.Maximum = (int)(SumFile);
            PBar.Value = 0;

            for (int nT = 0; nT < ForeData.Count; nT++)
            {
                for (int nW = 0; nW < ForeData[nT].TypeData.Count; nW++)
                {
                    for (int nH = 0; nH < ForeData[nT].TypeData[nW].LayerData.Count; nH++)
                    {
                        if (!ForeData[nT].TypeData[nW].LayerData[nH].IsRead)
                        {
                            PBar.Value += 1;        
                            sData = new CLayerData();
                            sData = ForeData[nT].TypeData[nW].LayerData[nH];
                            sData.LoadFile();
                            #region     
                            // Same dew point conversion as in ReadTimeFileFromNo, except that the
                            // humidity fraction is cast to float and the result is stored after a
                            // cast to float, without the CPhysicsChange.Sswr step.
                            if (ForeData[nT].TypeData[nW].Name == "Td"
                                )
                            {
                                ArrayList arr = ForeData[nT].TypeData.TypeDataFromName("Temper").LayerData[nH].ValueData;

                                for (int dw = 0; dw < sData.ValueData.Count; dw++)
                                {
                                    double T = ForeData[nT].TypeData.TypeDataFromName("Temper").LayerData[nH].FindDataFromPoint((TGeoPoint)sData.ValueData[dw]).Value;
                                    ((TGeoPoint)ForeData[nT].TypeData[nW].LayerData[nH].ValueData[dw]).Value = (float)CPhysicsChange.Td_FromRh(T, 
                                        (float)(((TGeoPoint)(sData.ValueData[dw])).Value*0.01));
                                }
                            }

                            #endregion
                        }
                    }
                }

            }

            PBar.Value = 0;
        }
    }
    //单个预报时间的信息
    public class CSingleForeTimeData
    {
        public string strForeTime;
        public CTypeDatas TypeData = new CTypeDatas();     //小类
    }
    //所有时间点的预报信息集合
    public class CForeTimeData : System.Collections.CollectionBase
    {
        /// <summary>
        /// Cursor over the forecast times, starting at 0; set by ReadTimeFileFromNo and
        /// ForeTimeDataFromTime and moved by NextTime, PreviousTime and the stepping methods below.
        /// </summary>
        public int CurrentIndex;
        public CForeTimeData()
        {
        }
        public void Add(CSingleForeTimeData sCen)
        {
            List.Add(sCen);
        }
        public CSingleForeTimeData this[int Index]
        {
            get
            {
                return (CSingleForeTimeData)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }
        /// <summary>
        /// Returns the first entry whose time string matches exactly and moves the cursor to it; on
        /// no match it returns a new empty entry, not null, and leaves the cursor where it was.
        /// </summary>
        public CSingleForeTimeData ForeTimeDataFromTime(string sForeTime)
        {
            CSingleForeTimeData sForeTimeData = new CSingleForeTimeData();
            for (int i = 0; i < Count; i++)
            {
                if (this[i].strForeTime == sForeTime)
                {
                    sForeTimeData = this[i];
                    this.CurrentIndex = i;
                    break;
                }
            }
            return sForeTimeData;
        }

        /// <summary>
        /// Returns the entry at the cursor and then advances, only while a later entry exists: with
        /// Count 3, cursor 0 yields entry 0 and cursor 1, and cursor 2 yields null with the cursor
        /// unchanged.
        /// </summary>
        public CSingleForeTimeData NextTimeData()
        {
            if (this.CurrentIndex+1 > 0 && this.CurrentIndex+1 < Count)
            {
                return this[CurrentIndex++];
            }
            return null;
        }
        /// <summary>
        /// Advances the cursor but stops at Count - 1; on an empty collection it does nothing.
        /// </summary>
        public void NextTime()
        {
            if (this.CurrentIndex + 1 > 0 && this.CurrentIndex + 1 < Count)
            {
                CurrentIndex = CurrentIndex + 1;
            }
        }

        /// <summary>
        /// Steps back but stops at 0.
        /// </summary>
        public void PreviousTime()
        {
            if (this.CurrentIndex  > 0)
            {
                CurrentIndex = CurrentIndex - 1;
            }
        }
        /// <summary>
        /// No bounds check, so an empty collection throws from the underlying list.
        /// </summary>
        public CSingleForeTimeData CurrentTimeData()
        {
            return this[CurrentIndex];
        }
        /// <summary>
        /// Returns the entry at the cursor and then steps back; at cursor 0 it returns null and the
        /// cursor stays.
        /// </summary>
        public CSingleForeTimeData PreviousTimeData()
        {
            if (this.CurrentIndex > 0 && this.CurrentIndex < Count)
            {
                return this[CurrentIndex--];
            }
            return null;
        }
        /// <summary>
        /// FirstTimeData and LastlyTimeData index the list directly, so both throw on an empty
        /// collection.
        /// </summary>
        public CSingleForeTimeData FirstTimeData()
        {
            return (CSingleForeTimeData)List[0];
        }
        public CSingleForeTimeData LastlyTimeData()
        {
            return (CSingleForeTimeData)List[Count-1];
        }
    }
    //某小类中的气压层对象
    public class CSingleTypeData
    {
        /// <summary>
        /// Type name, one of Height, Temper, Td or Wind as set by InitObject; TypeDataFromName
        /// matches on it.
        /// </summary>
        public string Name;
        public CLayerDatas LayerData = new CLayerDatas();
    }

    //指定预报时间中的类别对象
    public class CTypeDatas : System.Collections.CollectionBase
    {

        /// <summary>
        /// Cen, CenPoint, CenPointA and CurrentPointRange hold the result of the latest point query
        /// on this instance; each DoFind call overwrites them, and FindOfPointCen returns this same
        /// Cen object.
        /// </summary>
        public CCens Cen = new CCens();

        public TGPoint CenPoint = new TGPoint();
        public TGPoint CenPointA = new TGPoint();
        public TRange CurrentPointRange = new TRange();

        public CTypeDatas()
        {
        }

        public void Add(CSingleTypeData sCen)
        {
            List.Add(sCen);
        }
        public CSingleTypeData this[int Index]
        {
            get
            {
                return (CSingleTypeData)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }

        /// <summary>
        /// Returns the first entry with that name, or a new empty entry with a null Name and no
        /// levels when there is none.
        /// </summary>
        public CSingleTypeData TypeDataFromName(string sName)
        {
            CSingleTypeData sTypeData = new CSingleTypeData();
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == sName)
                {
                    sTypeData = this[i];
                    break;
                }
            }
            return sTypeData;
        }



        /// <summary>
        /// 查询某经纬度等压面体系
        /// </summary>
        /// <param name="fLat">纬度</param>
        /// <param name="fLong">经度</param>
        public void DoFindOfPointCen(float fLat, float fLong)
        {
            // Assumes the order set by InitObject, with Height, Temper and Td at indexes 0, 1 and
            // 2 plus a Wind entry, and that all of them are loaded, since an unread layer returns
            // null from its lookup.
            TWindGeoPoint CWind = new TWindGeoPoint();
            TWindGeoPoint CWindCen = new TWindGeoPoint(fLat, fLong);
            Cen.Clear();

            // CenPoint is the height grid point nearest the query, as snapped by
            // FindDataFromPoint; the grid steps come from the first height level.
            CenPoint.Long = this[0].LayerData[0].FindDataFromPoint(fLat, fLong).Long;
            CenPoint.Lat = this[0].LayerData[0].FindDataFromPoint(fLat, fLong).Lat;

            float dLat = this[0].LayerData[0].LatDistance;
            float dLong = this[0].LayerData[0].LongDistance;

            // One row per level: P is the level label parsed as a double, and H, T and Td are the
            // values at the snapped point of that level in the first three types.
            for (int i = 0; i < this[0].LayerData.Count; i++)
            {
                Cen.Add();
                Cen[i].P = double.Parse(this[0].LayerData[i].PP);
                Cen[i].H = this[0].LayerData[i].FindDataFromPoint(fLat, fLong).Value;
                Cen[i].T = this[1].LayerData[i].FindDataFromPoint(fLat, fLong).Value;
                Cen[i].Td = this[2].LayerData[i].FindDataFromPoint(fLat, fLong).Value;

                // LayerData[i] is typed CLayerData, so this call reaches the CWindLayerData
                // override; on any other layer it returns null. Fd takes the wind point's Value
                // and Fv its Speed.
                CWind = TypeDataFromName("Wind").LayerData[i].FindDataFromPoint(CWindCen);
                Cen[i].Fd = CWind.Value;
                Cen[i].Fv = CWind.Speed;
            }
            // CenPointA is the wind grid point of the last level, whose grid can differ from the
            // height grid.
            CenPointA.Long = CWind.Long;
            CenPointA.Lat = CWind.Lat;

            // CurrentPointRange spans the snapped point and its neighbour one step toward the
            // query: with a step of 0.5, query (30.2, 110.3) and snapped point (30.0, 110.0) it
            // gets North_Lat 30.0, South_Lat 30.5, West_Long 110.0, East_Long 110.5.
            if (CenPoint.Lat > fLat)
            {
                CurrentPointRange.North_Lat = CenPoint.Lat - Math.Abs(dLat);
                CurrentPointRange.South_Lat = CenPoint.Lat;
            }
            else
            {
                CurrentPointRange.North_Lat = CenPoint.Lat;
                CurrentPointRange.South_Lat = CenPoint.Lat + Math.Abs(dLat);
            }
            if (CenPoint.Long > fLong)
            {
                CurrentPointRange.East_Long = CenPoint.Long;
                CurrentPointRange.West_Long = CenPoint.Long - Math.Abs(dLong);
            }
            else
            {
                CurrentPointRange.East_Long = CenPoint.Long + Math.Abs(dLong);
                CurrentPointRange.West_Long = CenPoint.Long;
            }
        }

        /// <summary>
        /// 查询某经纬度等压面体系
        /// </summary>
        /// <param name="fLat">纬度</param>
        /// <param name="fLong">经度</param>
        public void DoFindOfChaPointCen(float fLat, float fLong)
        {
            // Builds the same level table and CenPoint as DoFindOfPointCen; only CurrentPointRange
            // differs, because there the grid steps keep their sign.
            TWindGeoPoint CWind = new TWindGeoPoint();
            TWindGeoPoint CWindCen = new TWindGeoPoint(fLat, fLong);
            Cen.Clear();

            CenPoint.Long = this[0].LayerData[0].FindDataFromPoint(fLat, fLong).Long;
            CenPoint.Lat = this[0].LayerData[0].FindDataFromPoint(fLat, fLong).Lat;

            float dLat = this[0].LayerData[0].LatDistance;
            float dLong = this[0].LayerData[0].LongDistance;

            for (int i = 0; i < this[0].LayerData.Count; i++)
            {
                Cen.Add();
                Cen[i].P = double.Parse(this[0].LayerData[i].PP);
                Cen[i].H = this[0].LayerData[i].FindDataFromPoint(fLat, fLong).Value;
                Cen[i].T = this[1].LayerData[i].FindDataFromPoint(fLat, fLong).Value;
                Cen[i].Td = this[2].LayerData[i].FindDataFromPoint(fLat, fLong).Value;

                CWind = TypeDataFromName("Wind").LayerData[i].FindDataFromPoint(CWindCen);
                Cen[i].Fd = CWind.Value;
                Cen[i].Fv = CWind.Speed;
            }
            CenPointA.Long = CWind.Long;
            CenPointA.Lat = CWind.Lat;

            // A negative latitude step, which LoadFile's row loop needs to move from MaxLat down
            // to MinLat, puts CenPoint.Lat - dLat one step north: step -0.5, snapped 30.5 and
            // query 30.2 give North_Lat 31.0 and South_Lat 30.5.
            if (CenPoint.Lat > fLat)
            {
                CurrentPointRange.North_Lat = CenPoint.Lat - dLat;
                CurrentPointRange.South_Lat = CenPoint.Lat;
            }
            else
            {
                CurrentPointRange.North_Lat = CenPoint.Lat;
                CurrentPointRange.South_Lat = CenPoint.Lat + dLat;
            }
            if (CenPoint.Long > fLong)
            {
                CurrentPointRange.East_Long = CenPoint.Long;
                CurrentPointRange.West_Long = CenPoint.Long - dLong;
            }
            else
            {
                CurrentPointRange.East_Long = CenPoint.Long + dLong;
                CurrentPointRange.West_Long = CenPoint.Long;
            }
        }
        /// <summary>
        /// 查询某经纬度等压面体系
        /// </summary>
        public CCens FindOfPointCen(float fLat, float fLong)
        {

            // Fills and returns the shared Cen table without touching CenPoint, CenPointA or
            // CurrentPointRange; the returned object is the Cen field itself, so the next query on
            // this instance overwrites it.
            TWindGeoPoint CWind;

            TWindGeoPoint CWindCen = new TWindGeoPoint(fLat, fLong);

            Cen.Clear();
            for (int i = 0; i < this[0].LayerData.Count; i++)
            {
                Cen.Add();

                Cen[i].P = double.Parse(this[0].LayerData[i].PP);
                Cen[i].H = this[0].LayerData[i].FindDataFromPoint(fLat, fLong).Value;
                Cen[i].T = this[1].LayerData[i].FindDataFromPoint(fLat, fLong).Value;
                Cen[i].Td = this[2].LayerData[i].FindDataFromPoint(fLat, fLong).Value;

                CWind = this.TypeDataFromName("Wind").LayerData[i].FindDataFromPoint(CWindCen);
                Cen[i].Fd = CWind.Value;
                Cen[i].Fv = CWind.Speed;
            }
            return Cen;
        }
    }

    public class CLayerDatas : System.Collections.CollectionBase
    {
        public CLayerDatas()
        {
        }
        public void Add()
        {
            List.Add(new CLayerData());
        }
        public void Add(CLayerData sCen)
        {
            List.Add(sCen);
        }
        public CLayerData this[int Index]
        {
            get
            {
                return (CLayerData)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }
        /// <summary>
        /// Returns the first level whose PP label equals the text, or a new unread CLayerData when
        /// none does.
        /// </summary>
        public CLayerData LayerDataFromHeight(string sPP)
        {
            CLayerData sLayerData = new CLayerData();
            for (int i = 0; i < Count; i++)
            {
                if (this[i].PP == sPP)
                {
                    sLayerData = this[i];
                    break;
                }
            }
            return sLayerData;
        }

    }
    //指定类型指定高度的多个数据点
    public class CLayerData
    {
        public string gg;//网格大小字符信息
        //数值类型     如：   Height
        //等压面类型   如：   850
        //年月日时     如：   091105
        //起始时间     如：   12
        //预报时间     如：   1
        protected string sFileName;
        /// <summary>
        /// Set by LoadFile as soon as the file exists, before parsing; both lookups return null
        /// while it is false, and the read loops skip layers where it is true.
        /// </summary>
        public bool IsRead;
        /// <summary>
        /// 网格纬度间隔
        /// </summary>
        public float LatDistance;
        /// <summary>
        /// 网格经度间隔
        /// </summary>
        public float LongDistance;
        /// <summary>
        /// 网格最低纬度
        /// </summary>
        protected float MinLat;
        /// <summary>
        /// 网格最高纬度
        /// </summary>
        protected float MaxLat;
        /// <summary>
        /// 网格最高经度
        /// </summary>
        protected float MaxLong;
        /// <summary>
        /// 网格最低经度
        /// </summary>
        protected float MinLong;
        /// <summary>
        /// 总数据量
        /// </summary>
        protected float CountExcat;

        //最北纬度
        protected float MaxExcatLat = -1;
        //最西经度
        protected float MinExcatLong = -1;
        /// <summary>
        /// 坐标值
        /// </summary>
        public ArrayList ValueData;
        /// <summary>
        /// 坐标值(样本场值)
        /// </summary>
        public ArrayList ValueData0;
        /// <summary>
        /// 垂直高度标签
        /// </summary>
        public string PP;
        protected float Height;

        protected string TempStr;

        public CLayerData()
        {
        }
        public CLayerData(string sT213Path, string sType, string sPCen, string sYMD, string sStartTime, string sForecastTime)
        {
            sFileName = sT213Path + "\\" + sType + "\\" + sPCen + "\\" + sYMD + sStartTime + "." + sForecastTime;
        }

        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        {
            get
            {
                return sFileName;
            }
            set
            {
                sFileName = value;
            }
        }

        /// <summary>
        /// 加载点集合
        /// </summary>
        public virtual void LoadFile()
        {
            // ValueData is emptied before IsRead is tested, so callers only call this while IsRead
            // is false; otherwise a read layer loses its points.
            ValueData = new ArrayList();
            ArrayList Values = new ArrayList();

            // A missing file leaves IsRead false and ValueData empty. IsRead is set before
            // parsing, so a later call never retries this file.
            if (System.IO.File.Exists(sFileName) && !IsRead)
            {
                IsRead = true;

                System.IO.FileStream FStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader SRead = new System.IO.StreamReader(FStream, System.Text.Encoding.Default);

                // The first line's second field marks the format; only 4 is read as a regular
                // grid, and any other value leaves ValueData empty with IsRead already true.
                CstringSpilt.InputString = SRead.ReadLine();
                if (CstringSpilt.OutString[1].ToString() == "4")
                {
                    TGeoPoint G;
                    CstringSpilt.InputString = SRead.ReadLine();

                    ValueData = new ArrayList();
                    // Fields 5 to 11 of the second line give the level value, the longitude and
                    // latitude steps, the longitude bounds, and then the latitude bounds with the
                    // first-row latitude ahead of the last.
                    Height = float.Parse(CstringSpilt.OutString[5].ToString());
                    LongDistance = float.Parse(CstringSpilt.OutString[6].ToString());
                    LatDistance = float.Parse(CstringSpilt.OutString[7].ToString());
                    MinLong = float.Parse(CstringSpilt.OutString[8].ToString());
                    MaxLong = float.Parse(CstringSpilt.OutString[9].ToString());
                    MaxLat = float.Parse(CstringSpilt.OutString[10].ToString());
                    MinLat = float.Parse(CstringSpilt.OutString[11].ToString());

                    // All remaining values go into one flat list in file order, however they are
                    // split across lines.
                    while (!SRead.EndOfStream)
                    {
                        CstringSpilt.InputString = SRead.ReadLine();

                        for (int i = 0; i < CstringSpilt.OutString.Count; i++)
                        {
                            Values.Add(CstringSpilt.OutString[i].ToString());
                        }
                    }

                    int index = 0;
                    // The column loop tests lo < MaxLong, so MaxLong is raised by one step to
                    // include the column at the eastern bound; for a span of 360 degrees or more
                    // it is not raised and the column at MaxLong is not visited. MaxLong is set
                    // back afterwards.
                    if (MaxLong - MinLong < 360)
                    {
                        MaxLong = MaxLong + LongDistance;
                    }
                    // Rows run from MaxLat toward MinLat by adding LatDistance, so the file's
                    // latitude step must be negative: MaxLat 60, MinLat 0 and step -2.5 give 25
                    // rows, 60, 57.5 and so on to 0, each read west to east.
                    for (float la = MaxLat; la >= MinLat; la += LatDistance)
                    {
                        for (float lo = MinLong; lo < MaxLong; lo += LongDistance)
                        {
                            if (la >= LayerOption.Range.South_Lat && la <= LayerOption.Range.North_Lat
                            && lo >= LayerOption.Range.West_Long && lo <= LayerOption.Range.East_Long)
                            {
                                G = new TGeoPoint(la, lo);
                                G.Value = double.Parse(Values[index].ToString());
                                ValueData.Add(G);
                            }
                            // Counts every grid value, including those outside the range, so that
                            // Values[index] stays in line with the file order.
                            index++;
                        }
                    }
                    MaxLong = MaxLong - LongDistance;

                    // The first kept point is the north-west corner of the kept block, and its
                    // coordinates are the origin for FindDataFromPoint; with no point inside the
                    // range, ValueData[0] throws.
                    MaxExcatLat = ((TGeoPoint)ValueData[0]).Lat;
                    MinExcatLong = ((TGeoPoint)ValueData[0]).Long;

                    if (LongDistance != 0)
                    {
                        // Kept columns per row, from the first and last kept points: longitudes
                        // 100 to 120 with step 2.5 give (120 - 100) / 2.5 + 1 = 9, which
                        // FindDataFromPoint uses as the row length of the row-major list.
                        CountExcat = (((TGeoPoint)ValueData[ValueData.Count - 1]).Long - ((TGeoPoint)ValueData[0]).Long) / LongDistance + 1;
                    }
                    else
                    {
                        CountExcat = 0;
                    }
                }
                SRead.Close();
            }
        }

        /// <summary>
        /// Rounds V to i_Wei decimals with integer arithmetic: V 2.46 with i_Wei 0 gives (24 + 5) /
        /// 10 = 2, and V 3.146 with i_Wei 1 gives (314 + 5) / 10 = 31, then 3.1. Integer division
        /// truncates toward zero, so V -2.6 with i_Wei 0 gives (-26 + 5) / 10 = -2.
        /// </summary>
        protected float Sswr(double V, int i_Wei)
        {
            return (float)(((int)(V * (Math.Pow(10, (i_Wei + 1)))) + 5) / 10) / (float)Math.Pow(10, i_Wei);
        }

        /// <summary>
        /// 根据TP经纬度查找数据
        /// </summary>
        public virtual TGeoPoint FindDataFromPoint(TGeoPoint TP)
        {
            // Snaps TP to the nearest grid index of the row-major list from LoadFile: with origin
            // (40, 100), steps -2.5 and 2.5 and 9 columns, TP (35.2, 104.0) gives row 1.92 -> 2,
            // column 1.6 -> 2, index 9 * 2 + 2 = 20, and returned coordinates (35, 105).
            if (IsRead)
            {
                TGeoPoint N = new TGeoPoint(TP);
                N.Lat = (Sswr((TP.Lat - MaxExcatLat) / LatDistance, 0));
                N.Long = (Sswr((TP.Long - MinExcatLong) / LongDistance, 0));
                int sNo = (int)((CountExcat) * N.Lat + N.Long);

                // Value is assigned only when the index falls in the kept block and TP lies inside
                // LayerOption.Range; otherwise N keeps what its constructor gave it, though its
                // coordinates are still snapped to the grid below.
                if (N.Lat >= 0 && N.Long >= 0 && N.Long < CountExcat && (sNo < ValueData.Count) && LatDistance != 0 && LongDistance != 0 &&
                    (TP.Lat <= LayerOption.Range.North_Lat && TP.Lat >= LayerOption.Range.South_Lat &&
                     TP.Long <= LayerOption.Range.East_Long && TP.Long >= LayerOption.Range.West_Long))
                {
                    N.Value = ((TGeoPoint)ValueData[sNo]).Value;
                }
                N.Lat = N.Lat * LatDistance + MaxExcatLat;
                N.Long = N.Long * LongDistance + MinExcatLong;
                return N;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据TP经纬度查找数据
        /// </summary>
        public virtual TGeoPoint FindDataFromPoint(float fLat, float fLong)
        {
            // Same lookup as the TGeoPoint overload, with the list index computed again inline by
            // the same formula as sNo.
            if (IsRead)
            {
                TGeoPoint N = new TGeoPoint();
                N.Lat = (Sswr((fLat - MaxExcatLat) / LatDistance, 0));
                N.Long = (Sswr((fLong - MinExcatLong) / LongDistance, 0));
                int sNo = (int)((CountExcat) * N.Lat + N.Long);

                if (N.Lat >= 0 && N.Long >= 0 && N.Long < CountExcat && (sNo < ValueData.Count) && LatDistance != 0 && LongDistance != 0 && 
                    (fLat <= LayerOption.Range.North_Lat && fLat >= LayerOption.Range.South_Lat &&
                     fLong <= LayerOption.Range.East_Long && fLong >= LayerOption.Range.West_Long))
                {

                    N.Value = ((TGeoPoint)
                        ValueData[
                        (int)(CountExcat * Sswr((fLat - MaxExcatLat) / LatDistance, 0) + Sswr((fLong - MinExcatLong) / LongDistance, 0))]).Value;
                }
                N.Lat = N.Lat * LatDistance + MaxExcatLat;
                N.Long = N.Long * LongDistance + MinExcatLong;
                return N;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The base class holds no wind data, so both wind lookups return null; CWindLayerData
        /// overrides them.
        /// </summary>
        public virtual TWindGeoPoint FindDataFromPoint(TWindGeoPoint TP)
        {
            return null;
        }
        public virtual TWindGeoPoint FindDataFromPoint(float fLat, float fLong, int sFlat)
        {
            return null;
        }
    }
    public class CWindLayerData : CLayerData
    {
        /// <summary>
        /// Builds the path the same way as the base constructor; the parameterless base constructor
        /// runs first.
        /// </summary>
        public CWindLayerData(string sT213Path, string sType, string sPCen, string sYMD, string sStartTime, string sForecastTime)
        {
            sFileName = sT213Path + "\\" + sType + "\\" + sPCen + "\\" + sYMD + sStartTime + "." + sForecastTime;
        }

        /// <summary>
        /// 加载点集合
        /// </summary>
        public override void LoadFile()
        {
            // ValueData is emptied before the IsRead test here too, so the same caller rule
            // applies as for the base LoadFile.
            ValueData = new ArrayList();

            if (System.IO.File.Exists(sFileName) && !IsRead)
            {
                IsRead = true;
                System.IO.FileStream FStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader SRead = new System.IO.StreamReader(FStream, System.Text.Encoding.Default);
                TWindGeoPoint G;
                float fLat;
                float fLong;

                CstringSpilt.InputString = SRead.ReadLine();
                // Format marker 2 is a point list: each later line is one point, with latitude in
                // field 2, longitude in field 1, Value in field 8 and Speed in field 9, and points
                // outside LayerOption.Range are dropped.
                if (CstringSpilt.OutString[1].ToString() == "2")
                {
                    while (!SRead.EndOfStream)
                    {
                        CstringSpilt.InputString = SRead.ReadLine();
                        fLat = float.Parse(CstringSpilt.OutString[2].ToString());
                        fLong = float.Parse(CstringSpilt.OutString[1].ToString());
                        if (fLat >= LayerOption.Range.South_Lat && fLat <= LayerOption.Range.North_Lat &&
                            fLong >= LayerOption.Range.West_Long && fLong <= LayerOption.Range.East_Long)
                        {
                            G = new TWindGeoPoint(fLat, fLong);
                            G.Value = double.Parse(CstringSpilt.OutString[8].ToString());
                            G.Speed = double.Parse(CstringSpilt.OutString[9].ToString());
                            ValueData.Add(G);
                        }
                    }
                    // The latitude step comes from the first two kept points, taking latitude as
                    // the fastest-changing coordinate, one column of latitudes per longitude; with
                    // fewer than two kept points ValueData[1] throws.
                    LatDistance = ((TGeoPoint)(ValueData[1])).Lat - ((TGeoPoint)(ValueData[0])).Lat;

                    MaxExcatLat = ((TGeoPoint)ValueData[0]).Lat;
                    MinExcatLong = ((TGeoPoint)ValueData[0]).Long;

                    if (LatDistance != 0)
                    {
                        // Points per longitude column: latitudes 10 to 20 with step 2.5 give (20 -
                        // 10) / 2.5 + 1 = 5.
                        CountExcat = (((TGeoPoint)ValueData[ValueData.Count - 1]).Lat - ((TGeoPoint)ValueData[0]).Lat) / LatDistance + 1;
                    }
                    else
                    {
                        CountExcat = 0;
                    }
                    // ValueData[CountExcat] starts the second column, so ValueData[CountExcat + 1]
                    // shares its longitude; with 5 points per column, index 6 is read and its
                    // longitude minus the first gives the longitude step.
                    LongDistance = ((TGeoPoint)(ValueData[(int)(CountExcat) + 1])).Long - ((TGeoPoint)(ValueData[0])).Long;
                }
                SRead.Close();
            }
        }

        /// <summary>
        /// 根据TP经纬度查找数据
        /// </summary>
        public override TWindGeoPoint FindDataFromPoint(TWindGeoPoint TP)
        {
            // The list is column-major here, so the index is CountExcat times the longitude index
            // plus the latitude index, and the bound check is on the latitude index; origin,
            // rounding and range test match the base lookup.
            if (IsRead)
            {
                TWindGeoPoint N = new TWindGeoPoint(TP);
                N.Lat = Sswr((TP.Lat - MaxExcatLat) / LatDistance, 0);
                N.Long = Sswr((TP.Long - MinExcatLong) / LongDistance, 0);
                // With 5 points per column, latitude index 3 and longitude index 2 give 5 * 2 + 3
                // = 13.
                int sNo = (int)((CountExcat) * N.Long + N.Lat);
                if (N.Lat >= 0 && N.Long >= 0 && N.Lat < CountExcat && (sNo < ValueData.Count) && LatDistance != 0 && LongDistance != 0 && 
                    (TP.Lat <= LayerOption.Range.North_Lat && TP.Lat >= LayerOption.Range.South_Lat &&
                     TP.Long <= LayerOption.Range.East_Long && TP.Long >= LayerOption.Range.West_Long))
                {
                    N.Value = ((TWindGeoPoint)ValueData[sNo]).Value;
                    N.Speed = ((TWindGeoPoint)ValueData[sNo]).Speed;
                }
                N.Lat = N.Lat * LatDistance + MaxExcatLat;
                N.Long = N.Long * LongDistance + MinExcatLong;
                return N;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as the TWindGeoPoint overload, starting from plain coordinates.
        /// </summary>
        public override TWindGeoPoint FindDataFromPoint(float fLat, float fLong, int sFlat)
        {
            if (IsRead)
            {
                TWindGeoPoint N = new TWindGeoPoint(fLat, fLong);
                N.Lat = Sswr((fLat - MaxExcatLat) / LatDistance, 0);
                N.Long = Sswr((fLong - MinExcatLong) / LongDistance, 0);
                int sNo = (int)((CountExcat) * N.Long + N.Lat);
                if (N.Lat >= 0 && N.Long >= 0 && N.Lat < CountExcat && (sNo < ValueData.Count) && LatDistance != 0 && LongDistance != 0 &&
                    (fLat <= LayerOption.Range.North_Lat && fLat >= LayerOption.Range.South_Lat &&
                     fLong <= LayerOption.Range.East_Long && fLong >= LayerOption.Range.West_Long))
                {
                    N.Value = ((TWindGeoPoint)ValueData[sNo]).Value;
                    N.Speed = ((TWindGeoPoint)ValueData[sNo]).Speed;
                }
                N.Lat = N.Lat * LatDistance + MaxExcatLat;
                N.Long = N.Long * LongDistance + MinExcatLong;
                return N;
            }
            else
            {
                return null;
            }
        }
    }
    //指定预报时间的二维图层配置类
    public static class LayerOption
    {
        /// <summary>
        /// Shared by every loader and lookup and filled by LoadXml; Range decides which points are
        /// kept and which queries get a value.
        /// </summary>
        public static ArrayList TimeForcast;
        public static ArrayList Layers;
        public static TRange Range = new TRange();
    }

    /// <summary>
    /// Plain longitude and latitude pair, used for CenPoint and CenPointA.
    /// </summary>
    public class TGPoint
    {
        public float Long;
        public float Lat;
    }
}
