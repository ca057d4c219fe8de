/*
 * Defines the kinds of kinematics-chain warning, each with its user-facing text held in a
 * Description attribute. Also defines a read-only pairing of one such kind with the object it
 * concerns. Unlike the error and warning message types, this class does not derive from the shared
 * message base. It has no text, code or help link of its own; the wording lives only in the enum
 * attribute.
 */
#region U S I N G

using System.ComponentModel;

#endregion

namespace Veltelio.Postprocessor.Dom.UILogic {
    public enum eKCWarning {
        [Description("Direction cannot be Null.")] DirectionIsNull,
        [Description("Maximum Limit cannot be less than Initial Value.")] MaxLessThanInitValue,
        [Description("Initial Value cannot be less than Minimum Limit.")] InitValueLessThanMin,
        [Description("This Axis sould not be collinear to Initial Tool Vector.")] CollinearVectors,

        /// <summary>
        /// These values, and others with the same opening text, report that the simplex solver is
        /// used for this kinematics and give the reason.
        /// </summary>
        [Description("Simplex solver is used for this kinematics: number of linear axes aren't equal 3.")] LinearAxesNumber,

        [
            Description(
                "Simplex solver is used for this kinematics: linear axes aren't orthogonal.")
        ] LinearAxesNotOrthogonal,

        [
            Description(
                "Simplex solver is used for this kinematics: linear axes aren't right-handed.")
        ] LinearAxesNotRightHanded,
        [Description("Simplex solver is used for this kinematics: rotary axes are collinear.")] CollinearRotaryAxes,

        [Description("Orientation vector is null.")] OrientationVectorIsNull,
        [
            Description("Orientation vector isn't orthogonal with initial tool vector.")
        ] OrientationVectorIsnotOrthogonalWithInitialToolVector,

        [
            Description(
                "Simplex solver is used for this kinematics: axes order in kinematics chain not standard.")
        ] OrderOfAxesKinematicsChain,

        [
            Description(
                "Rotary Axis is collinear to Initial Tool Vector. The rotary angle can only be controlled by input Orientation Vector.")
        ] Singular4Axis
    }

    /// <summary>
    /// Both fields are set once in the constructor and exposed only through getters, so neither the
    /// kind nor the target can change later.
    /// </summary>
    public class uilKCWarning {
        #region F I E L D S

        private readonly eKCWarning m_eWarning;
        private readonly object m_reference;

        #endregion

        /// <summary>
        /// Neither argument is checked, so a null reference is stored as given.
        /// </summary>
        public uilKCWarning(eKCWarning a_eType, object a_reference) {
            m_reference = a_reference;
            m_eWarning = a_eType;
        }

        #region P R O P E R T I E S

        public eKCWarning WarningType {
            get { return m_eWarning; }
        }

        public object Reference {
            get { return m_reference; }
        }

        #endregion
    }
}
