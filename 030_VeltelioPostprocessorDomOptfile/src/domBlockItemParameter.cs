/*
 * Models a parameter item in a block. It points at a parameter definition through the inherited
 * reference and carries dependency, output, coordinate system, prefix, postfix, incrementality and
 * translation settings, plus its own link list and value holder. Each setter reports its change
 * through Notify with an action code; some notify on every assignment, others only when the value
 * differs. Visitors see the start callback, then the value holder and links, then the end
 * callback. Clone and Assign give the item clones of the links and value holder and reparent them
 * to it.
 */
using System;
using System.Runtime.CompilerServices;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Class corresponds to parameter block item.
	/// </summary>
	public class domBlockItemParameter : domBlockItemReferringBase<domParameterBase>, ILinkable, IBlockItemWithDependency, IBlockItemParameterRO, IReferring
	{
		private eDependency m_Dependency = eDependency.AsInFormat;
		private domLinkList m_Links = new domLinkList();
		private eOutputNext m_OutputNext;
		private eCoordinateSystem m_CoordinateSystem;
		private domParameterValueHolderBase m_ValueHolder = new domParameterValueHolderNull();
		protected string m_Postfix;
		protected string m_Prefix;
		protected eIncrementality m_Incremental = eIncrementality.AsInParameter;
		protected bool m_Translate = false;

		public domBlockItemParameter() 
			: base()
		{
			// Parameters default to following the format for tape output, while text items default
			// to Always.
			this.OutputToTape = eOutputToTape.AsInFormat;
		}
		public override void Accept(IOptfileVisitorOfBlockList a_visitor)
		{
			// A false return from the start callback skips the value holder, the links and the end
			// callback. Children get the visitor through an `as` cast to the item-level interface,
			// so a visitor lacking that interface reaches them as null.
			if(a_visitor.VisitBlockItemParameterStart(this))
			{
				ValueHolder.Accept(a_visitor as IOptfileVisitorOfBlockItem);
				Links.Accept(a_visitor as IOptfileVisitorOfBlockItem);
				a_visitor.VisitBlockItemParameterEnd(this);
			}
		}
		/// <summary>
		/// Clean value holder.
		/// </summary>
		public void CleanValueHolder()
		{
			// No field changes here; the call only raises an actClean notification.
			Notify(CreateNotification(eAction.actClean, this));
		}
		/// <summary>
		/// Get / set dependency flag.
		/// </summary>
		[Comparable]
		public eDependency Dependency
		{
			get { return m_Dependency; }
			set { m_Dependency = value;Notify(CreateNotification(eAction.Dependency, this));}
		}
		/// <summary>
		/// Get / set postfix.
		/// </summary>
		[Comparable]
		public virtual string Postfix
		{
			get { return this.m_Postfix; }
			// Notifies only when the value changes, whereas Dependency, OutputNext and
			// CoordinateSystem notify on every assignment.
			set { if (this.m_Postfix != value) { this.m_Postfix = value; Notify(CreateNotification(eAction.Postfix, this)); } }
		}
		/// <summary>
		/// Get / set prefix.
		/// </summary>
		[Comparable]
		public virtual string Prefix
		{
			get { return this.m_Prefix; }
			set { if (this.m_Prefix != value) { this.m_Prefix = value; Notify(CreateNotification(eAction.Prefix, this)); } }
		}
		public override bool IsBlockNumber
		{
			get 
			{
				// True only when the referenced parameter's Id is "N"; with no reference the
				// result is false. The cast requires the reference to derive from
				// domIdentified<IChild>.
				return this.Reference == null ? false : ((domIdentified<IChild>)Reference).Id == "N"; 
			}
		}
		public override bool IsParameter
		{
			get
			{
				return true;
			}
		}
		public override bool IsParameterAssigned
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Get / set a list of links for this parameter.
		/// </summary>
		[Comparable]
		public domLinkList Links
		{
			get
			{
				return this.m_Links;
			}
			set
			{
				this.m_Links = value;
				// The new list is reparented to this item before the change is announced.
				this.m_Links.Parent = this;
				Notify(CreateNotification(eAction.Links, this));
			}
		}
		[Comparable]
		public eOutputNext OutputNext
		{
			get { return m_OutputNext; }
			set { m_OutputNext = value;Notify(CreateNotification(eAction.OutputNext, this));}
		}
		/// <summary>
		/// Get / set evaluated coordinate system.
		/// </summary>
		[Comparable]
		public eCoordinateSystem CoordinateSystem
		{
			get { return m_CoordinateSystem; }
			set { m_CoordinateSystem = value;Notify(CreateNotification(eAction.CoordinateSystem, this));}
		}
		/// <summary>
		/// Get / set translation flag.
		/// </summary>
		[Comparable]
		public virtual bool Translate
		{
			get { return this.m_Translate; }
			set { if (this.m_Translate != value) { this.m_Translate = value; Notify(CreateNotification(eAction.Translate, this)); } }
		}
		/// <summary>
		/// Get / set parameter value holder.
		/// </summary>
		[Comparable]
		public domParameterValueHolderBase ValueHolder
		{
			get
			{
				return m_ValueHolder;
			}
			set
			{
				this.m_ValueHolder = value;
				this.m_ValueHolder.Parent = this;
				Notify(CreateNotification(eAction.ValueHolder, this));
			}
		}
		IParameterValueHolderRO IBlockItemParameterRO.ValueHolder => m_ValueHolder;

		public override bool Equals(IBlockItem a_other)
		{
			// Any item that is not a parameter item is unequal. Then coordinate system,
			// dependency, output-next, value holder, links and translation are compared, and the
			// base finishes with reference identity.
			if((object)(a_other as domBlockItemParameter) == null)
			{
				return false;
			}
			domBlockItemParameter other = (domBlockItemParameter)a_other;
			if(!m_CoordinateSystem.Equals(other.m_CoordinateSystem))
			{
				return false;
			}
			if(!m_Dependency.Equals(other.m_Dependency))
			{
				return false;
			}
			if(!m_OutputNext.Equals(other.m_OutputNext))
			{
				return false;
			}
			if(m_ValueHolder == null)
			{
				if((object)other.m_ValueHolder != null)
				{
					return false;
				}
			}
			else if(!m_ValueHolder.Equals(other.m_ValueHolder))
			{
				return false;
			}
			if(m_Links == null)
			{
				if ((object)other.m_Links != null)
				{
					return false;
				}
			}
			else if(!m_Links.Equals(other.m_Links))
			{
				return false;
			}
			if (!this.m_Translate.Equals(other.m_Translate))
			{
				return false;
			}
			return base.Equals(a_other);
		}
		public override Object Clone()
		{
			domBlockItemParameter other = base.Clone<domBlockItemParameter>();
			// Links and value holder are set through their setters, so each clone is reparented to
			// the copy and raises a notification. The item position is also replaced with a clone
			// instead of being kept from the base clone.
			other.Links = this.m_Links.Clone() as domLinkList;
			other.ValueHolder = m_ValueHolder.Clone() as domParameterValueHolderBase;
			other.ItemPosition = ItemPosition.Clone() as domBlockItemPosition;
			return other;
		}

		public override eContext Context => eContext.BlockItem;

		/// <summary>
		/// Get a reference to DOM parameter object. Synchronized with m_oReference.
		/// </summary>
		IParameterRO IBlockItemParameterRO.Reference => m_oReference as IParameterRO;

		public override void Assign(domBlockItemBase a_other)
		{
			base.Assign(a_other);
			domBlockItemParameter parameter = a_other as domBlockItemParameter;
			m_Dependency = parameter.Dependency;
			// Assign writes fields directly, so no notifications are raised, and the cloned links
			// and value holder must be reparented by hand.
			m_Links = parameter.Links.Clone() as domLinkList;;
			m_Links.Parent = this;
			m_CoordinateSystem = parameter.CoordinateSystem;
			m_OutputNext = parameter.OutputNext;
			m_ValueHolder = parameter.ValueHolder.Clone() as domParameterValueHolderBase;
		    m_ValueHolder.Parent = this;
			m_Prefix = parameter.Prefix;
			m_Postfix = parameter.Postfix;
			m_Incremental = parameter.Incremental;
			m_Translate = parameter.Translate;
		}
		/// <summary>
		/// Get / set parameter incrementality.
		/// </summary>
		[Comparable]
		public eIncrementality Incremental
		{
			get
			{
				return this.m_Incremental;
			}
			set
			{
				if (this.m_Incremental != value)
				{
					this.m_Incremental = value;
					Notify(CreateNotification(eAction.Incremental, this));
				}
			}
		}
		public bool IsIncrementalSupported()
		{
			// Delegates to the referenced parameter, so a reference must be set before calling.
			return Reference.IsIncrementalSupported;
		}
	}
}
