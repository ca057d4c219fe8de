using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
    /// <summary>
    /// A pair of debug output files; visitors get their own overload for it.
    /// </summary>
    public class domComparisonOutputDebugFile : domComparisonOutputFile
    {
        public override void Accept(IComparisonVisitor a_visitor)
        {
            a_visitor.VisitComparisonOutputFile(this);
        }

        protected override eContext Context
        {
            get { return eContext.OutputFileDebugComprison; }
        }
    }
}
