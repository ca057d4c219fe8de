using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// What the find dialog searches for: any text (the first entry, searched in the areas the
    /// dialog ticks) or the elements of one kind; the replace dialog offers the element kinds.
    /// </summary>
    public enum eFindFor
    {
        [DescriptionLocalisedAttribute("sText")]
        Text = 0,
        [DescriptionLocalisedAttribute("sCommand")]
        Command,
        [DescriptionLocalisedAttribute("sParameter")]
        Parameter,
        [DescriptionLocalisedAttribute("sStructure")]
        Structure,
        [DescriptionLocalisedAttribute("sTable")]
        Table,
        [DescriptionLocalisedAttribute("sFormat")]
        Format,
        [DescriptionLocalisedAttribute("sNestedText")]
        NestedText,
        [DescriptionLocalisedAttribute("sScriptFunction")]
        ScriptFunction
    }
}
