/*
 * Group state that reports IsProtected as true, keeps an index fixed at construction, and
 * dispatches to its own visitor method instead of VisitGroupState.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region Includes
	using Veltelio.Postprocessor.Dom.Fundamental;
	#endregion
	/// <summary>
	/// Contains the definition of group state.
	/// </summary>
	public class domGroupStateProtected:
		domGroupState
	{
		public domGroupStateProtected(string a_sId, int a_iIndex)
			: base(a_sId)
		{
			// Sets the base field read by Index, which stays -1 for unprotected states.
			m_index = a_iIndex;
		}

		#region Implement domElement
		public override void Accept(IOptfileVisitor a_visitor)
		{
			a_visitor.VisitGroupStateProtected(this);
		}
		#endregion

		public override bool IsProtected
		{
			get { return true; }
		}

		#region Implement InterfaceBase
		public override object Clone()
		{
			return Clone<domGroupStateProtected>();
		}
		#endregion

	}
}
