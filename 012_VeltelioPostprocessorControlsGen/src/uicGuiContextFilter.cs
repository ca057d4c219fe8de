/*
 * Decides which commands and parameters of an optfile are shown in the GUI. It looks up a
 * predicate by each item's GuiContext and lets every item through while the filter is disabled. It
 * also groups cycle types into thread/tapping and turning sets, and reads canned-cycle support
 * from the optfile. The enabled flag is static, so it applies to every optfile at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
	public static class uicGuiContextFilter
	{
		/// <summary>
		/// Predicate deciding, for one optfile, whether a named item is visible in its GUI context.
		/// </summary>
		private delegate Boolean CheckFilterDelegate(domOptfile a_optfile, INamed a_obj);

		private static eCycleType[] s_threadCycles =
		{
			eCycleType.CUTTHREADFIXED,
			eCycleType.CUTTHREADMULTIPLE,
			eCycleType.CUTTHREAD_OLDFORMAT,
			eCycleType.CUTTHREADTURN,
			eCycleType.CUTTHREADTURNMULTIPLE,
			eCycleType.CUTTHREADTURNFIXED
		};

		private static eCycleType[] s_containsPitchCycles =
		{
			eCycleType.CUTTHREADMULTIPLE,
			eCycleType.CUTTHREADTURNMULTIPLE
		};

		private static eCycleType[] s_turningCycles =
		{
			eCycleType.CUTTHREADTURN,
			eCycleType.CUTTHREADTURNMULTIPLE,
			eCycleType.CUTTHREADTURNFIXED,
			eCycleType.TURNINGGROOVE,
			eCycleType.DEBUGGERGROOVE
		};

		/// <summary>
		/// False by default, so filtering stays off until EnableGuiContextFilter(true) is called.
		/// </summary>
		private static Boolean s_enabled;

		private static Dictionary<eGuiContext, CheckFilterDelegate> s_contextPredicateList;

		public static Boolean IsMillingCycle(eCycleType a_type)
		{
			// The thread-turning types are in s_threadCycles too, so CUTTHREADTURN, for example,
			// is both a milling and a turning cycle here.
			return s_threadCycles.Contains(a_type) || a_type == eCycleType.TAPPING || a_type == eCycleType.NATIVETAPPING;
		}

		public static Boolean IsTurningCycle(eCycleType a_type)
		{
			return s_turningCycles.Contains(a_type);
		}

		public static Boolean CheckCycleSetup(domOptfile a_optfile, INamed a_obj)
		{
			// Turns a setup name into a cycle name, for example "Tapping Setup" to "Tapping" to
			// "TAPPING"; inner spaces become underscores.
			var setupName = a_obj.Name
									.Replace(" Setup", string.Empty)
									.Replace(' ', '_')
									.ToUpperInvariant();

			return a_optfile.CannedCycles.Supported[uEnum<eCycleType>.Parse(setupName, true)];
		}

		#region GuiContextFilter

		public static void EnableGuiContextFilter(this domOptfile a_optFile, Boolean a_value)
		{
			// Returns early when the state is unchanged, so no Update notification is raised for
			// nothing.
			if (s_enabled == a_value)
			{
				return;
			}

			s_enabled = a_value;

			//Refresh display
			a_optFile.Notify(eAction.Update);
		}

		public static IEnumerable<domCommandBase> GetGuiCommands(this domOptfile a_optFile,
																Boolean a_sortByName = false)
		{
			// Where is lazy, so the filter runs when the result is enumerated, using s_enabled as
			// it is at that moment.
			var filteredCommands = a_optFile.Commands.Values.Where(cmd => CheckFilter(a_optFile, cmd));

			if (a_sortByName)
			{
				return filteredCommands.OrderBy(o => o.Name);
			}

			return filteredCommands;
		}

		public static IEnumerable<domParameterBase> GetGuiParameters(this domOptfile a_optFile,
																	Boolean a_sortByName = false)
		{
			var filteredParams = a_optFile.Parameters.Values.Where(param => CheckFilter(a_optFile, param));

			if (a_sortByName)
			{
				return filteredParams.OrderBy(o => o.Name);
			}

			return filteredParams;
		}

		public static Boolean CheckFilter(this domOptfile a_optFile, domCommandBase a_cmd)
		{
			// While enabled, s_contextPredicateList must have an entry for the command's
			// GuiContext, or the dictionary lookup throws.
			return !s_enabled || s_contextPredicateList[a_cmd.GuiContext](a_optFile, a_cmd);
		}

		public static Boolean CheckFilter(this domOptfile a_optFile, domParameterBase a_param)
		{
			// Parameters must also not be STYLE_VARIABLE while filtering is on. When it is off,
			// those pass as well.
			return !s_enabled || (s_contextPredicateList[a_param.GuiContext](a_optFile, a_param)
									&& a_param.Category != eParameterCategory.STYLE_VARIABLE);
		}

		public static Boolean AnyCycleIsSupported(domOptfile a_optfile)
		{
			// Turning cycles are skipped, so only non-turning support counts, and the first
			// supported one ends the search with true.
			foreach (eCycleType cycleType in Enum.GetValues(typeof(eCycleType)))
			{
				if (IsTurningCycle(cycleType))
				{
					continue;
				}

				if (a_optfile.CannedCycles.Supported[cycleType])
				{
					return true;
				}
			}

			return false;
		}

		#endregion
	}
}
