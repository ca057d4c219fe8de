/*
 * Lets callers run a modification command by its eModificationCommand enum value. The value is
 * converted to its string id and forwarded to the string-based ExecuteCommand.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	/// <summary>
	/// Enhanced modification manager specific for postprocessor
	/// </summary>
	public static class domModificationManagerEx
	{
		public static void ExecuteCommand( this IModificationManager a_this, eModificationCommand a_eId,
			params object[] a_parameters)
		{
			a_this.ExecuteCommand(m_idConverter.ConvertToString(a_eId), a_parameters);
		}

		/// <summary>
		/// A single converter for the enum type, shared by all calls.
		/// </summary>
		private static domEnumConverter m_idConverter = new domEnumConverter(
			typeof(eModificationCommand));
	}
}
