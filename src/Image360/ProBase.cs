/*
 * Holds static display and picture settings shared across the program, and splits a
 * "path|width,height" string into a path that is returned and a size written back through the ref
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Image360
{
    public abstract partial class ProBase
    {
        /// <summary>
        /// These fields are static, so one set of values is shared by every instance and subclass.
        /// </summary>
        public static int ShowWidth = 0;
        public static int ShowHeight = 0;
        public static string SyetemAddress;
        public static int picNumber = 0;
        public static int picWidth = 0;
        public static int picHeight = 0;

        public ProBase()
        {
        }

        /// <summary>
        /// 转换字符串成为路径和大小(格式：路径|宽,高)
        /// </summary>
        /// <param name="str">转换的字符串</param>
        /// <param name="Width">宽</param>
        /// <param name="Height">高</param>
        /// <returns>返回路径</returns>
        public static string FilePath(string str, ref int Width, ref int Height)
        {
            string filestr = "";
            int barIndex = str.IndexOf("|");
            // A bar at position 0 fails this test too, so "|5,6" comes back whole as the path.
            if (barIndex > 0)
            {
                filestr = str.Substring(0, barIndex);
                // Parse errors are swallowed; Width and Height are then both left as they came in.
                try
                {
                    str = str.Remove(0, barIndex + 1);
                    int commaIndex = str.IndexOf(",");
                    if (commaIndex > 0)
                    {
                        // For "a.jpg|640,480" the result is "a.jpg", with Width 640 and Height
                        // 480.
                        int width = int.Parse(str.Substring(0, commaIndex));
                        Height = int.Parse(str.Remove(0, commaIndex + 1));
                        // Width is assigned only after Height parses.
                        Width = width;
                    }
                }
                catch
                {
                }
            }
            else
            {
                filestr = str;
            }
            return filestr;
        }

    }
}
