using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Prepares a clipboard for pasting into an option file: the pasted elements take the ids of
    /// the target's elements of the same names, and only what the clipboard's format can paste
    /// is kept. The "clipboard paste" command then adds what the target does not have yet.
    /// </summary>
    public static class guiPasteWizard
    {
        /// <summary>
        /// Returns the clipboard to paste, or null when there is nothing to paste.
        /// </summary>
        public static domClipboard Paste(domOptfile a_optfile, object a_location, domClipboard a_clipboard)
        {
            if (a_clipboard == null || a_clipboard.Format == eClipboardFormat.Empty)
            {
                return null;
            }
            a_clipboard.Filter(a_optfile, a_clipboard.Format);
            return a_clipboard;
        }
    }
}
