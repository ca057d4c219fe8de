/*
 * Models a literal text item in a block, with its own link list, dependency and translation flag.
 * It refuses the format-bound modes: Dependency rejects AsInFormat and IndependentIfUpdated, and
 * OutputToTape rejects AsInFormat, each with InvalidDataException. Setters announce changes
 * through Notify. Clone and Assign give the item its own cloned links, reparented to it.
 */
using System;
using System.Runtime.CompilerServices;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Text block item. Carries a text and formatting information.
	/// </summary>
	public class domBlockItemText : domBlockItemBase, ILinkable, IBlockItemWithDependency, IBlockItemTextRO, IReferring
	{
		private eDependency m_Dependency;
		private String m_Text = String.Empty;
		private domLinkList m_Links = new domLinkList();
		private bool m_Translate = false;
		public domBlockItemText() 
			: base()
		{
			// Goes through the overridden setter, which accepts Always but would reject
			// AsInFormat.
			this.OutputToTape = eOutputToTape.Always;
		}
		public override void Accept(IOptfileVisitorOfBlockList a_visitor)
		{
			// Links are visited only when the start callback returns true; otherwise the end
			// callback is skipped too.
			if(a_visitor.VisitBlockItemTextStart(this))
			{
				Links.Accept(a_visitor as IOptfileVisitorOfBlockItem);
				a_visitor.VisitBlockItemTextEnd(this);
			}
		}
		/// <summary>
		/// Get / set dependency flag.
		/// </summary>
		[Comparable]
		public eDependency Dependency
		{
			get 
			{ 
				return m_Dependency; 
			}
			set 
			{ 
				// Both rejected values throw before the field changes, so a failed assignment
				// keeps the old dependency and raises no notification.
				if (value == eDependency.AsInFormat || value == eDependency.IndependentIfUpdated)
				{
					throw new System.IO.InvalidDataException("Text block item can't have this flag");
				}
				m_Dependency = value;
				Notify(CreateNotification(eAction.Dependency, this));
			}
		}
		public override eOutputToTape OutputToTape
		{
			set
			{
				// This mode ties output to a format, which a text item cannot use.
				// It is rejected before the base setter runs.
				if (value == eOutputToTape.AsInFormat)
				{
					throw new System.IO.InvalidDataException("Text block item can't have this flag");
				}
				base.OutputToTape = value;
			}
		}
		public override bool IsText
		{
			get
			{
				return true;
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
				this.m_Links.Parent = this;
				Notify(CreateNotification(eAction.Links, this));
			}
		}
		/// <summary>
		/// Get / set text.
		/// </summary>
		[Comparable]
		public String Text
		{
			get 
			{ 
				return this.m_Text; 
			}
			set 
			{ 
				this.m_Text = value;
				Notify(CreateNotification(eAction.Text, this));
			}
		}
		/// <summary>
		/// Get / set translation flag.
		/// </summary>
		public bool Translate
		{
			get { return m_Translate; }
			set
			{
				m_Translate = value;
				Notify(CreateNotification(eAction.Translate, this));
			}
		}

		public override bool Equals(IBlockItem a_other)
		{
			// Two text items are equal only with the same text, dependency, translation flag and
			// links, followed by the base comparison.
			if((object)(a_other as domBlockItemText) == null)
			{
				return false;
			}
			domBlockItemText other = (domBlockItemText)a_other;
			if (!other.Text.Equals(this.Text))
			{
				return false;
			}
			if(!m_Dependency.Equals(other.m_Dependency))
			{
				return false;
			}
			if (!m_Translate.Equals(other.m_Translate))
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
			return base.Equals(a_other);
		}

		public override string ToString()
		{
			return Text;
		}

		public override Object Clone()
		{
			domBlockItemText other = base.Clone<domBlockItemText>();
			// The setter reparents the cloned links to the copy; the position is cloned too
			// instead of being kept from the base clone.
			other.Links = this.m_Links.Clone() as domLinkList;
			other.ItemPosition = ItemPosition.Clone() as domBlockItemPosition;
			return other;
		}

		public override eContext Context => eContext.BlockItem;

		public override void Assign(domBlockItemBase a_other)
		{
			base.Assign(a_other);
			domBlockItemText other = a_other as domBlockItemText;
			m_Text = other.Text;
			m_Dependency = other.Dependency;
			m_Translate = other.Translate;
			// Fields are written directly, so the copied dependency bypasses the setter's check
			// and no notifications are raised.
			m_Links = other.Links.Clone() as domLinkList;;
			m_Links.Parent = this;
		}
	}
}
