/*
 * Holds an output file name mask and a table of supported keywords, each mapped to a resource
 * string, and validates candidate masks. The default mask combines the %cldata and %optfile
 * keywords, and Template and ToString both expose the current mask. Check is static and only
 * inspects path syntax; it never substitutes keywords.
 */
using Veltelio.Postprocessor.CommonResources.Properties;
using System.Collections.Generic;
using System.IO;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Построитель имен выходного файла.
    /// </summary>
    public class domOutputNameTemplate
    {
        // маска выходного файла.
        private string m_mask;
        // список поддерживаемых ключевых слов.
        private Dictionary<string, string> m_keywords = new Dictionary<string, string>();
        ///<summary>Создает новый экземпляр построителя имен по умолчанию.</summary>
        public domOutputNameTemplate()
        {
            // Default mask used until Template is set; it relies on two of the keywords added
            // below.
            m_mask = "%cldata_%optfile";
            Keywords.Add("%optfile", Strings.s71139002);
            Keywords.Add("%cldata", Strings.s71139003);
            Keywords.Add("%date", Strings.sDate);
            Keywords.Add("%time", Strings.sTime);
            Keywords.Add("%counter", Strings.sCounter);
            Keywords.Add("%toolpath", Strings.sToolpathName);
        }
        /// <summary>Список ключевых слов.</summary>
        public Dictionary<string, string> Keywords
        {
            get { return m_keywords; }
        }
        /// <summary>Возвращает или задает маску выходного файла.</summary>
        public string Template
        {
            get { return m_mask; }
            set { m_mask = value; }
        }
        /// <summary>Проверяет корректность маски выходного файла.</summary>
        public static bool Check(string a_mask)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();
            string name = a_mask;
            // Rooted masks such as C:\out\x or \x are rejected before any other test.
            if (Path.IsPathRooted(name))
            {
                return false;
            }
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
            string directory = Path.GetDirectoryName(name);
        	// A leading .\ or ./ is stripped so the dot is not checked as a folder; .\out\a gives
        	// directory out, while .\ followed only by whitespace fails.
        	if (directory.Length > 2 && directory[0] == '.')
        	{
        		if (directory[1] == Path.DirectorySeparatorChar || directory[1] == Path.AltDirectorySeparatorChar)
        		{
        			directory = directory.Substring(2);
					if (string.IsNullOrWhiteSpace(directory))
					{
        				return false;
					}
        		}
        	}
            if (!string.IsNullOrWhiteSpace(directory))
            {
                // Checks folder segments from innermost outward against the file-name invalid
                // characters; for out\sub\a it checks sub, then out.
                while(directory.Length > 0)
                {
                    if(Path.GetFileName(directory).IndexOfAny(invalidChars) != -1)
                    {
                        return false;
                    }
                    directory = Path.GetDirectoryName(directory);
                }
                name = Path.GetFileName(name);
            }
            // A mask ending in a separator, such as out\, leaves an empty file name and fails.
            if (name.Length == 0)
            {
                return false;
            }
            if ((name.IndexOfAny(invalidChars)) != -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>Преобразует шаблон наименования в строку.</summary>
        public override string ToString()
        {
            return m_mask;
        }
    }
}
