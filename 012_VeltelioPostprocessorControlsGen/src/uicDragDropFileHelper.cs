/*
 * Reads the paths of files dropped onto a control from an IDataObject. Only files that exist are
 * kept, and they can be filtered by extension; two fixed extension groups are exposed for that
 * filter. Every method is a lazy iterator, so the data object is read only when the result is
 * enumerated.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public static class uicDragDropFileHelper
    {
        /// <summary>
        /// The getters return these static arrays directly, so a caller that changes an element
        /// changes it for every caller.
        /// </summary>
        static string[] m_optfileExtensions = new string[] { ".pmopt", ".pmoptz" };
        static string[] m_cldataExtensions = new string[] { ".cut", ".cxm" };

        public static IEnumerable<string> GetFileNames(IDataObject a_data)
        {
            return GetFileNames(a_data, string.Empty);
        }

        public static string[] OptfileExtensions
        {
            get { return m_optfileExtensions; }
        }

        public static string[] CldataExtensions
        {
            get { return m_cldataExtensions; }
        }

        public static IEnumerable<string> GetFileNames(IDataObject a_data, string[] a_fileTypes)
        {
            // Results come grouped by extension in the order of a_fileTypes; a file is returned
            // once for each matching entry.
            foreach (var type in a_fileTypes)
            {
                foreach (string fileMame in GetFileNames(a_data, type))
                {
                    yield return fileMame;
                }
            }
        }
        public static IEnumerable<string> GetFileNames(IDataObject a_data, string a_fileType)
        {
            // Passing true also accepts data that can be converted to the FileDrop format.
            if (!a_data.GetDataPresent(DataFormats.FileDrop, true))
            {
                yield break;
            }

            string[] fileNames = a_data.GetData(DataFormats.FileDrop, true) as string[];

            foreach (string fileName in fileNames)
            {
                FileInfo fi = new FileInfo(fileName);
                // Dropped paths that no longer exist on disk are skipped.
                if (!fi.Exists)
                {
                    continue;
                }

                // Only the file's extension is lowercased, so a_fileType must be lowercase and
                // include the dot; ".cut" matches "A.CUT". An empty or null type accepts every
                // file.
                if (string.IsNullOrEmpty(a_fileType)||
                    (fi.Extension.ToLowerInvariant() == a_fileType))
                {
                    yield return fi.FullName;
                }
            }
        }
    }
}
