namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System.Collections.Generic;
	using System.IO;
	using System.Text.RegularExpressions;
	using Veltelio.Postprocessor.CommonResources.Properties;
	using Veltelio.Postprocessor.Dom.Fundamental;
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// Reads a DuctPost option file (text .opt) into a new option file. One statement a line, '#'
	/// starts a comment, names stand in double quotes:
	/// <code>
	/// word "name" "letter"      the letter(s) a word writes
	/// code "name" value         the value a code writes with its word
	/// key "name" "word"         the word a key writes its value with
	/// block "name"              the lines of a block up to "end"; each line is one NC line of
	///   "text" &lt;name&gt; ...    literal texts and keys, codes or words by name or synonym
	/// end                       (a name is looked up among keys, then codes, then words)
	/// </code>
	/// Words, codes, keys and blocks the DuctPost vocabulary does not know, and blocks it binds to
	/// no command, are named in warnings (context DuctPostImporter) and left out.
	/// </summary>
	public class domDuctPostReader
	{
		#region Fields
		private static readonly Regex s_reToken = new Regex("\"(?<text>[^\"]*)\"|<(?<name>[^>]*)>|(?<word>[^\\s\"<]+)");
		private domNotificationManager m_notificationManager;
		#endregion

		#region Constructors
		public domDuctPostReader(domNotificationManager a_notificationManager)
		{
			m_notificationManager = a_notificationManager;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Author of the new option file.
		/// </summary>
		public string User { private get; set; }
		#endregion

		#region Public methods
		/// <summary>
		/// The option file the DuctPost file at that path converts into; its file is the path with
		/// the extension pmoptz.
		/// </summary>
		public domOptfile Load(string a_path)
		{
			domOptfile optfile = domFactory<domOptfileFactory>.Instance.CreateOptfile(User);
			optfile.File = new FileInfo(Path.ChangeExtension(a_path, "pmoptz"));
			domDuctPostConverter converter = new domDuctPostConverter(optfile);
			domDuctPostOptFile vocabulary = converter.CreateDuctpostOptfile();
			Read(File.ReadAllLines(a_path), vocabulary).Accept(converter);
			return optfile;
		}
		#endregion

		#region Private methods
		private domDuctPostOptFile Read(string[] a_lines, domDuctPostOptFile a_vocabulary)
		{
			domDuctPostOptFile source = new domDuctPostOptFile();
			domDPBlock block = null;
			foreach (string text in a_lines)
			{
				string line = text.Split('#')[0];
				List<Match> tokens = new List<Match>();
				foreach (Match match in s_reToken.Matches(line))
				{
					tokens.Add(match);
				}
				if (0 == tokens.Count)
				{
					continue;
				}
				string statement = tokens[0].Groups["word"].Value;
				if (null != block)
				{
					if (statement == "end")
					{
						block = null;
					}
					else
					{
						block.Lines.Add(ReadLine(tokens, a_vocabulary));
					}
				}
				else if (statement == "word" && 3 == tokens.Count)
				{
					source.AddWord(tokens[1].Groups["text"].Value, tokens[2].Groups["text"].Value);
				}
				else if (statement == "code" && 3 == tokens.Count)
				{
					if (IsKnown(a_vocabulary.Codes, tokens[1].Groups["text"].Value))
					{
						source.AddCode(tokens[1].Groups["text"].Value, 0, null, null, int.Parse(tokens[2].Value));
					}
				}
				else if (statement == "key" && 3 == tokens.Count)
				{
					if (IsKnown(a_vocabulary.Keys, tokens[1].Groups["text"].Value))
					{
						source.AddKey(tokens[1].Groups["text"].Value, tokens[2].Groups["text"].Value, eValueType.None);
					}
				}
				else if (statement == "block" && 2 == tokens.Count)
				{
					string name = tokens[1].Groups["text"].Value;
					domDPBlock known;
					if (!a_vocabulary.Blocks.TryGetValue(name, out known) || null == known.Command)
					{
						Warn(name);
					}
					block = source.AddBlock(name, null);
				}
				else
				{
					Warn(line.Trim());
				}
			}
			return source;
		}

		private List<domDPElement> ReadLine(List<Match> a_tokens, domDuctPostOptFile a_vocabulary)
		{
			List<domDPElement> items = new List<domDPElement>();
			foreach (Match token in a_tokens)
			{
				domDPElement item = token.Groups["name"].Success ? a_vocabulary.Find(token.Groups["name"].Value) : new domDPText(token.Value.Trim('"'));
				if (null == item)
				{
					Warn(token.Value);
				}
				else
				{
					items.Add(item);
				}
			}
			return items;
		}

		private bool IsKnown<T>(Dictionary<string, T> a_elements, string a_name) where T : domDPElement
		{
			if (null == domDuctPostOptFile.Find(a_elements, a_name))
			{
				Warn(a_name);
				return false;
			}
			return true;
		}

		private void Warn(string a_name)
		{
			m_notificationManager.Notify(domNotifier.CreateNotification(eContext.DuctPostImporter, eAction.Warning, Strings.sUnknown + " " + a_name));
		}
		#endregion
	}
}
