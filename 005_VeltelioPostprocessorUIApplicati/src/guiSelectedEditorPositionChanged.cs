using System;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Raised when the editor cursor moves, with its new line and column (0-based, as taken from a
    /// selection position).
    /// </summary>
    public delegate void guiOnSelectedPositionChanged(Int32 a_iLine, Int32 a_iCol);
}
