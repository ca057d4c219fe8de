using System.Collections.Generic;
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Base of the proxies that show an element in the item property grids. Setters run
    /// modification commands through Modifier; the proxy is registered while the grid shows it and
    /// refreshes the grid after each change, undo and redo.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public abstract class guiProxyOfBlockItemBase : IProxyAsKnot, INotificationListner
    {
        #region Fields

        protected guiPropertyGrid m_parent;
        /// <summary>
        /// The element kind as the command names start with it ("… reference").
        /// </summary>
        protected string m_sType;
        /// <summary>
        /// The texts each combobox property offers, by property name.
        /// </summary>
        protected Dictionary<string, guiProxyComboValues> m_editingComboBoxesValues = new Dictionary<string, guiProxyComboValues>();
        private domNotificationHandlerList m_handlers;

        #endregion Fields

        #region Constructors

        public guiProxyOfBlockItemBase(guiPropertyGrid a_parent)
        {
            m_parent = a_parent;
        }

        #endregion Constructors

        #region Properties

        [Browsable(false)]
        public IModificationManager Modifier
        {
            get { return m_parent.Modifier; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The texts the combobox of the property offers (null when it has none).
        /// </summary>
        public guiProxyComboValues GetComboValues(string a_sPropertyName)
        {
            guiProxyComboValues values;
            m_editingComboBoxesValues.TryGetValue(a_sPropertyName, out values);
            return values;
        }

        /// <summary>
        /// The value of the property for the text chosen in its combobox.
        /// </summary>
        public virtual object ConvertComboResultToType(string a_sPropertyName, string a_sValue)
        {
            return a_sValue;
        }

        public virtual void Refresh(INotification a_notification)
        {
            m_parent.Refresh();
        }

        public virtual void InitializeNotificationHandlers(domNotificationHandlerList a_handlers)
        {
            a_handlers.Add(eContext.ModificationManager, eAction.Update, Refresh);
            a_handlers.Add(eContext.ModificationManager, eAction.Undo, Refresh);
            a_handlers.Add(eContext.ModificationManager, eAction.Redo, Refresh);
        }

        #endregion Methods

        #region INotificationListner

        [Browsable(false)]
        public domNotificationHandlerList Handlers
        {
            get
            {
                if (m_handlers == null)
                {
                    m_handlers = new domNotificationHandlerList();
                    InitializeNotificationHandlers(m_handlers);
                }
                return m_handlers;
            }
        }

        #endregion INotificationListner
    }
}
