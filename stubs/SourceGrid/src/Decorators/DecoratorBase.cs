// Stand-in for SourceGrid's Decorators.DecoratorBase (vendored grid library, no registry serves it): something drawn
// over the cells after each paint, if it touches the range on screen.
namespace Veltelio.Postprocessor.Controls.SourceGrid.Decorators
{
	public abstract class DecoratorBase
	{
		public virtual bool IntersectWith(Range range)
		{
			return true;
		}

		public abstract void Draw(RangePaintEventArgs e);
	}
}
