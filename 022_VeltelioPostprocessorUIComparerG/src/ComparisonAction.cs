namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Table edits the table comparison view listens for; the values are cast to eAction.
    /// </summary>
    public enum ComparisonAction
    {
        SelectRegisterRow,
        ChangeFlag,
        ChangeFlagMask,
        AddNewFlag,
        RemoveFlagRow,
        AddFlagRow,
        ChangeText,
        ChangeNumber,
        InsertTextRow,
        RemoveTextRow
    }
}
