/*
 * Models optfile parameters. domParameterBase keeps the shared settings, and after storing a value
 * each of its setters raises a notification through Notify. domParameterGeneric adds a parameter
 * type fixed at construction. domParameterDrilling pins that type to Drilling and adds sign and
 * origin data, whose setters notify too, except OriginSelf. Assign shares Format by reference but
 * clones the parameter value, and Clone likewise gives the copy its own value. Accept visits the
 * parameter and then its value, but only if the visitor agrees to start.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	using System;

	using Fundamental;

	// This class defines a generic parameter.
	public abstract class domParameterBase : domNamedElement<IOptfileVisitor>,
		IEquatable<domParameterBase>, IParameter, ICategorizedElement // clipboard-able.
	{
		// Properties:
		[Comparable]
		public abstract eParameterType Type { get; }

		/// <summary>
		/// Assigned by the domParameterGeneric constructor; the base constructor leaves it at the
		/// enum's default value.
		/// </summary>
		protected eTableUsage m_tableUsage;

		[Comparable]
		public virtual eTableUsage TableUsage { get { return m_tableUsage; } }

		// Method:
		public virtual domBlockList CreateBlockList()
		{
			// Returns null here; a derived parameter can override it to supply its own block list.
			return null;
		}

		protected string m_Description = String.Empty;
		protected domFormat m_Format = null;
		protected bool m_IsReadOnly = false;
		protected string m_Postfix = String.Empty;
		protected string m_Prefix = String.Empty;
		/// <summary>
		/// Category has no setter, so derived constructors assign this field directly, as
		/// domParameterGeneric does.
		/// </summary>
		protected eParameterCategory m_Category;
		/// <summary>
		/// Starts null; IsInitialised, ValueType and Accept dereference it, so a value must be set
		/// before they are used.
		/// </summary>
		protected domParameterValueBase m_ParameterValue = null;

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

		[Comparable]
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

		[Comparable]
		public virtual bool IsReadOnly
		{
			get
			{
				return m_IsReadOnly;
			}
			set
			{
				m_IsReadOnly = value;
				Notify(CreateNotification(eAction.IsReadOnly, this));
			}
		}

		public virtual bool IsAxis { get { return false; } }
		public virtual bool IsDrilling { get { return false; } }
		public virtual bool IsCoordinate { get { return false; } }
		public virtual bool IsGeneric { get { return false; } }
		public virtual bool IsInitialised { get { return ParameterValue.IsInitialised; } }
		public virtual bool IsUser { get { return false; } }

		[Comparable]
		public virtual eParameterCategory Category
		{
			get
			{
				return m_Category;
			}
		}

		[Comparable]
		public virtual domParameterValueBase ParameterValue
		{
			get
			{
				return m_ParameterValue;
			}
			// Besides storing the value, the setter makes this parameter its parent, so the value
			// must be a domChild<domParameterBase>; a null value or a failed cast throws at the
			// Parent assignment.
			set
			{
				m_ParameterValue = value;
				(m_ParameterValue as domChild<domParameterBase>).Parent = this;
				Notify(CreateNotification(eAction.ParameterValue, this));
			}
		}

		[Comparable]
		public virtual string Postfix
		{
			get
			{
				return m_Postfix;
			}
			set
			{
				m_Postfix = value;
				Notify(CreateNotification(eAction.Postfix, this));
			}
		}

		[Comparable]
		public virtual string Prefix
		{
			get
			{
				return m_Prefix;
			}
			set
			{
				m_Prefix = value;
				Notify(CreateNotification(eAction.Prefix, this));
			}
		}

		[Comparable]
		public virtual eValueType ValueType
		{
			get
			{
				return ParameterValue.Type;
			}
		}

		public virtual void Assign(domParameterBase a_source)
		{
			// A source with a different ValueType is ignored entirely, and no notification is
			// raised.
			if (ValueType != a_source.ValueType)
			{
				return;
			}

			// Four setters run, each raising its own notification; Description, IsReadOnly and
			// Category are not copied, and the cloned value keeps later edits to the source from
			// reaching this parameter.
			Format = a_source.Format;
			ParameterValue = a_source.ParameterValue.Clone() as domParameterValueBase;
			Postfix = a_source.Postfix;
			Prefix = a_source.Prefix;
		}

		public bool Equals(domParameterBase a_other) // IEquatable.
		{
			// Fields are compared directly rather than through the virtual properties; Type,
			// TableUsage, id and name are not part of the check.
			if (!m_Category.Equals(a_other.m_Category))
			{
				return false;
			}

			if (!m_Description.Equals(a_other.m_Description))
			{
				return false;
			}

			// A null Format equals only another null Format; a non-null one defers to
			// domFormat.Equals.
			if (m_Format == null)
			{
				if (a_other.m_Format != null)
				{
					return false;
				}
			}
			else if (!m_Format.Equals(a_other.m_Format))
			{
				return false;
			}

			if (!m_IsReadOnly.Equals(a_other.m_IsReadOnly))
			{
				return false;
			}

			if (!m_Postfix.Equals(a_other.m_Postfix))
			{
				return false;
			}

			if (!m_Prefix.Equals(a_other.m_Prefix))
			{
				return false;
			}

			if (!m_ParameterValue.Equals(a_other.m_ParameterValue))
			{
				return false;
			}

			return true;
		}

		public override eContext Context
		{
			get
			{
				return eContext.Parameter;
			}
		}

		[Comparable]
		object ICategorizedElement.Category
		{
			get
			{
				return m_Category;
			}
		}

		public domParameterBase(string a_sId, string a_sName)
			: base(a_sId, a_sName)
		{ }

		/// <summary>
		/// Empty, so a parameter's name passes this check without any validation.
		/// </summary>
		public override void CheckName(string a_sName)
		{ }
	}

	// This class defines a generic parameter.
	public class domParameterGeneric : domParameterBase
	{
		/// <summary>
		/// Returned by Type and set only in the constructor, since there is no setter.
		/// </summary>
		private eParameterType m_Type;

		public domParameterGeneric(string a_sId, string a_sName, eParameterType a_type, eParameterCategory a_category, eTableUsage a_tableUsage)
			: base(a_sId, a_sName)
		{
			m_Type = a_type;
			m_Category = a_category;
			m_tableUsage = a_tableUsage;
		}

		public override void Accept(IOptfileVisitor a_visitor)
		{
			// The value is visited and VisitEnd is called only when VisitStart returns true;
			// otherwise neither happens.
			if (a_visitor.VisitStart(this))
			{
				m_ParameterValue.Accept(a_visitor);

				a_visitor.VisitEnd(this);
			}
		}

		// Properties:
		public override bool IsCoordinate { get { return m_Type == eParameterType.Coordinate; } }
		public override bool IsGeneric { get { return true; } }

		[Comparable]
		public override eParameterType Type
		{
			get
			{
				return m_Type;
			}
		}

		public override object Clone()
		{
			// After copying with Clone<domParameterGeneric>, the value is replaced by a clone of
			// this one, so the copy does not share it, and the setter makes the copy its parent.
			domParameterGeneric p = base.Clone<domParameterGeneric>();

			p.ParameterValue = m_ParameterValue.Clone() as domParameterValueBase;

			return p;
		}
	}

	// This class defines a drilling parameter.
	public class domParameterDrilling : domParameterGeneric
	{
		private eSignFactor m_sign;

		/// <summary>
		/// Both origins start as Unavailable; Sign starts at its enum default.
		/// </summary>
		private eOrigin m_origin = eOrigin.Unavailable;

		private eOrigin m_originSelf = eOrigin.Unavailable;

		public domParameterDrilling(string a_sId, string a_sName, eParameterCategory a_category, eTableUsage a_tableUsage)
			: base(a_sId, a_sName, eParameterType.Drilling, a_category, a_tableUsage)
		{ }

		// Properties:
		[Comparable]
		public eSignFactor Sign
		{
			get
			{
				return m_sign;
			}
			set
			{
				m_sign = value;
				// The notification carries the new Sign value, whereas the base setters pass the
				// parameter itself.
				Notify(CreateNotification(eAction.Sign, value));
			}
		}

		[Comparable]
		public eOrigin Origin
		{
			get
			{
				return m_origin;
			}
			set
			{
				m_origin = value;
				Notify(CreateNotification(eAction.Origin, value));
			}
		}

		[Comparable]
		public eOrigin OriginSelf
		{
			get
			{
				return m_originSelf;
			}
			// Unlike Sign and Origin, this setter raises no notification.
			set
			{
				m_originSelf = value;
			}
		}

		[Comparable]
		public override eParameterType Type
		{
			get
			{
				// Always Drilling, regardless of m_Type; the constructor also passes Drilling to
				// the base.
				return eParameterType.Drilling;
			}
		}

		public override bool IsGeneric { get { return false; } }
		public override bool IsDrilling { get { return true; } }

		public override void Accept(IOptfileVisitor a_visitor)
		{
			if (a_visitor.VisitStart(this))
			{
				m_ParameterValue.Accept(a_visitor);

				a_visitor.VisitEnd(this);
			}
		}

		public override object Clone()
		{
			domParameterDrilling p = base.Clone<domParameterDrilling>();

			p.ParameterValue = m_ParameterValue.Clone() as domParameterValueBase;

			return p;
		}

		public override void Assign(domParameterBase a_source)
		{
			base.Assign(a_source);

			// The source is cast to domParameterDrilling, so a source of any other type gives null
			// and throws here. These three fields are copied even when base.Assign returned early
			// because the ValueType differed.
			Sign = (a_source as domParameterDrilling).Sign;
			Origin = (a_source as domParameterDrilling).Origin;
			OriginSelf = (a_source as domParameterDrilling).OriginSelf;
		}
	}
}
