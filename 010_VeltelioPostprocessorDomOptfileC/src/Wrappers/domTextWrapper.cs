/*
 * Presents a text node to the optfile comparer, where texts are compared by their Text value.
 * Remove issues TextRemove against the text's parent. Copy pastes the text through a clipboard.
 */
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    [AllowMerge]
    public class domTextWrapper : domWrapperBase
    {
        #region Fields
        private domText m_obj;
        #endregion
        #region Constructors
        public domTextWrapper(domText a_obj)
		{
            m_obj = a_obj;
		}
        #endregion
        #region Properties
        [Comparable]
        public string Text { get { return m_obj.Text; } }
        #endregion
        #region Methods
        public override void Remove(params object[] a_params)
        {
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TextRemove, m_obj.Parent, m_obj);
        }
        /// <summary>
        /// Ignores the target file and opposite object: it builds clipboard content from the
        /// wrapped text and runs it as a ClipboardPaste.
        /// </summary>
        public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
        {
            a_execMC(eModificationCommand.ClipboardPaste, domFactory<domClipboardFactory>.Instance.CreateClipboard(m_obj));
        }
        public override object WrappedObject { get { return m_obj; } }
        #endregion
    }
}
