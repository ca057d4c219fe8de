/*
 * Exposes a ribbon menu command as an ICommand and IDisposable, and holds the menu button, menu
 * item and owning item collection it works with. Its private helpers receive the menu item id and
 * property name as null-terminated 8-bit C strings, find the item with that Id in a button's
 * Items, and set the matching public instance property of RibbonMenuItem by reflection. Each
 * helper returns true once one property is set, and false when the button is null, nothing matches
 * or any step throws. CanExecute always allows the command, and RaiseCanExecuteChangedEvent lets
 * listeners re-query it.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Autodesk.Windows;

// ReSharper disable once CheckNamespace
namespace ElteTo
{
    public partial class ElteToMenuItemCommandHandler : IDisposable, ICommand
    {
        /// <summary>
        /// Runs the same ReleaseResources step that both Dispose paths use.
        /// </summary>
        void Cleanup()
        {
            ReleaseResources();
        }

        #region "Class and Interface members"

        /// <summary>
        /// This event is from ICommand interface.
        /// </summary>
        public virtual event EventHandler CanExecuteChanged;
        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null reference.
        /// </summary>
        protected virtual void raise_CanExecuteChanged(object value0, EventArgs value1)
        {
            EventHandler eh = this.CanExecuteChanged;
            if (eh != null) eh(value0, value1);
        }

        /// <summary>
        /// This function is from ICommand interface.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            // No state is checked, so the command is always reported as executable.
            return true;
        }

        /// <summary>
        /// This function forces the UI to update the command.
        /// </summary>
        public void RaiseCanExecuteChangedEvent()
        {
            // The sender passed is this handler, and no extra data is sent.
            this.raise_CanExecuteChanged(this, EventArgs.Empty);
        }
        #endregion
        /// <summary>
        /// Note that the update helpers below work on the button passed to them, not on this
        /// property.
        /// </summary>
        public RibbonMenuButton MenuButton { get; set; }
        public RibbonMenuItem MenuItem { get; set; }

        public RibbonItemCollection Owner { get; set; }

        /// <summary>
        /// 判断菜单项是否处于更新过程中
        /// </summary>
        /// <returns>返回true表示继续更新菜单项,返回false表示不允许更新菜单项</returns>
        public bool IsMenuUpdate()
        {
            return mIsUpdate;
        }

        /// <summary>
        /// 设置是否处于更新过程中
        /// </summary>
        public void SetIsMenuUpdate(bool isUpdate)
        {
            mIsUpdate = isUpdate;
        }
        
        /// <summary>
        /// Sets a string property, for example id "Open", name "Text" and value "Open File". The
        /// first item whose Id is "Open" gets its RibbonMenuItem Text set to "Open File", and the
        /// result is true.
        /// </summary>
        private unsafe bool UpdateMenuItemPropertyString(Autodesk.Windows.RibbonMenuButton menuButton, sbyte* menuItemId, sbyte* propertyName, sbyte* propertyValue)
        {
            try
            {
                if (menuButton != null)
                {
                    // The pointers are read up to their terminating zero byte, and the text is
                    // only turned into strings when the button is non-null.
                    string id = new string(menuItemId);
                    string name = new string(propertyName);
                    foreach (RibbonItem item in menuButton.Items)
                    {
                        // Id matching is exact. If several items share the Id, the loop goes on to
                        // the next one when the first lacks the named property.
                        if (item.Id == id)
                        {
                            // The property list comes from RibbonMenuItem, not from the item's
                            // runtime type. If the item is not a RibbonMenuItem, SetValue throws,
                            // the exception is caught, and the method returns false.
                            PropertyInfo[] properties =
                                typeof(RibbonMenuItem).GetProperties(BindingFlags.Instance | BindingFlags.Public);
                            for (int i = 0; i < properties.Length; i++)
                            {
                                PropertyInfo propertyInfo = properties[i];

                                // The name comparison is ordinal and case-sensitive, so "text"
                                // does not match "Text".
                                if (propertyInfo.Name == name)
                                {
                                    // A type mismatch, a read-only property or a throwing setter
                                    // all end in the catch block.
                                    propertyInfo.SetValue(item, new string(propertyValue), null);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            // This is reached when the button is null, the Id or name is not found, or any
            // exception was swallowed.
            return false;
        }

        /// <summary>
        /// Follows the same lookup as the string helper, but the value is boxed as a bool, so the
        /// target property must be of bool type.
        /// </summary>
        private unsafe bool UpdateMenuItemPropertyBool(Autodesk.Windows.RibbonMenuButton menuButton, sbyte* menuItemId, sbyte* propertyName, bool propertyValue)
        {
            try
            {
                if (menuButton != null)
                {
                    string id = new string(menuItemId);
                    string name = new string(propertyName);
                    foreach (RibbonItem item in menuButton.Items)
                    {
                        if (item.Id == id)
                        {
                            PropertyInfo[] properties =
                                typeof(RibbonMenuItem).GetProperties(BindingFlags.Instance | BindingFlags.Public);
                            for (int i = 0; i < properties.Length; i++)
                            {
                                PropertyInfo propertyInfo = properties[i];

                                if (propertyInfo.Name == name)
                                {
                                    propertyInfo.SetValue(item, propertyValue, null);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// The value is boxed as an int, and reflection does not widen or narrow it, so a property
        /// of another numeric type makes SetValue throw and the method return false.
        /// </summary>
        private unsafe bool UpdateMenuItemPropertyInt(Autodesk.Windows.RibbonMenuButton menuButton, sbyte* menuItemId, sbyte* propertyName, int propertyValue)
        {
            try
            {
                if (menuButton != null)
                {
                    string id = new string(menuItemId);
                    string name = new string(propertyName);
                    foreach (RibbonItem item in menuButton.Items)
                    {
                        if (item.Id == id)
                        {
                            PropertyInfo[] properties =
                                typeof(RibbonMenuItem).GetProperties(BindingFlags.Instance | BindingFlags.Public);
                            for (int i = 0; i < properties.Length; i++)
                            {
                                PropertyInfo propertyInfo = properties[i];

                                if (propertyInfo.Name == name)
                                {
                                    propertyInfo.SetValue(item, propertyValue, null);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Works exactly like the int helper. The property changed is whichever one propertyName
        /// names, not a fixed image property.
        /// </summary>
        private unsafe bool UpdateMenuItemPropertyImageIndexNormal(Autodesk.Windows.RibbonMenuButton menuButton, sbyte* menuItemId, sbyte* propertyName, int propertyValue)
        {
            try
            {
                if (menuButton != null)
                {
                    string id = new string(menuItemId);
                    string name = new string(propertyName);
                    foreach (RibbonItem item in menuButton.Items)
                    {
                        if (item.Id == id)
                        {
                            PropertyInfo[] properties =
                                typeof(RibbonMenuItem).GetProperties(BindingFlags.Instance | BindingFlags.Public);
                            for (int i = 0; i < properties.Length; i++)
                            {
                                PropertyInfo propertyInfo = properties[i];

                                if (propertyInfo.Name == name)
                                {
                                    propertyInfo.SetValue(item, propertyValue, null);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// The boxed double is not converted, so a float or int property rejects it, and the method
        /// returns false.
        /// </summary>
        private unsafe bool UpdateMenuItemPropertyDouble(Autodesk.Windows.RibbonMenuButton menuButton, sbyte* menuItemId, sbyte* propertyName, double propertyValue)
        {
            try
            {
                if (menuButton != null)
                {
                    string id = new string(menuItemId);
                    string name = new string(propertyName);
                    foreach (RibbonItem item in menuButton.Items)
                    {
                        if (item.Id == id)
                        {
                            PropertyInfo[] properties =
                                typeof(RibbonMenuItem).GetProperties(BindingFlags.Instance | BindingFlags.Public);
                            for (int i = 0; i < properties.Length; i++)
                            {
                                PropertyInfo propertyInfo = properties[i];

                                if (propertyInfo.Name == name)
                                {
                                    propertyInfo.SetValue(item, propertyValue, null);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// ReleaseResources runs whether disposing is true or false; the true branch just returns
        /// right after it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
                return;
            }
            ReleaseResources();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // This tells the garbage collector not to run finalization for this object once it has
            // been disposed explicitly.
            GC.SuppressFinalize(this);
        }
    }
}
