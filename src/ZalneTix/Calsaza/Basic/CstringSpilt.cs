using System;
using System.Collections;

namespace ZalneTix.Calsaza.Basic
{
    /// <summary>
    /// 字符串分割
    /// </summary>
    public static class CstringSpilt
    {
        /// <summary>
        /// The separator applies to one split only: the setter resets it to empty, so it must be
        /// set again before every InputString assignment.
        /// </summary>
        public static string sp = "";

        private static string sInputString;        

        public static ArrayList OutString;
        /// <summary>
        /// 输入字符串，设置时按分隔符拆分到OutString
        /// </summary>
        public static string InputString
        {
            get { return sInputString; }
            set
            {
                // Each character of sp is a separator; an empty sp splits at white space. Empty
                // pieces are dropped and the rest are trimmed.
                string[] tempstring = value.Split(sp.ToCharArray());
                OutString = new ArrayList();
                for (int i = 0; i < tempstring.Length; i++)
                {
                    if (tempstring[i] != "")
                        OutString.Add(tempstring[i].Trim());
                }
                sp = "";
                sInputString = value;
            }
        }

    }
}
