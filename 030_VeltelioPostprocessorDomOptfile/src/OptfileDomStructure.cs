/*
 * Describes a named structure that holds a block item list and a description, which are visited,
 * compared and cloned together. Items, Description and Assign report changes through Notify. The
 * factory gives each new structure a fresh item list from the block list factory unless one is
 * passed in.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domStructure : domNamedElement<IOptfileVisitor>, IEquatable<domStructure>, IStructureRO
	{
		#region Constructors

		public domStructure (string a_sId, string a_sName) : base (a_sId, a_sName)
		{
		}

		#endregion // Constructors

		public override void Accept (IOptfileVisitor a_visitor)
		{
			if (a_visitor.VisitStructureStart (this))
			{
				// Items are visited only when VisitStructureStart returns true. The visitor must
				// also implement IOptfileVisitorOfBlockList, or the cast throws.
				m_Items.Accept ((IOptfileVisitorOfBlockList) a_visitor);
				a_visitor.VisitStructureEnd (this);
			}
		}

		#region Properties

		[Comparable]
		public domBlockItemList Items
		{
			get { return m_Items; }
			set
			{
				m_Items = value; 
				// The structure takes the list as its own by setting its Parent.
				m_Items.Parent = this;
				Notify (CreateNotification (eAction.Items, this));
			}
		}

		[Comparable]
		public string Description
		{
			get { return m_Description; }
			set
			{
				// An unchanged value returns early, so no notification is raised.
				if (m_Description == value)
				{
					return;
				}
				m_Description = value;
				Notify (CreateNotification (eAction.Description, this));
			}
		}

		public bool IsUser
		{
			get { return true; }
		}

		#endregion // Properties

		#region IEquatable<domStructure> Interface

		public bool Equals (domStructure a_other)
		{
			// Compares only the description and the items.
			if (!m_Description.Equals (a_other.m_Description))
				return false;
			return m_Items.Equals (a_other.m_Items);
		}

		public override object Clone ()
		{
			domStructure clone = base.Clone<domStructure> ();
			clone.Items = m_Items.Clone () as domBlockItemList;
			return clone;
		}

		#endregion // IEquatable<domStructure> Interface

		#region Overrides

		public override eContext Context
		{
			get { return eContext.Structure; }
		}

		#endregion

		public void Assign (domStructure a_obj)
		{
			// Takes a clone of the other structure's items, so the two never share one list.
			this.Items = a_obj.Items.Clone () as domBlockItemList;
			this.Items.Parent = this;
			this.Description = a_obj.Description;
		}

		#region Member Data

		private domBlockItemList	m_Items = new domBlockItemList();
		private string				m_Description = string.Empty;

		#endregion // Member Data
	}

	public class domStructureFactory : domFactoryWithPrototypeList<domStructureFactory, domStructureList>
	{
		public domStructure CreateStructure (string a_sId, string a_sName)
		{
			return CreateStructure (a_sId, a_sName, domFactory<domBlockListFactory>.Instance.CreateBlockItemList ());
		}

		public domStructure CreateStructure (string a_sId, string a_sName, domBlockItemList a_items)
		{
			var table = new domStructure (a_sId, a_sName);
			table.Items = a_items;
			return table;
		}
	}
}
