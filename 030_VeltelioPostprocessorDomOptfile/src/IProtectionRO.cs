/*
 * Read-only protection settings: whether the file or its configuration is protected, the password,
 * and whether that password needs checking.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("19AFF87C-975B-4708-AB22-EDC5C4AFF491")]
    public interface IProtectionRO
    {
        bool ConfigurationProtected{ get;}

        bool NeedCheckPassword{ get;}

        string Password{ get;}

        bool Protected{ get; }
    }
}
