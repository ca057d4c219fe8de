/*
 * Holds a piece of text with its start and end positions; all three are freely settable and
 * unchecked.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domTextChangeInfo
    {
        public domTextChangeInfo(string a_text, int a_start, int a_end)
        {
            Text = a_text;
            Start = a_start;
            End = a_end;
        }

        public string Text { get; set; }
        public int Start { get; set; }
        public int End { get; set; }
    }
}
