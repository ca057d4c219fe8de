/*
 * Exposes a rotary-axis parameter's angle roll-over and angle style as comparable, mergeable
 * display properties. Reads cast the wrapped object to the rotary-axis type, and writes go through
 * the modification manager as commands.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	using Dom = Veltelio.Postprocessor.Dom.Optfile;

	[AllowMerge]
	public class domParameterRotaryAxisWrapper : domParameterWrapper
	{
		public domParameterRotaryAxisWrapper(Dom.domParameterRotaryAxis a_obj) : base(a_obj) { }

		[Comparable]
		[AllowMerge]
		[DisplayName("Angle Roll Over")]
		public Dom.eAngleRollOver AngleRollOver
		{
			get { return (m_obj as Dom.domParameterRotaryAxis).AngleRollOver; }
			// The setter does not assign the value itself. It issues a ParameterAngleRollOver
			// command with the wrapper's Modifier, the same way AngleStyle does below.
			set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterAngleRollOver, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[DisplayName("Angle Style")]
		public Dom.eAngleStyles AngleStyle
		{
			get { return (m_obj as Dom.domParameterRotaryAxis).AngleStyle; }
			set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterAngleStyle, m_obj, value); }
		}
	}
}
