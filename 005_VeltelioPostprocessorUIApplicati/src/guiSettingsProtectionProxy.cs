/*
 * Shows the option file's protection mode and password as two grid properties under one category.
 * Getters read Optfile.Protection directly. Setters do not assign the option file; they pass the
 * new value to ExecuteCommand on the base's Modifier, so the grid shows it only once the command
 * has changed the option file.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sProtection" of the option file (eSettings): its protection mode and password.
    /// Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProtectionProxy : guiSettingsProxyBase
    {
        public guiSettingsProtectionProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        [DisplayName("sProtection")]
        [Category("sProtectionSettings")]
        [PropertyOrder(10)]
        public eProtectionMode ProtectionMode
        {
            get { return Optfile.Protection.ProtectionMode; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ProtectionMode, value); }
        }

        /// <summary>
        /// PasswordPropertyText masks the value in the grid, but the getter still returns the plain
        /// string.
        /// </summary>
        [DisplayName("sPassword")]
        [Category("sProtectionSettings")]
        [PropertyOrder(20)]
        [PasswordPropertyText(true)]
        public string Password
        {
            get { return Optfile.Protection.Password; }
            // An empty or null password is handed to the command as it is, with no check here.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ProtectionPassword, value); }
        }
    }
}
