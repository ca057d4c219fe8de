/*
 * Walks a command's blocks and collects into the shared preview storage every parameter the
 * command touches. Parameters are found as block items, through parameter value holders, as column
 * values, and as prefix/postfix-delimited names inside expressions and If/ElseIf conditions; ids
 * in the ignore list are skipped. At each block-list start the first owning command is recorded
 * and AddCompulsoryItems lets subclasses seed defaults. At each block-list end a fixed set of
 * items is overwritten from the Optfile's info and general settings. Nested commands are walked
 * with this same visitor, so their parameters land in the same storage.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
	public partial class uilPrvCommandsVisitor : IOptfileVisitorOfBlockList, IOptfileVisitorOfBlockItem
	{
		/// <summary>
		/// Filler that owns the Optfile being read; its Storage is captured once into m_storage by
		/// the constructor.
		/// </summary>
		protected uilPrvStorageFiller m_parent;

		protected uilPrvStorage m_storage;

		/// <summary>
		/// Set only once, from the first block list whose parent is a command;
		/// VisitBlockNestedCommand compares against it so a command is not walked again through a
		/// reference to itself.
		/// </summary>
		protected domCommandBase m_command;

		/// <summary>
		/// Maps an id to a predicate, and an id counts as ignored only when its predicate returns
		/// true.
		/// </summary>
		private uilPrvCommandsVisitor.uilIgnoredParamList m_ignoredParamList = new uilPrvCommandsVisitor.uilIgnoredParamList();

		public uilPrvCommandsVisitor(uilPrvStorageFiller a_parent)
		{
			this.m_parent = a_parent;
			this.m_storage = a_parent.Storage;
			// These ids are ignored unconditionally. Several of them receive their values in
			// VisitBlockListEnd instead, so the walk itself never adds them.
			this.m_ignoredParamList.AddRange(new string[]
			{
				"OI",
				"SD",
				"WM",
				"RM",
				"MF",
				"MN",
				"VA",
				"CN",
				"CS",
				"FV",
				"AU",
				"CM",
				"CR",
				"LM",
				"VB",
				"VC",
				"GY",
				"GM",
				"GD",
				"GH",
				"GT",
				"GS",
				"CT",
				"CD",
				"PM",
				"UC"
			});
			// UE is ignored unless linear units are imperial, and ET is ignored when the multiaxis
			// specific tolerance is in use. Both predicates disregard the id they receive.
			this.m_ignoredParamList.Add("UE", (string o) => this.m_parent.Optfile.General.UnitsLinear != eUnitsLinear.Imperial);
			this.m_ignoredParamList.Add("ET", (string o) => this.m_parent.Optfile.Multiaxis.UseSpecificTolerance);
		}

		private bool IsParameterIgnored(string a_id)
		{
			// Ids absent from the list are not ignored, so an unknown id yields false rather than
			// a lookup failure.
			return this.m_ignoredParamList.ContainsKey(a_id) && this.m_ignoredParamList[a_id](a_id);
		}

		public virtual void AddCompulsoryItems()
		{
		}

		private void ParseExpression(string a_expression)
		{
			// The regex is rebuilt on each call from the escaped prefix and postfix and captures
			// word characters and spaces between them. For an expression naming XA and an id
			// missing from the parameter table, only XA is added; names that are not in the table,
			// or are ignored, are dropped silently.
			Regex regex = new Regex(Regex.Escape(domExpressionHelper.ParameterPrefix) + "([\\w\\s]+)" + Regex.Escape(domExpressionHelper.ParameterPostfix), RegexOptions.CultureInvariant);
			foreach (object obj in regex.Matches(a_expression))
			{
				Match match = (Match)obj;
				if (this.m_parent.Optfile.Parameters.ContainsKey(match.Groups[1].Value) && !this.IsParameterIgnored(match.Groups[1].Value))
				{
					this.m_storage.Add(this.m_parent.Optfile.Parameters[match.Groups[1].Value]);
				}
			}
		}

		public bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
		{
			// Records the owning command only while m_command is still null, so later lists
			// reached through nested commands do not replace it.
			domBlockList domBlockList = a_list as domBlockList;
			if (domBlockList.Parent is domCommandBase && this.m_command == null)
			{
				this.m_command = (domBlockList.Parent as domCommandBase);
			}
			// Runs on every block-list start, including lists reached through nested commands, so
			// the defaults are seeded again each time.
			this.AddCompulsoryItems();
			return true;
		}

		public void VisitBlockListEnd(IOptfileElementArrayListRO a_list)
		{
			// Overwrites items by id after the list is walked. The CR and LM dates are converted
			// to local time before formatting, and NC, KF, UC and the IT/JT/KT items get fixed
			// values.
			this.m_storage.SetItemValue("MN", this.m_parent.Optfile.Info.MachineToolManufacturer);
			this.m_storage.SetItemValue("VA", this.m_parent.Optfile.Info.MachineToolModel);
			this.m_storage.SetItemValue("CN", this.m_parent.Optfile.Info.ControllerManufacturer);
			this.m_storage.SetItemValue("CS", this.m_parent.Optfile.Info.ControllerSeries);
			this.m_storage.SetItemValue("VB", this.m_parent.Optfile.Info.SpecialNotes);
			this.m_storage.SetItemValue("PM", domApplicationVersion.Version);
			this.m_storage.SetItemValue("FV", 3186.ToString());
			this.m_storage.SetItemValue("VC", this.m_parent.Optfile.Name);
			this.m_storage.SetItemValue("NC", "test_program");
			this.m_storage.SetItemValue("N", this.m_parent.Optfile.General.BlockNumberMin.ToString());
			this.m_storage.SetItemValue("KF", "1");
			this.m_storage.SetItemValue("AU", this.m_parent.Optfile.Info.CreatedBy);
			this.m_storage.SetItemValue("UC", "user");
			this.m_storage.SetItemValue("CM", this.m_parent.Optfile.Info.CustomerName);
			this.m_storage.SetItemValue("CR", TimeZone.CurrentTimeZone.ToLocalTime(this.m_parent.Optfile.Info.CreatedDate).ToString());
			this.m_storage.SetItemValue("LM", TimeZone.CurrentTimeZone.ToLocalTime(this.m_parent.Optfile.Info.LastModifiedDate).ToString());
			this.m_storage.SetItemValue("IT", "0.0");
			this.m_storage.SetItemValue("JT", "0.0");
			this.m_storage.SetItemValue("KT", "1.0");
		}

		public bool VisitBlockStart(IBlockRO a_list)
		{
			// Disabled blocks yield false; the Start methods in this class return false to decline
			// a subtree, as they do for text items and link lists.
			return !a_list.Disabled;
		}

		public void VisitBlockEnd(IBlockRO a_list)
		{
		}

		public bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		public void VisitBlockItemListEnd(IOptfileElementArrayListRO a_list)
		{
		}

		public bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		public void VisitColumnListEnd(IOptfileElementArrayListRO a_list)
		{
		}

		public void VisitBlockNull(IBlockRO a_item)
		{
		}

		public void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
		{
			// Walks the referenced command's blocks with this same visitor, unless its id equals
			// the recorded command's id. When no command has been recorded yet, the referenced
			// command is always walked.
			if (this.m_command == null || !a_item.Reference.Id.Equals(this.m_command.Id))
			{
				a_item.Reference.Blocks.Accept(this);
			}
		}

		public void VisitBlockNestedText(IBlockNestedTextRO a_item)
		{
		}

		public void VisitBlockDescription(IBlockDescriptionRO a_item)
		{
		}

		public void VisitBlockItemNull(IBlockItemRO a_item)
		{
		}

		public bool VisitColumnStart(IColumnRO a_item)
		{
			return true;
		}

		public void VisitColumnEnd(IColumnRO a_item)
		{
		}

		public void VisitColumnValueHolderFunction(IParameterValueHolderRO a_holder)
		{
		}

		public void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			// Column expressions contribute only the parameters named inside them.
			this.ParseExpression(a_holder.Value.ToString());
		}

		public void VisitColumnValueHolderNull(IParameterValueHolderRO a_holder)
		{
		}

		public void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
		{
		}

		public virtual bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
		{
			bool result;
			// Ignored parameters return false and are not added; all other parameters are added to
			// storage before their value holders are visited.
			if (this.IsParameterIgnored(a_item.Reference.Id))
			{
				result = false;
			}
			else
			{
				this.m_storage.Add(a_item.Reference as domParameterBase);
				result = true;
			}
			return result;
		}

		public void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
		{
			// VisitValueHolder returns the simplified storage item for the holder; explicit values
			// are copied as text.
			this.VisitValueHolder(a_holder).Value = a_holder.Value.ToString();
		}

		public void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			// Expression and function values are blanked in the item, and for expressions the
			// parameters they name are still collected.
			this.VisitValueHolder(a_holder).Value = string.Empty;
			this.ParseExpression(a_holder.Value.ToString());
		}

		public void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
		{
			this.VisitValueHolder(a_holder).Value = string.Empty;
		}

		public virtual void VisitParameterValueHolderNull(IParameterValueHolderRO a_holder)
		{
		}

		public void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
		{
			domParameterValueHolderParameter domParameterValueHolderParameter = a_holder as domParameterValueHolderParameter;
			uilPrvStorageItemSimplified uilPrvStorageItemSimplified = this.VisitValueHolder(domParameterValueHolderParameter);
			domParameterBase reference = domParameterValueHolderParameter.Reference as domParameterBase;
			// When the referenced parameter is ignored, it is not added and the item's value is
			// left unchanged; otherwise the item shows the referenced parameter's name.
			if (!this.IsParameterIgnored(reference.Id))
			{
				this.m_storage.Add(reference);
				uilPrvStorageItemSimplified.Value = reference.Name;
			}
		}

		public void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
		{
			domParameterBase domParameterBase = a_holder.Value as domParameterBase;
			// TS, TN and TP are excluded here in addition to the ignore list.
			if (!(domParameterBase.Id == "TS") && !(domParameterBase.Id == "TN") && !(domParameterBase.Id == "TP") && !this.IsParameterIgnored(domParameterBase.Id))
			{
				this.m_storage.Add(domParameterBase);
			}
		}

		public void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
		{
		}

		public bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
		{
			return false;
		}

		public void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_item)
		{
		}

		public void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_item)
		{
		}

		public void VisitLink(ILinkRO a_link)
		{
		}

		public void VisitLinkListEnd(IOptfileElementMapListRO a_links)
		{
		}

		public bool VisitLinkListStart(IOptfileElementMapListRO a_links)
		{
			return false;
		}

		public void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
		{
			// The If and ElseIf conditions are scanned for parameter names just like value
			// expressions; Else and EndIf carry no expression.
			this.ParseExpression(a_item.Expression);
		}

		public void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
		{
			this.ParseExpression(a_item.Expression);
		}

		public void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
		{
		}

		public void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
		{
		}

		/// <summary>
		/// Add(id) registers an always-true predicate. Because the list is a Dictionary, adding an
		/// id twice throws an ArgumentException.
		/// </summary>
		private class uilIgnoredParamList : Dictionary<string, Predicate<string>>
		{
			public void Add(string a_id)
			{
				base.Add(a_id, (string o) => true);
			}

			public void AddRange(params string[] a_idList)
			{
				Array.ForEach<string>(a_idList, delegate(string o)
				{
					this.Add(o);
				});
			}
		}
	}
}
