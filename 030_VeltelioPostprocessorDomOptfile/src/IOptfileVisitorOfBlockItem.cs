using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Defines methods for visiting of block item elements
    /// </summary>
    [ComVisible(true)]
    [Guid("113F2039-CA6A-43b6-9EF8-B7B12BCA410C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOptfileVisitorOfBlockItem
    {
        /// <summary>
        /// Provides support for visitor pattern of base block item
        /// </summary>
        /// <param name="a_item"></param>
        void VisitBlockItemNull( IBlockItemRO a_item );

        /// <summary>
        /// A parameter block item is bracketed so that its value holder can be visited in between.
        /// </summary>
        void VisitBlockItemParameterEnd( IBlockItemParameterRO a_item );

        /// <summary>
        /// Pairs with VisitBlockItemParameterEnd.
        /// </summary>
        bool VisitBlockItemParameterStart( IBlockItemParameterRO a_item );

        // function
        void VisitColumnValueHolderFunction( IParameterValueHolderRO a_holder );
    
        // as expression
        void VisitColumnValueHolderExpression( IParameterValueHolderRO a_holder );

        /// <summary>
        /// Column holder with no value.
        /// </summary>
        void VisitColumnValueHolderNull( IParameterValueHolderRO a_holder );

        // real as parameter
        void VisitColumnValueHolderParameter( IParameterValueHolderRO a_holder );

        /// <summary>
        /// Holder whose value is given explicitly rather than by expression, function or parameter
        /// reference.
        /// </summary>
        void VisitParameterValueHolderExplicit( IParameterValueHolderRO a_holder );

        /// <summary>
        /// Value is an expression.
        /// </summary>
        void VisitParameterValueHolderExpression( IParameterValueHolderRO a_holder );

        /// <summary>
        /// Value comes from a function.
        /// </summary>
        void VisitParameterValueHolderFunction( IParameterValueHolderRO a_holder );

        /// <summary>
        /// Holder with no value; IsNull on the holder reports the same state.
        /// </summary>
        void VisitParameterValueHolderNull( IParameterValueHolderRO a_holder );

        /// <summary>
        /// Value refers to another parameter, exposed as IParameterValueHolderRO.Reference.
        /// </summary>
        void VisitParameterValueHolderParameter( IParameterValueHolderRO a_holder );

        /// <summary>
        /// Structure items are visited in one call.
        /// </summary>
        void VisitBlockItemStructure( IBlockItemStructureRO a_item );

        /// <summary>
        /// End of BlockItemText
        ///  but parameters/columns inside are externally visited
        ///    through NodeVisitor
        /// </summary>
        void VisitBlockItemTextEnd( IBlockItemTextRO a_item );

        /// <summary>
        /// Start of BlockItemText
        ///  but parameters/columns inside are externally visited
        ///    through NodeVisitor
        /// </summary>
        bool VisitBlockItemTextStart( IBlockItemTextRO a_item );

        // line start
        bool VisitColumnStart( IColumnRO a_item );

        // line end
        void VisitColumnEnd( IColumnRO a_item );

        /// <summary>
        /// Comment start and end markers are separate items, not a Start/End pair on one object.
        /// </summary>
        void VisitBlockItemCommentStart( IBlockItemCommentStartRO a_item );

        void VisitBlockItemCommentEnd( IBlockItemCommentEndRO a_item );
        
        /// <summary>
        /// Links are held in a map list with their own Start/End pair.
        /// </summary>
        void VisitLink( ILinkRO a_link );

        void VisitLinkListEnd( IOptfileElementMapListRO a_links );

        bool VisitLinkListStart( IOptfileElementMapListRO a_links );
    }
}
