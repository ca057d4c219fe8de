using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Splits the command line of the program into switches and arguments.
	///	A switch starts with '-' (a path may start with '/'). With the key-value separator in it,
	///	it is one key with a value ("-p=4"); without, each letter is a key with an empty value
	///	("-is" gives i and s). Everything else is an argument, kept in order.
	///</summary>
	public sealed class uCommandLineParser
	{
		private static readonly uCommandLineParser s_inst = new uCommandLineParser ();

		private string m_sKeyValueSeparator = "=";
		private List<string> m_arguments = new List<string> ();
		private Dictionary<string, string> m_keys = new Dictionary<string, string> ();

		private uCommandLineParser ()
		{
		}

		///<summary>The parser of the program's command line</summary>
		public static uCommandLineParser Inst
		{
			get { return s_inst; }
		}

		///<summary>Separates the key of a switch from its value</summary>
		public string KeyValueSeparator
		{
			get { return m_sKeyValueSeparator; }
			set { m_sKeyValueSeparator = value; }
		}

		///<summary>The arguments that are no switches, in order</summary>
		public List<string> Arguments
		{
			get { return m_arguments; }
		}

		///<summary>The switches: key to value ("" when the switch has none)</summary>
		public Dictionary<string, string> Keys
		{
			get { return m_keys; }
		}

		///<summary>
		///	Replaces the arguments and switches by those of a_args
		///</summary>
		///<param name="a_args">The command line arguments</param>
		public void Parse ( string [] a_args )
		{
			m_arguments.Clear ();
			m_keys.Clear ();

			foreach ( string sArg in a_args )
			{
				if ( sArg.Length < 2 || sArg [ 0 ] != '-' )
				{
					m_arguments.Add ( sArg );
					continue;
				}

				string sSwitch = sArg.Substring ( 1 );
				int iSeparator = String.IsNullOrEmpty ( m_sKeyValueSeparator ) ? -1 : sSwitch.IndexOf ( m_sKeyValueSeparator, StringComparison.Ordinal );
				if ( iSeparator > 0 )
				{
					m_keys [ sSwitch.Substring ( 0, iSeparator ) ] = sSwitch.Substring ( iSeparator + m_sKeyValueSeparator.Length );
				}
				else
				{
					foreach ( char cKey in sSwitch )
					{
						m_keys [ cKey.ToString () ] = String.Empty;
					}
				}
			}
		}
	}
}
