/*
 * Sets the spline mode of the optfile's arcs and splines through a field command that is built
 * anew on each set. When the new mode is not Linearisation and the command list contains "SM",
 * DisallowCommand is called for that command with a resource message.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Properties = Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Application
{
	public class domMCSplineMode : domMCArcSupport3Axis
	{
		public domMCSplineMode(string a_sId, Func<domOptfile> a_optFileFunc, params string[] a_commandNames) :
			base(a_sId, a_optFileFunc, a_commandNames)
		{
		}

		public override System.Collections.IList Parameters
		{
			set
			{
				domOptfile optfile = value[0] as domOptfile;
				eSplineMode splineMode = (eSplineMode)value[1];
				domArcsSplines arcs = optfile.ArcsSplines;
				m_mcSequence.Clear();

				// The getter and setter capture this call's arcs object, so the command reads and
				// writes only that optfile's spline mode.
				IModificationCommand mc = domModificationManager.CreateForSimpleField<eSplineMode>("spline mode internal",
					() =>
					{
						return arcs.SplineMode;
					},
					(a_value) =>
					{
						arcs.SplineMode = a_value;
					}, true);

				mc.Parameters = new object[] { splineMode };
				m_mcSequence.Add(mc);
				if (splineMode != eSplineMode.Linearisation && optfile.Commands.ContainsKey("SM"))
					DisallowCommand(optfile.Commands["SM"], Properties.Strings.s71818001);
			}
		}
	}
}
