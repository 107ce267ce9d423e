/*
 * Loads the spatial cross-section display settings from spacesection.ini into the inherited
 * drawing properties when the object is constructed. It also exposes the chosen file and the
 * terrain options for editing in a property grid. The constructor checks that the file exists and
 * passes it to getIni, and it sets iniOK only when every key was present and parsed; otherwise it
 * shows a message box and leaves iniOK false. getIni reads the keys one at a time through Ini,
 * stops at the first missing or malformed value, and calls GetIsoPen only after all of them were
 * accepted.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms.Design;

namespace renvofen.micaps3
{
  public  class SpaceProperty:Property
    {
        /// <summary>
        /// 地形显示设置
        /// </summary>
        private Boolean landForm;

        /// <summary>
        /// 是否成功读取到配置文件
        /// </summary>
        public Boolean iniOK = false;

        /// <summary>
        /// 地形填充颜色设置 Color类型
        /// </summary>
        protected System.Drawing.Color landColor;
        /// <summary>
        /// 选择文件 选择文件的名称
        /// </summary>
        private string fileName = "";
        
        /// <summary>
        /// A missing or unreadable file does not stop construction: the object still exists, but it
        /// holds only the values assigned before the failure, and iniOK stays false, so callers
        /// should check iniOK before using the settings.
        /// </summary>
        public SpaceProperty()
        {
            // The settings file must sit under the modual\calsaza folder next to the executable, not
            // next to the working directory.
            string Direc = Application.StartupPath + "\\modual\\calsaza";

            // A missing file is reported here with its own message. Without this check, getIni
            // would return false on its first empty read and the user would be told the file is
            // corrupt.
            if (File.Exists(Direc + @"\spacesection.ini"))
            {
                if (getIni(Direc + @"\spacesection.ini"))
                {
                    //成功读取到配置文件
                    iniOK = true;
                }
                else
                {
                    MessageBox.Show("空间剖面的配置文件损坏！");
                }
            }
            else
            {
                // The searched folder is shown first, so the user can see where the file was
                // expected before the not-found message appears.
                MessageBox.Show(Direc);
                MessageBox.Show("空间剖面的配置文件不存在，无法初始化系统");

            }
        }

        /// <summary>
        /// 获得初始值
        /// </summary>
        private Boolean getIni(string path)
        {
            // Each value is written to its property as soon as it parses. A failure partway
            // through therefore leaves earlier properties updated and later ones at their previous
            // values.
            Ini ini = new Ini(path);
            // Any format error thrown below, from a bad number, boolean or color string, is caught
            // and becomes a false return instead of escaping to the constructor.
            try
            {
                //正常的话 不该空
                //填图字体设置
                string fTname = ini.IniReadValue("填图字体设置", "name");
                string fTsize = ini.IniReadValue("填图字体设置", "size");
                // IniReadValue returns an empty string both for a missing key and for a key with
                // no value, so this one check covers both cases.
                if (fTname == string.Empty || fTsize == string.Empty)
                {
                    return false;
                }
                // The size must be a whole number: "12" gives a 12-point font, while "10.5" makes
                // int.Parse throw and the load fail.
                font = new System.Drawing.Font(fTname, int.Parse(fTsize));
                //符号设置
                string fSize = ini.IniReadValue("符号大小", "风符号大小");
                // float.Parse uses the current culture, so a value such as "1.5" parses only where
                // that culture's decimal separator is a period.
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
                // FromHtml accepts hex forms such as "#FF0000" and known color names such as
                // "Red". A string it cannot read throws and ends the load.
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
                // The isoline pen colors follow the same pattern as the fill colors: check for
                // empty, then FromHtml. Every key in this section must be present.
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
                //地形显示设置
                string landColorStr = ini.IniReadValue("地形显示设置", "地形填充颜色");
                // The terrain color goes into this class's own landColor field, which the 地形填充颜色
                // property exposes, not into an inherited value.
                if (landColorStr == string.Empty)
                {
                    return false;
                }
                landColor = System.Drawing.ColorTranslator.FromHtml(landColorStr);

                // The line width belongs to the isoline pen section. Its place after the terrain
                // color only decides which properties are already set if it fails.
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
                // Convert.ToBoolean accepts only "True" or "False", in any letter case. A value
                // such as "1" or "yes" throws and fails the load.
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
                // This section reuses the key names of the 填图显示设置 section, such as 现隐温度要素. The
                // section name alone decides which flag a value sets.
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
                // Increments must be whole numbers: "2" becomes 2, while "2.5" makes
                // Convert.ToInt32 throw and the load fail.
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
                // The lower limits are read after the increments, so both groups are set by the
                // time GetIsoPen runs at the end.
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
                // The show-terrain flag shares the 地形显示设置 section with the fill color read
                // earlier. It is read here, after the lower limits.
                string landFormStr = ini.IniReadValue("地形显示设置", "显示地形");
                if (landFormStr == string.Empty)
                {
                    return false;
                }
                else landForm = Convert.ToBoolean(landFormStr);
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
                // The Y-axis limits are kept as raw strings. Only emptiness is checked, so a
                // non-numeric value still loads successfully here.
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
                // Returning here skips GetIsoPen, so the pens are only rebuilt from a complete,
                // fully parsed set of values.
                return false;
            }
            //结合开始值和等值线增量 写到画笔里面
            GetIsoPen();
            // This line is reached only when every key passed its check and its parse, and
            // GetIsoPen has already been called.
            return true; 
        }

        //选择文件： 根据文件类型选择需要放开的文件类型

        /// <summary>
        /// 是我们最后要选择的文件 是个文件路径
        /// </summary>
        [Category("常用选择设置")]
        [Description("选择文件")]
        [Editor(typeof(File5), typeof(UITypeEditor))]
        public string 选择文件
        {
            // fileName starts empty and is never filled from the INI file. It holds only what is
            // assigned through this property, for example by the File5 editor in the grid.
            get { return fileName; }
            set { fileName = value; }
        }

        #region 新增地形显示设置
        /// <summary>
        /// 是否显示地形
        /// </summary>
        [Category("地形显示设置")]
        [Description("显示地形")]
        public bool 显示地形
        {
            // Backs the 显示地形 grid entry with the flag loaded from 显示地形 in 地形显示设置. Changes made in
            // the grid are not written back to the INI file by this class.
            get { return landForm; }
            set { landForm = value; }
        }
        /// <summary>
        /// 地形填充颜色
        /// </summary>
        [Category("地形显示设置")]
        [Description("地形填充颜色设置")]
        public System.Drawing.Color 地形填充颜色
        {
            // Exposes landColor as loaded from 地形填充颜色. Edits stay in memory only.
            get { return landColor; }
            set { landColor = value; }
        }

        #endregion

    }
}
