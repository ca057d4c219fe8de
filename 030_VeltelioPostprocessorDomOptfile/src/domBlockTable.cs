/*
 * Represents a block that calls a subroutine declared through a table, adding a table output mode
 * to the reference handled by the base class. Equality requires another table block with the same
 * output mode plus base equality. Assign copies the mode after the base assignment.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Class corresponds to a subroutine call declared through Table.
	/// </summary>
	public class domBlockTable : domBlockReferringBase<domTable>, IBlockTableRO
	{
		private eTableOutputMode m_TableOutputMode;
		public domBlockTable() 
			: base()
		{
		}
		public override void Accept(IOptfileVisitorOfBlockList a_visitor)
		{
			a_visitor.VisitBlockTable(this);
		}
		public override bool IsTable
		{
			get
			{
				return true;
			}
		}
		[Comparable]
		public eTableOutputMode TableOutputMode
		{
			get
			{
				return m_TableOutputMode;
			}
			set
			{
				// Notifies on every assignment, even when the mode does not change.
				m_TableOutputMode = value;
				this.Notify(CreateNotification(eAction.TableOutputMode, this));
			}
		}

		public override bool Equals(domBlock a_other)
		{
			domBlockTable other = a_other as domBlockTable;
			if(other == null)
			{
				return false;
			}
			if(!m_TableOutputMode.Equals(other.m_TableOutputMode))
			{
				return false;
			}
			return base.Equals(a_other);
		}

		/// <summary>
		/// Get a reference to DOM table object. Synchronized with m_oReference.
		/// </summary>
		ITableRO IBlockTableRO.Reference => m_oReference as ITableRO;

		public override void Assign(domBlock a_other)
		{
			domBlockTable other = a_other as domBlockTable;
			// Base state is assigned first; the mode is then copied directly, with no
			// notification.
			base.Assign(a_other);
			this.m_TableOutputMode = other.TableOutputMode;
		}
	}
}
