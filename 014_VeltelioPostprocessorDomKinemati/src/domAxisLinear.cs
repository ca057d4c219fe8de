/*
 * Linear machine axis that reports eAxisType.Linear, deep-copies its shape list on Clone and walks
 * that list when a visitor accepts the axis.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Kinematics48
{
    /// <summary> Machine Linear Axis class
    /// </summary>
    public class domAxisLinear : domAxisBase
    {
        #region Constructors
        /// <summary>
        /// The argument becomes the axis Name through the base constructor.
        /// </summary>
        public domAxisLinear(string a_id) : base(a_id) { }
        #endregion

        #region Properties

        public override eAxisType Type
        {
            get
            {
                return eAxisType.Linear;
            }
        }

        #endregion

        #region domElement members

        public override object Clone()
        {
            domAxisLinear obj = base.Clone<domAxisLinear>();
            // Replacing Shapes with its own clone keeps the copy from sharing the list with the
            // original, and the Shapes setter reparents the new list to the copy.
            obj.Shapes = Shapes.Clone() as domShapeList;
            return obj;
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            // Shapes are visited, and VisitEnd is called, only when VisitStart returns true.
            if (a_visitor.VisitStart(this))
            {
                Shapes.Accept(a_visitor);

                a_visitor.VisitEnd(this);
            }
        }
        #endregion

        #region Helpers
        public static string CreateName(int a_number)
        {
            // For example, 2 gives "2nd" followed by a space and the Strings.s71133310 resource
            // text.
            return ConvertIntToNumeral(a_number) + " " + Strings.s71133310;
        }

        #endregion
    }

}
