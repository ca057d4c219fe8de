/*
 * Enumerates item kinds, from parameters and tables to If/ElseIf/Else/EndIf branches and comment
 * start and end markers.
 */
namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
    public enum eBIType
    {
        Parameter,
        Command,
        Table,
        Structure,
        NestedText,
        If,
        ElseIf,
        Else,
        EndIf,
        Text,
        CommentStart,
        CommentEnd
    }
    ;
}
