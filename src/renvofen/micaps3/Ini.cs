/*
 * Wraps the Win32 profile API to read and write single keys in one INI file, whose path is fixed
 * at construction. Both methods first check that the file exists, so neither creates a missing
 * file.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace renvofen.micaps3
{
    public class Ini
    {
        public string path; //INI文件名
        //声明INI文件的写操作函数 WritePrivateProfileString()
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
        string key, string val, string filePath);
        //声明INI文件的读操作函数 GetPrivateProfileString()
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
        string key, string def, StringBuilder retVal,
        int size, string filePath);
        //类的构造函数，传递INI文件名
        public Ini(string INIPath)
        {
            path = INIPath;
        }
        //写INI文件 section=>块名 key=>键名 val=>值
        public bool IniWriteValue(string Section, string Key, string Value)
        {
            if (File.Exists(path))
            {
                // The Win32 call returns zero on failure, which becomes false here; any non-zero
                // result means the key was written.
                if (WritePrivateProfileString(Section, Key, Value, this.path) == 0)
                { return false; }
                else { return true; }
            }
            else { return false; }
        }
        //读INI文件
        public string IniReadValue(string Section, string Key)
        {
            if (File.Exists(path))
            {
                // A value longer than the 255-character buffer comes back truncated. The empty
                // default makes a missing key look the same as a key with a blank value.
                StringBuilder temp = new StringBuilder(255);
                //temp 接收读到的值，255 是缓冲区大小
                GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
                return temp.ToString();
            }
            else
            { return string.Empty; }
        }
    }
}
