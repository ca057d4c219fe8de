using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary> Rotary Machine Axis 
    /// </summary>
    public class domAxisRotary : domAxisBase, IAxisRotaryRO
    {
        #region Constructors
        public domAxisRotary(string a_id) : base(a_id) { }
        #endregion

        /// <summary>
        /// Axis origin; this point together with Direction defines the line the axis turns about.
        /// </summary>
        private Point3D m_origin;
        #region Properties
        /// <summary> Axis origin
        /// </summary>
        public Point3D Origin
        {
            get
            {
                return m_origin;
            }
            set
            {
                m_origin = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.Origin, value));
            } 
        }

        public override eAxisType Type
        {
            get
            {
                return eAxisType.Rotary;
            }
        }

        #endregion

        #region domElement members

        public override object Clone()
        {
            domAxisRotary obj = base.Clone<domAxisRotary>();
            // The copy gets its own clone of the geometry element list so that it does not share
            // elements with this axis.
            obj.GeometryElements = GeometryElements.Clone() as domGeometryElementList;
            return obj;
        }

        public override void Accept(IKinematicsVisitor a_visitor)
        {
            if (a_visitor.VisitAxisRotaryStart(this))
            {
                GeometryElements.Accept(a_visitor);

                a_visitor.VisitAxisRotaryEnd(this);
            }
        }
        #endregion

        #region Helpers
        public static string CreateName(int a_number)
        {
            // Builds names such as "1st" followed by the localized rotary label.
            return ConvertIntToNumeral(a_number) + " " + Strings.s71133313;
        }


        /// <summary>
        /// Letter of the axis with this index among the rotary axes: "A", "B", "C"; any other index
        /// gives an empty name.
        /// </summary>
        public static string GetLetterByIndex(int a_index)
        {
            string[] letters = { "A", "B", "C" };
            return a_index >= 0 && a_index < letters.Length ? letters[a_index] : string.Empty;
        }
        #endregion
    }

}
