/*
 * Base class for a parameter's value: it keeps the initial value, the first-output flag and the
 * initialisation notes, order and type, and its setters raise notifications so that observers can
 * follow edits. Initialise and Uninitialise set these together and finish with an item-level
 * notification, while the IsX flags default to false for subclasses to override. Whether a value
 * counts as initialised rests solely on InitialValue being non-null. Equals compares only the
 * shared metadata, and subclasses add their own value comparison.
 */
using System;
using System.Text;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public abstract class domParameterValueBase :
        domElement<domParameterBase, IOptfileVisitor>,
        IParameterValueRO
    {
        /// <summary>
        /// Null means uninitialised; see IsInitialised.
        /// </summary>
        protected object m_InitialValue;
        protected bool m_bFirstOutput;

        #region IParameterValueRO Members
        [Comparable]
        public abstract eValueType Type
        {
            get;
        }

        public abstract void AssignInitialValue(object a_value);

        protected string m_InitialisationNotes = String.Empty;
        /// <summary>
        /// -1 marks an unset order; InitialisedByOrder in the parameter list sorts ascending, so
        /// values with an unset order come first.
        /// </summary>
        protected int m_InitialisationOrder = -1;
        protected eInitialisationType m_InitialisationType = eInitialisationType.None;
        public domParameterValueBase() { }
        /// <summary>
        /// Writes m_InitialValue directly, bypassing the InitialValue setter's type conversion and
        /// its InitialValue notification. FirstOutput and InitialisationType go through their
        /// setters, so observers receive those two notifications before ITEM_INITIALISED.
        /// </summary>
        public virtual void Initialise(object a_oInitialValue, bool a_bIsFirstOutputOnInitialisation, eInitialisationType a_initialisationType)
        {
            m_InitialValue = a_oInitialValue;
            FirstOutput = a_bIsFirstOutputOnInitialisation;
            InitialisationType = a_initialisationType;
            Notify(CreateNotification(eAction.ITEM_INITIALISED, new Object[] { this }));
        }
        public virtual void Initialise(eInitialisationType a_initialisationType)
        {
            // Uses DefaultValue with FirstOutput false; subclasses change the stored value by
            // overriding DefaultValue, as the group value does by returning a state id.
            Initialise(DefaultValue, false, a_initialisationType);
        }

        [Comparable]
        public virtual object DefaultValue
        {
            get
            {
                // The base default is the boxed int 0; domParameterValueDuration returns 0.0f
                // instead.
                return 0;
            }
        }

        /// <summary>
        /// Returns null for any input here, meaning the text was not understood; the group override
        /// returns the text when it names a state.
        /// </summary>
        public virtual object Parse(string a_value) { return null; }

        /// <summary>
        /// Restores the uninitialised state: a null value, so IsInitialised becomes false,
        /// FirstOutput true and type None. Notes and order are left unchanged.
        /// </summary>
        public virtual void Uninitialise()
        {
            m_InitialValue = null;
            FirstOutput = true;
            InitialisationType = eInitialisationType.None;
            
            Notify(CreateNotification(eAction.ITEM_UNINITIALISED, new Object[] { this }));
        }
        [Comparable]
        public virtual object InitialValue
        {
            get { return m_InitialValue; }
            set
            {
                // Converts the assigned value into the form that this value's Type requires before
                // storing it, and notifies even when the value is unchanged.
                IValueConverter converter = new domValueConverter(Type);
                m_InitialValue = converter.ConvertTo(value);
                Notify(CreateNotification(eAction.InitialValue, new Object[] { this }));
            }
        }
        [Comparable]
        public virtual bool FirstOutput
        {
            get
            {
                return m_bFirstOutput;
            }
            set
            {
                m_bFirstOutput = value;
                Notify(CreateNotification(eAction.FirstOutput, new Object[] { this }));
            }
        }
        
        /// <summary>
        /// Get or set notes non-visible notes
        /// </summary>
        [Comparable]
        public virtual string InitialisationNotes
        {
            get
            {
                return m_InitialisationNotes;
            }
            set
            {
                m_InitialisationNotes = value;
                Notify(CreateNotification(eAction.InitialisationNotes, new Object[] { this }));
            }
        }
        /// <summary>
        /// Get or set the order in which this parameter is initialised
        /// </summary>
        public virtual int InitialisationOrder
        {
            get
            {
                return m_InitialisationOrder;
            }
            set
            {
                // Only this setter skips the notification when the value is unchanged.
                if (m_InitialisationOrder != value)
                {
                    m_InitialisationOrder = value;
                    Notify(CreateNotification(eAction.InitialisationOrder, new Object[] { this }));
                }
            }
        }
        
        /// <summary>
        /// Get or set the explicitly defined initialisation type for this parameter
        /// </summary>
        [Comparable]
        public virtual eInitialisationType InitialisationType
        {
            get
            {
                return m_InitialisationType;
            }
            set
            {
                m_InitialisationType = value;
                Notify(CreateNotification(eAction.InitialisationType, new Object[] { this }));
            }
        }

        public virtual bool IsDuration
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsEmpty
        {
            get
            {
                // In the base, empty means exactly not initialised; the group override also
                // requires every state to be blank and protected.
                return !IsInitialised;
            }
        }

        public virtual bool IsGroup
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsInitialised
        {
            get { return InitialValue != null; }
        }

        public virtual bool IsInteger
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsNull
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsReal
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsString
        {
            get
            {
                return false;
            }
        }

        [Comparable]
        public string UiName
        {
            get
            {
                return domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eValueType), Type);
            }
        }

        /// <summary>
        /// Compares notes, order, initialisation type and first-output flag, but not InitialValue,
        /// so two values that differ only in their initial value are equal here; the duration and
        /// group values add that check.
        /// </summary>
        public virtual bool Equals(IParameterValueRO a_other)
        {
            if (!m_InitialisationNotes.Equals(a_other.InitialisationNotes))
            {
                return false;
            }
            if (!m_InitialisationOrder.Equals(a_other.InitialisationOrder))
            {
                return false;
            }
            if (!m_InitialisationType.Equals(a_other.InitialisationType))
            {
                return false;
            }
            if (!m_bFirstOutput.Equals(a_other.FirstOutput))
            {
                return false;
            }
            return true;
        }

        #endregion



        #region IParameterValueRO Members


        IParameterRO IParameterValueRO.Parent
        {
            // Gives read-only callers the owning parameter.
            get { return m_Parent; }
        }

        #endregion
    }
}
