/*
 * Read-only script: its language, source and UI text, its function list, and the code run before
 * and after postprocessing.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("846EA197-211F-4400-A512-D322B6BC95BA")]
    public interface IScriptRO
    {
        domFunctionList Functions{ get; }
        
        eLanguage Language{ get; }

        string Text{ get; }

        string UiText{ get;}

        string OnBeforePostprocessing{ get; }

        string OnAfterPostprocessing{ get; }
    }
}
