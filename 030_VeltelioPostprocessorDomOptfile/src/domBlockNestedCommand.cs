using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Nested subroutine call command block class.
	/// </summary>
	public class domBlockNestedCommand : domBlockReferringBase<domCommandBase>, IBlockNestedCommandRO
	{
		/// <summary>
		/// Defaults to true, so a new nested command call starts in advanced mode.
		/// </summary>
		private bool m_AdvancedMode = true;

		public domBlockNestedCommand()
			: base()
		{
		}
		public override void Accept(IOptfileVisitorOfBlockList a_visitor)
		{
			a_visitor.VisitBlockNestedCommand(this);
		}
		/// <summary>
		/// Get / set advanced mode flag of this subroutine call.
		/// </summary>
		[Comparable]
		public bool AdvancedMode
		{
			get { return m_AdvancedMode; }
			// Unlike some other setters, this notifies even when the value does not change.
			set { m_AdvancedMode = value; Notify(CreateNotification(eAction.AdvancedMode, this)); }
		}
		public override bool IsNestedCommand
		{
			get
			{
				return true;
			}
		}

		public override bool Equals(domBlock a_other)
		{
			// Any block of another type compares unequal before the shared base fields are
			// checked.
			if (!(a_other is domBlockNestedCommand other))
			{
				return false;
			}
			if (!m_AdvancedMode.Equals(other.m_AdvancedMode))
			{
				return false;
			}
			return base.Equals(a_other);
		}
		/// <summary>
		/// Get a reference to DOM nested command. Synchronized with m_oReference.
		/// </summary>
		ICommandRO IBlockNestedCommandRO.Reference => m_oReference as ICommandRO;

		/// <summary>
		/// The cast is taken before base.Assign, and the mode is copied only when the source is
		/// also a nested command. Any other block leaves the mode as it was.
		/// </summary>
		public override void Assign(domBlock a_other)
		{
			domBlockNestedCommand other = a_other as domBlockNestedCommand;
			base.Assign(a_other);
			if (other != null)
			{
				m_AdvancedMode = other.AdvancedMode;
			}
		}
	}
}
