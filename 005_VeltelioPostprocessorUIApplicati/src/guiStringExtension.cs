/*
 * Extension helpers that parse "a;b" text into a Point or a Size and join a StringCollection into
 * one '|'-separated string.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Drawing;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public static class guiStringExtension
    {
        /// <summary>
        /// Example: "10;20" gives Point(10, 20). A missing ';' or a non-numeric part throws.
        /// </summary>
        public static Point ToPoint(this String a_str)
        {
            String[] saStr = a_str.Split(new Char[] { ';' });
            return new Point(Int32.Parse(saStr[0]), Int32.Parse(saStr[1]));
        }
        public static Size ToSize(this String a_str)
        {
            String[] saStr = a_str.Split(new Char[] { ';' });
            return new Size(Int32.Parse(saStr[0]), Int32.Parse(saStr[1]));
        }
        public static String ToPathString(this StringCollection a_collection)
        {
            return string.Join("|", a_collection.Cast<string>());
        }
    }

}
