// Stand-in for Microsoft.Deployment.WindowsInstaller (WiX DTF), the wrapper over Windows Installer (msi.dll),
// a host these machines lack: marks a method the installer may run as a custom action.

using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Marks a public static method taking a <see cref="Session"/> as a custom action.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
        public CustomActionAttribute()
        {
        }

        public CustomActionAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Name of the action in the installer's tables; null means the method name.
        /// </summary>
        public string Name { get; private set; }
    }
}
