using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
	/// <summary>
	/// Base class for the kinematics chain
	/// </summary>
	public abstract class domKinematicChainBase : domElement<
		domKinematics, IKinematicsVisitor>
	{
		#region Fields
		/// <summary>
		/// Axes are listed from the chain's own end outwards; AxisChain reverses the table list to
		/// give an order running from table to head.
		/// </summary>
		domAxisList m_axes = new domAxisList();
		#endregion

		#region Properties
		/// <summary> List of axes
		/// </summary>
		public domAxisList Axes
		{
			get { return m_axes; }
			// The new list has its parent set before it is stored, so it must not be null.
			set { value.Parent = this; m_axes = value; }
		}

		#endregion

		public override eContext Context
		{
			get { return eContext.Kinematics; }
		}
	}

}
