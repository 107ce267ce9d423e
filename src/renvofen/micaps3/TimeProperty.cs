/*
 * Loads the time cross-section settings from timesection.ini into the inherited drawing properties
 * when the object is constructed. It also loads the folder, station number and hour limits that
 * this type adds, and exposes them for editing in a property grid. The constructor sets iniOK only
 * when getIni accepts every key; a missing file, or any empty or unparsable value, shows a message
 * box and leaves iniOK false. getIni reads the keys one by one through Ini, stops at the first
 * failure, and calls GetIsoPen only after all values were assigned.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
namespace renvofen.micaps3
{
  public  class TimeProperty:Property
    {
      /// <summary>
      /// 文件路径
      /// </summary>
      private string filePath;
      /// <summary>
      /// 站点号
      /// </summary>
      private int staID;
      /// <summary>
      /// 文件类型
      /// </summary>
      private string FileType = "*.000";
      /// <summary>
      /// 距终止时间的最长时间限制（单位：小时）
      /// </summary>
      private int hourDist;

      /// <summary>
      /// 是否成功读取到配置文件
      /// </summary>
      public Boolean iniOK = false;

      /// <summary>
      /// 显示时段的最小时间间隔（单位：小时）
      /// </summary>
      private int minhourDist;

        /// <summary>
        /// The folder comes from the executable's startup path, so the INI file must sit under
        /// modual\calsaza beside the program, whatever the working directory is. Callers should
        /// check iniOK before relying on the loaded settings.
        /// </summary>
        public TimeProperty()
        {
            string Direc = Application.StartupPath + @"\modual\calsaza";
            // A missing file is reported separately here. Without this check, getIni would return
            // false on its first empty read and the user would be told the file is corrupt.
            if (File.Exists(Direc + @"\timesection.ini"))
            {
                if (getIni(Direc + @"\timesection.ini"))
                {
                    //成功读取到配置文件
                iniOK = true;
                }
                else
                {
                    MessageBox.Show("时间剖面的配置文件损坏！");
                }
            }
            else
            {
                MessageBox.Show("时间剖面的配置文件不存在，无法初始化系统");
            }
        }
        /// <summary>
        /// 获得初始值
        /// </summary>
        private Boolean getIni(string path)
        {
            // Each value is written to its property as soon as it parses. A failure midway leaves
            // a mix of newly loaded and previous values.
            Ini ini = new Ini(path);
            // Format errors from int.Parse, float.Parse, Convert and ColorTranslator below are
            // caught and become a false return.
            try
            {
                //正常的话 不该空
                //填图字体设置
                string fTname = ini.IniReadValue("填图字体设置", "name");
                string fTsize = ini.IniReadValue("填图字体设置", "size");
                // An empty string means either a missing key or a blank value, because
                // IniReadValue uses an empty default. Either way, the load stops.
                if (fTname == string.Empty || fTsize == string.Empty)
                {
                    return false;
                }
                // "12" yields a 12-point font. A fractional size such as "10.5" throws in
                // int.Parse and fails the load.
                font = new System.Drawing.Font(fTname, int.Parse(fTsize));
                //符号设置
                string fSize = ini.IniReadValue("符号大小", "风符号大小");
                // float.Parse follows the current culture, so the decimal separator in the file
                // must match the machine's settings.
                if (fSize == string.Empty)
                {
                    return false;
                }
                else symbolSize = float.Parse(fSize);
                //填图颜色设置
                string TcolorStr = ini.IniReadValue("填图颜色设置", "温度颜色");
                if (TcolorStr == string.Empty)
                {
                    return false;
                }
                // FromHtml reads hex forms such as "#0000FF" and color names such as "Blue". An
                // unreadable string throws.
                TColor = System.Drawing.ColorTranslator.FromHtml(TcolorStr);
                string LTcolorStr = ini.IniReadValue("填图颜色设置", "露点温度颜色");
                if (LTcolorStr == string.Empty)
                {
                    return false;
                }
                LTColor = System.Drawing.ColorTranslator.FromHtml(LTcolorStr);
                string FcolorStr = ini.IniReadValue("填图颜色设置", "风颜色");
                if (FcolorStr == string.Empty)
                {
                    return false;
                }
                FColor = System.Drawing.ColorTranslator.FromHtml(FcolorStr);
                string HcolorStr = ini.IniReadValue("填图颜色设置", "高度颜色");
                if (HcolorStr == string.Empty)
                {
                    return false;
                }
                HColor = System.Drawing.ColorTranslator.FromHtml(HcolorStr);
                //等值线画笔设置
                string TPenColorStr = ini.IniReadValue("等值线画笔设置", "温度等值线颜色");
                if (TPenColorStr == string.Empty)
                {
                    return false;
                }
                TPenColor = System.Drawing.ColorTranslator.FromHtml(TPenColorStr);
                string LTPenColorStr = ini.IniReadValue("等值线画笔设置", "露点温度等值线颜色");
                if (LTPenColorStr == string.Empty)
                {
                    return false;
                }
                LTPenColor = System.Drawing.ColorTranslator.FromHtml(LTPenColorStr);
                string WLCPenColorStr = ini.IniReadValue("等值线画笔设置", "温度露点差等值线颜色");
                if (WLCPenColorStr == string.Empty)
                {
                    return false;
                }
                WLCPenColor = System.Drawing.ColorTranslator.FromHtml(WLCPenColorStr);
                string FSPenColorStr = ini.IniReadValue("等值线画笔设置", "风速等值线颜色");
                if (FSPenColorStr == string.Empty)
                {
                    return false;
                }
                FSPenColor = System.Drawing.ColorTranslator.FromHtml(FSPenColorStr);
                string HPenColorStr = ini.IniReadValue("等值线画笔设置", "高度等值线颜色");
                if (HPenColorStr == string.Empty)
                {
                    return false;
                }
                HPenColor = System.Drawing.ColorTranslator.FromHtml(HPenColorStr);
                // This file has no terrain keys, so the line width is read directly after the pen
                // colors.
                string LineWideStr = ini.IniReadValue("等值线画笔设置", "画笔线宽");
                if (LineWideStr == string.Empty)
                {
                    return false;
                }
                LineWide = float.Parse(LineWideStr);
                //图片显示设置
                string showTtiantuStr = ini.IniReadValue("填图显示设置", "现隐温度要素");
                if (showTtiantuStr == string.Empty)
                {
                    return false;
                }
                // Convert.ToBoolean takes "true" or "false" in any letter case. "0" or "1" throws
                // and ends the load.
                showTtiantu = Convert.ToBoolean(showTtiantuStr);
                string showHtiantuStr = ini.IniReadValue("填图显示设置", "现隐高度要素");
                if (showHtiantuStr == string.Empty)
                {
                    return false;
                }
                showHtiantu = Convert.ToBoolean(showHtiantuStr);
                string showLTtiantuStr = ini.IniReadValue("填图显示设置", "现隐露点温度要素");
                if (showLTtiantuStr == string.Empty)
                {
                    return false;
                }
                showLTtiantu = Convert.ToBoolean(showLTtiantuStr);
                string showFtiantuStr = ini.IniReadValue("填图显示设置", "现隐风要素");
                if (showFtiantuStr == string.Empty)
                {
                    return false;
                }
                showFtiantu = Convert.ToBoolean(showFtiantuStr);
                //等值线显示设置
                string showTisolineStr = ini.IniReadValue("等值线显示设置", "现隐温度要素");
                // These keys have the same names as in the 填图显示设置 section, such as 现隐温度要素, but are
                // read from 等值线显示设置, so the two sets of flags are independent.
                if (showTisolineStr == string.Empty)
                {
                    return false;
                }
                showTisoline = Convert.ToBoolean(showTisolineStr);
                string showLTisolineStr = ini.IniReadValue("等值线显示设置", "现隐露点温度要素");
                if (showLTisolineStr == string.Empty)
                {
                    return false;
                }
                showLTisoline = Convert.ToBoolean(showLTisolineStr);
                string showWLCisolineStr = ini.IniReadValue("等值线显示设置", "现隐温度露点差要素");
                if (showWLCisolineStr == string.Empty)
                {
                    return false;
                }
                showWLCisoline = Convert.ToBoolean(showWLCisolineStr);
                string showFSisolineStr = ini.IniReadValue("等值线显示设置", "现隐风要素");
                if (showFSisolineStr == string.Empty)
                {
                    return false;
                }
                showFSisoline = Convert.ToBoolean(showFSisolineStr);
                string showHisolineStr = ini.IniReadValue("等值线显示设置", "现隐高度要素");
                if (showHisolineStr == string.Empty)
                {
                    return false;
                }
                showHisoline = Convert.ToBoolean(showHisolineStr);
                //增量设置
                string TfJianjuStr = ini.IniReadValue("增量设置", "温度增量");
                if (TfJianjuStr == string.Empty)
                {
                    return false;
                }
                // Increments must be integers: "5" gives 5, while "0.5" throws.
                TfJianju = Convert.ToInt32(TfJianjuStr);
                string LTfJianjuStr = ini.IniReadValue("增量设置", "露点温度增量");
                if (LTfJianjuStr == string.Empty)
                {
                    return false;
                }
                LTfJianju = Convert.ToInt32(LTfJianjuStr);
                string WLCfJianjuStr = ini.IniReadValue("增量设置", "温度露点差增量");
                if (WLCfJianjuStr == string.Empty)
                {
                    return false;
                }
                WLCfJianju = Convert.ToInt32(WLCfJianjuStr);
                string FSfJianjuStr = ini.IniReadValue("增量设置", "风速增量");
                if (FSfJianjuStr == string.Empty)
                {
                    return false;
                }
                FSfJianju = Convert.ToInt32(FSfJianjuStr);
                string HfJianjuStr = ini.IniReadValue("增量设置", "高度增量");
                if (HfJianjuStr == string.Empty)
                {
                    return false;
                }
                HfJianju = Convert.ToInt32(HfJianjuStr);
                //下限
                string TstartVStr = ini.IniReadValue("下限设置", "温度下限");
                // Lower limits are read after the increments, so GetIsoPen at the end runs only
                // once both groups are set.
                if (TstartVStr == string.Empty)
                {
                    return false;
                }
                TstartV = Convert.ToInt32(TstartVStr);
                string LTstartVStr = ini.IniReadValue("下限设置", "露点温度下限");
                if (LTstartVStr == string.Empty)
                {
                    return false;
                }
                LTstartV = Convert.ToInt32(LTstartVStr);
                string WLCstartVStr = ini.IniReadValue("下限设置", "温度露点差下限");
                if (WLCstartVStr == string.Empty)
                {
                    return false;
                }
                WLCstartV = Convert.ToInt32(WLCstartVStr);
                string FSstartVStr = ini.IniReadValue("下限设置", "风速下限");
                if (FSstartVStr == string.Empty)
                {
                    return false;
                }
                FSstartV = Convert.ToInt32(FSstartVStr);
                string HstartVStr = ini.IniReadValue("下限设置", "高度下限");
                if (HstartVStr == string.Empty)
                {
                    return false;
                }
                HstartV = Convert.ToInt32(HstartVStr);
                //时间剖面设置
                string filePathStr = ini.IniReadValue("时间剖面设置", "选择文件路径");
                // The folder path is stored exactly as read. Nothing here checks that the folder
                // exists.
                if (filePathStr == string.Empty)
                {
                    return false;
                }
                filePath = filePathStr;
                string staIDStr = ini.IniReadValue("时间剖面设置", "站点号");
                if (staIDStr == string.Empty)
                {
                    return false;
                }
                // Leading zeros are dropped when the station number is parsed, so "05" becomes 5.
                // A non-numeric value throws.
                staID = Convert.ToInt32(staIDStr);
                string hourDistStr = ini.IniReadValue("时间剖面设置", "最长时间限制");
                if (hourDistStr == string.Empty)
                {
                    return false;
                }
                // The hour limits are plain integers with no range check, so zero or negative
                // values load as given.
                hourDist = Convert.ToInt32(hourDistStr);
                string minhourDistStr = ini.IniReadValue("时间剖面设置", "最小时间限制");
                if (minhourDistStr == string.Empty)
                {
                    return false;
                }
                minhourDist = Convert.ToInt32(minhourDistStr);
                //标题显示隐藏
                string titleShowStr = ini.IniReadValue("标题显隐设置", "标题显示");
                if (titleShowStr == string.Empty)
                {
                    return false;
                }
                else titleShow = Convert.ToBoolean(titleShowStr);
                //辅助线显示隐藏
                string fuZuLineShowStr = ini.IniReadValue("辅助线显隐设置", "辅助线显示");
                if (fuZuLineShowStr == string.Empty)
                {
                    return false;
                }
                else fuZuLineShow = Convert.ToBoolean(fuZuLineShowStr);
                //高度起始：
                string LowHeighStr = ini.IniReadValue("设置", "Y轴最小值");
                // The Y-axis bounds are kept as strings. Only their presence is checked here, not
                // whether they are numbers.
                if (LowHeighStr == string.Empty)
                {
                    return false;
                }
                else LowHeigh = LowHeighStr;
                //高度结束：
                string HigHeightStr = ini.IniReadValue("设置", "Y轴最大值");
                if (HigHeightStr == string.Empty)
                {
                    return false;
                }
                else HigHeight = HigHeightStr;
             

            }
            catch
            {
                // A failed parse returns before GetIsoPen, so the pens are never rebuilt from a
                // partial set of values.
                return false;
            }
            //结合开始值和等值线增量 写到画笔里面
            GetIsoPen();
            // This line is reached only after every key was accepted and GetIsoPen has run.
            return true; 
        }

        /// <summary>
        /// 文件夹 适用于这个时间剖面主程序是文件夹
        /// </summary>
        [Description("选择文件路径")]
        [Category("设置")]
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string 选择文件路径
        {
            // FolderNameEditor makes the property grid offer a folder browser instead of a file
            // picker. The starting value is the one loaded from 选择文件路径.
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// 站点号
        /// </summary>
        [Description("站点号")]
        [Category("设置")]
        public int 站点号
        {
            // Backed by staID, which is loaded from 站点号 in 时间剖面设置. Edits made in the grid are not
            // saved back to the file by this class.
            get { return staID; }
            set { staID = value; }
        }

        /// <summary>
        /// 字符串 默认 *.000
        /// </summary>
        [Description("文件类型")]
        [Category("设置")]
        [Browsable(false)]
        public string 文件类型
        {
            // Browsable(false) hides this from the property grid. It keeps the "*.000" default
            // unless code sets it, because getIni never reads it.
            get { return FileType; }
            set { FileType = value; }
        }

        /// <summary>
        /// 距终止时间的最长时间限制（单位：小时）
        /// </summary>
        [Description("距终止时间的最长时间限制（单位：小时），显示的文件数最多为20个")]
        [Category("设置")]
        public int 最长时间限制
        {
            // Stores the hour count loaded from 最长时间限制. The getter and setter do no range or count
            // checks.
            get { return hourDist; }
            set { hourDist = value; }
        }

        /// <summary>
        /// 显示时段的最小时间间隔（单位：小时）
        /// </summary>
        [Description("显示时段的最小时间间隔（单位：小时）")]
        [Category("设置")]
        public int 最小间隔时间限制
        {
            // The grid label 最小间隔时间限制 differs from the INI key 最小时间限制, which is the key that fills
            // minhourDist.
            get { return minhourDist; }
            set { minhourDist = value; }
        }
    }

}
