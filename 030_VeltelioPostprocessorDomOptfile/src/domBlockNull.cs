/*
 * Block standing for no block: it reports IsNull, maps every item position to 0 and sends visitors
 * to VisitBlockNull.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domBlockNull : domBlock
  {
    public domBlockNull() { }

    public override int GetTrueItemPisition(int a_pos) { return 0; }

    public override void Accept(IOptfileVisitorOfBlockList a_visitor)
    {
      a_visitor.VisitBlockNull(this);
    }

    public override bool IsNull
    {
      get
      {
        return true;
      }
    }
  }
}
