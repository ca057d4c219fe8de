/*
 * Builds the import-side option file: a table of address letters, named machine codes, named value
 * keys and named output blocks, each tied where possible to parameters and commands already held
 * by m_optFile. Words are registered first because codes and keys name them ("G5", "M1", "F",
 * "MS"), and blocks are registered last under the same names that codes and keys list as their
 * trailing block arguments. The method reads m_optFile.Parameters, m_optFile.Commands, the
 * m_commands* arrays and m_cmdFunctions, so those must be filled before it runs. Several blocks
 * get a retriever delegate instead of a command; when invoked, it creates a user command and
 * appends matching script or conditional blocks to existing commands.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using System;

namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	public partial class domDuctPostConverter : IDPOptfileVisitor, IExpressionVisitor
	{
		/// <summary>
		/// Replaces m_ductPostOptFile with a new instance, fills it and returns that same instance,
		/// so the field and the return value refer to one object.
		/// </summary>
		public domDuctPostOptFile CreateDuctpostOptfile()
		{
			// Any earlier table held by the field is dropped here; the string lookups further down
			// (CodeGroups, Codes, Keys) all act on this fresh instance.
			m_ductPostOptFile = new domDuctPostOptFile();

			// Each AddWord pairs a word name with the text it is written as; codes and keys below
			// refer to the first argument, not the second.
			m_ductPostOptFile.AddWord("/", "/");
			m_ductPostOptFile.AddWord("N", "N");
			// G1 to G6 are separate word names that all write "G", so codes can share a letter
			// while staying in distinct word slots, e.g. "rapid" uses G1 with 0 and "absolute
			// data" uses G5 with 90.
			m_ductPostOptFile.AddWord("G1", "G");
			m_ductPostOptFile.AddWord("G2", "G");
			m_ductPostOptFile.AddWord("G3", "G");
			m_ductPostOptFile.AddWord("G4", "G");
			m_ductPostOptFile.AddWord("G5", "G");
			m_ductPostOptFile.AddWord("G6", "G");
			// Unlike G1 to G6, this word name is written as the two characters "G7".
			m_ductPostOptFile.AddWord("G7", "G7");
			m_ductPostOptFile.AddWord("X", "X");
			m_ductPostOptFile.AddWord("Y", "Y");
			m_ductPostOptFile.AddWord("Z", "Z");
			m_ductPostOptFile.AddWord("I", "I");
			m_ductPostOptFile.AddWord("J", "J");
			m_ductPostOptFile.AddWord("K", "K");
			m_ductPostOptFile.AddWord("R", "R");
			// Second word name for the "R" letter, kept apart from "R" so both can be told apart
			// by name.
			m_ductPostOptFile.AddWord("R2", "R");
			m_ductPostOptFile.AddWord("Q", "Q");
			m_ductPostOptFile.AddWord("A", "A");
			m_ductPostOptFile.AddWord("B", "B");
			m_ductPostOptFile.AddWord("C", "C");
			m_ductPostOptFile.AddWord("U", "U");
			m_ductPostOptFile.AddWord("V", "V");
			m_ductPostOptFile.AddWord("W", "W");
			// A second word name written as "Z", separate from the plain "Z" word used by the z
			// coordinate key.
			m_ductPostOptFile.AddWord("Z2", "Z");
			m_ductPostOptFile.AddWord("F", "F");
			m_ductPostOptFile.AddWord("S", "S");
			m_ductPostOptFile.AddWord("T", "T");
			// Two word names for "M"; every M-code below uses "M1", and the key "aux function"
			// also points at "M1".
			m_ductPostOptFile.AddWord("M1", "M");
			m_ductPostOptFile.AddWord("M2", "M");
			m_ductPostOptFile.AddWord("L", "L");
			m_ductPostOptFile.AddWord("P", "P");
			m_ductPostOptFile.AddWord("D", "D");
			m_ductPostOptFile.AddWord("E", "E");
			m_ductPostOptFile.AddWord("H", "H");
			m_ductPostOptFile.AddWord("O", "O");
			// These three word names are written as punctuation rather than letters; the keys
			// "message start" and "message end" point at "MS" and "EM", so their output is wrapped
			// in these characters.
			m_ductPostOptFile.AddWord("MS", "(");
			m_ductPostOptFile.AddWord("EM", ")");
			m_ductPostOptFile.AddWord("EOB", "*");

			// Codes follow the pattern name, number, code group, word name, word value, group
			// value, association data, then the names of blocks the code belongs to; every such
			// block name is registered with AddBlock further down. Groups are fetched by name from
			// the new file rather than created here, so a missing group name fails at this lookup.
			m_ductPostOptFile.AddCode("absolute data", 1014, m_ductPostOptFile.CodeGroups["Data Type"], "G5", 90, "ABSOLUTE", new domCodeAssociationData() { Commands = m_commandsMoves, ConflictSolver = ResolveCodeGroupConflict }, "tape start", "tape end");
			// Grouped code with no word and no association data, so it only records the group
			// value ON or OFF.
			m_ductPostOptFile.AddCode("azimuth clamp off", 0, m_ductPostOptFile.CodeGroups["Azimuth Clamp"], null, null, "OFF");
			m_ductPostOptFile.AddCode("azimuth clamp on", 0, m_ductPostOptFile.CodeGroups["Azimuth Clamp"], null, null, "ON");
			m_ductPostOptFile.AddCode("bore 1", 1025, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 85, "REAM", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			m_ductPostOptFile.AddCode("bore 2", 1026, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 86, "COUNTER_BORE", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			m_ductPostOptFile.AddCode("bore 3", 1027, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 87, "BORE_3", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			m_ductPostOptFile.AddCode("bore 4", 1028, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 88, "BORE_4", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			m_ductPostOptFile.AddCode("bore 5", 1029, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 89, "BORE_5", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			m_ductPostOptFile.AddCode("break chip", 1022, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 82, "BREAK_CHIP", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			// Not part of any code group, so it carries just its word M1 with value 6 and no
			// commands or blocks.
			m_ductPostOptFile.AddCode("change tool", 1049, null, "M1", 6);
			// Both circle directions sit in the "Motion Mode" group alongside linear, rapid and
			// spline, so selecting one displaces the others in that group.
			m_ductPostOptFile.AddCode("circle ccw", 1004, m_ductPostOptFile.CodeGroups["Motion Mode"], "G1", 3, "CCW", new domCodeAssociationData() { Commands = m_commandsCircular, ConflictSolver = ResolveCodeGroupConflict }, "move circle");
			m_ductPostOptFile.AddCode("circle cw", 1003, m_ductPostOptFile.CodeGroups["Motion Mode"], "G1", 2, "CW", new domCodeAssociationData() { Commands = m_commandsCircular, ConflictSolver = ResolveCodeGroupConflict }, "move circle");
			m_ductPostOptFile.AddCode("clamp off", 1055, m_ductPostOptFile.CodeGroups["Clamp"], null, null, "OFF");
			m_ductPostOptFile.AddCode("clamp on", 1054, m_ductPostOptFile.CodeGroups["Clamp"], null, null, "ON");
			m_ductPostOptFile.AddCode("compensation off", 1009, m_ductPostOptFile.CodeGroups["Cutter Compensation Mode"], "G2", 40, "OFF", new domCodeAssociationData() { Commands = m_commandsCompensation, ConflictSolver = ResolveCodeGroupConflict }, "move linear", "move circle", "cldat 1007");
			m_ductPostOptFile.AddCode("compensation on left", 1010, m_ductPostOptFile.CodeGroups["Cutter Compensation Mode"], "G2", 41, "LEFT", new domCodeAssociationData() { Commands = m_commandsCompensation, ConflictSolver = ResolveCodeGroupConflict }, "move linear", "move circle", "cldat 1007");
			m_ductPostOptFile.AddCode("compensation on right", 1011, m_ductPostOptFile.CodeGroups["Cutter Compensation Mode"], "G2", 42, "RIGHT", new domCodeAssociationData() { Commands = m_commandsCompensation, ConflictSolver = ResolveCodeGroupConflict }, "move linear", "move circle", "cldat 1007");
			// These codes pass null for group, word, value and association, and only state which
			// block they belong to.
			m_ductPostOptFile.AddCode("constant contour speed 2", 1062, null, null, null, null, null, "move linear");
			m_ductPostOptFile.AddCode("constant contour speed", 1061, null, null, null, null, null, "move linear");
			m_ductPostOptFile.AddCode("constant surface speed", 1020, null, null, null, null, null, "move linear");
			// Listed under "tape end" as well as the coolant block, so the coolant-off M9 can also
			// appear at program end.
			m_ductPostOptFile.AddCode("coolant off", 1053, m_ductPostOptFile.CodeGroups["Coolant Mode"], "M1", 9, "OFF", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030", "tape end");
			m_ductPostOptFile.AddCode("coolant on air", 0, m_ductPostOptFile.CodeGroups["Coolant Mode"], null, null, "AIR", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030");
			m_ductPostOptFile.AddCode("coolant on double", 0, m_ductPostOptFile.CodeGroups["Coolant Mode"], null, null, "DOUBLE", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030");
			// "coolant on flood" and "coolant on" both write M1 8 and differ only in the group
			// value, FLOOD versus ON.
			m_ductPostOptFile.AddCode("coolant on flood", 1052, m_ductPostOptFile.CodeGroups["Coolant Mode"], "M1", 8, "FLOOD", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030");
			m_ductPostOptFile.AddCode("coolant on mist", 1050, m_ductPostOptFile.CodeGroups["Coolant Mode"], "M1", 7, "MIST", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030");
			m_ductPostOptFile.AddCode("coolant on tap", 1073, m_ductPostOptFile.CodeGroups["Coolant Mode"], null, null, "TAPPING", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030");
			m_ductPostOptFile.AddCode("coolant on through", 0, m_ductPostOptFile.CodeGroups["Coolant Mode"], null, null, "THROUGH", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030");
			m_ductPostOptFile.AddCode("coolant on", 1051, m_ductPostOptFile.CodeGroups["Coolant Mode"], "M1", 8, "ON", new domCodeAssociationData() { Commands = m_commandsCoolant, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1030");
			m_ductPostOptFile.AddCode("cycle retract", 1034);
			m_ductPostOptFile.AddCode("deep drill 2", 1077, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 83, "DEEP_DRILL_2", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			// Unlike "deep drill 2" (G5 83) this code has no word or value, so it sets the group
			// value DEEP_DRILL without writing a G-code.
			m_ductPostOptFile.AddCode("deep drill", 1023, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "DEEP_DRILL", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			m_ductPostOptFile.AddCode("drill", 1021, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 81, "SINGLE_PECKING", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			// Ungrouped code bound to the single command "DWL" and resolved with
			// ResolveCodeConflictForParamValue instead of the group solver used by grouped codes.
			m_ductPostOptFile.AddCode("dwell", 1005, null, "G6", 4, null, new domCodeAssociationData() { Commands = new string[] { "DWL" }, ConflictSolver = ResolveCodeConflictForParamValue }, "cldat 1010");
			// Although it belongs to the "Drilling Cycle Type" group, this code uses the
			// param-value solver and the single command "EY", matching the "cycle end" block it
			// lists.
			m_ductPostOptFile.AddCode("end of drill", 1030, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 80, "NONE", new domCodeAssociationData() { Commands = new string[] { "EY" }, ConflictSolver = ResolveCodeConflictForParamValue }, "cycle end");
			// "end of prog" (M1 30) and "end of tape" (M1 2) are both tied to command "PE" and to
			// the "tape end" block.
			m_ductPostOptFile.AddCode("end of prog", 1057, null, "M1", 30, null, new domCodeAssociationData() { Commands = new string[] { "PE" }, ConflictSolver = ResolveCodeConflictForParamValue }, "tape end");
			m_ductPostOptFile.AddCode("end of tape", 1056, null, "M1", 2, null, new domCodeAssociationData() { Commands = new string[] { "PE" }, ConflictSolver = ResolveCodeConflictForParamValue }, "tape end");
			// Uses a shorter AddCode overload: after the group comes the group value directly,
			// with no word or association.
			m_ductPostOptFile.AddCode("feedrate per minute", 1017, m_ductPostOptFile.CodeGroups["Feed Mode"], "PER_MINUTE");
			m_ductPostOptFile.AddCode("feedrate per revolution", 1018, m_ductPostOptFile.CodeGroups["Feed Mode"], "PER_ROTATION");
			// Writes G4 with value 92 and has no group, association or block list.
			m_ductPostOptFile.AddCode("from", 1016, null, "G4", 92);
			// The three gear ranges carry only a name and number.
			m_ductPostOptFile.AddCode("gear range 1", 1058);
			m_ductPostOptFile.AddCode("gear range 2", 1059);
			m_ductPostOptFile.AddCode("gear range 3", 1060);
			// No block names are given here, while "helical retract drill" on the next line lists
			// "cycle start".
			m_ductPostOptFile.AddCode("helical drill", 1075, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "HELICAL", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict });
			m_ductPostOptFile.AddCode("helical retract drill", 1076, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "HELICAL_RETRACT_DRILL", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			// Imperial and metric data share the "Output Linear Units" group and the "PS" command,
			// but only "metric data" lists the "tape start" block.
			m_ductPostOptFile.AddCode("imperial data", 1012, m_ductPostOptFile.CodeGroups["Output Linear Units"], "G6", 70, "INCH", new domCodeAssociationData() { Commands = new string[] { "PS" }, ConflictSolver = ResolveCodeGroupConflict });
			m_ductPostOptFile.AddCode("incremental data", 1015, m_ductPostOptFile.CodeGroups["Data Type"], "G5", 91, "INCREMENTAL", new domCodeAssociationData() { Commands = new string[] { "PS" }, ConflictSolver = ResolveCodeGroupConflict }, "tape start");
			// Linear motion is part of the motion, tape start, tape end and first tool change
			// blocks.
			m_ductPostOptFile.AddCode("linear", 1002, m_ductPostOptFile.CodeGroups["Motion Mode"], "G1", 1, "LIN", new domCodeAssociationData() { Commands = m_commandsMoves, ConflictSolver = ResolveCodeGroupConflict }, "move linear", "tape start", "tape end", "tool change first");
			m_ductPostOptFile.AddCode("macro call", 1033);
			m_ductPostOptFile.AddCode("macro end", 1032);
			m_ductPostOptFile.AddCode("macro start", 1031);
			m_ductPostOptFile.AddCode("metric data", 1013, m_ductPostOptFile.CodeGroups["Output Linear Units"], "G6", 71, "MM", new domCodeAssociationData() { Commands = new string[] { "PS" }, ConflictSolver = ResolveCodeGroupConflict }, "tape start");
			m_ductPostOptFile.AddCode("opt stop", 1042, null, "M1", 1);
			// Listed in both go-home moves and the first tool change in addition to "move rapid".
			m_ductPostOptFile.AddCode("rapid", 1001, m_ductPostOptFile.CodeGroups["Motion Mode"], "G1", 0, "RAP", new domCodeAssociationData() { Commands = m_commandsMoves, ConflictSolver = ResolveCodeGroupConflict }, "move rapid", "go home z move", "go home xy move", "tool change first");
			// The synonym is added through Codes after AddCode, since the entry must exist before
			// it can be indexed.
			m_ductPostOptFile.Codes["rapid"].Synonyms.Add("rapi");
			m_ductPostOptFile.AddCode("rigid tapping", 1074, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "RIGID_TAPPING", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict });
			// The spin-coolant codes reuse the M1 values of the spindle codes (3, 4) but with
			// distinct group values (COOL_CW, COOL_CCW, COOL_OFF) and the general group solver.
			m_ductPostOptFile.AddCode("spin coolant off", 1048, m_ductPostOptFile.CodeGroups["Spindle Mode"], "M1", 0, "COOL_OFF", new domCodeAssociationData() { Commands = m_commandsSpindle, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1031", "tape end");
			m_ductPostOptFile.AddCode("spin coolant on ccw", 1047, m_ductPostOptFile.CodeGroups["Spindle Mode"], "M1", 4, "COOL_CCW", new domCodeAssociationData() { Commands = m_commandsSpindle, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1031");
			m_ductPostOptFile.AddCode("spin coolant on cw", 1046, m_ductPostOptFile.CodeGroups["Spindle Mode"], "M1", 3, "COOL_CW", new domCodeAssociationData() { Commands = m_commandsSpindle, ConflictSolver = ResolveCodeGroupConflict }, "cldat 1031");
			// The plain spindle codes use ResolveCodeGroupConflictSpindle, while the spin-coolant
			// codes in the same "Spindle Mode" group use ResolveCodeGroupConflict.
			m_ductPostOptFile.AddCode("spindle off", 1045, m_ductPostOptFile.CodeGroups["Spindle Mode"], "M1", 5, "OFF", new domCodeAssociationData() { Commands = m_commandsSpindle, ConflictSolver = ResolveCodeGroupConflictSpindle }, "cldat 1031", "tape end");
			m_ductPostOptFile.AddCode("spindle on ccw", 1044, m_ductPostOptFile.CodeGroups["Spindle Mode"], "M1", 4, "CCW", new domCodeAssociationData() { Commands = m_commandsSpindle, ConflictSolver = ResolveCodeGroupConflictSpindle }, "cldat 1031");
			m_ductPostOptFile.AddCode("spindle on cw", 1043, m_ductPostOptFile.CodeGroups["Spindle Mode"], "M1", 3, "CW", new domCodeAssociationData() { Commands = m_commandsSpindle, ConflictSolver = ResolveCodeGroupConflictSpindle }, "cldat 1031");
			m_ductPostOptFile.AddCode("spindle rpm", 1019, null, null, null, null, null, "cldat 1031");
			// Spline motion is in "Motion Mode" with the group value SPL but has no word, so it
			// writes no G-code, and it is tied only to command "SB".
			m_ductPostOptFile.AddCode("spline", 0, m_ductPostOptFile.CodeGroups["Motion Mode"], null, null, "SPL", new domCodeAssociationData() { Commands = new string[] { "SB" }, ConflictSolver = ResolveCodeGroupConflict });
			m_ductPostOptFile.AddCode("stop", 1041);
			m_ductPostOptFile.AddCode("tap", 1024, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], "G5", 84, "TAPPING", new domCodeAssociationData() { Commands = m_commandsDrilling, ConflictSolver = ResolveCodeGroupConflict }, "cycle start");
			m_ductPostOptFile.AddCode("tool length offset", 1035, m_ductPostOptFile.CodeGroups["Tool Length Compensation Mode"], null, null, "ON");
			m_ductPostOptFile.Codes["tool length offset"].Synonyms.Add("tool len off");
			// The "word ..." codes only set a group value in "Drilling Cycle Type" and have no
			// number, word, association or block.
			m_ductPostOptFile.AddCode("word bore 1", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_BORE_1");
			m_ductPostOptFile.AddCode("word bore 2", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_BORE_2");
			m_ductPostOptFile.AddCode("word bore 3", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_BORE_3");
			m_ductPostOptFile.AddCode("word bore 4", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_BORE_4");
			m_ductPostOptFile.AddCode("word bore 5", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_BORE_5");
			m_ductPostOptFile.AddCode("word break chip", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_BREAK_CHIP");
			m_ductPostOptFile.AddCode("word deep", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_DEEP");
			m_ductPostOptFile.AddCode("word drill", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_DRILL");
			m_ductPostOptFile.AddCode("word tap", 0, m_ductPostOptFile.CodeGroups["Drilling Cycle Type"], null, null, "WORD_TAP");
			// The three plane codes share the circular commands and the "move circle" block; note
			// "zy plane" maps to the group value "YZ".
			m_ductPostOptFile.AddCode("xy plane", 1006, m_ductPostOptFile.CodeGroups["Plane Mode"], null, null, "XY", new domCodeAssociationData() { Commands = m_commandsCircular, ConflictSolver = ResolveCodeGroupConflict }, "move circle");
			m_ductPostOptFile.AddCode("xz plane", 1008, m_ductPostOptFile.CodeGroups["Plane Mode"], null, null, "XZ", new domCodeAssociationData() { Commands = m_commandsCircular, ConflictSolver = ResolveCodeGroupConflict }, "move circle");
			m_ductPostOptFile.AddCode("zy plane", 1007, m_ductPostOptFile.CodeGroups["Plane Mode"], null, null, "YZ", new domCodeAssociationData() { Commands = m_commandsCircular, ConflictSolver = ResolveCodeGroupConflict }, "move circle");

			// Keys follow the pattern name, word name or null, value type, optional association
			// (bound parameter, commands, solver), then block names.
			m_ductPostOptFile.AddKey("3rd rotation axis", null, eValueType.Real);
			m_ductPostOptFile.AddKey("aux function", "M1", eValueType.Real);
			// Binds to the "MACHC" parameter and appears in linear and rapid moves; "elevation
			// axis" binds "MACHA" but lists no blocks.
			m_ductPostOptFile.AddKey("azimuth axis", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["MACHC"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict }, "move linear", "move rapid");
			// Association holds only the parameter, with no commands or conflict solver.
			m_ductPostOptFile.AddKey("blocknumber", "N", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["N"] });
			// Synonym added after AddKey so that Keys["blocknumber"] already resolves.
			m_ductPostOptFile.Keys["blocknumber"].Synonyms.Add("blockn");
			m_ductPostOptFile.AddKey("circle angle", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["AA"], Commands = m_commandsCircular, ConflictSolver = ResolveKeyConflict }, "move circle");
			m_ductPostOptFile.AddKey("clearplane", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["CP"], Commands = m_commandsDrilling, ConflictSolver = ResolveKeyConflict }, "cycle start");
			m_ductPostOptFile.AddKey("cycle dwell", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["DW"], Commands = m_commandsDrilling, ConflictSolver = ResolveKeyConflict }, "cycle start");
			m_ductPostOptFile.AddKey("drill hole depth", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["DT"], Commands = m_commandsDrilling, ConflictSolver = ResolveKeyConflict }, "cycle start");
			// Writes through the "Q" word and binds parameter "FD" within the drilling commands.
			m_ductPostOptFile.AddKey("drill peck depth", "Q", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["FD"], Commands = m_commandsDrilling, ConflictSolver = ResolveKeyConflict }, "cycle start");
			m_ductPostOptFile.AddKey("dwell", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["DE"], Commands = new string[] { "DWL" }, ConflictSolver = ResolveKeyConflict }, "cldat 1010");
			m_ductPostOptFile.AddKey("elevation axis", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["MACHA"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict });
			m_ductPostOptFile.AddKey("error", null, eValueType.Integer);
			// Feedrate appears in every move block, including both go-home moves, and is tied only
			// to command "FE".
			m_ductPostOptFile.AddKey("feedrate", "F", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["F"], Commands = new string[] { "FE" }, ConflictSolver = ResolveKeyConflict }, "move circle", "move linear", "move rapid", "move cycle", "move spline", "go home xy move", "go home z move");
			// Shares the "F" word with "feedrate" but has no association, so no parameter is bound
			// to it.
			m_ductPostOptFile.AddKey("feedrate per revolution", "F", eValueType.Real);
			// Keys 58 to 70 are registered with a name and Real type only, with no word or
			// association.
			m_ductPostOptFile.AddKey("key 58", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 59", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 60", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 61", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 62", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 63", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 64", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 65", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 66", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 67", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 68", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 69", null, eValueType.Real);
			m_ductPostOptFile.AddKey("key 70", null, eValueType.Real);
			// Arc centre keys write I, J and K and are limited to the circular commands and the
			// "move circle" block.
			m_ductPostOptFile.AddKey("key i", "I", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["I"], Commands = m_commandsCircular, ConflictSolver = ResolveKeyConflict }, "move circle");
			m_ductPostOptFile.AddKey("key j", "J", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["J"], Commands = m_commandsCircular, ConflictSolver = ResolveKeyConflict }, "move circle");
			m_ductPostOptFile.AddKey("key k", "K", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["K"], Commands = m_commandsCircular, ConflictSolver = ResolveKeyConflict }, "move circle");
			m_ductPostOptFile.AddKey("leader", null, eValueType.Real);
			// Both message keys are Integer and point at the "EM" and "MS" words, which are
			// written as ")" and "(".
			m_ductPostOptFile.AddKey("message end", "EM", eValueType.Integer);
			m_ductPostOptFile.AddKey("message start", "MS", eValueType.Integer);
			m_ductPostOptFile.AddKey("opskip", null, eValueType.Real);
			m_ductPostOptFile.AddKey("preparatory function", null, eValueType.Real);
			// Integer key bound to parameter "NO" under command "PS", with no block list.
			m_ductPostOptFile.AddKey("program id", null, eValueType.Integer, new domKeyAssociationData() { Parameter = m_optFile.Parameters["NO"], Commands = new string[] { "PS" }, ConflictSolver = ResolveKeyConflict });
			m_ductPostOptFile.AddKey("radius", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["RD"], Commands = m_commandsCircular, ConflictSolver = ResolveKeyConflict }, "move circle");
			m_ductPostOptFile.AddKey("spindle", "S", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["S"], Commands = new string[] { "ON", "OF" }, ConflictSolver = ResolveKeyConflict }, "cldat 1031");
			// "tool length" and "tool number" both bind the same parameter "TN" and are both
			// marked Conflicted = true.
			m_ductPostOptFile.AddKey("tool length", "H", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["TN"], Commands = m_commandsTools, ConflictSolver = ResolveKeyConflict, Conflicted = true }, "tool change first", "tool change");
			m_ductPostOptFile.AddKey("tool number", "T", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["TN"], Commands = m_commandsTools, ConflictSolver = ResolveKeyConflict, Conflicted = true }, "tool change first", "tool change");
			// Binds "TD" through the "D" word in the same tool-change blocks as the two TN keys.
			m_ductPostOptFile.AddKey("tool radius", "D", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["TD"], Commands = m_commandsTools, ConflictSolver = ResolveKeyConflict }, "tool change first", "tool change");
			// X and Y coordinates include "go home xy move" but not "go home z move"; the z
			// coordinate does the reverse.
			m_ductPostOptFile.AddKey("x coordinate", "X", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["X"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict }, "move circle", "move linear", "move rapid", "move cycle", "move spline", "go home xy move");
			m_ductPostOptFile.AddKey("x feedrate", null, eValueType.Real);
			// The vector keys IT, JT and KT are bound in both go-home moves, unlike the
			// coordinates, which each appear in only one of them.
			m_ductPostOptFile.AddKey("x vector", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["IT"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict }, "move circle", "move linear", "move rapid", "move cycle", "move spline", "go home xy move", "go home z move");
			m_ductPostOptFile.AddKey("y coordinate", "Y", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["Y"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict }, "move circle", "move linear", "move rapid", "move cycle", "move spline", "go home xy move");
			m_ductPostOptFile.AddKey("y feedrate", null, eValueType.Real);
			m_ductPostOptFile.AddKey("y vector", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["JT"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict }, "move circle", "move linear", "move rapid", "move cycle", "move spline", "go home xy move", "go home z move");
			m_ductPostOptFile.AddKey("z coordinate", "Z", eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["Z"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict }, "move circle", "move linear", "move rapid", "move cycle", "move spline", "go home z move");
			m_ductPostOptFile.AddKey("z feedrate", null, eValueType.Real);
			m_ductPostOptFile.AddKey("z vector", null, eValueType.Real, new domKeyAssociationData() { Parameter = m_optFile.Parameters["KT"], Commands = m_commandsMoves, ConflictSolver = ResolveKeyConflict }, "move circle", "move linear", "move rapid", "move cycle", "move spline", "go home xy move", "go home z move");

			// Blocks map each name used above to a command taken from m_optFile.Commands, to null,
			// or to a retriever that builds a command.
			m_ductPostOptFile.AddBlock("cldat 1007", m_optFile.Commands["CC"]);
			m_ductPostOptFile.AddBlock("cldat 1009", m_optFile.Commands["FE"]);
			m_ductPostOptFile.AddBlock("cldat 1010", m_optFile.Commands["DWL"]);
			// Null blocks still register the name, so codes and keys that list "cycle start" or
			// "cldat 1022" refer to a block with no command of m_optFile behind it.
			m_ductPostOptFile.AddBlock("cldat 1022", null);
			m_ductPostOptFile.AddBlock("cldat 1030", m_optFile.Commands["CO"]);
			m_ductPostOptFile.AddBlock("cldat 1031", m_optFile.Commands["ON"]);
			m_ductPostOptFile.AddBlock("cldat 1044", m_optFile.Commands["ST"]);
			m_ductPostOptFile.AddBlock("cldat 1046", null);
			m_ductPostOptFile.AddBlock("cldat 1094", m_optFile.Commands["TPH"]);
			m_ductPostOptFile.AddBlock("cldat 2", null);
			// The delegate body runs when the retriever invokes it; it creates the user command
			// and hooks it into the "MM" function script.
			m_ductPostOptFile.AddBlock("cldat 5", new domRetriever<domCommandBase>(delegate
			{
				domCommandBase cmdBase = CreateCommandUser("Motion Mode Change Rapid");
				// The three appended lines form one if-statement in the "MM" body: when the Motion
				// Mode parameter is "RAP", the function returns the response for the new block;
				// the lines must stay in this order to keep the braces balanced.
				m_cmdFunctions.Get("MM").Body.AppendLine("if(GetParam(\"%p(Motion Mode)%\") == \"RAP\") {");
				m_cmdFunctions.Get("MM").Body.AppendLine("  return StandardResponse(\"%b(Motion Mode Change Rapid)%\");");
				m_cmdFunctions.Get("MM").Body.AppendLine("}");
				return cmdBase;
			}
			));
			m_ductPostOptFile.AddBlock("cycle end", m_optFile.Commands["EY"]);
			m_ductPostOptFile.AddBlock("cycle start", null);
			// Builds a user command and nests it inside the existing "WSS" command between an
			// if-marker and an end-if marker.
			m_ductPostOptFile.AddBlock("datum shift", new domRetriever<domCommandBase>(delegate
			{
				domCommandBase cmdBase = CreateCommandUser("Datum Shift");
				domCommandBase commandBase = m_optFile.Commands["WSS"];
				// The nested block runs only when the "TA" parameter is not "5AXIS"; because of
				// &&, ResetLinearAxes() is called only in that case, and its result must also be
				// true.
				commandBase.Blocks.Add(domFactory<domBlockListFactory>.Instance.CreateConditionMarkerIf(m_optFile.Parameters, m_optFile.Commands, "(GetParam(\"%pr(TA)%\") != \"5AXIS\") && ResetLinearAxes()"));
				// Added between the if and end-if markers, so this nested command is the part
				// governed by the condition.
				commandBase.Blocks.Add(domFactory<domBlockListFactory>.Instance.CreateBlockNestedCommand(cmdBase));
				// Closes the conditional opened two lines up; without it the if-marker would have
				// no matching end.
				commandBase.Blocks.Add(domFactory<domBlockListFactory>.Instance.CreateConditionMarkerEndIf());
				return cmdBase;
			}
			));
			// The three go-home blocks each wrap a user command of the same name, created when the
			// retriever is invoked.
			m_ductPostOptFile.AddBlock("go home preamble", new domRetriever<domCommandBase>(delegate
			{
				return CreateCommandUser("go home preamble");
			}
			));
			m_ductPostOptFile.AddBlock("go home xy move", new domRetriever<domCommandBase>(delegate
			{
				return CreateCommandUser("go home xy move");
			}
			));
			m_ductPostOptFile.AddBlock("go home z move", new domRetriever<domCommandBase>(delegate
			{
				return CreateCommandUser("go home z move");
			}
			));
			m_ductPostOptFile.AddBlock("move circle", m_optFile.Commands["KC"]);
			m_ductPostOptFile.AddBlock("move cycle", m_optFile.Commands["CY"]);
			m_ductPostOptFile.AddBlock("move from", m_optFile.Commands["FR"]);
			m_ductPostOptFile.AddBlock("move linear", m_optFile.Commands["LM"]);
			m_ductPostOptFile.AddBlock("move rapid", m_optFile.Commands["RM"]);
			m_ductPostOptFile.AddBlock("move spline", m_optFile.Commands["SM"]);
			// Creates the tap user command and appends a guard to the "CY" function that returns
			// its response for tapping cycles.
			m_ductPostOptFile.AddBlock("move tap", new domRetriever<domCommandBase>(delegate
			{
				domCommandBase cmdBase = CreateCommandUser("Move in Cycle Tapping");
				// indexOf matches any group value containing "TAPPING": "TAPPING" (tap) and
				// "RIGID_TAPPING" both match, while "WORD_TAP" does not.
				m_cmdFunctions.Get("CY").Body.AppendLine("if(GetParam(\"%p(Drilling Cycle Type)%\").indexOf(\"TAPPING\") >= 0) {");
				m_cmdFunctions.Get("CY").Body.AppendLine("  return StandardResponse(\"%b(Move in Cycle Tapping)%\");");
				m_cmdFunctions.Get("CY").Body.AppendLine("}");
				return cmdBase;
			}
			));
			m_ductPostOptFile.AddBlock("multiaxis transition", m_optFile.Commands["MN"]);
			// Registered by name with no command.
			m_ductPostOptFile.AddBlock("special record", null);
			m_ductPostOptFile.AddBlock("tape end", m_optFile.Commands["PE"]);
			m_ductPostOptFile.AddBlock("tape segment", m_optFile.Commands["SEG"]);
			m_ductPostOptFile.AddBlock("tape split end", m_optFile.Commands["SSE"]);
			m_ductPostOptFile.AddBlock("tape split move", m_optFile.Commands["SMV"]);
			m_ductPostOptFile.AddBlock("tape split start", m_optFile.Commands["SSS"]);
			m_ductPostOptFile.AddBlock("tape start", m_optFile.Commands["PS"]);
			// "tool change" uses "LT" and "tool change first" uses "LF"; the tool keys above list
			// both blocks.
			m_ductPostOptFile.AddBlock("tool change", m_optFile.Commands["LT"]);
			m_ductPostOptFile.AddBlock("tool change clear", null);
			m_ductPostOptFile.AddBlock("tool change first", m_optFile.Commands["LF"]);

			// The returned object is the same one stored in m_ductPostOptFile.
			return m_ductPostOptFile;
		}
	}
}
