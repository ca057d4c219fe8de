using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Runs the search the find dialog was given (Find All).
    /// </summary>
    public delegate void OnFindDelegate(string a_text, eFindFor a_findFor, eLookIn a_lookIn, domFinderSettings a_settings);
}
