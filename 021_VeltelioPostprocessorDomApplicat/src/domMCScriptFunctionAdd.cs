/*
 * Fills a script function template and passes the result to a single change-script command, which
 * is cloned in the constructor. Parameters: [0] the function name, [1] the template, [2] the text
 * placed before the function, and [3] the function body. The command receives value[2], the filled
 * template and a newline.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Application
{
	public class domMCScriptFunctionAdd : domMCCompoundBase
	{
		private domApplicationBase m_application;

		public domMCScriptFunctionAdd(string a_id, IModificationCommand a_mcChangeScript, domApplicationBase a_application)
			: base(a_id)
		{
			m_mcSequence.Add((System.ICloneable)a_mcChangeScript.Clone()
					as IModificationCommand);
			m_application = a_application;
		}

		public override System.Collections.IList Parameters
		{
			set
			{
				String sFunctionTemplate = value[1].ToString();
				// The name and user name are substituted before the date tokens, so any date token
				// inside them would also be expanded. The body is substituted last, so date tokens
				// in the body stay literal.
				sFunctionTemplate = sFunctionTemplate.Replace("%function_name%", value[0].ToString());
				sFunctionTemplate = sFunctionTemplate.Replace("%user_name%", domApplicationBase.User);
				// Now is read once, so every date token reflects the same instant.
				DateTime currentDateTime = DateTime.Now;
				// A lone custom specifier needs the % prefix, or .NET would read it as a standard
				// format. At 21:05, for example, %h% gives "9", %hh% gives "09" and %H% gives
				// "21".
				sFunctionTemplate = sFunctionTemplate.Replace("%h%", currentDateTime.ToString("%h"));
				sFunctionTemplate = sFunctionTemplate.Replace("%hh%", currentDateTime.ToString("hh"));
				// "%t" yields the first character of the AM/PM designator.
				sFunctionTemplate = sFunctionTemplate.Replace("%t%", currentDateTime.ToString("%t"));
				sFunctionTemplate = sFunctionTemplate.Replace("%HH%", currentDateTime.ToString("HH"));
				sFunctionTemplate = sFunctionTemplate.Replace("%H%", currentDateTime.ToString("%H"));
				sFunctionTemplate = sFunctionTemplate.Replace("%ss%", currentDateTime.ToString("ss"));
				sFunctionTemplate = sFunctionTemplate.Replace("%s%", currentDateTime.ToString("%s"));
				sFunctionTemplate = sFunctionTemplate.Replace("%yyyy%", currentDateTime.ToString("yyyy"));
				sFunctionTemplate = sFunctionTemplate.Replace("%yy%", currentDateTime.ToString("yy"));
				sFunctionTemplate = sFunctionTemplate.Replace("%dddd%", currentDateTime.ToString("dddd"));
				sFunctionTemplate = sFunctionTemplate.Replace("%ddd%", currentDateTime.ToString("ddd"));
				sFunctionTemplate = sFunctionTemplate.Replace("%dd%", currentDateTime.ToString("dd"));
				sFunctionTemplate = sFunctionTemplate.Replace("%d%", currentDateTime.ToString("%d"));
				sFunctionTemplate = sFunctionTemplate.Replace("%MMMM%", currentDateTime.ToString("MMMM"));
				sFunctionTemplate = sFunctionTemplate.Replace("%MMM%", currentDateTime.ToString("MMM"));
				sFunctionTemplate = sFunctionTemplate.Replace("%MM%", currentDateTime.ToString("MM"));
				sFunctionTemplate = sFunctionTemplate.Replace("%M%", currentDateTime.ToString("%M"));
				sFunctionTemplate = sFunctionTemplate.Replace("%mm%", currentDateTime.ToString("mm"));
				sFunctionTemplate = sFunctionTemplate.Replace("%m%", currentDateTime.ToString("%m"));
				sFunctionTemplate = sFunctionTemplate.Replace("%function_body%", value[3].ToString());
				// Index 0 is the clone made in the constructor; each set overwrites its
				// parameters.
				m_mcSequence[0].Parameters = new object[] { value[2].ToString() + sFunctionTemplate
					+ Environment.NewLine};
			}
		}
	}
}
