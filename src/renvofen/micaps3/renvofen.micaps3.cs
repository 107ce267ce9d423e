/*
 * Supplies property-grid helpers and writes plotting settings to an INI file. File5 is a file-name
 * editor whose open dialog lists only *.000 files. The two string converters offer a fixed
 * drop-down of level strings, one in ascending order and one in descending order. IniIO has one
 * setIni overload per settings object. Each overload collects section, key and value strings into
 * parallel lists in a fixed order, then writes them one entry at a time through Ini.IniWriteValue
 * and returns false as soon as a write fails.
 */
using System;
using System.ComponentModel; 
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design; 
using System.Drawing;
using System.Collections;
namespace renvofen.micaps3
{
    #region 类型转换器类(踏板类型)
    /// <summary>
    /// 踏板类型为文件
    /// </summary>
    public class File5:FileNameEditor { 
        /// <summary>
        /// The base call sets the dialog's default filter and title, so the filter assigned after
        /// it is the one the dialog keeps.
        /// </summary>
        protected override void InitializeDialog(System.Windows.Forms.OpenFileDialog openFileDialog)
        { 
            base.InitializeDialog(openFileDialog); 
            // A filter string pairs display text with a pattern, separated by |; here the only
            // choice is files ending in .000.
            openFileDialog.Filter="第五类探空数据文件(*.000)|*.000";
        } 
    }

    /// <summary>
    /// 低高度列表项
    /// </summary>
    public class LowHeightConverter:System.ComponentModel.StringConverter { public override bool  GetStandardValuesSupported(ITypeDescriptorContext context)    { return true;    }     
        /// <summary>
        /// Ascending list offered in the drop-down; GetStandardValuesExclusive is not overridden,
        /// so the grid still accepts typed values outside this list.
        /// </summary>
        public string[] HeightKind={"75","100","150","200","300","400","500","700","850","1000","1060"}; 
        public override TypeConverter.StandardValuesCollection    GetStandardValues(ITypeDescriptorContext context)   { 
            return new TypeConverter.StandardValuesCollection(HeightKind);    } 
    }
    /// <summary>
    /// 高高度列表项
    /// </summary>
    public class HigHeightConverter : System.ComponentModel.StringConverter
    {
        /// <summary>
        /// Returning true makes the property grid show a drop-down for properties that use this
        /// converter.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// The same entries as LowHeightConverter in reverse order, from 1060 down to 75.
        /// </summary>
        public string[] HeightKind = { "1060", "1000", "850", "700", "500", "400", "300", "200", "150", "100", "75" };
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(HeightKind);
        }
    }
    #endregion
    /// <summary>
    /// Both overloads open an Ini on the given path and differ only in which settings they collect.
    /// </summary>
    public static class IniIO
    {
        /// <summary>
        /// 写Ini文件的方法-剖面图
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="sProperty">时间剖面列表</param>
        /// <returns>成功或失败</returns>
        public static bool setIni(string path, TimeProperty sProperty)
        {
            // sections, keys and values are parallel lists: entry i of each gives the section, key
            // and value of one INI entry.
            Ini ini = new Ini(path);
            ArrayList sections = new ArrayList();
            ArrayList keys = new ArrayList();
            ArrayList values = new ArrayList();
            // Entries are written in the order they are added, so a section name repeats once for
            // each of its keys; an INI entry is identified by section and key together.
            sections.Add("填图字体设置");
            keys.Add("name");
            values.Add(sProperty.字体字号.Name);

            sections.Add("填图字体设置");
            keys.Add("size");
            // Numbers pass through ToString, which follows the current culture, so a size of 10.5
            // may be written as 10,5 under some cultures; booleans become True or False.
            values.Add(sProperty.字体字号.Size.ToString());

            sections.Add("符号大小");
            keys.Add("风符号大小");
            values.Add(sProperty.风符号大小.ToString());

            sections.Add("填图颜色设置");
            keys.Add("温度颜色");
            // ColorTranslator.ToHtml drops alpha and writes either a colour name or #RRGGBB, e.g.
            // Color.FromArgb(255, 0, 128) becomes #FF0080.
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.温度的填图颜色));

            sections.Add("填图颜色设置");
            keys.Add("露点温度颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.露点温度的填图颜色));

            sections.Add("填图颜色设置");
            keys.Add("风颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.风的填图颜色));

            sections.Add("填图颜色设置");
            keys.Add("高度颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.高度的填图颜色));

            sections.Add("等值线画笔设置");
            keys.Add("画笔线宽");
            values.Add(sProperty.线宽.ToString());

            sections.Add("等值线画笔设置");
            keys.Add("温度等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.温度等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("露点温度等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.露点温度等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("温度露点差等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.温度露点差等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("风速等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.风速等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("高度等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.高度等值线颜色));

            sections.Add("填图显示设置");
            keys.Add("现隐温度要素");
            values.Add(sProperty.温度的填图显示.ToString());

            sections.Add("填图显示设置");
            keys.Add("现隐高度要素");
            values.Add(sProperty.高度的填图显示.ToString());

            sections.Add("填图显示设置");
            keys.Add("现隐露点温度要素");
            values.Add(sProperty.露点温度的填图显示.ToString());

            sections.Add("填图显示设置");
            keys.Add("现隐风要素");
            values.Add(sProperty.风的填图显示.ToString());

            // These key names also appear under 填图显示设置; the section keeps the two sets apart, so
            // each key must stay with its own section.
            sections.Add("等值线显示设置");
            keys.Add("现隐温度要素");
            values.Add(sProperty.温度的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐露点温度要素");
            values.Add(sProperty.露点温度的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐温度露点差要素");
            values.Add(sProperty.温度露点差的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐风要素");
            values.Add(sProperty.风速的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐高度要素");
            values.Add(sProperty.高度的等值线显示.ToString());

            sections.Add("增量设置");
            keys.Add("温度增量");
            values.Add(sProperty.温度增量.ToString());

            sections.Add("增量设置");
            keys.Add("露点温度增量");
            values.Add(sProperty.露点温度增量.ToString());

            sections.Add("增量设置");
            keys.Add("温度露点差增量");
            values.Add(sProperty.温度露点差增量.ToString());

            sections.Add("增量设置");
            keys.Add("风速增量");
            values.Add(sProperty.风速增量.ToString());

            sections.Add("增量设置");
            keys.Add("高度增量");
            values.Add(sProperty.高度增量.ToString());

            sections.Add("下限设置");
            keys.Add("温度下限");
            values.Add(sProperty.温度下限.ToString());

            sections.Add("下限设置");
            keys.Add("露点温度下限");
            values.Add(sProperty.露点温度下限.ToString());

            sections.Add("下限设置");
            keys.Add("温度露点差下限");
            values.Add(sProperty.温度露点差下限.ToString());

            sections.Add("下限设置");
            keys.Add("风速下限");
            values.Add(sProperty.风速下限.ToString());

            sections.Add("下限设置");
            keys.Add("高度下限");
            values.Add(sProperty.高度下限.ToString());

            // The time-section settings exist only in this overload; the SpaceProperty overload
            // writes terrain settings in their place.
            sections.Add("时间剖面设置");
            keys.Add("选择文件路径");
            values.Add(sProperty.选择文件路径.ToString());

            sections.Add("时间剖面设置");
            keys.Add("站点号");
            values.Add(sProperty.站点号.ToString());

            sections.Add("时间剖面设置");
            keys.Add("最长时间限制");
            values.Add(sProperty.最长时间限制.ToString());

            // The key 最小时间限制 holds the 最小间隔时间限制 property, so code that reads the file back must
            // use the key name.
            sections.Add("时间剖面设置");
            keys.Add("最小时间限制");
            values.Add(sProperty.最小间隔时间限制.ToString());

            sections.Add("标题显隐设置");
            keys.Add("标题显示");
            values.Add(sProperty.标题显示.ToString());

            sections.Add("辅助线显隐设置");
            keys.Add("辅助线显示");
            values.Add(sProperty.辅助线显示.ToString());

            sections.Add("设置");
            keys.Add("Y轴最小值");
            // Added without ToString; the write loop calls ToString on every value, so any type
            // can sit in these lists.
            values.Add(sProperty.Y轴最小值);

            sections.Add("设置");
            keys.Add("Y轴最大值");
            values.Add(sProperty.Y轴最大值);
            // Each setting adds exactly one item to all three lists; this check protects that
            // pairing and returns false before anything is written.
            if (sections.Count != values.Count || values.Count != keys.Count)
            {
                sections.Clear();
                keys.Clear();
                values.Clear();
                return false;
            }
            // Starts true so that the loop runs; it stays true only while every write succeeds.
            bool written = true;
            // The loop stops at the first write that returns false, and written then carries that
            // failure to the return value.
            for (int i = 0; (i < sections.Count) && (written != false); i++)
            {
                // A false result here leaves the earlier entries already passed to IniWriteValue,
                // and the entries after it unwritten.
                written = ini.IniWriteValue(sections[i].ToString(), keys[i].ToString(), values[i].ToString());
            }
            // The lists are cleared on both the success path and the failure path before
            // returning.
            sections.Clear();
            keys.Clear();
            values.Clear();
            if (!written)
                return false;
            return true;
        }
        /// <summary>
        /// 写Ini文件的方法-空间剖面图
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="sProperty">空间剖面列</param>
        /// <returns>成功或失败</returns>
        public static bool setIni(string path, SpaceProperty sProperty)
        {
            // Builds the same list as the TimeProperty overload, except that the four 时间剖面设置 keys
            // are left out and 显示地形 and 地形填充颜色 are added.
            Ini ini = new Ini(path);
            ArrayList sections = new ArrayList();
            ArrayList keys = new ArrayList();
            ArrayList values = new ArrayList();
            sections.Add("填图字体设置");
            keys.Add("name");
            values.Add(sProperty.字体字号.Name);

            sections.Add("填图字体设置");
            keys.Add("size");
            values.Add(sProperty.字体字号.Size.ToString());

            sections.Add("符号大小");
            keys.Add("风符号大小");
            values.Add(sProperty.风符号大小.ToString());

            sections.Add("填图颜色设置");
            keys.Add("温度颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.温度的填图颜色));

            sections.Add("填图颜色设置");
            keys.Add("露点温度颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.露点温度的填图颜色));

            sections.Add("填图颜色设置");
            keys.Add("风颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.风的填图颜色));

            sections.Add("填图颜色设置");
            keys.Add("高度颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.高度的填图颜色));

            sections.Add("等值线画笔设置");
            keys.Add("画笔线宽");
            values.Add(sProperty.线宽.ToString());

            sections.Add("等值线画笔设置");
            keys.Add("温度等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.温度等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("露点温度等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.露点温度等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("温度露点差等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.温度露点差等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("风速等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.风速等值线颜色));

            sections.Add("等值线画笔设置");
            keys.Add("高度等值线颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.高度等值线颜色));

            sections.Add("填图显示设置");
            keys.Add("现隐温度要素");
            values.Add(sProperty.温度的填图显示.ToString());

            sections.Add("填图显示设置");
            keys.Add("现隐高度要素");
            values.Add(sProperty.高度的填图显示.ToString());

            sections.Add("填图显示设置");
            keys.Add("现隐露点温度要素");
            values.Add(sProperty.露点温度的填图显示.ToString());

            sections.Add("填图显示设置");
            keys.Add("现隐风要素");
            values.Add(sProperty.风的填图显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐温度要素");
            values.Add(sProperty.温度的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐露点温度要素");
            values.Add(sProperty.露点温度的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐温度露点差要素");
            values.Add(sProperty.温度露点差的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐风要素");
            values.Add(sProperty.风速的等值线显示.ToString());

            sections.Add("等值线显示设置");
            keys.Add("现隐高度要素");
            values.Add(sProperty.高度的等值线显示.ToString());

            sections.Add("增量设置");
            keys.Add("温度增量");
            values.Add(sProperty.温度增量.ToString());

            sections.Add("增量设置");
            keys.Add("露点温度增量");
            values.Add(sProperty.露点温度增量.ToString());

            sections.Add("增量设置");
            keys.Add("温度露点差增量");
            values.Add(sProperty.温度露点差增量.ToString());

            sections.Add("增量设置");
            keys.Add("风速增量");
            values.Add(sProperty.风速增量.ToString());

            sections.Add("增量设置");
            keys.Add("高度增量");
            values.Add(sProperty.高度增量.ToString());

            sections.Add("下限设置");
            keys.Add("温度下限");
            values.Add(sProperty.温度下限.ToString());

            sections.Add("下限设置");
            keys.Add("露点温度下限");
            values.Add(sProperty.露点温度下限.ToString());

            sections.Add("下限设置");
            keys.Add("温度露点差下限");
            values.Add(sProperty.温度露点差下限.ToString());

            sections.Add("下限设置");
            keys.Add("风速下限");
            values.Add(sProperty.风速下限.ToString());

            sections.Add("下限设置");
            keys.Add("高度下限");
            values.Add(sProperty.高度下限.ToString());


            // 显示地形 and 地形填充颜色 share the section 地形显示设置 but are added apart; their list positions
            // only set the write order.
            sections.Add("地形显示设置");
            keys.Add("显示地形");
            values.Add(sProperty.显示地形.ToString());

            sections.Add("标题显隐设置");
            keys.Add("标题显示");
            values.Add(sProperty.标题显示.ToString());

            sections.Add("辅助线显隐设置");
            keys.Add("辅助线显示");
            values.Add(sProperty.辅助线显示.ToString());

            sections.Add("地形显示设置");
            keys.Add("地形填充颜色");
            values.Add(System.Drawing.ColorTranslator.ToHtml(sProperty.地形填充颜色));

            // As in the other overload, the Y-axis bounds go in without ToString and are converted
            // by the write loop.
            sections.Add("设置");
            keys.Add("Y轴最小值");
            values.Add(sProperty.Y轴最小值);

            sections.Add("设置");
            keys.Add("Y轴最大值");
            values.Add(sProperty.Y轴最大值);
            // The same pairing guard: all three lists must hold one item per entry, or nothing is
            // written and the method returns false.
            if (sections.Count != values.Count || values.Count != keys.Count)
            {
                sections.Clear();
                keys.Clear();
                values.Clear();
                return false;
            }
            bool written = true;
            // Stops at the first write that returns false, and written carries that failure to the
            // result.
            for (int i = 0; (i < sections.Count) && (written != false); i++)
            {
                written = ini.IniWriteValue(sections[i].ToString(), keys[i].ToString(), values[i].ToString());
            }
            sections.Clear();
            keys.Clear();
            values.Clear();
            if (!written)
                return false;
            return true;
        }
    }
}
