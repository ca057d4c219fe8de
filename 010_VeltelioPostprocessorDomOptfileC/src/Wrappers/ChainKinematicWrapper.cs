/*
 * Wraps head and table kinematic chains so that their axes and attach point can be shown under
 * display names. Getters read the wrapped DOM object on each call and build a new attach-point
 * wrapper each time. Setters do not assign anything here: they pass the incoming wrapper's attach
 * point to domModificationManagerEx.ExecuteCommand with a head-specific or table-specific command.
 */
using System.ComponentModel;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	public class domKinematicsChainBaseWrapper : domWrapperBase
	{
		/// <summary>
		/// Starts empty and the constructor adds nothing to it, so it holds only the axes that are
		/// added later through the Axes property.
		/// </summary>
		domWrapperList<domAxisBaseWrapper> m_axes;

		public domKinematicsChainBaseWrapper(domKinematicChainBase a_obj)
		{
			m_axes = new domWrapperList<domAxisBaseWrapper>();
		}

		[DisplayName("Axes"), Comparable]
		public domWrapperList<domAxisBaseWrapper> Axes { get { return m_axes; } }
	}

	[AllowMerge()]
	public class domKinematicsChainHeadWrapper : domKinematicsChainBaseWrapper
	{
		domKinematicChainHead m_obj;
		public domKinematicsChainHeadWrapper(domKinematicChainHead a_obj)
			: base(a_obj)
		{
			m_obj = a_obj;
		}

		[DisplayName("Attach Point"), Comparable]
		[AllowMerge()]
		public domAttachPointHeadWrapper AttachPoint
		{
			get { return new domAttachPointHeadWrapper(m_obj.AttachPoint); }
			// Takes the attach point out of the incoming wrapper, which may wrap a different
			// chain, and passes it to the head command instead of assigning it here.
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.KinematicsHeadAttachPoint, value.AttachPoint); }
		}
	}

	[AllowMerge()]
	public class domKinematicsChainTableWrapper : domKinematicsChainBaseWrapper
	{
		domKinematicChainTable m_obj;
		public domKinematicsChainTableWrapper(domKinematicChainTable a_obj)
			: base(a_obj)
		{
			m_obj = a_obj;
		}

		[DisplayName("Attach Point"), Comparable]
		[AllowMerge()]
		public domAttachPointTableWrapper AttachPoint
		{
			get { return new domAttachPointTableWrapper(m_obj.AttachPoint); }
			// Same pattern as the head chain, but it issues the table command.
			set { domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.KinematicsTableAttachPoint, value.AttachPoint); }
		}
	}
}
