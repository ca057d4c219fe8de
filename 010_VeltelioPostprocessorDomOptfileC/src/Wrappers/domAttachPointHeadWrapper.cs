/*
 * Extends the table attach-point wrapper for a head. It reuses the inherited Origin property but
 * overrides SetPoint, so origin writes go out as the head command. It adds Direction and
 * Orientation, each read live and written through its own head command.
 */
using System.ComponentModel;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	[AllowMerge()]
	public class domAttachPointHeadWrapper : domAttachPointTableWrapper
	{
		/// <summary>
		/// This is the same object the base class stores as AttachPoint. It is kept with its head
		/// type so that Direction and Orientation can be read from it.
		/// </summary>
		domAttachPointHead m_obj;
		public domAttachPointHeadWrapper(domAttachPointHead a_obj)
			: base(a_obj)
		{
			m_obj = a_obj;
		}

		/// <summary>
		/// Issues the head's own origin command; the base class issues the table's.
		/// </summary>
		protected override void SetPoint(Point3D a_value)
		{
			domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.KinematicsHeadAttachPointOrigin, a_value);
		}


		[DisplayName("Direction"), Comparable]
		[AllowMerge()]
		public domPoint3DWrapper Direction
		{
			// Like Origin, this builds a new point wrapper on each get; edits made through that
			// wrapper call SetDirection.
			get { return new domPoint3DWrapper(() => { return m_obj.Direction; }, SetDirection); }
			set { SetDirection(value.Point); }
		}

		void SetDirection(Point3D a_value)
		{
			domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.KinematicsHeadAttachPointDirection, a_value);
		}

		[DisplayName("Orientation"), Comparable]
		[AllowMerge()]
		public domPoint3DWrapper Orientation
		{
			get { return new domPoint3DWrapper(() => { return m_obj.Orientation; }, SetOrientation); }
			set { SetOrientation(value.Point); }
		}

		void SetOrientation(Point3D a_value)
		{
			domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.KinematicsHeadAttachPointOrientation, a_value);
		}
	}
}
