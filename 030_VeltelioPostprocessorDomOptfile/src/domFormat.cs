namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region	Includes
	using System;
	using Veltelio.Postprocessor.Dom.Fundamental;
	#endregion

	/// <summary>
	/// Contains the definition of format.
	/// </summary>
	public class domFormat:
		// Base classe
		domNamedElement<IOptfileVisitor>,
		// Interfaces
		IFormatRO
	{
		#region Private data
		// Exponent Property Member Variable
		private int m_Exponent;

		// Use decimal separator
		private bool m_DecimalSeparator = true;

		// Dependency Property Member Variable
		private eDependency m_Dependency;

		// Description Property Member Variable
		private string m_Description = string.Empty;

		// Default Integer Zero Format Property Member Variable
		private eIntegerZero m_IntegerZero = eIntegerZero.ODXXX;

		// Default Decimal Zero Format Property Member Variable
		private eDecimalZero m_DecimalZero = eDecimalZero.XXXDO;

		// Use Leading Zeroes Property Member Variable
		private bool m_LeadingZeros;

		// Output To Tape Property Member Variable
		private eOutputToTape m_OutputToTape = eOutputToTape.Always;

		// Sign Output Property Member Variable
		private eSignOutput m_SignOutput;

		// Remove trailing zeroes Property Member Variable
		private bool m_TrailingZeros;

		// Maximum Width Of Number Property Member Variable
		internal const int DefaultWidth = 9;
		/// <summary>
		/// Starts at DefaultWidth, 9, and the setter puts no bound on it, so zero or a negative
		/// width is stored as given.
		/// </summary>
		private int m_Width = DefaultWidth;

		// Width Mode: Fixed/Variable
		private eWidthMode m_WidthMode;

		// Text case: Input/Upper/Lower
		private eTextCase m_textCase;

		// Relates to unit-dependent part of format config.
		private domFormatUnitDependentPart m_Imperial;
		private domFormatUnitDependentPart m_Metric;


		#endregion

		#region Constructors
		/// <summary>
		/// Create and initialise a new format object.
		/// </summary>
		public domFormat(string a_sName)
			:
			base(a_sName, a_sName)
		{
			// Assigning through the properties rather than the fields sets each part's Parent to
			// this format and raises a notification during construction.
			Metric = new domFormatUnitDependentPart(eUnitsLinear.Metric);
			Imperial = new domFormatUnitDependentPart(eUnitsLinear.Imperial);
		}
		#endregion

		#region Public functions
		/// <summary>
		/// True only for the format named "Default format", whose Id is reported as "0".
		/// </summary>
		public Boolean IsDefault { get { return Id == "0"; } }
		#endregion

		#region Implement domElement
		public override void Accept(IOptfileVisitor a_visitor)
		{
			// The format itself is visited first, then its metric part, then its imperial part;
			// visitors that build output in order depend on this sequence.
			a_visitor.VisitFormat(this);
			Metric.Accept(a_visitor);
			Imperial.Accept(a_visitor);
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Use Decimal Separator
		/// </summary>
		[Comparable]
		public bool DecimalSeparator
		{
			get { return m_DecimalSeparator; }
			set
			{
				// Equal values return early, so observers hear only real changes; the notification
				// carries this format, not the new value.
				if (m_DecimalSeparator == value)
					return;
				m_DecimalSeparator = value;
				Notify(CreateNotification(eAction.DecimalSeparator,
					this
					));
			}
		}

		/// <summary>
		/// Dependency
		/// </summary>
		[Comparable]
		public eDependency Dependency
		{
			get { return m_Dependency; }
			set
			{
				if (m_Dependency == value)
					return;
				m_Dependency = value;
				Notify(CreateNotification(eAction.Dependency,
					this
					));
			}
		}

		/// <summary>
		/// Description
		/// </summary>
		[Comparable]
		public string Description
		{
			get { return m_Description; }
			set
			{
				if (m_Description == value)
					return;
				m_Description = value;
				Notify(CreateNotification(eAction.Description,
					this
					));
			}
		}

		/// <summary>
		/// Text Case
		/// </summary>
		[Comparable]
		public eTextCase TextCase
		{
			get { return m_textCase; }
			set
			{
				if (m_textCase == value)
					return;
				m_textCase = value;
				Notify(CreateNotification(eAction.TextCase, this));
			}
		}

		/// <summary>
		/// Exponent
		/// </summary>
		[Comparable]
		public int Exponent
		{
			get { return m_Exponent; }
			set
			{
				if (m_Exponent == value)
					return;
				m_Exponent = value;
				Notify(CreateNotification(eAction.Exponent,
					this
					));
			}
		}

		/// <summary>
		/// Default Integer Zero Format
		/// </summary>
		[Comparable]
		public eIntegerZero IntegerZero
		{
			get { return m_IntegerZero; }
			set
			{
				if (m_IntegerZero == value)
					return;
				m_IntegerZero = value;
				Notify(CreateNotification(eAction.IntegerZero,
					this
					));
			}
		}

		/// <summary>
		/// Default Decimal Zero Format
		/// </summary>
		[Comparable]
		public eDecimalZero DecimalZero
		{
			get { return m_DecimalZero; }
			set
			{
				if (m_DecimalZero == value)
					return;
				m_DecimalZero = value;
				Notify(CreateNotification(eAction.DecimalZero,
					this
					));
			}
		}

		/// <summary>
		/// Remove Leading Zeroes
		/// </summary>
		[Comparable]
		public bool LeadingZeros
		{
			get { return m_LeadingZeros; }
			set
			{
				if (m_LeadingZeros == value)
					return;
				m_LeadingZeros = value;
				Notify(CreateNotification(eAction.LeadingZeros,
					this
					));
			}
		}

		/// <summary>
		/// Output To Tape
		/// </summary>
		[Comparable]
		public eOutputToTape OutputToTape
		{
			get { return m_OutputToTape; }
			set
			{
				if (m_OutputToTape == value)
					return;
				m_OutputToTape = value;
				Notify(CreateNotification(eAction.OutputToTape,
					this
					));
			}
		}

		/// <summary>
		/// Sign Output
		/// </summary>
		[Comparable]
		public eSignOutput SignOutput
		{
			get { return m_SignOutput; }
			set
			{
				if (m_SignOutput == value)
					return;
				m_SignOutput = value;
				Notify(CreateNotification(eAction.SignOutput,
					this
					));
			}
		}

		/// <summary>
		/// Remove trailing zeroes Property
		/// </summary>
		[Comparable]
		public bool TrailingZeros
		{
			get { return m_TrailingZeros; }
			set
			{
				if (m_TrailingZeros == value)
					return;
				m_TrailingZeros = value;
				Notify(CreateNotification(eAction.TrailingZeros,
					this
					));
			}
		}

		/// <summary>
		/// Width Of Number
		/// </summary>
		[Comparable]
		public int Width
		{
			get { return m_Width; }
			set
			{
				if (m_Width == value)
					return;
				m_Width = value;
				Notify(CreateNotification(eAction.Width,
					this
					));
			}
		}

		/// <summary>
		/// Width Mode
		/// </summary>
		[Comparable]
		public eWidthMode WidthMode
		{
			get { return m_WidthMode; }
			set
			{
				if (m_WidthMode == value)
					return;
				m_WidthMode = value;
				Notify(CreateNotification(eAction.WidthMode,
					this
					));
			}
		}

		/// <summary>
		/// Relates to unit-dependent part of format config.
		/// </summary>
		[Comparable]
		public domFormatUnitDependentPart Imperial
		{
			get { return m_Imperial; }
			set
			{
				m_Imperial = value; 
				// The part's Parent is set to this format; a null value throws here after the
				// field has already been replaced.
				m_Imperial.Parent = this;
				Notify(CreateNotification(eAction.OptfileOutputFormatSet,
					this
					));
			}
		}

		/// <summary>
		/// Read-only access to imperial format config parameters.
		/// </summary>
		IFormatUnitDependentPartRO IFormatRO.Imperial
		{
			// The explicit interface member hands the same object out under its read-only
			// interface; no copy is made.
			get { return m_Imperial; }
		}

		/// <summary>
		/// Relates to unit-dependent part of format config.
		/// </summary>
		[Comparable]
		public domFormatUnitDependentPart Metric
		{
			get { return m_Metric; }
			set
			{
				m_Metric = value;
				m_Metric.Parent = this;
				Notify(CreateNotification(eAction.OptfileOutputFormatSet,
					this
					));
			}
		}

		/// <summary>
		/// Read-only access to metric format config parameters.
		/// </summary>
		IFormatUnitDependentPartRO IFormatRO.Metric
		{
			get { return m_Metric; }
		}
		#endregion

		#region Implement IOptfileElement
		/// <summary>
		/// Do a deep clone of our member state.
		/// </summary>
		public override object Clone()
		{
			// The generic clone is followed by separate clones of both unit parts, so the copy
			// does not share part objects with this format; the setters re-parent them to the
			// copy.
			domFormat format = Clone<domFormat>();
			format.Metric = Metric.Clone() as domFormatUnitDependentPart;
			format.Imperial = Imperial.Clone() as domFormatUnitDependentPart;
			return format;
		}

		/// <summary>
		/// Get our context.
		/// </summary>
		public override eContext Context
		{
			get { return eContext.Format; }
		}

		public override string Id
		{
			get
			{
				// "Default format" maps to the Id "0", and every other name is its own Id, so
				// renaming a format changes its Id.
				if (Name == "Default format")
					return "0";
				return Name;
			}
			// The setter ignores any value, because the Id always comes from Name.
			set
			{
				// do nothing as we shouldn't set Id here.
			}
		}
		#endregion

		/// <summary>
		/// Assign our state to another.
		/// </summary>
		/// <param name="a_other">State to assign to ourself</param>
		public void Assign(domFormat a_other)
		{
			DecimalSeparator = a_other.DecimalSeparator;
			Dependency = a_other.Dependency;
			Description = a_other.Description;
			Exponent = a_other.Exponent;
			IntegerZero = a_other.IntegerZero;
			DecimalZero = a_other.DecimalZero;
			LeadingZeros = a_other.LeadingZeros;
			OutputToTape = a_other.OutputToTape;
			SignOutput = a_other.SignOutput;
			TrailingZeros = a_other.TrailingZeros;
			Width = a_other.Width;
			WidthMode = a_other.WidthMode;
			// The unit parts are assigned in place, so the existing part objects and their Parent
			// links stay; only their contents change.
			Imperial.Assign(a_other.Imperial);
			Metric.Assign(a_other.Metric);
			TextCase = a_other.TextCase;
		}
	}
	/// <summary>
	/// Factory
	/// </summary>
	public class domFormatFactory :
		domFactoryWithPrototypeList<domFormatFactory, domFormatList>
	{
		#region Constructors
		public domFormatFactory()
		{
		}
		#endregion

		#region Implement abstract

		public override domFormatList CreatePrototypes()
		{
			domFormatList list = CreateEmptyList();
			list.Add(CreateFormatByDefault());

			return list;
		}

		#endregion

		public domFormat CreateFormat(string a_sName)
		{
			return new domFormat(a_sName);
		}

		public domFormat CreateFormatByDefault()
		{
			// The name must match the string the Id getter checks, or the default format would not
			// get Id "0".
			return CreateFormat("Default format");
		}
	}
}
