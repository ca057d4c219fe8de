/*
 * A process-wide singleton, created lazily on first Instance access, that holds the debug view's
 * column widths and the border positions derived from them. Callers fill ColumnWidths and then
 * call InitializeBorderPositions. BorderPositions is not updated when the widths change later.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public sealed class uicDebugViewSettings
    {
        bool m_bCustomColumnWidths = false;
        public static uicDebugViewSettings Instance { get { return lazy.Value; } }

        private static readonly Lazy<uicDebugViewSettings> lazy = new Lazy<uicDebugViewSettings>(() => new uicDebugViewSettings());

        private List<int> m_columnWidths = new List<int>();

        private List<int> m_borderPositions = new List<int>();

        private uicDebugViewSettings()
        {
            
        }

        public bool IsCustomColumnWidths
        {
            get { return m_bCustomColumnWidths; }
            set { m_bCustomColumnWidths = value; }
        }

        public List<int> ColumnWidths
        {
            get { return m_columnWidths; }
        }

        public List<int> BorderPositions
        {
            get { return m_borderPositions; }
        }

        /// <summary>
        /// Rebuilds the borders as running sums of the widths, clearing them first so repeated
        /// calls do not append. Example: [100, 80, 60] gives [100, 180, 240]; empty widths give
        /// empty borders.
        /// </summary>
        public void InitializeBorderPositions()
        {
            m_borderPositions.Clear();
            int i_tmp = 0;
            foreach (var x in m_columnWidths)
            {
                i_tmp += x; 
                m_borderPositions.Add(i_tmp);
            }
        }

        /// <summary>
        /// The last border, which is the total width of all columns, or 0 when there are none.
        /// </summary>
        public int CellsPanelHorizontalOffset 
        {
            get { return m_borderPositions.LastOrDefault(); }
        }
    }
}
