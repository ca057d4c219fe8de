#region Using directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile.Properties;
#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Used to manage script initialisation requests for parameters - but only certain parameters
	/// can be initialised for the output block.
	/// </summary>
	
	public class	domParamFixInitInScript
	{
		#region Object attributes
		/// <summary>
		/// May be null, in which case FixNotInitialisableParams does nothing.
		/// </summary>
		private	domOptfile								m_optfile;
		private	INotifierInteractive					m_notificationManager;
		/// <summary>
		/// Keyed by parameter id, so only the latest request per parameter is kept.
		/// </summary>
		private	Dictionary<string, ScriptFixInitTuple>	m_ScriptFixInitStrings = new Dictionary<string, ScriptFixInitTuple>();
		#endregion

		#region Object constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="domParamFixInitInScript" /> class.
		/// </summary>
		/// <param name="a_optfile" type="Optfile.domOptfile">
		///    <para>
		/// An Optfile that contains the not initialisable parameters that have been requested
		/// for initialisation, in which case the script adding functioonality of this
		/// class will be employed.
		/// </para>
		/// </param>
		/// <param name="a_notificationManager" type="Fundamental.INotifierInteractive">
		///    <para>
		/// A notifier that informs the user of parameters that cannot be initialised from the UI.
		/// </para>
		/// </param>
		public	domParamFixInitInScript(domOptfile a_optfile, INotifierInteractive a_notificationManager)
		{
			m_optfile				= a_optfile;
			m_notificationManager	= a_notificationManager;
		}

		#endregion

		#region Object properties
		/// <summary>
		/// Gets the strings.
		/// </summary>
		/// <value>
		/// The strings.
		/// </value>
		public	Dictionary<string, ScriptFixInitTuple>	Strings
		{
			get
			{
				return	m_ScriptFixInitStrings;
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Creates a scriptlet that can be added to the output block that will initialise a
		/// parameter that the Optfile has defined as 'cannot be initialised from the UI'.
		/// </summary>
		/// <param name="a_parameterId">The parameter id.</param>
		/// <param name="a_oInitialValue">The initial value to hard-code into the scriptlet.</param>
		/// <param name="a_bFirstOutput">if set to <c>true</c> [a_b first output].</param>
		/// <param name="a_paramValueType">The parameter ValueType.</param>
		/// <param name="a_language">The language that the Optfile is to be written in; this determines the scriptlet's language.</param>
		/// <returns></returns>
		private string	GetParamFixScript(string a_parameterId, object a_oInitialValue, bool a_bFirstOutput, eValueType a_paramValueType, eLanguage a_language)
		{
			string	sScriptLet = "";
			string	sValue	= "";

			// We are going to go to the appropriate optfile editor scipting language.
			sScriptLet = domOptfileReader3018.GetScriptlet(Properties.Resources.ScriptletSetParamAndUpdatedProperty, a_language);

			sScriptLet = sScriptLet.Replace("{0}", a_parameterId);

			// Let's see what parameter value we are using, and change the scriptlet to reflect what
			// language should be used to initialise it.
			if	(a_oInitialValue.GetType() == typeof(string) && a_paramValueType != eValueType.Duration)
			{
				// Inside the quoted literal JScript escapes backslashes and quotes; VBScript doubles its
				// quotes.
				sValue = "\"" + (a_language == eLanguage.VBScript ? a_oInitialValue.ToString().Replace("\"", "\"\"")
					: a_oInitialValue.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"")) + "\"";
			}
			else if (a_paramValueType == eValueType.Date)
			{
				// Casts assume Date and Time values are DateTime; any other type throws
				// InvalidCastException.
				DateTime d = (DateTime)a_oInitialValue;
				// Year first with slashes (2020/12/31) and a 24-hour time are read as the same value
				// under any regional settings.
				sValue = "\"" + d.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "\"";
			}
			else if (a_paramValueType == eValueType.Time)
			{
				DateTime	t = (DateTime)a_oInitialValue;
				sValue = "\"" + t.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "\"";
			}
			else if (a_paramValueType == eValueType.Integer)
			{
				sValue = a_oInitialValue.ToString();
			}
			else
			{
				// Commas become dots so a value formatted as 1,5 under a comma-decimal culture is
				// emitted as 1.5.
				sValue = a_oInitialValue.ToString().Replace(',', '.');
			}
			
			sScriptLet = sScriptLet.Replace("{1}", sValue);
			
			if	(a_bFirstOutput == true)
			{
				sScriptLet = sScriptLet.Replace("{2}", "2");
			}
			else
			{
				sScriptLet = sScriptLet.Replace("{2}", "1");
			}
			
			return	sScriptLet;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Initialises the parameter. The criteria for initialising parameters comes from a
		/// 'initialisable' field which comes from the Optfile, which indicates whether the parameter
		/// can be initialised directly, only in a script, or not at all.
		/// </summary>
		/// <param name="a_parameter">The parameter.</param>
		/// <param name="a_oInitialValue">The initial value.</param>
		/// <param name="a_bFirstOutput">if set to <c>true</c> this is the first output.</param>
		/// <param name="a_initialisationType">Type of default-ness to set.</param>
		public	void	InitialiseParam(domParameterBase a_parameter, object a_oInitialValue, bool a_bFirstOutput, eInitialisationType a_initialisationType)
		{
			string	sNotificationMsg = string.Empty;
            eParameterInitialisable initialisable = a_parameter.Initialisable;

			switch	(initialisable)
			{
                case    eParameterInitialisable.Yes:
					a_parameter.ParameterValue.Initialise(a_oInitialValue, a_bFirstOutput, a_initialisationType);
					break;

				case	eParameterInitialisable.InScriptOnly:
					// Removing first lets a repeated request replace the earlier one instead of
					// throwing on a duplicate key.
					if	(m_ScriptFixInitStrings.Keys.Contains(a_parameter.Id))
					{
						m_ScriptFixInitStrings.Remove(a_parameter.Id);
					}

					m_ScriptFixInitStrings.Add(a_parameter.Id, new ScriptFixInitTuple { InitialValue = a_oInitialValue, bIsFirstOutputOnInit = a_bFirstOutput, paramValueType = a_parameter.ValueType });

					sNotificationMsg = string.Format(Veltelio.Postprocessor.CommonResources.Properties.Strings.s97380001, a_parameter.Name);
					break;

				case	eParameterInitialisable.No:
					sNotificationMsg = string.Format(Veltelio.Postprocessor.CommonResources.Properties.Strings.s97380002, a_parameter.Name);
					break;
			}

			if	(m_notificationManager != null && string.IsNullOrEmpty(sNotificationMsg) == false)
			{
				// Better to tell the user, than to silently ignore the erroneous requests for parameter value
				// initialisation.
				m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Application, eAction.Message, sNotificationMsg));
			}
		}

		/// <summary>
		/// Fixes the not initialisable params.
		/// </summary>
		public	void	FixNotInitialisableParams()
		{
			if	(m_optfile == null)
			{
				return;
			}

			if	(m_ScriptFixInitStrings.Values.Count > 0)
			{
				string s = domOptfileReader3018.GetScriptlet(Properties.Resources.ScriptletNotInitialisableParamsBeg, m_optfile.Script.Language);
				foreach (KeyValuePair<string, ScriptFixInitTuple> entry in m_ScriptFixInitStrings)
				{
					// Throws if a queued id is no longer in the optfile's parameter list.
					m_optfile.Parameters[entry.Key].IsReadOnly = false;	// Just in case the parameter is read only we switch it off.
					s += GetParamFixScript(entry.Key, entry.Value.InitialValue, entry.Value.bIsFirstOutputOnInit, entry.Value.paramValueType, m_optfile.Script.Language);
				}
				s += domOptfileReader3018.GetScriptlet(Properties.Resources.ScriptletNotInitialisableParamsEnd, m_optfile.Script.Language);
				m_optfile.Script.Text = m_optfile.Script.Text + s;
			}
		}
		#endregion
	}
}
