/*
 * Shared state and behaviour of linear and rotary machine axes, which live in a domAxisList. Each
 * axis owns its geometry element list and keeps a direction, travel limits, an initial value, a
 * home position, an unlimited flag, a priority, a machine part and a name. Direction, the limits,
 * InitValue, Home and IsUnlimited raise a change notification after the new value is stored.
 * Priority, MachinePartType and Name change without notifying. Subclasses supply Type, Clone and
 * Accept.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    /// <summary> Machine Axis base class
    /// </summary>
    public abstract class domAxisBase : domArrayElement<
        domAxisList, IKinematicsVisitor>, IAxis, IAxisRO
    {
        #region Constructors
        /// <summary>
        /// The name is stored through the property, which sends no notification, so constructing an
        /// axis notifies no listeners.
        /// </summary>
        public domAxisBase(string a_name)
        {
            Name = a_name;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Each axis instance starts with its own empty list, so new axes do not share geometry.
        /// </summary>
        private domGeometryElementList m_geometryElements = new domGeometryElementList();
        private Point3D m_direction;
        /// <summary>
        /// Defaults come from domKinematics: MinValue -999999, MaxValue 999999, and both InitValue
        /// and Home 0.
        /// </summary>
        private double m_minValue = domKinematics.DefaultMinValue;
        private double m_maxValue = domKinematics.DefaultMaxValue;
        private double m_initValue = domKinematics.DefaultInitValue;
        private double m_home = domKinematics.DefaultInitValue;
        private bool m_isUnlimited;
        private eAxisPriority m_priority = eAxisPriority.Normal;
        private eMachinePartType m_machinePartType;
        private string m_name;
        /// <summary> Axis type: rotary of linear
        /// </summary>
        public abstract eAxisType Type { get; }
        #endregion

        #region Properties

        public domGeometryElementList GeometryElements
        {
            get { return m_geometryElements; }
            // The incoming list is reparented to this axis before it replaces the current one; a
            // null value throws at value.Parent and leaves the old list in place.
            set
            {
                value.Parent = this;
                m_geometryElements = value;
            }
        }

        public Point3D Direction
        {
            get
            {
                return m_direction;
            }
            // The value is stored first and notified after, so a listener reading Direction sees
            // the new vector.
            set
            {
                m_direction = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.Direction, value));
            }
        }
        public double MinValue
        {
            get
            {
                return m_minValue;
            }
            set
            {
                m_minValue = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.MinValue, value));
            }
        }
        public double MaxValue
        {
            get
            {
                return m_maxValue;
            }
            set
            {
                m_maxValue = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.MaxValue, value));
            }
        }
        public double InitValue
        {
            get
            {
                return m_initValue;
            }
            set
            {
                m_initValue = value;
                // update drawing
                base.Notify(base.CreateNotification(eAction.InitialValue, value));
            }
        }

        /// <summary> Home position of the axis
        /// </summary>
        public double Home
        {
            get { return m_home; }
            set
            {
                m_home = value;
                base.Notify(base.CreateNotification(eAction.Home, value));
            }
        }
        /// <summary> The axis travels without limits (MinValue and MaxValue do not apply)
        /// </summary>
        public bool IsUnlimited
        {
            get { return m_isUnlimited; }
            set
            {
                m_isUnlimited = value;
                base.Notify(base.CreateNotification(eAction.IsUnlimited, value));
            }
        }
        /// <summary>
        /// Priority changes raise no notification, unlike the limit properties.
        /// </summary>
        public eAxisPriority Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }
        /// <summary> Part of the machine that carries the axis
        /// </summary>
        public eMachinePartType MachinePartType
        {
            get { return m_machinePartType; }
            set { m_machinePartType = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        #endregion

        #region domElement members

        public override eContext Context
        {
            get { return eContext.Kinematics; }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Ordinal prefix for CreateName in the subclasses: 1 gives "1st", 2 gives "2nd", 3 to 5
        /// take "th" (4 gives "4th"), and any other value, such as 0 or 6, is returned as bare
        /// digits.
        /// </summary>
        protected static string ConvertIntToNumeral(int a_iValue)
        {
            switch (a_iValue)
            {
                case 1: return a_iValue + "st";
                case 2: return a_iValue + "nd";
                case 3:
                case 4:
                case 5: return a_iValue + "th";
                default: return a_iValue.ToString();
            }
        }
        #endregion

    }
}
