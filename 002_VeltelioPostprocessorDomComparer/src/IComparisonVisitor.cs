/*
 * Visitor accepted by IComparison, with one callback per comparison file type; the two output
 * overloads are chosen by argument type.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
	public interface IComparisonVisitor
	{
		void VisitComparisonOptFile(domComparisonOptFile a_obj);
		void VisitComparisonOutputFile(domComparisonOutputFile a_obj);
		void VisitComparisonOutputFile(domComparisonOutputDebugFile a_obj);
	}
}
