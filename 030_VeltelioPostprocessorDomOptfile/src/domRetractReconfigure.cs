namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region Includes
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel.DataAnnotations;

	using Veltelio.Postprocessor.Dom.Fundamental;

	#endregion

	/// <summary>
	/// Retract and Reconfigure settings
	/// </summary>
	public class domRetractReconfigure:
		// Base class
		domElement<domOptfile, IOptfileVisitor>,
		// Interfaces
		IRetractReconfigureRO
	{
		#region Private data

		// eAngularLimitAction Property Member Variable
		private eAngularLimitAction m_AngularLimitAction;

		// eReconfigureMode Property Member Variable
		private eReconfigureMode m_ReconfigureMode = eReconfigureMode.Simple;

		// MinRotation Property Member Variable
		internal const bool DefaultMinRotation = false;

		/// <summary>
		/// Starts false, the same as DefaultMinRotation, since a bool field defaults to false; the
		/// constant keeps that default visible outside the field.
		/// </summary>
		private bool m_MinRotation;

		// Plunge Distance Property Member Variable
		private double m_PlungeDistance;

		// Plunge Feedrate Property Member Variable
		private bool m_UseSpecificPlungeFeedrate;

		// Plunge Feedrate Specific Property Member Variable
		private double m_PlungeFeedrateSpecific;

		// Retract Feedrate Property Member Variable
		private bool m_UseSpecificRetractFeedrate;

		// Retract Feedrate Specific Property Member Variable
		private double m_RetractFeedrateSpecific;

		// Rotations Limit Member Variable
		internal const int DefaultRotationsLimit = 3;
		
		/// <summary>
		/// Starts at three full turns; a new instance and any code reading DefaultRotationsLimit
		/// agree on this value.
		/// </summary>
		private int m_RotationsLimit = DefaultRotationsLimit;

		// Withdrawal Distance Property Member Variable
		private double m_WithdrawalDistance = 100;

		// WithdrawalDistanceAutomatic Property Member Variable
		private bool m_bWithdrawalDistanceAutomatic = true;

		// Linearise Retract and Reconfigure Moves Property Member Variable
		private bool m_LineariseRetractReconfigureMoves;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="domRetractReconfigure"/> class.
		/// </summary>
		public domRetractReconfigure()
		{

		}

		#endregion

		#region Implement domElement

		/// <summary>
		/// Accept the visitor.
		/// </summary>
		/// <param name="a_visitor">Visitor to accept</param>
		public override void Accept(IOptfileVisitor a_visitor)
		{
			// Only this element is visited; it has no children to pass the visitor on to.
			a_visitor.VisitRetractReconfigure(this);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Angular Limit Action
		/// </summary>
		[Comparable]
		public eAngularLimitAction AngularLimitAction
		{
			get { return m_AngularLimitAction; }
			set
			{
				m_AngularLimitAction = value;
				// Unlike the format setters, this setter notifies on every assignment, even when
				// the value has not changed, and passes the new value rather than this element.
				Notify(CreateNotification(eAction.AngularLimitAction,
					value
					));
			}
		}

		/// <summary>
		/// Minimum Rotation
		/// </summary>
		[Comparable]
		public bool MinRotation
		{
			get { return m_MinRotation; }
			set
			{
				m_MinRotation = value;
				Notify(CreateNotification(eAction.MinRotation,
					value
					));
			}
		}

		/// <summary>
		/// Plunge Distance
		/// </summary>
		[Comparable]
		public double PlungeDistance
		{
			get { return m_PlungeDistance; }
			set
			{
				m_PlungeDistance = value;
				Notify(CreateNotification(eAction.PlungeDistance,
					value
					));
			}
		}

		/// <summary>
		/// Use a Specific Plunge Feedrate
		/// </summary>
		[Comparable]
		public bool UseSpecificPlungeFeedrate
		{
			get { return m_UseSpecificPlungeFeedrate; }
			set
			{
				m_UseSpecificPlungeFeedrate = value;
				Notify(CreateNotification(eAction.UseSpecificPlungeFeedrate,
					value
					));
			}
		}

		/// <summary>
		/// Plunge Feedrate
		/// </summary>
		[Comparable]
		public double PlungeFeedrateSpecific
		{
			get { return m_PlungeFeedrateSpecific; }
			set
			{
				m_PlungeFeedrateSpecific = value;
				Notify(CreateNotification(eAction.PlungeFeedrateSpecific,
					value
					));
			}
		}

		/// <summary>
		/// Reconfigure Mode
		/// </summary>
		[Comparable]
		public eReconfigureMode ReconfigureMode
		{
			get { return m_ReconfigureMode; }
			set
			{
				m_ReconfigureMode = value;
				// The field starts as eReconfigureMode.Simple, so a fresh instance reports Simple
				// until this is set.
				Notify(CreateNotification(eAction.ReconfigureMode,
					value
					));
			}
		}

		/// <summary>
		/// Use a Specific Retract Feedrate
		/// </summary>
		[Comparable]
		public bool UseSpecificRetractFeedrate
		{
			get { return m_UseSpecificRetractFeedrate; }
			set
			{
				m_UseSpecificRetractFeedrate = value;
				Notify(CreateNotification(eAction.UseSpecificRetractFeedrate,
					value
					));
			}
		}

		/// <summary>
		/// Specific Retract Feedrate
		/// </summary>
		[Comparable]
		public double RetractFeedrateSpecific
		{
			get { return m_RetractFeedrateSpecific; }
			set
			{
				m_RetractFeedrateSpecific = value;
				// The action name here differs from its property name; match on
				// PpostSetSpecificRetractFeedrate when listening for this change.
				Notify(CreateNotification(eAction.RetractFeedrateSpecific,
					value
					));
			}
		}

		/// <summary>
		/// Maximum Number of 360 Degree Rotations
		/// </summary>
		[Comparable]
		public int RotationsLimit
		{
			get { return m_RotationsLimit; }
			set
			{
				m_RotationsLimit = value;
				Notify(CreateNotification(eAction.RotationsLimit,
					value
					));
			}
		}

		/// <summary>
		/// Withdrawal Distance
		/// </summary>
		[Comparable]
		public double WithdrawalDistance
		{
			// Starts at 100 while WithdrawalDistanceAutomatic starts true, so a new instance holds
			// both a distance and the automatic flag.
			get { return m_WithdrawalDistance; }
			set
			{
				m_WithdrawalDistance = value;
				Notify(CreateNotification(eAction.WithdrawalDistance,
					value
					));
			}
		}

		/// <summary>
		/// Automatic Withdrawal Distance
		/// </summary>
		[Comparable]
		public bool WithdrawalDistanceAutomatic
		{
			get { return m_bWithdrawalDistanceAutomatic; }
			set
			{
				m_bWithdrawalDistanceAutomatic = value;
				Notify(CreateNotification(eAction.WithdrawalDistanceAutomatic,
					value
					));
			}
		}

		/// <summary>
		/// Linearise Retract and Reconfigure Moves
		/// </summary>
		[Comparable]
		public bool LineariseRetractReconfigureMoves
		{
			get { return m_LineariseRetractReconfigureMoves; }
			set
			{
				m_LineariseRetractReconfigureMoves = value;
				Notify(CreateNotification(eAction.LineariseRetractReconfigureMoves,
					value
					));
			}
		}

		#endregion

		#region Implement IOptfileElement
		/// <summary>
		/// Do a deep clone of our member state.
		/// </summary>
		public override object Clone()
		{
			// Every field here is a value type, so the generic clone copies the full state with no
			// child elements to handle.
			return Clone<domRetractReconfigure>();
		}

		/// <summary>
		/// Get our context.
		/// </summary>
		public override eContext Context
		{
			get { return eContext.RetractReconfigure; }
		}
		#endregion
	}
}
