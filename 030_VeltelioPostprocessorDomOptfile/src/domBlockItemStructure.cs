using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Class corresponds to structure block item. For a command it is a header, for parameter defining marker parameter.
	/// </summary>
	public class domBlockItemStructure : domBlockItemReferringBase<domStructure>, IBlockItemStructureRO
	{
		/// <summary>
		/// Structure sections start folded.
		/// </summary>
		private bool m_Folded = true;

		public domBlockItemStructure() 
			: base()
		{
			// Sets the field directly, so it bypasses the OutputToTape setter and the notification
			// it would raise.
			this.m_OutputToTape = eOutputToTape.Always;
		}
		public override void Accept(IOptfileVisitorOfBlockList a_visitor)
		{
			a_visitor.VisitBlockItemStructure(this);
		}
		/// <summary>
		/// Get / set folded state of structure section.
		/// </summary>
		[Comparable]
		public bool Folded
		{
			get { return this.m_Folded; }
			set { this.m_Folded = value;Notify(CreateNotification(eAction.Folded, this));}
		}
		public override bool IsStructure
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// A shallow base clone but for the item position, which is cloned separately as in the
		/// parameter and text items.
		/// </summary>
		public override Object Clone()
		{
			domBlockItemStructure other = base.Clone<domBlockItemStructure>();
			other.ItemPosition = ItemPosition.Clone() as domBlockItemPosition;
			return other;
		}

		public override eContext Context => eContext.BlockItem;

		/// <summary>
		/// Get a reference to DOM structure object. Synchronized with m_oReference.
		/// </summary>
		IStructureRO IBlockItemStructureRO.Reference => m_oReference as IStructureRO;

		public override void Assign(domBlockItemBase a_other)
		{
			base.Assign(a_other);
			// A source of another type leaves the cast null, and reading Folded then throws.
			domBlockItemStructure other = a_other as domBlockItemStructure;
			this.m_Folded = other.Folded;
		}
	}
}
