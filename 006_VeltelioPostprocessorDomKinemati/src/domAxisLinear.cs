using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary> Machine Linear Axis class
    /// </summary>
    public class domAxisLinear : domAxisBase
    {
        #region Constructors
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
            // Geometry elements are cloned separately, so the copy does not share its list with the
            // original.
            domAxisLinear obj = base.Clone<domAxisLinear>();
            obj.GeometryElements = GeometryElements.Clone() as domGeometryElementList;
            return obj;
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            // Geometry elements are visited only when the visitor returns true from VisitStart; VisitEnd is
            // likewise called only in that case.
            if (a_visitor.VisitAxisLinearStart(this))
            {
                GeometryElements.Accept(a_visitor);

                a_visitor.VisitAxisLinearEnd(this);
            }
        }
        #endregion

        #region Helpers
        public static string CreateName(int a_number)
        {
            return ConvertIntToNumeral(a_number) + " " + Strings.s71133310;
        }


        /// <summary>
        /// Letter of the axis with this index among the linear axes: "X", "Y", "Z"; any other index
        /// gives an empty name.
        /// </summary>
        public static string GetLetterByIndex(int a_index)
        {
            string[] letters = { "X", "Y", "Z" };
            return a_index >= 0 && a_index < letters.Length ? letters[a_index] : string.Empty;
        }
        #endregion
    }

}
