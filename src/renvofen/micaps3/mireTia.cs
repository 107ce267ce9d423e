/*
 * Plugs a sounding-profile module into a map application: MireTia answers format probes, builds a
 * floating CalsazaUser panel, and on a button click picks a model data file and hands it to a
 * profileDisplay window. When TestFormatByHeader accepts a DIAMOND 5 header, it loads the file
 * whose path TestFormatByFileName stored earlier, so the two probes must run in that order on the
 * same instance. readCalsazaData unpacks the float buffer from the native reader into the shared
 * CalsazaData station list, fills the panel's station combo box, then builds per-station indexes.
 * calsazaDataStruct is a linked-list node of per-station values, and LandForm and Title are
 * drawing helpers for terrain polygons and chart captions.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using renvofen.micaps3.TestFormat;

namespace renvofen.micaps3
{
 /// <summary>
 /// Most of the state here is static, so constructing another MireTia resets calsazaPanel,
 /// presButton and curPntNum for every instance.
 /// </summary>
 public class MireTia : TestFormatClass, IUserMessageHandler
 {
  #region 成员变量
    
    public static int presButton;
    public static int curPntNum;//记录当前选点数
    /// <summary>
    /// Holds at most 50 points, allocated once in the constructor; nothing here grows it.
    /// </summary>
    public FPoint[] selectPnt;   //存储坐标点
    public double[,] indata;
    public static CalsazaUser calsazaPanel;
    public static profileDisplay pdis;
    public static timeprofile tdis;
    private UIMessage messageHandler = null;
    public string openFileName;
    public bool createUIMessage = true;
    public string dataPath;

    protected C_Map map = null;

    public int calsazaStationSum;
    public string[] calsazaStation;
    public float[] calsazaLon;
    public float[] calsazaLat;

    /// <summary>
    /// Set by TestFormatByFileName and read by TestFormatByHeader; if the name probe has not run,
    /// it is null and readCalsazaData skips reading.
    /// </summary>
    private string calsazaFile;

    private calsazaDataStruct startNode;
    private calsazaDataStruct calsazaNode, calsazaNodeT;

  #endregion

  #region 构造函数
   /// <summary>
   /// deployPath is built from the application base, and the ini beneath it supplies dataPath, the
   /// folder getSuitableFile searches.
   /// </summary>
   public MireTia() //将文件定位
   {
     calsazaPanel = null ;
     deployPath  = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/modual/calsaza";
     registeredName = "RENVOFEN_MICAPS3_CALSAZA";

     IniFile iniFile = new IniFile(deployPath + @"\calsaza.ini");
     dataPath = iniFile.ReadString("设置", "文件路径", "");

     presButton = 0;
     curPntNum = 0;
     selectPnt = new FPoint[50];
   }
  #endregion

  #region 重要的漫游事件
    public C_Map Map
    {
      get {return map;}
      set{ map = value;}
    }

    /// <summary>
    /// The custom accessors combine and remove delegates under a lock on this instance, so
    /// subscribers added concurrently are not lost.
    /// </summary>
    public event UIMessage createdMessages
   {
     add
     {
       lock(this)
       {
         messageHandler = (UIMessage) Delegate.Combine(messageHandler,value);
       }
     }
     remove
     {
       lock(this)
       {
         messageHandler = (UIMessage) Delegate.Remove(messageHandler,value) ;
       }
     }
   }

   /// <summary>
   /// The type argument is not forwarded; subscribers receive the literal "DataReady" together with
   /// param.
   /// </summary>
   public void FireUIMessage(string type,object param)
   {
     if(messageHandler != null)
     {
       messageHandler("DataReady",param);
     }
   }

   public bool CreateUIMessage
   {
     get { return createUIMessage; } 
   }

   /// <summary>
   /// Resize dereferences calsazaPanel, so this must run first. The 600×400 panel is placed with
   /// its bottom at the bottom of viewArea: a view 900 high puts it at y = 500. It goes to the
   /// second screen's left edge only when that option is on and more than one screen exists.
   /// </summary>
   public void InitializedUI(C_Map map0, Panel viewArea, MenuStrip ms, ToolStrip ts, ref ArrayList userAddedTool)
   {
     map = map0;
     curPntNum = 0;

     calsazaPanel = new CalsazaUser();
     calsazaPanel.MainScreenSize.Width = viewArea.Width;
     calsazaPanel.MainScreenSize.Height = viewArea.Height;
     calsazaPanel.Width = 600;
     calsazaPanel.Height = 400;
     if (GlobalRes.popFormDisplayScn2)
     {
         if (GlobalRes.screenNum > 1)
         {
             calsazaPanel.Location = new System.Drawing.Point(GlobalRes.screens[1].WorkingArea.Left, viewArea.Height - 400);
         }
         else
         {
             calsazaPanel.Location = new System.Drawing.Point(0, viewArea.Height - 400);
         }
     }
     else
     {
         calsazaPanel.Location = new System.Drawing.Point(0, viewArea.Height - 400);
     }
     // A Form must have TopLevel set to false before it can be given a parent control; otherwise
     // WinForms throws when Parent is assigned.
     if (!GlobalRes.popFormDisplayAlone)
     {
       calsazaPanel.TopLevel = false;
       calsazaPanel.Parent = viewArea;
     }
     calsazaPanel.Visible = false;
     calsazaPanel.BackColor = Color.RosyBrown;
   }

   /// <summary>
   /// Only the vertical position follows the new height; x is reset to 0 even if InitializedUI
   /// placed the panel on the second screen.
   /// </summary>
   public void Resize(int width, int height)
   {
     //设置大小 

     calsazaPanel.Location = new System.Drawing.Point(0, height - 400);
     calsazaPanel.AutoSize = false;
   }

   public void ButtonClicked(object sender, System.EventArgs e)
   {
   }
    
   /// <summary>
   /// The chosen path, which may be null, is broadcast first. The profileDisplay window is reused
   /// unless it was never created or has been closed and disposed, and the path is assigned before
   /// initFromCalsaza and readFile.
   /// </summary>
   public void SectionButtonClicked(object sender, System.EventArgs e)
   {
     UIPara3 outData = new UIPara3();

     outData.filename = getSuitableFile();
     outData.inifile = "profile.ini";
     outData.refreash = true;
     FireUIMessage("dataready", outData);

     if (pdis == null || pdis.IsDisposed)
       pdis = new profileDisplay();

     pdis.sProperty.选择文件 = outData.filename;  
     pdis.initFromCalsaza();

     pdis.readFile();
   }

   /// <summary>
   /// Two hours are subtracted from now, then the hour selects a run: 21–23 gives that day's 20
   /// run, 9–20 gives 08, and 0–8 gives the previous day's 20. Example: at 09:30 dt becomes 07:30,
   /// so the name is the previous day's yyMMdd followed by 20.000.
   /// </summary>
   private string getSuitableFile()
   {
     DateTime dt = DateTime.Now;
     dt = dt.AddHours(-2);
     string runHour = " " ;
     if(dt.Hour > 20)
       runHour = "20";
     if(dt.Hour > 8 && dt.Hour <= 20)
       runHour = "08";
     if(dt.Hour <= 8)
     {     
       runHour = "20";
       dt = dt.AddDays(-1);
     }
     string fileName =dt.ToString("yyMMdd");
     fileName += runHour ;
     fileName += ".000";

     // When the exact file is missing, the fallback is the last *.000 entry in the order
     // Directory.GetFiles returns, which the framework does not guarantee to be sorted.
     if (dataPath == null) return null;

     if (!Directory.Exists(dataPath))
       return null;

     string filePath = dataPath + @"\" + fileName;

     if(File.Exists(filePath))
       return filePath;
     else
     {
       string[] files = Directory.GetFiles(dataPath, "*.000");
       if (files.Length > 0)
         return files[files.Length - 1].Replace('/', '\\'); // Mono joins the listed name with '/'
       else
         return null;
     }
   }	
    
   public void MapMessageHandler(C_Map map0, int mouseId, int actionId, int KEYStatus, System.Drawing.Point scrPos, System.Drawing.PointF lonlat, System.Collections.ArrayList objectsOnGraphic)
   {
   }

  #endregion

  #region 文件正确与否检验
    [DllImport("readdata5.dll")]
		public static extern unsafe float *readMicapsData5(string filename);
    [DllImport("readdata5.dll")]
		public static extern unsafe float *readTexingData(string filename);
    [DllImport("readdata5.dll")]
		public static extern unsafe float *readMicaps5Only(string filename);

   /// <summary>
   /// Always declines by name, but remembers the path so that a later header match can load it.
   /// </summary>
   public override string TestFormatByFileName (string filename) 
   {
     calsazaFile = filename;
     return "no";
   }
   public override string TestFormatByXmlFlag (string xmlFlag) 
   {
     if(xmlFlag=="RENVOFEN_MICAPS3_CALSAZA") return "yes"; else return "no";
   }
   /// <summary>
   /// The header is split into tokens, and a first token below 2 is rejected. A type 5 header whose
   /// second and third tokens exceed the given thresholds is accepted without loading. A DIAMOND 5
   /// header is accepted and also loads the stored file.
   /// </summary>
   public override string TestFormatByHeader (string header)
   {
     string retVal = "no";
     string [] items = ToStringArray(header);
     if( Convert.ToInt32(items[0]) < 2 ) return "no";
     if (items[0] == "5" && Convert.ToInt32(items[2]) > 50000
         && Convert.ToInt32(items[1]) > 60000)
     {
         retVal = "yes";
     }
     if (items[1].Trim().ToUpper() == "DIAMOND" && items[2].Trim() == "5")
     {
         retVal = "yes";
         readCalsazaData(calsazaFile);
     }
     return retVal;
   }
  #endregion

  #region 状态栏显示站点信息函数
   /// <summary>
   /// The panel is recreated if it is missing or disposed, because the header probe can call this
   /// before InitializedUI. result[0] holds the buffer length in floats, and records start at index
   /// 6. Each record holds the station number, longitude, latitude, height and a level count,
   /// followed by six floats per level: P, H scaled by 10, T, Td, Fd and Fv.
   /// </summary>
   public unsafe static void readCalsazaData(string filename)
   {
       if (calsazaPanel == null) 
           calsazaPanel = new CalsazaUser();
       if (calsazaPanel.IsDisposed) 
           calsazaPanel = new CalsazaUser();
       if (filename != null)
       {
          float *result = readMicaps5Only(filename);

          int pos = 6;
          if ((result != null))
          {
              int dataLen = (int)result[0];
              int stationIndex = -1;
              // Replaces the shared station list, so each call discards stations loaded before.
              ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.IsReaded = true ;//设置已读标志
              ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData = new ZalneTix.CalsaZaData.ReadBasic.CCalsazaStationData();
              calsazaPanel.Com_Station.Items.Clear();
              while (pos < dataLen - 1)
              {
                  // The fixed fields of a record take five floats; a shorter tail ends the loop
                  // instead of reading past dataLen.
                  if (dataLen - pos < 5)
                      break;

                  ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData.Add();
                  stationIndex++;
                  ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Station_No = ((int)result[pos++]).ToString();


                  string Station_No = ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Station_No;
                  if (Station_No[0] >= '\0')
                  {
                      calsazaPanel.Com_Station.Items.Add(Station_No);
                  }
                  ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].fLong = result[pos++];
                  ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].fLat = result[pos++];
                  ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].fHai = result[pos++];

                  int datalength = (int)result[pos++];
                  // The level count is clamped to what is left in the buffer. For example, with dataLen
                  // = 100 and pos = 40, at most (100 - 40) / 6 = 10 levels are read, even if
                  // the record claims more.
                  int maxLength = (dataLen - pos) / 6;
                  if (datalength > maxLength)
                      datalength = maxLength;
                  // Level 0 is written into the entry a new station's Cen already holds; Add is
                  // called only from the second level on, so kCen always indexes the last entry.
                  int kCen = -1;
                  for (int k = 0; k < datalength; k++)
                  {
                    if (kCen != -1)
                        ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen.Add();
                    kCen++;

                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen[kCen].No         = kCen + 1;
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen[kCen].P          = result[pos++];
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen[kCen].H          = result[pos++] * 10;
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen[kCen].T          = result[pos++];
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen[kCen].Td         = result[pos++];
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen[kCen].Fd         = result[pos++];
                    ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[stationIndex].Cen[kCen].Fv         = result[pos++];
                    
                  }
                  calsazaPanel.panel3.Visible = false;
              }
              //计算指数
              for(int km = 0 ; km < ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData.Count ; km ++)
              {

                // The indexes are computed only after every station is read. Each station's level
                // list is shared with CenIndex and used to build JianIndex and PhysiceIndex.
                ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[km].CenIndex.Cens = ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[km].Cen;
                ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[km].JianIndex = new ZalneTix.CalsazaLogicAnlysis.CJianCenIndex(ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[km].Cen) ;
                ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[km].PhysiceIndex = new ZalneTix.CalsazaLogicAnlysis.CPhysicsIndexes(ZalneTix.CalsaZaData.ReadBasic.CalsazaDT.CalsazaData.StationData[km].Cen);
              }
              // The panel opens the file only after the shared store is complete.
              calsazaPanel.OpenFile(filename);
          }
       }
   }
  #endregion
 }

 /// <summary>
 /// A singly linked node through next; MireTia's startNode and calsazaNode fields are of this type.
 /// </summary>
 public class calsazaDataStruct
 {
   public int staID;
   public float lon,lat,hei;
   public int datalength;
   public float[] data;

   public float zeroHei;
   public float zeroPres;
   public float tt;
   public float ki;
   public float sweat;
   public float si;

   public float lcl;
   public float lclTemp;
   public float lclHei;

   public float sixWinddir;
   public float sixWindspeed;

   public float ccl;

   public float lfc;
   public float lfcTemp;
   public float lfcHei;

   public float el;
   public float cape;
   public float cin;

   public float bRi;

   public calsazaDataStruct next;
 } //类声明结束部分

 public static class LandForm
 {
  /// <summary>
  /// FillPolygon needs at least three corners, so shorter arrays are skipped. Winding mode also
  /// fills areas where the outline overlaps itself.
  /// </summary>
  public static void drawLandForm(Graphics pDC,PointF []polygonCorners,Brush brush)  //绘制地形
  {
    if(polygonCorners.Length >= 3)
    {
      pDC.FillPolygon( brush,polygonCorners,System.Drawing.Drawing2D.FillMode.Winding);
    }
  }
 }

  public static class Title  //标题
  {
    /// <summary>
    /// The name font is 3% of the width and the time font 2.5%, capped at 2% and 1.8% of the height
    /// and floored at 8. Example: 800×600 gives name 24 capped to 12 and time 20 capped to 10.8, so
    /// the box is 45.6 high. Flag 1 labels str as the time and flag 2 labels it as the station; any
    /// other flag draws nothing.
    /// </summary>
    public static void  DrawCaption(Graphics pDC,RectangleF XOYR , string str,Pen TPen,int flag)
    {
      RectangleF box ;
      box = new RectangleF();

      float fontNameSize,fontTimeSize;
      fontNameSize = (float)(XOYR.Width * 0.03);
      fontTimeSize = (float)(XOYR.Width * 0.025);
      if(fontNameSize > XOYR.Height * 0.02) fontNameSize = (float)(XOYR.Height * 0.02);
      if(fontTimeSize > XOYR.Height * 0.018) fontTimeSize = (float)(XOYR.Height * 0.018);
      if(fontNameSize < 8 ) fontNameSize = 8;
      if(fontTimeSize < 8 ) fontTimeSize = 8;

      if(flag == 1)
      {
        box.Width = fontNameSize * 16;
        box.Height = 2 * fontNameSize + 2 * fontTimeSize ;

        box.X = XOYR.X + XOYR.Width - box.Width;
        box.Y = XOYR.Y;
        pDC.FillRectangle(new SolidBrush(Color.White),box);
        // The box sits flush in the top-right corner of XOYR, so only its left and bottom edges
        // are drawn.
        pDC.DrawLine(TPen,box.X,box.Y + 1,box.X,box.Y + box.Height);
        pDC.DrawLine(TPen,box.X+1,box.Y + box.Height,box.X + box.Width - 1,box.Y + box.Height);

        CS_DrawString.DrawString(pDC,"空间剖面图(探空)",new Font("黑体",fontNameSize),new SolidBrush(TPen.Color),new PointF((float)(box.X + box.Width * 0.5),(float)(box.Y + box.Height * 0.08)),E_StringArrow.Mid_Up);
        CS_DrawString.DrawString(pDC,"时间："+str,new Font("宋体",fontTimeSize),new SolidBrush(TPen.Color),new PointF((float)(box.X + box.Width * 0.5),(float)(box.Y + box.Height * 0.08+ fontNameSize + fontTimeSize)),E_StringArrow.Mid_Up);
      }
      if(flag == 2)
      {
        box.Width = fontNameSize * 24;
        box.Height = 2 * fontNameSize + 2 * fontTimeSize ;

        box.X = XOYR.X + XOYR.Width - box.Width;
        box.Y = XOYR.Y;
        pDC.FillRectangle(new SolidBrush(Color.White),box);
        pDC.DrawLine(TPen,box.X,box.Y + 1,box.X,box.Y + box.Height);
        pDC.DrawLine(TPen,box.X+1,box.Y + box.Height,box.X + box.Width - 1,box.Y + box.Height);

        CS_DrawString.DrawString(pDC,"时间剖面图（探空）",new Font("黑体",fontNameSize),new SolidBrush(TPen.Color),new PointF((float)(box.X + box.Width * 0.5),(float)(box.Y + box.Height * 0.08)),E_StringArrow.Mid_Up);
        CS_DrawString.DrawString(pDC,"站点："+str,new Font("宋体",fontTimeSize),new SolidBrush(TPen.Color),new PointF((float)(box.X + box.Width * 0.5),(float)(box.Y + box.Height * 0.08+ fontNameSize + fontTimeSize)),E_StringArrow.Mid_Up);

      }
    }
  }  //标识题声明结束
}
