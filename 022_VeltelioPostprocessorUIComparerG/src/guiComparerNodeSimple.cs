/*
 * A comparer tree node whose remove and copy actions are both empty, so it only carries its text,
 * side and application into the base class.
 */
using Veltelio.Postprocessor.Dom.ComparerApplication;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  public class guiComparerNodeSimple : guiComparerNodeBase
  {
    public guiComparerNodeSimple(string a_text, bool a_isLeft, domComparerApplication a_application)
      : base(a_text, a_isLeft, a_application)
    {
    }

    public override void RemoveElement()
    {
    }

    public override void CopyElement()
    {
    }
  }
}
