using System.Collections.Generic;
using System.IO;
using System.Xml;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary>
    /// Finds the dmt models an MTD document names on disk.
    /// </summary>
    public static class domKinematicsDataProvider
    {
        /// <summary>
        /// One entry per dmt_file/path FILE of a_mtd (a_nsm binds "pm" to the machine tool
        /// namespace), opened lazily from a_directory; a name given twice is taken once. A file
        /// that does not exist fails only when its entry is read.
        /// </summary>
        public static Dictionary<string, uLazyWrapper<Stream>> GetDmtEntries(XmlDocument a_mtd, XmlNamespaceManager a_nsm, string a_directory)
        {
            var entries = new Dictionary<string, uLazyWrapper<Stream>>();
            foreach (XmlAttribute file in a_mtd.SelectNodes("//pm:dmt_file/pm:path/@FILE", a_nsm))
            {
                string name = file.Value;
                if (!entries.ContainsKey(name))
                    entries.Add(name, new uLazyWrapper<Stream>(() => File.OpenRead(Path.Combine(a_directory ?? string.Empty, name))));
            }
            return entries;
        }
    }
}
