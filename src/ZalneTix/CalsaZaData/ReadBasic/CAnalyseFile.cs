/*
 * Parses a data file path whose name ends in a yyMMddHH stamp and a four-character extension into
 * a directory, extension and time, then builds neighbouring file paths by shifting that time. All
 * state is static and shared by every caller. FileName must be set first; after that, each read of
 * a day or hour property moves DT and returns the new path, and each PreDir read climbs one
 * directory higher.
 */
using System;
using ZalneTix.Calsaza.Basic;
using ZalneTix.CalsazaLogicAnlysis;
using System.IO;

namespace ZalneTix.CalsaZaData.ReadBasic
{
    public static class CAnalyseFile
    {
        private static string  sFileName;   
        private static string CurrentFile ;
        public static string NextTimesFile;
        public static string PreviousTimesFile;
        public static DateTime DT;
        private static int Sc ;
        public static string Dir ;
        private static string sPreDir;
        private static string EndFile;
        public static string FileName
        {
            get { return sFileName; }
            set 
            { 
                sFileName = value;
                sFileName = sFileName.Trim(); 
                
                // The trimmed name must be at least 12 characters long, e.g. a name ending
                // "24061508.000" gives MM 06, dd 15, HH 08 and EndFile ".000"; a shorter name
                // makes Substring throw, and non-digits make int.Parse throw.
                int length =sFileName.Length;
               
                Dir=Directory.GetParent(sFileName).ToString();

                EndFile = sFileName.Substring(length-4,4);
                CurrentFile = sFileName;
                // This makes the next PreDir read start again from the new Dir.
                sPreDir = null;

                // The two-digit year is taken as 20yy, so "240615" plus hour "08" gives 2024; "yy"
                // formats it back to "24".
                DT = new DateTime(2000+int.Parse(sFileName.Substring(length - 12, 2)), int.Parse(sFileName.Substring(length-10, 2)),
                    int.Parse(sFileName.Substring(length - 8, 2)), int.Parse(sFileName.Substring(length - 6, 2)),  0, 0);
            }
        }

        /// <summary>
        /// 下一天文件
        /// </summary>
        public static string NextDayFile
        {
            get 
            {
                // Each get moves DT, so reading twice advances two days; the directory and
                // extension stay those of the last FileName.
                DT = DT.AddDays(1);
                CurrentFile = Dir + @"\" + DT.ToString("yyMMddHH")+EndFile ; 
                return CurrentFile;
            }
        }
        /// <summary>
        /// 下一个时次
        /// </summary>
        public static string NextHourFile
        {
            get
            {
                // A step of 12 hours, e.g. 24061508 becomes 24061520 and then 24061608.
                DT = DT.AddHours(12);

                CurrentFile = Dir + @"\" + DT.ToString("yyMMddHH")+EndFile;
                return CurrentFile;
            }
        }
        /// <summary>
        /// 返回上一天数据 
        /// </summary>
        public static string PreviousDayFile
        {
            get 
            {
                DT = DT.AddDays(-1);
                CurrentFile = Dir + @"\" + DT.ToString("yyMMddHH") +EndFile;
                return CurrentFile;
            }
        }
        /// <summary>
        /// 返回上一个时次数据 
        /// </summary>
        public static string PreviousHourFile
        {
            get
            {
                DT = DT.AddHours(-12);
                CurrentFile = Dir + @"\" + DT.ToString("yyMMddHH") + EndFile;
                return CurrentFile;
            }
        }

        public static string PreDir 
        {
            get 
            {
                // Null means start from Dir, and each later read climbs from the previous result:
                // "D:\a\b\c" gives "D:\a\b\" and then "D:\a\".
                if (sPreDir == null)
                {
                    sPreDir = Dir;
                }
                // Drops the last part of the path, whichever separator it uses; for "D:\a\b\c"
                // this gives "D:\a\b\".
                sPreDir = Path.GetDirectoryName(sPreDir.TrimEnd('\\', '/')) + @"\";
                return sPreDir;
            }
            set { sPreDir = value; }
        }
    }
    
    
}
