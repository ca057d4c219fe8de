using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Base of the option file settings pages shown in a guiSettingsGrid. Getters read the option
    /// file, setters run modification commands on Modifier; while the grid shows the proxy it is
    /// registered and refreshes the grid after each change, undo and redo.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProxyBase : INotificationListner, IModificationObject
    {
        #region Fields

        protected guiSettingsGrid m_parent;
        private domNotificationHandlerList m_handlers;
        private IModificationManager m_modifier;

        #endregion Fields

        #region Constructors

        public guiSettingsProxyBase(guiSettingsGrid a_parent)
        {
            m_parent = a_parent;
            m_modifier = guiGlobal.Instance.Application.ModificationManager;
        }

        #endregion Constructors

        #region Properties

        [Browsable(false)]
        public domOptfile Optfile
        {
            get { return m_parent.Optfile; }
        }

        [Browsable(false)]
        public IModificationManager Modifier
        {
            get { return m_modifier; }
            set { m_modifier = value; }
        }

        [Browsable(false)]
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

        /// <summary>
        /// The context menu of the grid while it shows the page; none by default.
        /// </summary>
        [Browsable(false)]
        public virtual ContextMenuStrip ContextMenu
        {
            get { return null; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds the proxy's handlers to Handlers; called on the first read of Handlers.
        /// </summary>
        protected virtual void InitializeNotificationHandlers()
        {
            Handlers.Add(eContext.ModificationManager, eAction.Update, new HandlerMethod(Refresh));
            Handlers.Add(eContext.ModificationManager, eAction.Undo, new HandlerMethod(Refresh));
            Handlers.Add(eContext.ModificationManager, eAction.Redo, new HandlerMethod(Refresh));
        }

        /// <summary>
        /// The properties a page shows for the items of an option file list, after its own
        /// (guiObjectConverter); none by default.
        /// </summary>
        public virtual IEnumerable<PropertyDescriptor> GetItemProperties()
        {
            return new PropertyDescriptor[0];
        }

        /// <summary>
        /// Re-reads the values shown in the grid.
        /// </summary>
        public void Refresh(INotification a_notification)
        {
            m_parent.Refresh();
        }

        protected eProxyBoolean ConvertToSpecialBool(bool a_bValue)
        {
            return a_bValue ? eProxyBoolean.True : eProxyBoolean.False;
        }

        protected bool ConvertToBool(eProxyBoolean a_value)
        {
            return a_value == eProxyBoolean.True;
        }

        #endregion Methods
    }
}
