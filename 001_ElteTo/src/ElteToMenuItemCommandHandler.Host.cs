using System;
using Autodesk.Windows;

// ReSharper disable once CheckNamespace
namespace ElteTo
{
    public partial class ElteToMenuItemCommandHandler
    {
        /// <summary>
        /// True while the host allows the menu items to be updated; false until it does.
        /// </summary>
        private bool mIsUpdate;

        /// <summary>
        /// Raised with the item's id when a menu item is clicked; the host runs the item's command.
        /// </summary>
        public event EventHandler<string> MenuItemExecuted;

        ~ElteToMenuItemCommandHandler()
        {
            Dispose(false);
        }

        /// <summary>
        /// Detaches this handler from the items of its menu button and forgets the button; safe to call twice.
        /// </summary>
        void ReleaseResources()
        {
            if (MenuButton != null)
            {
                foreach (RibbonItem item in MenuButton.Items)
                {
                    RibbonMenuItem menuItem = item as RibbonMenuItem;
                    if (menuItem != null && menuItem.CommandHandler == this)
                        menuItem.CommandHandler = null;
                }
            }
            MenuButton = null;
            MenuItem = null;
            Owner = null;
        }

        /// <summary>
        /// This function is from ICommand interface: the ribbon calls it with the clicked menu item,
        /// which is handed to the host.
        /// </summary>
        public virtual void Execute(object parameter)
        {
            RibbonMenuItem item = parameter as RibbonMenuItem;
            if (item == null)
                return;
            MenuItem = item;
            EventHandler<string> eh = this.MenuItemExecuted;
            if (eh != null) eh(this, item.Id);
        }

        #region "Entry points of the host"

        /// <summary>
        /// The host's calls that change a property of the menu item with the given id; each writes only while
        /// updating is allowed (see IsMenuUpdate) and returns true when the value was written.
        /// </summary>
        public unsafe bool UpdateMenuItemPropertyString(sbyte* menuItemId, sbyte* propertyName, sbyte* propertyValue)
        {
            return IsMenuUpdate() && UpdateMenuItemPropertyString(MenuButton, menuItemId, propertyName, propertyValue);
        }

        public unsafe bool UpdateMenuItemPropertyBool(sbyte* menuItemId, sbyte* propertyName, bool propertyValue)
        {
            return IsMenuUpdate() && UpdateMenuItemPropertyBool(MenuButton, menuItemId, propertyName, propertyValue);
        }

        public unsafe bool UpdateMenuItemPropertyInt(sbyte* menuItemId, sbyte* propertyName, int propertyValue)
        {
            return IsMenuUpdate() && UpdateMenuItemPropertyInt(MenuButton, menuItemId, propertyName, propertyValue);
        }

        public unsafe bool UpdateMenuItemPropertyImageIndexNormal(sbyte* menuItemId, sbyte* propertyName, int propertyValue)
        {
            return IsMenuUpdate() && UpdateMenuItemPropertyImageIndexNormal(MenuButton, menuItemId, propertyName, propertyValue);
        }

        public unsafe bool UpdateMenuItemPropertyDouble(sbyte* menuItemId, sbyte* propertyName, double propertyValue)
        {
            return IsMenuUpdate() && UpdateMenuItemPropertyDouble(MenuButton, menuItemId, propertyName, propertyValue);
        }

        #endregion
    }
}
