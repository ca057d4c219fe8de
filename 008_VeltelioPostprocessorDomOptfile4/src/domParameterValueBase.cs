/*
 * Base for a parameter's value: it keeps the initial value plus the initialisation settings
 * (notes, order, type and the update flag) and raises a notification on each change. Initialise
 * and Uninitialise set or clear these together. Subclasses supply the value type, UI name,
 * parsing, default and any value comparison. IsInitialised and IsEmpty both follow from whether
 * InitialValue is null, and Equals here compares only the initialisation settings, which the typed
 * subclasses extend with the value itself.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public abstract class domParameterValueBase : domElement<domParameterBase, IOptfileVisitor>, IParameterValue, IEquatable<IParameterValue>
    {
        #region Member variables

        /// <summary>
        /// Null means not initialised; IsInitialised tests this through the InitialValue property.
        /// </summary>
        protected object                m_InitialValue;
        protected string                m_InitialisationNotes       = string.Empty;
        /// <summary>
        /// Stays -1 until an order is set.
        /// </summary>
        protected int                   m_InitialisationOrder       = -1;
        protected eInitialisationType   m_InitialisationType        = eInitialisationType.None;
        protected bool                  m_IsUpdatedOnInitialisation;

        #endregion Member variables

        #region Methods

        /// <summary>
        /// Stores the value straight into the field, bypassing the converter in the InitialValue
        /// setter, then sets the two properties. With their own notifications this raises three in
        /// total, ending with Initialise.
        /// </summary>
        public virtual void Initialise(object a_oInitialValue, bool a_bIsUpdatedOnInitialisation, eInitialisationType a_initialisationType)
        {
            m_InitialValue = a_oInitialValue;
            IsUpdatedOnInitialisation   = a_bIsUpdatedOnInitialisation;
            InitialisationType          = a_initialisationType;

            Notify(CreateNotification(eAction.Initialise, this));
        }

        public virtual void Initialise(eInitialisationType a_initialisationType)
        {
            // Uses the type's DefaultValue and always marks it as updated on initialisation. Here
            // that is a boxed int 0; string values use an empty string and groups the first state
            // key.
            Initialise(DefaultValue, true, a_initialisationType);
        }

        public virtual object Parse(string a_value)
        {
            // Returns null to signal no parse; subclasses override this per value type.
            return null;
        }

        public virtual void Uninitialise()
        {
            // Clears the field and sets two properties, so listeners see three notifications, the
            // last being Uninitialise.
            m_InitialValue                  = null;
            IsUpdatedOnInitialisation       = false;
            InitialisationType              = eInitialisationType.None;
            Notify(CreateNotification(eAction.Uninitialise, this));
        }

        #endregion Methods

        #region Properties

        [Comparable]
        public virtual object DefaultValue
        {
            get { return default(int); }
        }

        [Comparable]
        public virtual object InitialValue
        {
            get
            {
                return m_InitialValue;
            }
            set
            {
                // The converter is built from the subclass's Type, so the stored object is
                // converted to that value type before the notification.
                IValueConverter converter   = new domValueConverter(Type);
                m_InitialValue              = converter.ConvertTo(value);

                Notify(CreateNotification(eAction.InitialValue, this));
            }
        }

        [Comparable]
        public virtual bool IsUpdatedOnInitialisation
        {
            get
            {
                return m_IsUpdatedOnInitialisation;
            }
            set
            {
                m_IsUpdatedOnInitialisation = value;

                Notify(CreateNotification(eAction.ChangeIsUpdatedOnInitialisation, this));
            }
        }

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

                Notify(CreateNotification(eAction.InitialisationNotes, this));
            }
        }

        /// <summary>
        /// This is the one setting without the Comparable attribute, though Equals still compares
        /// it.
        /// </summary>
        public virtual int InitialisationOrder
        {
            get
            {
                return m_InitialisationOrder;
            }
            set
            {
                m_InitialisationOrder = value;

                Notify(CreateNotification(eAction.InitialisationOrder, this));
            }
        }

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

                Notify(CreateNotification(eAction.InitialisationType, this));
            }
        }

        public virtual bool IsDuration
        {
            get { return false; }
        }

        /// <summary>
        /// Subclasses may widen this; the group value also checks its states.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                if (IsInitialised)
                {
                    return false;
                }

                return true;
            }
        }

        public virtual bool IsGroup
        {
            get { return false; }
        }

        public virtual bool IsInitialised
        {
            get
            {
                // Goes through the virtual property, so an override of InitialValue changes the
                // answer.
                return InitialValue != null;
            }
        }

        public virtual bool IsInteger
        {
            get { return false; }
        }

        public virtual bool IsNull
        {
            get { return false; }
        }

        public virtual bool IsReal
        {
            get { return false; }
        }

        public virtual bool IsString
        {
            get { return false; }
        }

        [Comparable]
        public abstract eValueType Type
        {
            get;
        }

        [Comparable]
        public abstract string UiName
        {
            get;
        }

        #endregion Properties

        #region IEquatable Members

        /// <summary>
        /// The initial value itself is not compared here. Example: two integer values with equal
        /// settings but values 1 and 2 pass this check and are told apart only by the subclass.
        /// </summary>
        public virtual bool Equals(IParameterValue a_other)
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

            if (!m_IsUpdatedOnInitialisation.Equals(a_other.IsUpdatedOnInitialisation))
            {
                return false;
            }

            return true;
        }

        #endregion IEquatable Members
    }
}
