/*
 * Turns tokens from an option file into the objects they name. Each parser receives a string
 * enumerator already positioned on its first token, advances it with MoveNext when it needs more
 * tokens, and looks names up in the Optfile's collections. Most lookups go through
 * ParserOfElement, so an unknown name yields the default value instead of an exception. When an
 * expected token is missing, the parser throws. Block item references use ParserOfBlockItemRange,
 * which applies s_reRange to build either a single location or a begin/end range.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using System.IO;

namespace Veltelio.Postprocessor.Dom.Application
{
	public abstract partial class domApplicationBase : IApplication, IFileList, IParserProviderOptfile
	{
		public domNotificationManager NotificationManager
		{
			get
			{
				return this.m_notificationManager;
			}
		}
		/// <summary>
		/// Reads and writes a static member of prcProcessorForReadyOptfile, so the value is shared
		/// by every application instance rather than held per object.
		/// </summary>
		public static string User
		{
			get
			{
				return Main.Processor.prcProcessorForReadyOptfile.User;
			}
			set
			{
				Main.Processor.prcProcessorForReadyOptfile.User = value;
			}
		}
		/// <summary>
		/// The notification is tagged with Context, so a subclass that overrides Context changes
		/// the tag on every notification created here.
		/// </summary>
		public virtual INotification CreateNotification(eAction a_action)
		{
			return domNotifier.CreateNotification(this.Context, a_action);
		}
		public virtual INotification CreateNotification(eAction a_action, params object[] a_parameters)
		{
			return domNotifier.CreateNotification(this.Context, a_action, a_parameters);
		}
		public virtual eContext Context
		{
			get
			{
				return eContext.Application;
			}
		}
		/// <summary>
		/// This and the next member are explicit interface implementations that forward to the
		/// class's own public properties.
		/// </summary>
		IModificationManager IApplication.ModificationManager
		{
			get
			{
				return this.ModificationManager;
			}
		}
		INotificationManager IApplication.NotificationManager
		{
			get
			{
				return this.NotificationManager;
			}
		}
		/// <summary>
		/// Expects two tokens: a command name and then an integer block index. An index that is not
		/// a number makes int.Parse throw a FormatException.
		/// </summary>
		object IParserProviderOptfile.ParserOfBlock(IEnumerator<string> a_strings)
		{
			domCommandBase commandName = this.ParserOfElement(this.Optfile.Commands.ByName, a_strings.Current);
			if (!a_strings.MoveNext())
			{
				throw new Exception("Block index expected");
			}
			return commandName.Blocks[int.Parse(a_strings.Current)];
		}
		object IParserProviderOptfile.ParserOfBlockItem(IEnumerator<string> a_strings)
		{
			// ToLowerInvariant makes the keyword case-insensitive. The accepted forms are "command
			// <name> <location-or-range>" and "structure <name> <index>".
			if (a_strings.Current.ToLowerInvariant() == "command")
			{
				if (!a_strings.MoveNext())
				{
					throw new Exception("Command name expected");
				}
				domCommandBase commandName = this.ParserOfElement(this.Optfile.Commands.ByName, a_strings.Current);
				if (!a_strings.MoveNext())
				{
					throw new Exception("Location or range expected");
				}
				// Returns either a domBlockListLocation or a domBlockItemRange. The two type tests
				// below choose between returning the items in the range and returning the item at
				// the location.
				object blockItemRangeOrLocation = this.ParserOfBlockItemRange(a_strings);
				if (blockItemRangeOrLocation is domBlockItemRange range)
				{
					return commandName.Blocks.GetItemsInRange(range);
				}
				if (blockItemRangeOrLocation is domBlockListLocation location)
				{
					return commandName.Blocks[(IBlockItemLocation)location];
				}
				throw new Exception("Location or range expected");
			}
			if (a_strings.Current.ToLowerInvariant() == "structure")
			{
				if (!a_strings.MoveNext())
				{
					throw new Exception("Structure name expected");
				}
				domStructure structureName = this.ParserOfElement(this.Optfile.Structures.ByName, a_strings.Current);
				if (!a_strings.MoveNext())
				{
					throw new Exception("Item index expected");
				}
				return structureName.Items[int.Parse(a_strings.Current)];
			}
			throw new Exception("'command' or 'structure' expected");
		}
		object IParserProviderOptfile.ParserOfColumn(IEnumerator<string> a_strings)
		{
			domTable tableName = this.ParserOfElement(this.Optfile.Tables.ByName, a_strings.Current);
			if (!a_strings.MoveNext())
			{
				throw new Exception("Column index expected");
			}
			return tableName.Columns[int.Parse(a_strings.Current)];
		}
		object IParserProviderOptfile.ParserOfCommand(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.Commands.ByName, a_strings.Current);
		}
		/// <summary>
		/// Only "true", in any letter case, gives true. Any other text, such as "yes" or "1", gives
		/// false rather than an error.
		/// </summary>
		object IParserProviderOptfile.ParserOfBool(IEnumerator<string> a_strings)
		{
			return a_strings.Current.ToLowerInvariant().Equals("true");
		}
		object IParserProviderOptfile.ParserOfString(IEnumerator<string> a_strings)
		{
			return a_strings.Current;
		}
		object IParserProviderOptfile.ParserOfAxis(IEnumerator<string> a_strings)
		{
			// Head axes are searched before table axes, so if both have an axis with the same
			// name, the head axis is returned.
			domAxisBase axis = this.Optfile.Kinematics.Head.Axes.Find((domAxisBase a_axis) => a_axis.Name == a_strings.Current);
			if (axis != null)
			{
				return axis;
			}
			axis = this.Optfile.Kinematics.Table.Axes.Find((domAxisBase a_axis) => a_axis.Name == a_strings.Current);
			return axis;
		}
		object IParserProviderOptfile.ParserOfCharacterSubstitution(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.CharacterSubstitutions, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfStringVariable(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.StringVariableList, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfDrillingParameter(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.CannedCycles.Parameters, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfFormat(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.Formats.ByName, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfParameter(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.Parameters.ByName, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfRunTimeEvent(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.RunTimeEvents, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfStructure(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.Structures.ByName, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfTable(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.Tables.ByName, a_strings.Current);
		}
		public object ParserOfText(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.Texts.ByName, a_strings.Current);
		}
		public object ParserOfHelpDocument(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.HelpDocuments.ByName, a_strings.Current);
		}
		public object ParserOfHelpImage(IEnumerator<string> a_strings)
		{
			return this.ParserOfElement(this.Optfile.HelpImages.ByName, a_strings.Current);
		}
		public object ParserOfStringsArray(IEnumerator<string> a_strings)
		{
			// Splits on commas without trimming, so "a, b" gives "a" and " b". An empty token
			// gives one empty string.
			return a_strings.Current.Split(new char[] { ',' });
		}
		object IParserProviderOptfile.ParserOfGroupState(IEnumerator<string> a_strings)
		{
			// Expects a parameter name followed by a state ID. The parameter must hold a group
			// value before the enumerator is advanced to the state token.
			domParameterBase parameter = this.ParserOfElement(this.Optfile.Parameters.ByName, a_strings.Current);
			if (!parameter.ParameterValue.IsGroup)
			{
				throw new Exception("Parameter isn't group");
			}
			if (!a_strings.MoveNext())
			{
				throw new Exception("Group state ID expected");
			}
			domParameterValueGroup groupValue = parameter.ParameterValue as domParameterValueGroup;
			return this.ParserOfElement(groupValue.States, a_strings.Current);
		}
		object IParserProviderOptfile.ParserOfLink(IEnumerator<string> a_strings)
		{
			if (string.Compare(a_strings.Current, "link", true) == 0)
			{
				if (!a_strings.MoveNext())
				{
					throw new Exception("Link mode expected");
				}
				bool positive = true;
				if (string.Compare(a_strings.Current, "negative", true) == 0)
				{
					positive = false;
				}
				else if (string.Compare(a_strings.Current, "positive", true) != 0)
				{
					throw new Exception("Link mode expected");
				}
				if (!a_strings.MoveNext())
				{
					throw new Exception("Parameter name expected");
				}

				return new domLink(this.ParserOfElement(this.Optfile.Parameters.ByName, a_strings.Current)) { Positive = positive };
			}
			throw new Exception("Parser of Link failed");
		}
		object IParserProviderOptfile.ParserOfMtdType(IEnumerator<string> a_strings)
		{
			// Reset followed by MoveNext ignores the caller's position and always reads the first
			// token of the sequence.
			a_strings.Reset();
			a_strings.MoveNext();
			// The built-in kinematics names are matched case-sensitively. Any other token is
			// treated as a file path.
			switch (a_strings.Current)
			{
				case "Mtd3Axis":
					return domKinematics.Create3Axis();

				case "Mtd4AxisHead":
					return domKinematics.Create4AxisHead();

				case "Mtd4AxisTable":
					return domKinematics.Create4AxisTable();

				case "Mtd5AxisHeadHead":
					return domKinematics.Create5AxisHeadHead();

				case "Mtd5AxisTableHead":
					return domKinematics.Create5AxisTableHead();

				case "Mtd5AxisTableTable":
					return domKinematics.Create5AxisTableTable();

				default:
					if (File.Exists(a_strings.Current))
					{
						// An existing file is loaded as external kinematics, and its messages go
						// to this application's notification manager.
						return domKinematics.CreateExternalKinematics(this.NotificationManager, a_strings.Current);
					}
					break;
			}
			// Reached only when the token is neither a built-in name nor a path to an existing
			// file.
			throw new Exception("Parser of MTD failed");
		}
		/// <summary>
		/// find item by ID
		/// </summary>
		protected C ParserOfElement<C>(IDictionary<string, C> a_sourceList, string a_elementId)
		{
			// A missing ID returns default(C), which is null for reference types. Callers that
			// index the result, such as ParserOfBlock, then fail on the null rather than here.
			if (a_sourceList.ContainsKey(a_elementId))
			{
				return a_sourceList[a_elementId];
			}
			else
			{
				return default(C);
			}
		}
		/// <summary>
		/// Parse location or range of blocks
		/// </summary>
		private object ParserOfBlockItemRange(IEnumerator<string> a_strings)
		{
			// The whole current token must match s_reRange, otherwise a range or location cannot
			// be built.
			Match m = s_reRange.Match(a_strings.Current);
			if (!m.Success)
			{
				throw new Exception("Location or range expected");
			}

			// Groups 1 and 2 give the two integers of the start location. No block list is
			// attached, so the location holds only the numbers.
			domBlockListLocation location_begin = new domBlockListLocation((domBlockList)null, int.Parse(m.Groups[1].Value),
				int.Parse(m.Groups[2].Value));

			// When group 3 did not match, the token names one location. For example, if groups 1
			// and 2 capture 3 and 5, the result is location (3, 5).
			if (!m.Groups[3].Success)
			{
				return location_begin;
			}

			// Groups 3 and 4 give the end location. Together with the start location, it forms a
			// range that has no aggregator attached.
			domBlockListLocation location_end = new domBlockListLocation((domBlockList)null, int.Parse(m.Groups[3].Value),
				int.Parse(m.Groups[4].Value));

			return new domBlockItemRange((IBlockAggregator)null, location_begin, location_end);
		}
	}
}
