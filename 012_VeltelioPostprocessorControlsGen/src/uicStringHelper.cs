using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Helper class that contains some central methods for string algorithms
    /// </summary>
    public static class uicStringHelper
    {
        /// <summary>
        /// Checks if target string contains in source string
        /// </summary>
        /// <param name="a_sourceString">Source string to check</param>
        /// <param name="a_targetString">Target string to find</param>
        /// <param name="a_settings">Search settings</param>
        /// <returns>Position of substring in string. If substring isn't found then returns -1</returns>
        public static int GetSubstringIndex(
            string          a_sourceString, 
            string          a_targetString,
            uicSearchSettings a_settings)
        {
            // Null or empty input on either side is reported as not found rather than as a match
            // at position zero.
            if (string.IsNullOrEmpty(a_sourceString) || string.IsNullOrEmpty(a_targetString))
            {
                return -1;
            }

            // Culture-invariant matching keeps case-insensitive results the same whatever the
            // current thread culture is.
            RegexOptions options = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            if (!a_settings.MatchCase)
            {
                options |= RegexOptions.IgnoreCase;
            }
            
            // The target is escaped so that characters such as '.' or '(' are matched literally;
            // the group lets the index be read from the target itself even when word boundaries
            // wrap it.
            string pattern = "(" + Regex.Escape(a_targetString) + ")";
            if (a_settings.MatchWholeWord)
            {
                // Word boundaries only apply next to word characters, so a target that begins or
                // ends with punctuation may still match inside a longer run of text.
                pattern = "\\b" + pattern + "\\b";
            }

            Match match = Regex.Match(a_sourceString, pattern, options);

            if (match.Success)
            {
                // Only the first match is reported; later occurrences are not searched for.
                return match.Groups[1].Index;
            }

            return -1;
        }

        /// <summary>
        /// Calculates size required to display text in the GDI+-based controls
        /// </summary>
        /// <param name="a_text">The text to measure</param>
        /// <param name="a_font">The text font</param>
        /// <returns>The size required to draw specified text</returns>
        public static Size MeasureString(string a_text, Font a_font)
        {
            // StringFormat.GenericDefault is used here, so the result can differ from measuring
            // with the control's own format.
            return MeasureString(a_text, a_font, StringFormat.GenericDefault);
        }

        /// <summary>
        /// Calculates size required to display text in the GDI+-based controls
        /// </summary>
        /// <param name="a_text">The text to measure</param>
        /// <param name="a_font">The text font</param>
        /// <param name="a_stringFormat">The control's StringFormat</param>
        /// <returns>The size required to draw specified text</returns>
        public static Size MeasureString(string a_text, Font a_font, StringFormat a_stringFormat)
        {
            // Size.Empty is returned only if measuring throws before assignment, which does not
            // happen because the exception propagates.
            Size result = Size.Empty;

            // The using statement ensures that the graphics object is disposed when the code is done.
            using (Graphics gfx = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Measure the bounding rectangle. Width will be ignored.
                result = gfx.MeasureString(a_text, a_font, 0, a_stringFormat).ToSize();
            }

            return result;
        }

        /// <summary>
        /// Searches the string for a line end from the specified index.
        /// </summary>
        /// <param name="a_sourceString">The string to search.</param>
        /// <param name="a_startIndex">The start index to search.</param>
        /// <param name="a_nextLineIndex">The index of symbol next to found end line symbols.</param>
        /// <returns>True if line is found and False otherwise</returns>
        public static bool ReadLineToEnd(
            string a_sourceString,
            int a_startIndex,
            ref int a_nextLineIndex)
        {
            string outputLine = string.Empty;
            return ReadLineToEnd(
                a_sourceString,
                a_startIndex,
                ref outputLine,
                ref a_nextLineIndex);
        }

        /// <summary>
        /// Searches the string for a line end from the specified index.
        /// </summary>
        /// <param name="a_sourceString">The string to search.</param>
        /// <param name="a_startIndex">The start index to search.</param>
        /// <param name="a_outputLine">The section of the string that ends with line ending character.</param>
        /// <returns>True if line is found and False otherwise</returns>
        public static bool ReadLineToEnd(
            string a_sourceString,
            int a_startIndex,
            ref string a_outputLine)
        {
            int nextLineIndex = 0;
            return ReadLineToEnd(
                a_sourceString,
                a_startIndex,
                ref a_outputLine,
                ref nextLineIndex);
        }

        /// <summary>
        /// Searches the string for a line end from the specified index.
        /// </summary>
        /// <param name="a_sourceString">The string to search.</param>
        /// <param name="a_startIndex">The start index to search.</param>
        /// <param name="a_outputLine">The section of the string that ends with line ending character.</param>
        /// <param name="a_nextLineIndex">The index of symbol next to found end line symbols.</param>
        /// <returns>True if line is found and False otherwise</returns>
        public static bool ReadLineToEnd(
            string a_sourceString,
            int a_startIndex,
            ref string a_outputLine,
            ref int a_nextLineIndex)
        {
            // A negative start yields false with next index 0, so a loop that restarts from the
            // returned index would begin from the start of the string.
            if (a_startIndex < 0)
            {
                a_outputLine = string.Empty;
                a_nextLineIndex = 0;
                return false;
            }
            else if (a_startIndex >= a_sourceString.Length)
            {
                // Reading at or past the end reports the length as the next index, which is how
                // the caller's read loop ends.
                a_outputLine = string.Empty;
                a_nextLineIndex = a_sourceString.Length;
                return false;
            }

            StringBuilder builder = new StringBuilder();
            int pos = a_startIndex;
            for (; pos < a_sourceString.Length; pos++)
            {
                if (a_sourceString[pos] == '\n')
                {
                    break;
                }
                else if (a_sourceString[pos] == '\r')
                {
                    // A lone '\r' ends the line by itself; "\r\n" is consumed as one line end so
                    // the next line does not start on an empty line.
                    if (pos + 1 >= a_sourceString.Length || a_sourceString[pos + 1] != '\n')
                    {
                        break;
                    }

                    pos++;
                    break;
                }

                builder.Append(a_sourceString[pos]);
            }

            // Line end characters are never appended, so the trim leaves the text unchanged in the
            // shown loop.
            a_outputLine = builder.ToString().TrimEnd('\r');
            // The increment steps past the line end character; for "ab\r\ncd" read from 0 the line
            // is "ab" and the next index is 4.
            a_nextLineIndex = ++pos;
            return true;
        }

        /// <summary>
        /// Creates the list of lines by splitting specified string using line end as separator
        /// </summary>
        /// <param name="a_string">The string to split on lines</param>
        /// <returns>The container with lines</returns>
        public static uicOutputDataList<T> StringToLinesList<T>(string a_string) where T : uicTextLineInfo, new()
        {
            return StringToLinesListInternal<T>(a_string, 0, 0);
        }

        /// <summary>
        /// Creates the list of lines by splitting specified string using line end as separator
        /// </summary>
        /// <param name="a_string">The string to split on lines</param>
        /// <returns>The container with lines</returns>
        public static uicOutputDataList<uicTextLineInfo> StringToLinesList(string a_string)
        {
            return StringToLinesListInternal<uicTextLineInfo>(a_string, 0, 0);
        }

        /// <summary>
        /// Gets the lines count of specified string
        /// </summary>
        /// <param name="a_string">The string to split on lines</param>
        /// <returns>Lines count</returns>
        public static int GetLinesCount(string a_string)
        {
            // Only '\n' is counted, so text that uses lone '\r' line ends reports one line here
            // while the list splitter finds more.
            return a_string.Count(ch => ch == '\n') + 1;
        }

        /// <summary>
        /// Creates the list of lines by splitting specified string using line end as separator
        /// </summary>
        /// <param name="a_string">The string to split on lines</param>
        /// <param name="a_startPosition">Position of first element in container</param>
        /// <param name="a_startLineIndex">The index of the first character in source string</param>
        /// <returns>The container with lines</returns>
        public static uicOutputDataList<uicTextLineInfo> StringToLinesList(
            string a_string,
            int a_startPosition,
            int a_startLineIndex)
        {
            return StringToLinesListInternal<uicTextLineInfo>(a_string, a_startPosition, a_startLineIndex);
        }

        private static uicOutputDataList<T> StringToLinesListInternal<T>(
            string a_string,
            int a_startPosition,
            int a_startLineIndex)
            where
                T : uicTextLineInfo, new()
        {
            uicOutputDataList<T> list = new uicOutputDataList<T>();

            string outputLine = string.Empty;
            int nextLineIndex = 0;
            int startIndex = 0;
            // Each pass reads one line; the loop stops once the start index reaches the end of the
            // string.
            while (ReadLineToEnd(a_string, startIndex, ref outputLine, ref nextLineIndex))
            {
                T textLine = new T();
                textLine.Text = outputLine;
                // StartLinePosition is the character offset of the line in the source, shifted by
                // the caller's base offset; Position is the line number shifted by the caller's
                // base line.
                textLine.StartLinePosition = startIndex + a_startLineIndex;
                textLine.Position = a_startPosition;
                list.InsertToEnd(textLine);

                startIndex = nextLineIndex;
                ++a_startPosition;
            }

            // A trailing line end leaves an empty last line the read loop never returns, so it is
            // added here; for "a\n" the list holds "a" and "". An empty string gives an empty
            // list.
            if (!string.IsNullOrEmpty(a_string) &&
                (a_string[a_string.Length - 1] == '\n' || a_string[a_string.Length - 1] == '\r'))
            {
                T textLine = new T();
                textLine.Text = string.Empty;
                textLine.StartLinePosition = startIndex + a_startLineIndex;
                textLine.Position = a_startPosition;
                list.InsertToEnd(textLine);
            }

            return list;
        }
    }
}
