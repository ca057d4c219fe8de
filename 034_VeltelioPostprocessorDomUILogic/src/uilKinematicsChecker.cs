/*
 * Extends a kinematics visitor with checks whose failures become user messages collected in
 * Warnings. VisitKinematicsStart clears the list. The head and axis visits check directions and
 * axis limits and pass the axes to base-class loading methods. VisitKinematicsEnd runs checks over
 * the whole kinematics, turns their result codes into messages and calls Clean. Warnings therefore
 * holds the findings for the last visited kinematics until the next visit starts.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;


using Veltelio.Postprocessor.Dom.Kinematics.Geometry;

using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.UILogic
{
   public class uilKinematicsChecker : domKinematicsChecker
   {
	   List<uilMessage> m_warnings = new List<uilMessage>();

      public List<uilMessage> Warnings
      {
			get { return m_warnings;}
      }

		/// <summary>
		/// Adds message D1001 for the given reference when the base check rejects the direction.
		/// </summary>
		void CheckDirection(IPoint3D a_direction, object a_refference)
      {
         if (!CheckDirection(a_direction))
				m_warnings.Add(uilMessageList.GetMessage("D1001", a_refference));
      }

		/// <summary>
		/// A limit on the wrong side of home yields D1003 for the minimum or D1002 for the maximum,
		/// each carrying the home value and that limit; both can be reported for one axis.
		/// </summary>
		void CheckLimits(double a_min, double a_home, double a_max, object a_refference)
		{
			if (!CheckLimitMin(a_min, a_home))
				m_warnings.Add(uilMessageList.GetMessage("D1003", a_refference, a_home, a_min));
			if (!CheckLimitMax(a_max, a_home))
				m_warnings.Add(uilMessageList.GetMessage("D1002", a_refference, a_home, a_max));
		}

		// visitor interface methods

		
		public override bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
		{
			CheckDirection(a_obj.AttachPoint.Direction, Strings.s71574000);
			m_headVector = a_obj.AttachPoint.Direction;
			return true;
		}

		public override bool VisitAxisLinearStart(IAxisRO a_obj)
		{
			CheckDirection(a_obj.Direction, a_obj);
			CheckLimits(a_obj.MinValue, a_obj.Home, a_obj.MaxValue, a_obj);
			LoadLinearAxes(a_obj);
			return false;
		}

      public override bool VisitAxisRotaryStart(IAxisRotaryRO a_obj)
		{
			CheckDirection(a_obj.Direction, a_obj);
			CheckLimits(a_obj.MinValue, a_obj.Home, a_obj.MaxValue, a_obj);
         LoadRotaryAxes(a_obj);
			return false;
		}

		public override bool VisitKinematicsStart(IKinematicsRO a_obj)
     {
         // call base method to protect any inherited code and make some actions inside
         base.VisitKinematicsStart(a_obj);
			// Clearing after the base call drops warnings left from a previously visited
			// kinematics.
			m_warnings.Clear();
			return true;
      }

      public override void VisitKinematicsEnd(IKinematicsRO a_obj)
      {
			// A zero orientation is reported on its own; orthogonality to the direction is checked
			// only when the orientation is non-zero.
			if (IsOrientationZero(a_obj))
            m_warnings.Add(uilMessageList.GetMessage("D1009", Strings.s71574000));
         else if (!IsOrientationOrthogonalToDirection(a_obj))
            m_warnings.Add(uilMessageList.GetMessage("D1010", Strings.s71574000));

			// Result codes 1 to 3 each select a message, and any other value adds nothing; the
			// rotary check below follows the same pattern.
			int ret = CheckLinearAxes();
			if (ret == 1)
				m_warnings.Add(uilMessageList.GetMessage("D1005"));
			else if (ret == 2)
				m_warnings.Add(uilMessageList.GetMessage("D1006"));
			else if (ret == 3)
				m_warnings.Add(uilMessageList.GetMessage("D1007"));

			if (!CheckAxesOrder(a_obj))
				m_warnings.Add(uilMessageList.GetMessage("D1011"));

			ret = CheckRotaryAxes();
			if (ret == 1)
				m_warnings.Add(uilMessageList.GetMessage("D1012", LastHeadRotaryAxis));
			else if (ret == 2)
				m_warnings.Add(uilMessageList.GetMessage("D1004", LastHeadRotaryAxis));
			else if (ret == 3)
				m_warnings.Add(uilMessageList.GetMessage("D1008"));

			Clean();
		}
   }
}
