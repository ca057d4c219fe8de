namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System.Collections.Generic;
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// A DuctPost option file: its words, codes, keys and blocks. The same class holds the built-in
	/// DuctPost vocabulary (domDuctPostConverter.CreateDuctpostOptfile) and what a file read by
	/// domDuctPostReader defines.
	/// </summary>
	public class domDuctPostOptFile
	{
		#region Constructors
		public domDuctPostOptFile()
		{
			Words = new Dictionary<string, domDPWord>();
			Codes = new Dictionary<string, domDPCode>();
			Keys = new Dictionary<string, domDPKey>();
			Blocks = new Dictionary<string, domDPBlock>();
			CodeGroups = new Dictionary<string, domDPCodeGroup>();
			foreach (string name in new string[] { "Data Type", "Azimuth Clamp", "Drilling Cycle Type", "Motion Mode", "Clamp", "Cutter Compensation Mode",
				"Coolant Mode", "Feed Mode", "Output Linear Units", "Spindle Mode", "Tool Length Compensation Mode", "Plane Mode" })
			{
				CodeGroups.Add(name, new domDPCodeGroup(name));
			}
		}
		#endregion

		#region Public properties
		public Dictionary<string, domDPWord> Words { get; private set; }
		public Dictionary<string, domDPCode> Codes { get; private set; }
		public Dictionary<string, domDPKey> Keys { get; private set; }
		public Dictionary<string, domDPBlock> Blocks { get; private set; }
		public Dictionary<string, domDPCodeGroup> CodeGroups { get; private set; }
		#endregion

		#region Public methods
		public domDPWord AddWord(string a_name, string a_letter)
		{
			domDPWord word = new domDPWord(a_name, a_letter);
			Words[a_name] = word;
			return word;
		}

		public domDPCode AddCode(string a_name, int a_number)
		{
			return AddCode(a_name, a_number, null, null, null, null, null);
		}

		public domDPCode AddCode(string a_name, int a_number, domDPCodeGroup a_group, string a_groupValue)
		{
			return AddCode(a_name, a_number, a_group, null, null, a_groupValue, null);
		}

		/// <param name="a_word">Name of the word the code writes its value with; null for none.</param>
		/// <param name="a_blocks">Names of the blocks that carry the code.</param>
		public domDPCode AddCode(string a_name, int a_number, domDPCodeGroup a_group = null, string a_word = null, int? a_wordValue = null,
			string a_groupValue = null, domCodeAssociationData a_association = null, params string[] a_blocks)
		{
			domDPCode code = new domDPCode(a_name, a_number)
			{
				Group = a_group,
				GroupValue = a_groupValue,
				Word = (null == a_word) ? null : GetWord(a_word),
				WordValue = a_wordValue,
				Association = a_association
			};
			code.Blocks.AddRange(a_blocks);
			if (null != a_group)
			{
				a_group.Codes.Add(code);
			}
			Codes[a_name] = code;
			return code;
		}

		public domDPKey AddKey(string a_name, string a_word, eValueType a_valueType, domKeyAssociationData a_association = null, params string[] a_blocks)
		{
			domDPKey key = new domDPKey(a_name, (null == a_word) ? null : GetWord(a_word), a_valueType) { Association = a_association };
			key.Blocks.AddRange(a_blocks);
			Keys[a_name] = key;
			return key;
		}

		/// <param name="a_command">The bound command, or null for a block bound to nothing.</param>
		public domDPBlock AddBlock(string a_name, domRetriever<domCommandBase> a_command)
		{
			domDPBlock block = new domDPBlock(a_name, a_command);
			Blocks[a_name] = block;
			return block;
		}

		/// <summary>
		/// Finds a key, else a code, else a word by its name or a synonym; null when none has it.
		/// </summary>
		public domDPElement Find(string a_name)
		{
			return (domDPElement)Find(Keys, a_name) ?? (domDPElement)Find(Codes, a_name) ?? Find(Words, a_name);
		}

		public static T Find<T>(Dictionary<string, T> a_elements, string a_name) where T : domDPElement
		{
			foreach (T element in a_elements.Values)
			{
				if (element.IsNamed(a_name))
				{
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Visits words, codes and keys, then blocks, each in the order they were added.
		/// </summary>
		public void Accept(IDPOptfileVisitor a_visitor)
		{
			foreach (domDPWord word in Words.Values)
			{
				word.Accept(a_visitor);
			}
			foreach (domDPCode code in Codes.Values)
			{
				code.Accept(a_visitor);
			}
			foreach (domDPKey key in Keys.Values)
			{
				key.Accept(a_visitor);
			}
			foreach (domDPBlock block in Blocks.Values)
			{
				block.Accept(a_visitor);
			}
			a_visitor.VisitOptfileEnd(this);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// A word named but not defined in this file writes its own name.
		/// </summary>
		private domDPWord GetWord(string a_name)
		{
			domDPWord word;
			return Words.TryGetValue(a_name, out word) ? word : new domDPWord(a_name, a_name);
		}
		#endregion
	}
}
