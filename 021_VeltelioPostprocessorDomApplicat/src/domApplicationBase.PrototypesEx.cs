using System;
using System.Linq;
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Utilities;

using Veltelio.Postprocessor.CommonResources;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Application
{
  public abstract partial class domApplicationBase : IApplication, IFileList, IParserProviderOptfile
  {
    /// <summary>
    /// Virtual so a derived application can override it and change the registered set. The body
    /// only adds entries, so the result depends on what the collection already holds and on the
    /// order of the Add calls below.
    /// </summary>
    protected virtual void InitialiseModificationCommandPrototypesEx()
    {
			// Field modification for domCommandBase.Name, read through the getter and written
			// through the setter. Its arguments are turned into a command by ParserOfCommand.
			ModificationManager.Prototypes.Add(domModificationManager.CreateForObjectFieldUniversal<domCommandBase, String>("command name",
				a_command => a_command.Name, (a_command, a_value) =>
				{
					a_command.Name = a_value;
					// After the rename, the script's UI text is refreshed for the new name so the
					// displayed script stays in step with the command.
					Optfile.Script.UpdateUiTextIfChanged(a_command.Name);
				}, ((IParserProviderOptfile)this).ParserOfCommand, true));

			// Same pattern as "command name", applied to domParameterBase.Name and parsed with
			// ParserOfParameter.
			ModificationManager.Prototypes.Add(domModificationManager.CreateForObjectFieldUniversal<domParameterBase, String>("parameter name",
				a_parameter => a_parameter.Name, (a_parameter, a_value) =>
				{
					a_parameter.Name = a_value;
					Optfile.Script.UpdateUiTextIfChanged(a_parameter.Name);
				}, ((IParserProviderOptfile)this).ParserOfParameter, true));

			ModificationManager.Prototypes.Add(new domMCSetProtectionModeFirstTime("protection mode set first time"));

			// Layout: [0] the ILinkable owner, [1] the domLink. Do removes any link already stored
			// under the same Id before adding, so the Add never meets a duplicate key. Undo
			// removes the link with that Id if one is present.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("link add",
				a_parameters =>
				{
					ILinkable a_object = a_parameters[0] as ILinkable;
					domLink a_link = a_parameters[1] as domLink;
					if (a_object.Links.ContainsKey(a_link.Id))
						a_object.Links.Remove(a_link.Id);
					a_object.Links.Add(a_link);
				}, a_parameters =>
				{
					ILinkable a_object = a_parameters[0] as ILinkable;
					domLink a_link = a_parameters[1] as domLink;
					if (a_object.Links.ContainsKey(a_link.Id))
						a_object.Links.Remove(a_link.Id);

				}, new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfBlockItem, ((IParserProviderOptfile)this).ParserOfLink }));

			// Mirror of "link add": do removes by Id when present. Undo first clears any link
			// under that Id and then adds the stored link back. It uses the same two parsers,
			// block item then link.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("link remove",
				a_parameters =>
				{
					ILinkable a_object = a_parameters[0] as ILinkable;
					domLink a_link = a_parameters[1] as domLink;
					if (a_object.Links.ContainsKey(a_link.Id))
						a_object.Links.Remove(a_link.Id);
				}, a_parameters =>
				{
					ILinkable a_object = a_parameters[0] as ILinkable;
					domLink a_link = a_parameters[1] as domLink;
					if (a_object.Links.ContainsKey(a_link.Id))
						a_object.Links.Remove(a_link.Id);
					a_object.Links.Add(a_link);
				}, new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfBlockItem, ((IParserProviderOptfile)this).ParserOfLink }));

			// Layout: [0] the table, [1] the old configuration reference, [2] the new one. Do
			// writes index 2 and undo writes index 1. The three parsers match the three positions,
			// all tables.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("table configuration reference",
				a_parameters =>
				{
					domTable a_table = a_parameters[0] as domTable;
					domTable a_configuration_reference = a_parameters[2] as domTable;
					a_table.ConfigurationReference = a_configuration_reference;
				}, a_parameters =>
				{
					domTable a_table = a_parameters[0] as domTable;
					domTable a_configuration_reference = a_parameters[1] as domTable;
					a_table.ConfigurationReference = a_configuration_reference;
				}, new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfTable, ((IParserProviderOptfile)this).ParserOfTable, ((IParserProviderOptfile)this).ParserOfTable }));

			// Layout: [0] block item, [1] old reference, [2] new reference, [3] old value holder,
			// [4] new value holder. Do takes the even indices 2 and 4, undo takes 1 and 3. Only
			// the first position has a parser.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("block item parameter reference",
				a_parameters =>
				{
					domBlockItemParameter a_block_item = a_parameters[0] as domBlockItemParameter;
					domParameterBase a_function = a_parameters[2] as domParameterBase;
					domParameterValueHolderBase a_value_holder = a_parameters[4] as domParameterValueHolderBase;
					a_block_item.Reference = a_function;
					a_block_item.ValueHolder = a_value_holder;
				}, a_parameters =>
				{
					domBlockItemParameter a_block_item = a_parameters[0] as domBlockItemParameter;
					domParameterBase a_function = a_parameters[1] as domParameterBase;
					domParameterValueHolderBase a_value_holder = a_parameters[3] as domParameterValueHolderBase;
					a_block_item.Reference = a_function;
					a_block_item.ValueHolder = a_value_holder;
				}, new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfBlockItem }));

			// Layout: [0] optfile, [1] old kinematics, [2] new kinematics.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("kinematics mtd type",
				a_parameters =>
				{
					domOptfile a_optfile = a_parameters[0] as domOptfile;
					domKinematics a_new_type = a_parameters[2] as domKinematics;
					// The new kinematics takes over the bypass-overtravel flag from the current
					// kinematics, or false when the optfile has none. This keeps the user's
					// setting across a type change. Undo puts back the old object, which still
					// carries its own flag.
					a_new_type.BypassLinearAxisOvertravelChecks = a_optfile.Kinematics == null ? false : a_optfile.Kinematics.BypassLinearAxisOvertravelChecks;
					a_optfile.SetPreDefinedKinematics(a_new_type);
				}, a_parameters =>
				{
					domOptfile a_optfile = a_parameters[0] as domOptfile;
					domKinematics a_old_type = a_parameters[1] as domKinematics;
					a_optfile.SetPreDefinedKinematics(a_old_type);
				}, new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfMtdType }));


			// Do adds [1] to the revision list in [0] and undo removes it. "revision delete" below
			// swaps the two delegates.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("revision add",
				a_parameters => (a_parameters[0] as domRevisionList).Add(a_parameters[1] as domRevision),
				a_parameters => (a_parameters[0] as domRevisionList).Remove(a_parameters[1] as domRevision)));
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("revision delete",
				a_parameters => (a_parameters[0] as domRevisionList).Remove(a_parameters[1] as domRevision),
				a_parameters => (a_parameters[0] as domRevisionList).Add(a_parameters[1] as domRevision)));

			// Parameter value:
			ModificationManager.Prototypes.Add(new domMCParameterChangeValueType("parameter value type", "block item value", "block item value type"));
      // Composite prototypes get their helper prototypes by name. Here the helper is "parameter
      // value initialisation order".
      ModificationManager.Prototypes.Add(new domMCParameterChangeInitOrder("parameter initialisation order", "parameter value initialisation order"));
      // Irreversible: [0] is a sequence of parameters that is renumbered in enumeration order from
      // zero. For example, three parameters P, Q, R get orders 0, 1 and 2.
      ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("update initialisation orders",
        a_parameters =>
        {
          var a_parameter_values = a_parameters[0] as IEnumerable<domParameterBase>;
          Int32 a_counter = 0;
          foreach (var a_parameter_value in a_parameter_values)
          {
            a_parameter_value.ParameterValue.InitialisationOrder = a_counter;
            ++a_counter;
          }
        }));
			// Layout: [0] parameter, [1] eInitialisationType, [2] the required initialisation
			// order (Int32). Undo only calls Uninitialise on the parameter.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("parameter initialise",
				a_parameters =>
				{
					IEnumerable<domParameterBase> a_values = Optfile.Parameters.InitialisedByOrder;
					domParameterBase a_parameter = a_parameters[0] as domParameterBase;
					// The check comes before any order is changed, so a parameter that cannot be
					// initialised leaves every order untouched. The exception carries the
					// parameter's name.
					if (a_parameter.Initialisable != eParameterInitialisable.Yes)
						throw new uException(Strings.s97380003, a_parameter.Name);
					Int32 a_required_order = (Int32)a_parameters[2];
					Int32 a_order = 0;
					a_parameter.ParameterValue.InitialisationOrder = a_required_order;
					// Every other initialised parameter is numbered in sequence, and the required
					// slot is skipped. For example, with required order 1 and A, B, C in order, A
					// gets 0, slot 1 is left for the target, B gets 2 and C gets 3.
					foreach (domParameterBase a_v in a_values)
					{
						if (a_order == a_required_order)
							++a_order;
						a_v.ParameterValue.InitialisationOrder = a_order;
						++a_order;
					}
					// Initialisation runs only after the orders have been assigned.
					a_parameter.ParameterValue.Initialise((eInitialisationType)a_parameters[1]);
				}, a_parameters =>
				{
					(a_parameters[0] as domParameterBase).ParameterValue.Uninitialise();
				}, new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfParameter }));
			// Layout: [0] parameter, [1] value, [2] Boolean flag, [3] eInitialisationType. Undo
			// passes these captured values back to Initialise to rebuild the earlier state.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("parameter uninitialise",
				a_parameters => (a_parameters[0] as domParameterBase).ParameterValue.Uninitialise(),
				a_parameters => (a_parameters[0] as domParameterBase).ParameterValue.Initialise(a_parameters[1], (Boolean)a_parameters[2], (eInitialisationType)a_parameters[3]),
				new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfParameter }));
			// Parameter value axis:
			ModificationManager.Prototypes.Add(domModificationManager.CreateForObjectFieldUniversal<domParameterAxis, Object>("parameter axis", 
				a_object => a_object.Axis, (a_object, a_value) => a_object.Axis = a_value as domAxisBase, 
				((IParserProviderOptfile)this).ParserOfParameter, true));
			// Builds on the "parameter axis" field prototype registered just above it.
			ModificationManager.Prototypes.Add(new domMCParameterAxis("parameter replace axis", "parameter axis"));

      // These group state entries delegate to existing prototypes by name: removal uses
      // uninitialise and value type, and renaming uses script text and block item value.
      ModificationManager.Prototypes.Add(new domMCParametersGroupStateRemove("group state remove", "parameter uninitialise", "block item value type"));
      ModificationManager.Prototypes.Add(new domMCParametersGroupStateRename("group state rename", "script text", "block item value"));
			// Do adds [1] to the group state list in [0]. Undo removes it by its Id, not by
			// reference.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("group state add",
				a_parameters => (a_parameters[0] as domGroupStateList).Add(a_parameters[1] as domGroupState),
				a_parameters => (a_parameters[0] as domGroupStateList).Remove((a_parameters[1] as domGroupState).Id), new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfGroupState }));

			// The list is passed as a lambda, so it is read from the current Optfile each time the
			// command runs, not fixed when it is registered. Commands and parameters use the
			// CheckScript variant, and the other element kinds use the plain one.
			ModificationManager.Prototypes.Add(new domMCAddElementCheckScript<domCommandBase>("command add", () => Optfile.Commands));
			ModificationManager.Prototypes.Add(new domMCAddElementCheckScript<domParameterBase>("parameter add", () => Optfile.Parameters));
			ModificationManager.Prototypes.Add(new domMCAddElement<domFormat>("format add", () => Optfile.Formats));
			ModificationManager.Prototypes.Add(new domMCAddElement<domStructure>("structure add", () => Optfile.Structures));
			ModificationManager.Prototypes.Add(new domMCAddElement<domTable>("table add", () => Optfile.Tables));
			ModificationManager.Prototypes.Add(new domMCAddElement<domText>("text add", () => Optfile.Texts));
			ModificationManager.Prototypes.Add(new domMCAddElement<domHelpDocument>("help document add", () => Optfile.HelpDocuments));
			ModificationManager.Prototypes.Add(new domMCAddElement<domHelpImage>("help image add", () => Optfile.HelpImages));
			ModificationManager.Prototypes.Add(new domMCAddElement<domCharacterSubstitution>("character substitution add", () => Optfile.CharacterSubstitutions));

			// Cast is lazy and First touches only element 0, so [0] must be an
			// IEnumerable<String>, or the cast throws. Every string in it is added, and undo
			// removes the same range.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("debug tooltip add",
				a_parameters => Optfile.DebugTooltipParameters.AddRange(a_parameters.Cast<IEnumerable<String>>().First()),
				a_parameters => Optfile.DebugTooltipParameters.RemoveRange(a_parameters.Cast<IEnumerable<String>>().First())));

			// Inverse of "debug tooltip add", with the same requirement on [0].
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("debug tooltip remove",
				a_parameters => Optfile.DebugTooltipParameters.RemoveRange(a_parameters.Cast<IEnumerable<String>>().First()),
				a_parameters => Optfile.DebugTooltipParameters.AddRange(a_parameters.Cast<IEnumerable<String>>().First())));

			ModificationManager.Prototypes.Add(new domMCAddElement<domRunTimeEvent>("run time event add", () => this.Optfile.RunTimeEvents));
      // Do removes the event in [0] by its Id. Undo adds the same object back.
      ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("run time event remove",
				a_parameters =>
				{
					var a_runtime_events = Optfile.RunTimeEvents;
					var a_item = a_parameters[0] as domRunTimeEvent;
					a_runtime_events.Remove(a_item.Id);
				},
				a_parameters => Optfile.RunTimeEvents.Add(a_parameters[0] as domRunTimeEvent),
        new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfRunTimeEvent, ((IParserProviderOptfile)this).ParserOfString }));
			// Layout: [0] substitution list, [1] old id, [2] new id. Renaming is done by
			// replacement. The value stored under the old id is read, that entry is removed, and a
			// new domCharacterSubstitution is added under the new id with the same value. For
			// example, renaming X to Y leaves only Y, holding X's value.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("character substitution id",
				a_parameters =>
				{
					var a_substitution_list = a_parameters[0] as domCharacterSubstitutionList;
					var a_new_id = (String)a_parameters[2];
					var a_old_id = (String)a_parameters[1];
					var a_value = a_substitution_list[a_old_id].Value;
					a_substitution_list.Remove(a_old_id);
					a_substitution_list.Add(a_new_id, new domCharacterSubstitution(a_new_id, a_value));
				},
				a_parameters =>
				{
					// Undo runs the same replacement the other way: it reads the value under the
					// new id and rebuilds the entry under the old id.
					var a_substitution_list = a_parameters[0] as domCharacterSubstitutionList;
					var a_new_id = (String)a_parameters[2];
					var a_old_id = (String)a_parameters[1];
					var a_value = a_substitution_list[a_new_id].Value;
					a_substitution_list.Remove(a_new_id);
					a_substitution_list.Add(a_old_id, new domCharacterSubstitution(a_old_id, a_value));
				}, new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfCharacterSubstitution, ((IParserProviderOptfile)this).ParserOfString ,((IParserProviderOptfile)this).ParserOfString}));
			// Removes by Id from Optfile.CharacterSubstitutions. Undo adds the stored object back.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("character substitution remove",
				a_parameters =>
				{
					var a_substitution = a_parameters[0] as domCharacterSubstitution;
					Optfile.CharacterSubstitutions.Remove(a_substitution.Id);
				},
				a_parameters => Optfile.CharacterSubstitutions.Add(a_parameters[0] as domCharacterSubstitution),
				new Converter<IEnumerator<string>, Object>[] { ((IParserProviderOptfile)this).ParserOfCharacterSubstitution, ((IParserProviderOptfile)this).ParserOfString, ((IParserProviderOptfile)this).ParserOfString }));

			// Removal is by Id and undo re-adds the same object. No parser array is supplied for
			// these string variable entries.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("string variable remove",
				a_parameters => Optfile.StringVariableList.Remove((a_parameters[0] as domStringVariable).Id),
				a_parameters => Optfile.StringVariableList.Add(a_parameters[0] as domStringVariable)));
			ModificationManager.Prototypes.Add(new domMCAddElement<domStringVariable>("string variable add", () => this.Optfile.StringVariableList));
			// Layout: [0] variable, [1] old id, [2] new id. Both sides write the id through
			// ToString.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("string variable id",
				a_parameters => (a_parameters[0] as domStringVariable).Id = a_parameters[2].ToString(),
				a_parameters => (a_parameters[0] as domStringVariable).Id = a_parameters[1].ToString()));

			// Layout: [0] eCycleType, [1] new flag. Undo writes the negation of [1], so it
			// restores the earlier state only when the command actually flipped the flag.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("supported cycle",
				a_parameters => Optfile.CannedCycles.Supported[(eCycleType)a_parameters[0]] = (Boolean)a_parameters[1],
				a_parameters => Optfile.CannedCycles.Supported[(eCycleType)a_parameters[0]] = !((Boolean)a_parameters[1])));

			// This constructor receives the "script text" prototype object itself, looked up now,
			// along with this application.
			ModificationManager.Prototypes.Add(new domMCScriptFunctionAdd("script function add", ModificationManager.Prototypes["script text"], this));
      // Renaming a script function also touches every place that refers to it. The named
      // prototypes cover script text, advanced commands, block item values, column values and the
      // before/after postprocessing hooks.
      ModificationManager.Prototypes.Add(new domMCScriptFunctionRename("script function rename", "script text",
				"command advanced", "block item value",
        "column value", "before postprocessing",
        "after postprocessing"));

			// Block list editing prototypes. Several later composites reuse "block list insert",
			// "block list remove" and "block list remove element" by name.
			ModificationManager.Prototypes.Add(new domMCBlockListInsertBlock("block list insert block"));
			ModificationManager.Prototypes.Add(new domMCBlockListInsertRange("block list insert"));
			ModificationManager.Prototypes.Add(new domMCBlockListRemoveRange("block list remove"));
			ModificationManager.Prototypes.Add(new domMCBlockListRemoveElement("block list remove element"));
			ModificationManager.Prototypes.Add(new domMCBlockListBlockType("block type"));
      ModificationManager.Prototypes.Add(new domMCBlockListCopyRange("block list copy"));
			ModificationManager.Prototypes.Add(new domMCBlockListMoveRange("block list move"));
      ModificationManager.Prototypes.Add(new domMCUnstructureEverywhere("unstructure everywhere"));
			// Removing a format goes through the "parameter format" prototype for the parameters
			// that use it.
			ModificationManager.Prototypes.Add(new domMCFormatRemove("format remove", "parameter format"));
			// Each list removal also drops the matching block list elements through "block list
			// remove element".
			ModificationManager.Prototypes.Add(new domMCListObjectRemove<domTable>("table remove", "block list remove element"));
			ModificationManager.Prototypes.Add(new domMCListObjectRemove<domText>("text remove", "block list remove element"));
			ModificationManager.Prototypes.Add(new domMCListObjectRemove<domHelpDocument>("help document remove", "block list remove element"));
			ModificationManager.Prototypes.Add(new domMCListObjectRemove<domHelpImage>("help image remove", "block list remove element"));
			ModificationManager.Prototypes.Add(new domMCListObjectRemove<domStructure>("structure remove", "block list remove element"));
			ModificationManager.Prototypes.Add(new domMCListObjectRemove<domCommandBase>("command remove", "block list remove element"));
			// Removing a parameter also uses "debug tooltip remove" for its debug tooltip entries.
			ModificationManager.Prototypes.Add(new domMCListObjectRemove<domParameterBase>("parameter remove", "block list remove element", "debug tooltip remove"));
			// Function removal combines element removal with "block item value type" for values
			// that referred to the function.
			ModificationManager.Prototypes.Add(new domMCFunctionRemove("function remove", "block list remove element", "block item value type"));
			ModificationManager.Prototypes.Add(new domMCBlockListInsertComment("block list insert comment"));
      ModificationManager.Prototypes.Add(new domMCBlockListCommentBlock("block comment"));
      ModificationManager.Prototypes.Add(new domMCUnstructureRange("unstructure"));
      // Paste is built from the per-kind add prototypes plus block list remove and insert.
      ModificationManager.Prototypes.Add(new domMCPasteItems("clipboard paste",
        "format add", "parameter add", "table add",
        "text add", "help document add", "help image add",
        "structure add", "command add",
        "block list remove", "block list insert"));
      // Clears function links through the prototypes that hold such links: advanced command, the
      // pre/post hooks, value type and block list remove.
      ModificationManager.Prototypes.Add(new domMCRemoveDeadFunctionLinks("remove dead function links", "command advanced",
        "before postprocessing", "after postprocessing", "block item value type",
        "block list remove"));
			// The same class serves text changes and help document changes, under different names.
			ModificationManager.Prototypes.Add(new domMCTextChange("text change"));
			ModificationManager.Prototypes.Add(new domMCTextChange("help document change"));
			// The replacer gets the whole prototype collection, so it can reach any registered
			// prototype.
			ModificationManager.Prototypes.Add(new domMCElementReplacer("replace", ModificationManager.Prototypes));
			// Each "create" prototype chains "script function add" with the prototype that
			// attaches the new function to its owner.
			ModificationManager.Prototypes.Add(new domMCParameterNewFunctionValue("block item function create",
				"script function add", "block item value type"));
			ModificationManager.Prototypes.Add(new domMCCommandNewAdvanced("command advanced create",
				"script function add", "command advanced"));
			ModificationManager.Prototypes.Add(new domMCPropertyNewFunction("before postprocessing create",
				"script function add", "before postprocessing"));
			ModificationManager.Prototypes.Add(new domMCPropertyNewFunction("after postprocessing create",
				"script function add", "after postprocessing"));

			// Arc and spline mode prototypes read the Optfile through a lambda. They work through
			// "command state" and "command disallowed message".
			ModificationManager.Prototypes.Add(new domMCArcSupport3Axis("arc support 3axis", () => Optfile, "command state", "command disallowed message"));
			ModificationManager.Prototypes.Add(new domMCArcSupport3plus2WP("arc support 3+2 wp", () => Optfile, "command state", "command disallowed message"));
			ModificationManager.Prototypes.Add(new domMCArcSupport3plus2Mxs("arc support 3+2 mxs", () => Optfile, "command state", "command disallowed message"));
			ModificationManager.Prototypes.Add(new domMCSplineMode("spline mode", () => Optfile, "command state", "command disallowed message"));
			// Layout: [0] eSettings page, [1] displayed flag. Do sets the flag. Undo toggles the
			// current value, which restores the earlier state only when do actually changed it.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleReversible("optfile settings display",
				a_parameters =>
				{
					var a_setting_type = (eSettings)a_parameters[0];
					Optfile.SettingPages[a_setting_type].Displayed = (Boolean)a_parameters[1];
				}, a_parameters =>
				{
					var a_setting_type = (eSettings)a_parameters[0];
					Optfile.SettingPages[a_setting_type].Displayed = !Optfile.SettingPages[a_setting_type].Displayed;
				}));


			// Folding is irreversible, so no undo is recorded. [1] sets the block's IsFolded
			// value.
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("fold block",
				a_parameters => (a_parameters[0] as domBlock).IsFolded = (Boolean)a_parameters[1]));
			// Passes the flag in [1] to FoldAll on the block list in [0].
			ModificationManager.Prototypes.Add(domModificationManager.CreateSimpleIrreversible("fold all",
				a_parameters => (a_parameters[0] as domBlockList).FoldAll((Boolean)a_parameters[1])));
		}
	}
}
