/*
 * Holds the state shared by OPTFILE parameters: id and name, help text, NCB type and two NCB
 * integers, format, prefix and postfix, read-only and translatable flags, incrementality, units,
 * category and the current value. Many setters raise a change notification through Notify, and
 * several return early when the value is unchanged, so no notification fires in that case.
 * Replacing the value goes through SetParameterValue, which carries initialisation data over from
 * an initialised old value and reparents the new one. Assign copies settings from a parameter of
 * the same value type, and Equals compares a fixed set of fields.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    ///<summary>
    ///Base class of a parameter in OPTFILE.
    ///</summary>
    public abstract class domParameterBase :
	domNamedElement<IOptfileVisitor>,
	System.IEquatable<domParameterBase>,
	IParameterRO,
	ICategorizedElement,
	IGuiContextSensitive
	{
		protected eTableUsage m_tableUsage;
	    private eParameterBelonging m_belongsTo;
		protected domFormat m_Format;
		protected bool m_IsReadOnly;
	    private eParameterInitialisable m_initialisable;
		
		/// <summary>
		/// Short form: NCB integers -1 and -1, incremental mode unsupported, no GUI context.
		/// </summary>
		public domParameterBase(
			string a_sId,		
			string a_sName,
			eNcbType a_ncbType,
			string a_sHelp)
			: this(
			a_sId,
			a_sName,
			a_ncbType,
			-1,
			-1,
			false,
			a_sHelp,
			eGuiContext.None)
		{
		}

		public domParameterBase(
			string a_sId,
			string a_sName,
			eNcbType a_ncbType,
			int a_ncbParam1,
			int a_ncbParam2,
            bool a_isIncrementalSupported,
			string a_sHelp,
			eGuiContext a_guiContext)
			: base(a_sId, a_sName)
		{
			// Every parameter starts with this fixed version; callers can replace it through the
			// public setter.
			AppearVersion = Version.Parse("6.3.0000.0");

			m_ncbType = a_ncbType;

			m_ncbParam1 = a_ncbParam1;
			m_ncbParam2 = a_ncbParam2;

		    // The setter is private, so incremental support is fixed at construction, and it gates
		    // both the getter and the setter of Incremental.
		    IsIncrementalSupported = a_isIncrementalSupported;

			m_Help = a_sHelp;

			GuiContext = a_guiContext;
        }

                /// <summary>
                /// Gets or sets the version in which this parameter appears.
                /// </summary>
        public Version AppearVersion { get; set; }

        #region Information

        [Comparable]
		public virtual eTableUsage TableUsage { get { return m_tableUsage; } }

		public virtual domBlockList CreateBlockList()
		{
			return null;
		}
		
		protected string m_Description = string.Empty;
		
		[Comparable]
		public virtual string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
				Notify(CreateNotification(eAction.Description, this));
			}
		}

		protected string m_initialisationContext = string.Empty;

		[Comparable()]
		public virtual string InitialisationContext
		{
			get
			{
				return m_initialisationContext;
			}
			set
			{
				// Assigning the same context again returns before notifying.
				if (m_initialisationContext == value)
				{
					return;
				}
				
				m_initialisationContext = value;
				Notify(CreateNotification(eAction.InitialisationContext, this));
			}
		}
        #endregion
        #region Behaviour

        /// <summary>
        /// BelongsTo, Initialisable, SourceType, NcbType and GuiContext are plain stored values
        /// whose setters raise no notification.
        /// </summary>
        public eParameterBelonging BelongsTo
        {
            get { return m_belongsTo; }
            set { m_belongsTo = value; }
        }

		public virtual domFormat Format
		{
			get
			{
				return m_Format;
			}
			set
			{
				m_Format = value;
				Notify(CreateNotification(eAction.Format, this));
			}
		}

		IFormatRO IParameterRO.Format
		{
			get
			{
				return m_Format;
			}
		}

		[Comparable()]
		public virtual bool IsReadOnly
		{
			get
			{
				return m_IsReadOnly;
			}
			set
			{
				if (m_IsReadOnly == value)
				{
					return;
				}
				m_IsReadOnly = value;
				Notify(CreateNotification(eAction.IsReadOnly, this));
			}
		}
		public virtual bool IsAxis { get { return false; } }
		public virtual bool IsDrilling { get { return false; } }
		public virtual bool IsCoordinate { get { return false; } }
		public virtual bool IsGeneric { get { return false; } }
		/// <summary>
		/// Delegates to the current value; m_ParameterValue starts as a domParameterValueNull, so
		/// this can be read right after construction.
		/// </summary>
		public virtual bool IsInitialised
		{
			get
			{
				return ParameterValue.IsInitialised;
			}
		}

	    public virtual eParameterInitialisable Initialisable
	    {
            get
            {
                return m_initialisable;
            }

	        set
	        {
	            m_initialisable = value;
	        }
	    }

	    public virtual bool IsUser { get { return false; } }

	    public virtual bool IsIncrementalSupported { get; private set; }

	    [Comparable()]
		public virtual eParameterCategory Category { get { return m_Category; } }
		protected eParameterCategory m_Category;

		public eParameterSourceType SourceType
		{
			get
			{
				return m_SourceType;
			}
			set
			{
				m_SourceType = value;
			}
		}
		protected eParameterSourceType m_SourceType = eParameterSourceType.External;

		[Comparable()]
		public virtual domParameterValueBase ParameterValue
		{
			get
			{
				return m_ParameterValue;
			}
			set
			{
				SetParameterValue(value);

				Notify(CreateNotification(eAction.ParameterValue, this));
			}
		}

		/// <summary>
		/// The new value must not be null, because the Parent assignment dereferences it. If the
		/// old value is initialised, its initialisation type, notes, FirstOutput and initial value
		/// are copied onto the incoming value; otherwise the incoming value keeps its own.
		/// </summary>
		public void SetParameterValue(domParameterValueBase a_value)
		{
			if (a_value != null && m_ParameterValue != null &&
				m_ParameterValue.IsInitialised)
			{
				a_value.InitialisationType = m_ParameterValue.InitialisationType;
				a_value.InitialisationNotes = m_ParameterValue.InitialisationNotes;
				a_value.FirstOutput = m_ParameterValue.FirstOutput;
				a_value.AssignInitialValue(m_ParameterValue.InitialValue);
			}

			// Runs after the copy because the old value is no longer reachable once replaced.
			m_ParameterValue = a_value;
			m_ParameterValue.Parent = this;
		}

        protected domParameterValueBase m_ParameterValue = new domParameterValueNull();

		#region incremental

		private eIncrementality m_Incremental;

		[Comparable()]
		public eIncrementality Incremental
		{
			get
			{
                // When incremental mode is unsupported this always reports No, whatever the stored
                // field holds.
                if (!IsIncrementalSupported)
                {
                    return eIncrementality.No;
                }

			    return m_Incremental;
			}
			set
			{
				if (m_Incremental == value)
				{
					return;
				}

                // For a parameter built with incremental support off, any assignment is dropped:
                // the field stays as it is, no notification fires, and the getter keeps returning
                // No.
                if (!IsIncrementalSupported)
                {
                    return;
                }

				m_Incremental = value;
				Notify(CreateNotification(eAction.Incremental, this));
			}
		}
		
		#endregion
		
		protected string m_Help = string.Empty;

		public virtual string Help
		{
			get { return m_Help; }
		}

		IParameterValueRO IParameterRO.ParameterValue
		{
			get
			{
				return m_ParameterValue;
			}
		}
		
		protected string m_Postfix = string.Empty;

		[Comparable()]
		public virtual string Postfix
		{
			get
			{
				return m_Postfix;
			}
			set
			{
				if (m_Postfix == value)
				{
					return;
				}

				m_Postfix = value;
				Notify(CreateNotification(eAction.Postfix, this));
			}
		}
		protected string m_Prefix = string.Empty;

		[Comparable()]
		public virtual string Prefix
		{
			get
			{
				return m_Prefix;
			}
			set
			{
				if (m_Prefix == value)
				{
					return;
				}

				m_Prefix = value;
				Notify(CreateNotification(eAction.Prefix, this));
			}
		}

		[Comparable()]
		public virtual eValueType ValueType { get { return ParameterValue.Type; } }
 
        [Comparable]
        public abstract eParameterType Type { get; }

        #region constructive methods CopyFrom and Assign

        public virtual void Assign(domParameterBase a_source)
		{
			// A parameter with a different value type is ignored silently, and nothing is copied.
			if (ValueType != a_source.ValueType)
			{
				return;
			}

            Format = a_source.Format;

            Incremental = a_source.Incremental;

			// The source value is cloned, and SetParameterValue then overwrites the clone's
			// initialisation data with this parameter's own if its current value is initialised.
			SetParameterValue(a_source.ParameterValue.Clone() as domParameterValueBase);
			Postfix = a_source.Postfix;
			Prefix = a_source.Prefix;

			InitialisationContext = a_source.InitialisationContext;
            // Read-only is copied from the source, except when this is a user parameter and the
            // source is generic; then the result is false. For example, IsUser true and
            // source.IsGeneric true gives (false || false) && x, which is false.
            IsReadOnly = (!IsUser || !a_source.IsGeneric) && a_source.IsReadOnly;

            Description = a_source.Description;
            Units = a_source.Units;

            IsTranslatable = a_source.IsTranslatable;
        }
		#endregion

		/// <summary>
		/// a_other must be non-null. Id, name, help, units and NCB fields are not part of this
		/// comparison.
		/// </summary>
		public bool Equals(domParameterBase a_other)
		{
            if(!m_Category.Equals(a_other.m_Category))
            {
				return false;
            }
			if(!m_Description.Equals(a_other.m_Description))
			{
				return false;
			}
            // Compares the stored field rather than the Incremental getter, so two parameters
            // without incremental support can differ here even though both report No.
            if(!m_Incremental.Equals(a_other.m_Incremental))
            {
                return false;
            }
            if (!InitialisationContext.Equals(a_other.InitialisationContext))
            {
                return false;
            }
			// Two null formats count as equal; a null format against a non-null one does not.
			if(m_Format == null)
			{
				if(a_other.m_Format != null)
				{
					return false;
				}
			}
			else if(!m_Format.Equals(a_other.m_Format))
			{
                return false;
			}
            if(!m_IsReadOnly.Equals(a_other.m_IsReadOnly))
            {
				return false;
            }
            if(!m_Postfix.Equals(a_other.m_Postfix))
            {
				return false;
            }
            if(!m_Prefix.Equals(a_other.m_Prefix))
            {
				return false;
            }
            if(!m_IsTranslatable.Equals(a_other.m_IsTranslatable))
            {
                return false;
            }
            if (!m_ParameterValue.Equals(a_other.m_ParameterValue))
			{
				return false;
			}

			return true;

		}

		public override eContext Context { get { return eContext.Parameter; } }

		[Comparable()]
		object ICategorizedElement.Category { get { return m_Category; } }

		IParameterListRO IParameterRO.Parent
		{
			get
			{
				// The as cast yields null when the parent is not a parameter list.
				return m_Parent as IParameterListRO;
			}
		}

        #region GUI
		protected object m_valueForPreview;

        /// <summary>
        /// Falls back in order: an explicit preview value, then the initial value if the parameter
        /// is initialised, then the value's default. Setting null restores the fallback.
        /// </summary>
        public object ValueForPreview
        {
            get
            {
                if (m_valueForPreview == null)
                {
                    if (IsInitialised)
                    {
                        return ParameterValue.InitialValue;
                    }
                    return m_ParameterValue.DefaultValue;
                }

                return m_valueForPreview;
            }
            set
            {
                // == on object compares references, so assigning an equal but separately boxed
                // number stores it again and notifies.
                if (m_valueForPreview == value)
                {
                    return;
                }

                m_valueForPreview = value;
                Notify(CreateNotification(eAction.ParameterSimulationValueChanged, this));
            }
        }
		#endregion

	    private eNcbType m_ncbType;
	    public eNcbType NcbType
	    {
	        get {return m_ncbType;}
	        set { m_ncbType = value; }
	    }

	    /// <summary>
	    /// Starts as Undefined; the setter notifies only on a real change.
	    /// </summary>
	    private eNcbUnits m_units = eNcbUnits.Undefined;
	    [Comparable()]
        public virtual eNcbUnits Units
        {
            get
            {
                return m_units;
            }
            set
            {
                if (m_units != value)
                {
                    m_units = value;
                    Notify(CreateNotification(eAction.Units, this));
                }
            }
        }

        private bool m_IsTranslatable;
        [Comparable()]
        public virtual bool IsTranslatable
        {
            get
            {
                return m_IsTranslatable;
            }
            set
            {
                if (m_IsTranslatable == value)
                {
                    return;
                }
                m_IsTranslatable = value;
                Notify(CreateNotification(eAction.IsTranslatable, this));
            }
        }

        /// <summary>
        /// NcbParam1 and NcbParam2 are read-only and set only by the constructor: -1 from the short
        /// constructor, and 1 or 0 plus -1 from domParameterAxis.
        /// </summary>
        private int m_ncbParam1 = -1;

	    public int NcbParam1
	    {
	        get { return m_ncbParam1;}
	    }

	    private int m_ncbParam2 = -1;

	    public int NcbParam2
	    {
	        get { return m_ncbParam2;}
	    }

	    public eGuiContext GuiContext { get; set; }

    #region IParameterValueRO Members


	    /// <summary>
	    /// Null by default; subclasses may override it to point at a master parameter.
	    /// </summary>
	    public virtual IParameterRO MasterParameter
	    {
	        get { return null; }
	    }

	    #endregion
	    #endregion
	}
}
