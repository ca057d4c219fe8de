using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Property grid of the item windows: an element given as SelectedObject is shown through its
    /// proxy, whose setters run modification commands on Modifier. The grid is re-read after
    /// every change, undo and redo.
    /// </summary>
    public class guiPropertyGrid : guiPropertyGridBase, INotificationListner, IModificationObject
    {
        #region Fields

        private domNotificationHandlerList m_handlers;
        private IModificationManager m_modifier;
        private object m_selectedElement;
        private bool m_bShowingProxy;

        #endregion Fields

        #region Constructors

        public guiPropertyGrid()
        {
            Dom.Application.IApplication application = guiGlobal.Instance.Application;
            if (application != null)
            {
                m_modifier = application.ModificationManager;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The element shown (SelectedObject is its proxy).
        /// </summary>
        public object SelectedElement
        {
            get { return m_selectedElement; }
        }

        #endregion Properties

        #region Methods

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            if (!m_bShowingProxy)
            {
                object selected = this.SelectedObject;
                object proxy = CreateProxy(selected);
                m_selectedElement = selected;
                if (proxy != selected)
                {
                    // Shows the proxy instead; the grid comes back here with the proxy selected.
                    m_bShowingProxy = true;
                    try
                    {
                        this.SelectedObject = proxy;
                    }
                    finally
                    {
                        m_bShowingProxy = false;
                    }
                    return;
                }
            }
            base.OnSelectedObjectsChanged(e);
        }

        /// <summary>
        /// The proxy that shows the element, or the object itself when it is a proxy or has none.
        /// </summary>
        protected virtual object CreateProxy(object a_element)
        {
            domParameterBase parameter = a_element as domParameterBase;
            if (parameter != null)
            {
                // The axis test comes first, as for the parameter a block item refers to.
                if (parameter.IsAxis)
                {
                    return new guiProxyOfParametersAxis(parameter, this, false);
                }
                if (parameter.ValueType == eValueType.Group)
                {
                    return new guiProxyOfParametersGroup(parameter, this, false);
                }
                return new guiProxyOfParameters(parameter, this, false);
            }
            if (a_element is domCommandBase)
            {
                return new guiProxyOfCommand((domCommandBase)a_element, this);
            }
            if (a_element is domFormat)
            {
                return new guiProxyOfFormat((domFormat)a_element, this);
            }
            if (a_element is domStructure)
            {
                return new guiProxyOfStructure((domStructure)a_element, this);
            }
            if (a_element is domTable)
            {
                return new guiProxyOfTable((domTable)a_element, this);
            }
            return a_element;
        }

        /// <summary>
        /// Adds the grid's own handlers to Handlers; called on the first read of Handlers.
        /// </summary>
        public virtual void InitializeNotificationHandlers()
        {
            Handlers.Add(eContext.ModificationManager, eAction.Update, RefreshHandler);
            Handlers.Add(eContext.ModificationManager, eAction.Undo, RefreshHandler);
            Handlers.Add(eContext.ModificationManager, eAction.Redo, RefreshHandler);
        }

        private void RefreshHandler(INotification a_notification)
        {
            if (this.SelectedObject != null)
            {
                this.Refresh();
            }
        }

        #endregion Methods

        #region INotificationListner

        public domNotificationHandlerList Handlers
        {
            get
            {
                if (m_handlers == null)
                {
                    m_handlers = new domNotificationHandlerList();
                    InitializeNotificationHandlers();
                }
                return m_handlers;
            }
        }

        #endregion INotificationListner

        #region IModificationObject

        public IModificationManager Modifier
        {
            get { return m_modifier; }
            set { m_modifier = value; }
        }

        #endregion IModificationObject
    }
}
