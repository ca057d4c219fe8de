/*
 * Provides a base document window for comparison views that relays update, progress and merge
 * events to subscribers and routes visitors to comparison-specific handling. Each raising method
 * does nothing when the event has no subscribers. Requests to copy or remove a single element are
 * wrapped into one-element lists, so CopyList and RemoveElementList subscribers only ever handle
 * the list form. Visitors that arrive through the general document interface are forwarded to the
 * virtual comparison-visitor Accept overload, which subclasses override.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Handler shape for comparer events: the sender is typed as the comparer document itself
    /// rather than object, so subscribers can use it without a cast.
    /// </summary>
    public delegate void ComparerDocumentEventHandler<ARGS>(guiComparerDocumentBase a_sender, ARGS a_args);
    public class guiComparerDocumentBase : guiDocumentWindow, IAcceptor<IComparisonDocumentVisitor>
    {
        public guiComparerDocumentBase(object a_obj)
            : base(a_obj)
        {
        }

		#region Дополнительные интерфейсы
        #region UpdateStarted
        public event EventHandler UpdateStarted;
        protected virtual void OnUpdateStarted()
        {
            if (this.UpdateStarted != null)
            {
                UpdateStarted(this, EventArgs.Empty);
            }
        }
        #endregion

		#region IProgress
		public event ParameterizedEventHandler<int> UpdateProgress;
        protected virtual void OnUpdateProgress(int a_progress)
        {
            if (this.UpdateProgress != null)
            {
                UpdateProgress(this, new uicParameterizedEventArgs<int>(a_progress));
            }
        }
        #endregion

        #region ICompare
        public virtual bool IsLeftActive
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Always the opposite of IsLeftActive, so subclasses override only the left side and the
        /// two properties can never both be true.
        /// </summary>
        public bool IsRightActive
        {
            get
            {
                return (!IsLeftActive);
            }
        }
		#endregion

        #region IMergeHandler
        public event ComparerDocumentEventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> CopyList;
        /// <summary>
        /// Wraps the single element into a one-element list and raises CopyList, so copy
        /// subscribers deal with lists only; copying element X sends the list [X]. No list is built
        /// when nobody listens.
        /// </summary>
        protected void OnCopy(guiComparerDocumentBase a_sender, uicParameterizedEventArgs<IMergeHandler> a_args)
        {
            if (CopyList == null)
            {
                return;
            }
            List<IMergeHandler> l_list = new List<IMergeHandler>();
            l_list.Add(a_args.Element);
            CopyList(a_sender, new uicParameterizedEventArgs<IEnumerable<IMergeHandler>>(l_list));
        }
        /// <summary>
        /// Passes an existing list through unchanged, keeping the original sender.
        /// </summary>
        protected void OnCopyList(guiComparerDocumentBase a_sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> a_args)
        {
            if (CopyList == null)
            {
                return;
            }
            CopyList(a_sender, a_args);
        }

        public event ComparerDocumentEventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> RemoveElementList;
        /// <summary>
        /// Same one-element wrapping as OnCopy, but raising RemoveElementList.
        /// </summary>
        protected void OnRemoveElement(guiComparerDocumentBase a_sender, uicParameterizedEventArgs<IMergeHandler> a_args)
        {
            if (RemoveElementList == null)
            {
                return;
            }
            List<IMergeHandler> l_list = new List<IMergeHandler>();
            l_list.Add(a_args.Element);
            RemoveElementList(a_sender, new uicParameterizedEventArgs<IEnumerable<IMergeHandler>>(l_list));
        }
        protected void OnRemoveElementList(guiComparerDocumentBase a_sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> a_args)
        {
            if (RemoveElementList == null)
            {
                return;
            }
            RemoveElementList(a_sender, a_args);
        }
        #endregion

		#region IUpdatable
		#region UpdateCanceled
		public event EventHandler UpdateCanceled;
        /// <summary>
        /// Has the EventHandler signature so it can be attached to another object's cancel event;
        /// the incoming sender and args are dropped and the event is re-raised with this document
        /// as sender.
        /// </summary>
        protected virtual void OnUpdateCanceled(object sender, EventArgs args)
        {
            if (UpdateCanceled == null)
                return;
            // Control.Invoke runs the handlers on the thread that owns this window's handle and
            // blocks until they finish, so subscribers can touch controls even when cancellation
            // is signalled from another thread.
            Invoke(new System.Threading.ThreadStart(() => { UpdateCanceled(this, EventArgs.Empty); }));
        }
        #endregion

        #region UpdateCompleted
        public event EventHandler UpdateCompleted;
        protected virtual void OnUpdateCompleted()
        {
            if (this.UpdateCompleted != null)
            {
                UpdateCompleted(this, EventArgs.Empty);
            }
        }
        #endregion
        public virtual void CancelUpdate()
        {
            throw new NotImplementedException();
        }

        public virtual void UpdateDocument(domComparisonOptFile a_comparison)
        {
            throw new NotImplementedException();
        }
		#endregion

        public virtual void GoToLine()
        {
        }
		#endregion

        #region IClearable
        public virtual void Clear()
        {
            // Search is cancelled before the update; overrides of Clear that call the base keep
            // both stopped in this order.
            CancelSearch();
            CancelUpdate();
        }
		#endregion

		public virtual bool IsUpdateCompleted
		{
			get
			{
				throw new NotImplementedException();
			}
        }

        #region IDocument
        /// <summary>
        /// Visitors that do not implement IComparisonDocumentVisitor are ignored, so general
        /// document visitors pass over comparison documents without effect.
        /// </summary>
        public override void Accept(IDocumentVisitor a_visitor)
        {
            if (a_visitor is IComparisonDocumentVisitor)
            {
                Accept(a_visitor as IComparisonDocumentVisitor);
            }
        }

        public virtual void Accept(IComparisonDocumentVisitor a_visitor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The base comparer window exposes no underlying document object.
        /// </summary>
        public override object Document
        {
            get { return null; }
        }
        #endregion
    }
}
