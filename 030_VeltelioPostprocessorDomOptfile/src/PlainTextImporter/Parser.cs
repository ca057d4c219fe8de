/*
 * Rebuilds optfile objects from a line-oriented text by recursive descent with one token of
 * lookahead: Get moves la into t, and each routine picks its path from la. Parse enters one of two
 * loops, Section for a whole optfile or Blocks for a bare block list. Statement gathers a key of
 * several words, then either opens a nested section, chosen by key in NamedSection or SubSection,
 * or reads a value for SetProperty. Value leaves the rest of the line in m_sValue and m_valueKind,
 * where Str, Bool, Dbl, Int and Enum convert it for the setter of the current section. Setters run
 * inside Semantic, so a bad value is reported at its statement and parsing goes on, while Check
 * and SkipLine resume after a syntax fault at the next line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter {

/// <summary>
/// Recursive-descent parser, over the token kinds of Scanner, for the text that domPlainTextVisitor
/// writes for a whole optfile (after init(domPTImporterData)) or that domPlainTextVisitorBlockList
/// writes for the blocks of one command (after init()). Settings go straight into Data.Optfile;
/// formats, parameters, commands, structures, tables and texts go through the setters of Data, and
/// every block item through its block sink Data.DBL. Errors go to errors with their line and column.
/// </summary>
public class Parser {
	/// <summary>
	/// Token kinds as the scanner numbers them; SynErr passes these same numbers to Errors.SynErr,
	/// whose messages are keyed by them.
	/// </summary>
	public const int _EOF = 0;
	public const int _string = 1;
	public const int _bracketText = 2;
	public const int _squareText = 3;
	public const int _braceText = 4;
	public const int _number = 5;
	public const int _ident = 6;
	public const int _newLine = 8;
	public const int _lbrace = 9;
	public const int _rbrace = 10;
	public const int _parameter = 11;
	public const int _assign = 12;
	public const int _text = 85;
	public const int _minus = 211;
	public const int _bar = 256;
	public const int _semicolon = 262;
	public const int _disabled = 263;
	public const int _long = 264;
	public const int _comma = 265;
	public const int _commentStart = 266;
	public const int _commentEnd = 267;
	public const int _table = 268;
	public const int _program = 269;
	public const int _toolpath = 270;
	public const int _structure = 271;
	public const int _scriptSupporting = 272;
	public const int _nestedCommand = 273;
	public const int _percent = 274;
	public const int _cldataWP = 275;
	public const int _blockNumber = 276;
	public const int _motionMode = 277;
	public const int _X = 278;
	public const int _Y = 279;
	public const int _Z = 280;
	public const int _function = 281;
	public const int _expression = 282;
	public const int _OT = 283;
	public const int _ON = 288;
	public const int _DN = 291;
	public const int _linkMinus = 295;
	public const int _linkPlus = 296;
	public const int _If = 297;
	public const int _ElseIf = 298;
	public const int _Else = 299;
	public const int _EndIf = 300;
	/// <summary>
	/// An error is reported only once at least this many tokens have been taken since the last one,
	/// so one fault does not set off a run of follow-on messages.
	/// </summary>
	const int minErrDist = 2;

	public Scanner scanner;
	public Errors  errors;

	public Token t;    // last recognized token
	public Token la;   // lookahead token
	/// <summary>
	/// Starts at the threshold so the very first error is reported.
	/// </summary>
	int errDist = minErrDist;

	/// <summary>
	/// The section a statement stands in; it decides what its keys set.
	/// </summary>
	enum eSection {
		Optfile, Settings, Info, General, ErrorResponse, Drilling, Cycle, Acc, ArcsSplines, Arc3Axis,
		ArcWorkplane, ArcMultiaxis, Multiaxis, Retract, Substitutions, Script, Kinematics, HeadChain,
		TableChain, Axis, Vector, Format, Parameter, States, Command, Structure, Table, Columns, Column,
		Text, Unknown
	}

	/// <summary>
	/// Target of every setter and owner of the block sink DBL; init(a_data) supplies it, init()
	/// creates it.
	/// </summary>
	domPTImporterData m_data;
	/// <summary>
	/// Chooses in Parse between the bare block loop and the full section grammar.
	/// </summary>
	bool m_bBlockListOnly;
	/// <summary>
	/// Kind of the first token of the value that Value last read; Str uses it to choose how to
	/// unquote, and "initial value" uses it to tell a number from text.
	/// </summary>
	int m_valueKind;
	/// <summary>
	/// Space-joined text of that value; every typed reader converts this field, so Value must run
	/// before SetProperty.
	/// </summary>
	string m_sValue;
	/// <summary>
	/// Components of the direction, origin or orientation being read; a new array per section
	/// leaves each missing component at 0.
	/// </summary>
	double[] m_vector;
	/// <summary>
	/// Chain attach vectors held back until KinematicsEnd; null means the text did not give that
	/// vector, and the attach point keeps its value.
	/// </summary>
	Point3D m_headDirection, m_headOrigin, m_headOrientation, m_tableOrigin;
	/// <summary>
	/// Set only once "kinematics model" is read, so KinematicsEnd runs only when the optfile has
	/// kinematics to attach these vectors to.
	/// </summary>
	bool m_bKinematics;

	public Parser(Scanner scanner) {
		this.scanner = scanner;
		// Errors writes to Console.Out by default; a caller can replace errors, or its stream,
		// before Parse.
		errors = new Errors();
	}

	/// <summary>
	/// The text is handed to the scanner as UTF-8 bytes in memory.
	/// </summary>
	public Parser(string a_sText)
		: this(new Scanner(new MemoryStream(Encoding.UTF8.GetBytes(a_sText)))) {
	}

	/// <summary>
	/// Parses a whole optfile into a_data; its DBL records the blocks.
	/// </summary>
	public void init(domPTImporterData a_data) {
		m_data = a_data;
		// Selects the full grammar, so Parse calls PreLoadOptfile and then Section.
		m_bBlockListOnly = false;
	}

	/// <summary>
	/// Parses the blocks of one command into Data.BlockList; Data.InitBlocklist names the optfile.
	/// </summary>
	public void init() {
		m_data = new domPTImporterData();
		m_data.DBL = new domPTImporterDataBlockList(m_data);
		// Selects the block loop, so Parse neither calls PreLoadOptfile nor reads settings.
		m_bBlockListOnly = true;
	}

	public domPTImporterData Data {
		get { return m_data; }
	}

	/// <summary>
	/// A token missing at the end of a line is reported at the line's last token, since the line
	/// break token already counts as the next line.
	/// </summary>
	void SynErr (int n) {
		// For a missing "=" at the end of "width 5", la is already the line break, so the error is
		// placed at the "5".
		Token at = la.kind == _newLine && t != null ? t : la;
		// Both the token distance and Data.IsValidError must allow the message; otherwise it is
		// dropped silently.
		if (errDist >= minErrDist && m_data.IsValidError(n)) errors.SynErr(at.line, at.col, n);
		// The distance resets even when nothing was reported, so the quiet window starts again
		// from this point.
		errDist = 0;
	}

	public void SemErr (string msg) {
		// Placed at the last token taken, since la may already stand on the next line.
		if (errDist >= minErrDist) errors.SemErr(t.line, t.col, msg);
		errDist = 0;
	}

	void Get () {
		t = la;
		la = scanner.Scan();
		// Counts the tokens taken since the last error for the minErrDist test.
		++errDist;
	}

	void Expect (int n) {
		// Unlike Check, this does not skip: a missing token is reported and parsing goes on at the
		// same lookahead.
		if (la.kind==n) Get(); else { SynErr(n); }
	}

	/// <summary>
	/// Takes the expected token, or reports it and passes over the rest of the line.
	/// </summary>
	bool Check (int n) {
		if (la.kind == n) { Get(); return true; }
		SynErr(n);
		// Dropping the rest of the line lets the enclosing loop go on with the next statement.
		SkipLine();
		// False tells the caller to abandon the statement without running its action.
		return false;
	}

	/// <summary>
	/// Stops before the line break without taking it; the SkipNewLines of Section or Blocks takes
	/// it.
	/// </summary>
	void SkipLine () {
		while (la.kind != _newLine && la.kind != _EOF) Get();
	}

	void SkipNewLines () {
		while (la.kind == _newLine) Get();
	}

	/// <summary>
	/// Runs a semantic action; what it throws is reported at the statement's line.
	/// </summary>
	void Semantic (Action a_action, int a_line, int a_col) {
		try {
			// Actions run after their line has been read, so the caller passes the position saved
			// at its first token.
			a_action();
		} catch (Exception e) {
			// Goes straight to errors and bypasses the errDist gate, so each failing action is
			// counted in errors.count and parsing goes on.
			errors.SemErr(a_line, a_col, e.Message);
		}
	}

	static string Inner (string a_sValue) {
		// Drops the first and last characters: "\"abc\"" gives abc and "(Tool)" gives Tool; a
		// value shorter than two characters gives the empty string.
		return a_sValue.Length < 2 ? string.Empty : a_sValue.Substring(1, a_sValue.Length - 2);
	}

	/// <summary>
	/// A word of a key or of an enum value: names, numbers and keywords, but not the marks.
	/// </summary>
	static bool IsWord (Token a_token) {
		// Numbers and names always count as words, so a key such as "3AxisArcSupport" or "axis
		// rotary" can be built from them.
		if (a_token.kind == _number || a_token.kind == _ident) return true;
		// Other kinds from 13 through _EndIf count only when their text starts with a letter or
		// digit and does not end in "=", which keeps out marks such as ";" or "=".
		return a_token.kind >= 13 && a_token.kind <= _EndIf && a_token.val.Length > 0
			&& char.IsLetterOrDigit(a_token.val[0]) && !a_token.val.EndsWith("=");
	}

	public void Parse() {
		// A blank first token makes the first Get put a harmless t in place, with la holding the
		// first real token.
		la = new Token();
		la.val = "";
		Get();
		if (m_bBlockListOnly) {
			Blocks(eSection.Optfile);
		} else {
			// Runs before any statement, so the settings read afterwards are applied on top of
			// whatever it loads.
			m_data.PreLoadOptfile();
			Section(eSection.Optfile);
		}
		// Both top-level loops return only when la is EOF, so this takes the end of the text.
		Expect(_EOF);
	}

	#region Sections
	/// <summary>
	/// Statements up to the closing brace of the section, or up to the end of the text.
	/// </summary>
	void Section (eSection a_section) {
		for (;;) {
			// Blank lines between statements carry no meaning.
			SkipNewLines();
			if (la.kind == _EOF) {
				// A nested section cut off by the end of the text is reported as a missing closing
				// brace.
				if (a_section != eSection.Optfile) SynErr(_rbrace);
				return;
			}
			if (la.kind == _rbrace) {
				Get();
				// The visitor closes Settings once more after the character substitutions, so a
				// brace with nothing open is passed over.
				if (a_section == eSection.Optfile) continue;
				return;
			}
			Statement(a_section);
		}
	}

	/// <summary>
	/// key = value, key "name" { ... }, key { ... }, or a quoted pair.
	/// </summary>
	void Statement (eSection a_section) {
		// The position of the key's first token is saved, because the semantic action runs after
		// the whole line has been taken.
		int line = la.line, col = la.col;
		if (la.kind == _string) {
			Pair(a_section);
			return;
		}
		// A line that does not open with a word or a quoted string is reported; the bad token is
		// taken so the loop always moves on, and the rest of the line is dropped.
		if (!IsWord(la)) {
			SynErr(_ident);
			Get();
			SkipLine();
			return;
		}
		StringBuilder key = new StringBuilder();
		// Words are joined with single spaces, so "minimum radius = 0.5" yields the key "minimum
		// radius" however the words were spaced.
		while (IsWord(la)) {
			Get();
			if (key.Length > 0) key.Append(' ');
			key.Append(t.val);
		}
		if (la.kind == _string) {
			// key "name" { opens a named object such as a format or a command; the name is
			// unquoted before use.
			Get();
			string name = domPTImporterData.StripSlashes(Inner(t.val));
			// Without the opening brace the line is dropped, and no named section is entered.
			if (Check(_lbrace)) NamedSection(key.ToString(), name, line, col);
		} else if (la.kind == _lbrace) {
			Get();
			// A plain key followed by { opens a settings group, chosen in SubSection with the
			// current section as parent.
			SubSection(a_section, key.ToString(), line, col);
		} else if (Check(_assign)) {
			Value();
			string sKey = key.ToString();
			Semantic(() => {
				// An unknown key, or a setter that throws, is reported at the key's position, and
				// the next line is read as usual.
				if (!SetProperty(a_section, sKey)) throw new FormatException("unknown property \"" + sKey + "\"");
			}, line, col);
		}
	}

	/// <summary>
	/// The tokens up to the end of the line.
	/// </summary>
	void Value () {
		// An empty value leaves this at _newLine or _EOF, with m_sValue empty.
		m_valueKind = la.kind;
		StringBuilder value = new StringBuilder();
		while (la.kind != _newLine && la.kind != _EOF) {
			Get();
			if (value.Length > 0) value.Append(' ');
			// Tokens are joined with one space, so the spacing between them in the text is not
			// kept.
			value.Append(t.val);
		}
		m_sValue = value.ToString();
	}

	void NamedSection (string a_sKey, string a_sName, int a_line, int a_col) {
		switch (a_sKey) {
			case "Format":
				// The object is created before its body, so the body's properties land on it; if
				// creation throws, the body is still parsed.
				Semantic(() => m_data.SetFormat(a_sName), a_line, a_col);
				Section(eSection.Format);
				break;
			case "Parameter":
				// This call is not wrapped in Semantic, so whatever it throws is not caught here
				// and leaves Parse.
				m_data.SetParameter(a_sName);
				Section(eSection.Parameter);
				// Runs after the closing brace, once every parameter property has been gathered in
				// Data.Item.
				Semantic(() => m_data.AppendParametersMockup(), a_line, a_col);
				break;
			case "Command":
				// The default state is set before the body, so a "state" line inside the body
				// overrides it.
				Semantic(() => {
					m_data.SetCommand(a_sName);
					// A state line is left out when it holds the default of the command's category.
					m_data.Command.State = eCommandCategory.Drilling == m_data.Command.Category ? eCommandState.Disallowed : eCommandState.Inactive;
				}, a_line, a_col);
				Section(eSection.Command);
				break;
			case "Structure":
				Semantic(() => m_data.SetStructure(a_sName), a_line, a_col);
				Section(eSection.Structure);
				break;
			case "Table":
				Semantic(() => m_data.SetTable(a_sName), a_line, a_col);
				Section(eSection.Table);
				break;
			case "Text":
				Semantic(() => m_data.SetText(a_sName), a_line, a_col);
				Section(eSection.Text);
				break;
			default:
				// The body is parsed all the same; in Unknown, SetProperty returns false for each
				// key, so every property in it is reported as unknown.
				errors.SemErr(a_line, a_col, "unknown section \"" + a_sKey + "\"");
				Section(eSection.Unknown);
				break;
		}
	}

	void SubSection (eSection a_parent, string a_sKey, int a_line, int a_col) {
		switch (a_sKey) {
			case "Settings": Section(eSection.Settings); break;
			case "Info": Section(eSection.Info); break;
			case "General":
			// These groups all read into eSection.General, so SetGeneral accepts the keys of any
			// of them.
			case "FeedRates":
			case "JoinUp":
			case "Formats":
			case "NCComments":
				Section(eSection.General);
				break;
			case "Blocks":
				// Block lines are parsed as blocks only under a command or a structure; elsewhere
				// a Blocks group is read as settings.
				if (a_parent == eSection.Command || a_parent == eSection.Structure) Blocks(a_parent);
				else Section(eSection.General);
				break;
			case "ErrorResponse": Section(eSection.ErrorResponse); break;
			case "Drilling": Section(eSection.Drilling); break;
			case "Cycle": Section(eSection.Cycle); break;
			case "CoordinatesControl": Section(eSection.Acc); break;
			case "ArcsAndSplines": Section(eSection.ArcsSplines); break;
			case "3AxisArcSupport": Section(eSection.Arc3Axis); break;
			case "3plus2WorkplaneOnArcSupport": Section(eSection.ArcWorkplane); break;
			case "MultiaxisArcSupport": Section(eSection.ArcMultiaxis); break;
			case "MultiAxis": Section(eSection.Multiaxis); break;
			case "RetractReconfigure": Section(eSection.Retract); break;
			case "CharacterSubstitutions": Section(eSection.Substitutions); break;
			case "Script": Section(eSection.Script); break;
			case "Kinematics":
				// Fresh state for each Kinematics group, so vectors from an earlier group are not
				// carried over.
				m_bKinematics = false;
				m_headDirection = m_headOrigin = m_headOrientation = m_tableOrigin = null;
				Section(eSection.Kinematics);
				// Runs after the whole group, head and table chains included, and only when a
				// model was created.
				if (m_bKinematics) Semantic(KinematicsEnd, a_line, a_col);
				break;
			case "HeadChain":
				// Tells Data which chain the following axes belong to, false meaning the head and
				// true the table.
				m_data.SetCurrentChainTable(false);
				Section(eSection.HeadChain);
				break;
			case "TableChain":
				m_data.SetCurrentChainTable(true);
				Section(eSection.TableChain);
				break;
			case "axis linear":
			case "axis rotary":
				// The flag is true only for "axis rotary"; both keys reach this case because
				// Statement joined the words.
				Semantic(() => m_data.SetCurrentAxis(a_sKey == "axis rotary"), a_line, a_col);
				Section(eSection.Axis);
				break;
			case "direction":
			case "origin":
			case "orientation":
				m_vector = new double[3];
				Section(eSection.Vector);
				// Example: direction { z = 1 } gives the point (0, 0, 1), which SetVector stores
				// for the parent section.
				Semantic(() => SetVector(a_parent, a_sKey, new Point3D(m_vector[0], m_vector[1], m_vector[2])), a_line, a_col);
				break;
			case "States": Section(eSection.States); break;
			case "Columns": Section(eSection.Columns); break;
			case "Column":
				// A new column is appended before its body, so SetColumn fills the column through
				// Data.Item.
				Semantic(m_data.AppendColumn, a_line, a_col);
				Section(eSection.Column);
				break;
			default:
				errors.SemErr(a_line, a_col, "unknown section \"" + a_sKey + "\"");
				Section(eSection.Unknown);
				break;
		}
	}

	/// <summary>
	/// "key" = value (group states, supported cycles) or "key" - "value" (character substitutions).
	/// </summary>
	void Pair (eSection a_section) {
		Get();
		int line = t.line, col = t.col;
		// The key is kept without its quotes; unescaping waits for the action.
		string key = Inner(t.val);
		if (a_section == eSection.Substitutions) {
			// The && stops at the first failed Check, which has already reported and dropped the
			// line.
			if (!Check(_minus) || !Check(_string)) return;
			string value = domPTImporterData.StripSlashes(Inner(t.val));
			// After the second Check, t holds the replacement string, and both sides are unescaped
			// before they are stored.
			Semantic(() => m_data.AppendCharSubst(domPTImporterData.StripSlashes(key), value), line, col);
			return;
		}
		if (!Check(_assign)) return;
		Value();
		Semantic(() => {
			if (a_section == eSection.States) {
				// Inside States the key names the state and the value is its text.
				m_data.AppendParametersState(domPTImporterData.ConvertFromCocoRString(key), Str());
			} else if (a_section == eSection.Cycle) {
				// Inside Cycle the key is matched against the localised descriptions of
				// eCycleType, and the value must be true or false.
				eCycleType cycle = (eCycleType)domEnumConverterBase<DescriptionLocalisedAttribute>.ConvertFromString(typeof(eCycleType), domPTImporterData.ConvertFromCocoRString(key));
				m_data.Optfile.CannedCycles.Supported[cycle] = Bool();
			} else {
				// Quoted keys are accepted only in States, Cycle and CharacterSubstitutions.
				throw new FormatException("unknown property \"" + key + "\"");
			}
		}, line, col);
	}
	#endregion

	#region Values
	string Str () {
		// A quoted value loses its quotes and then its escapes, so "\"abc\"" gives abc.
		if (m_valueKind == _string) return domPTImporterData.StripSlashes(Inner(m_sValue));
		// Square-bracket text loses its brackets and is unescaped by the bracket rules.
		if (m_valueKind == _squareText) return domPTImporterData.StripSlashes4Braces(Inner(m_sValue));
		// Any other value, such as a bare word or number, is converted as it stands.
		return domPTImporterData.ConvertFromCocoRString(m_sValue);
	}

	bool Bool () {
		// Only the exact lower-case words are taken; "True" throws the FormatException, which
		// Semantic reports.
		if (m_sValue == "true") return true;
		if (m_sValue == "false") return false;
		throw new FormatException("true or false expected");
	}

	double Dbl () {
		// Invariant culture, so "1.5" parses as one and a half whatever the local decimal
		// separator.
		return double.Parse(m_sValue, NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	int Int () {
		// Allows a sign and surrounding blanks but no fraction: "1.5" throws, and Semantic reports
		// it.
		return int.Parse(m_sValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
	}

	T Enum<T> () {
		// The conversion of the text to the enum member is left to Data.
		return (T)m_data.ParseEnum(typeof(T), m_sValue);
	}
	#endregion

	#region Properties
	/// <summary>
	/// Sets the property a_sKey of the section from the value just read; false for an unknown key.
	/// </summary>
	bool SetProperty (eSection a_section, string a_sKey) {
		domOptfile optfile = m_data.Optfile;
		switch (a_section) {
			case eSection.Optfile:
				// At the top level only the option file name is a property.
				if (a_sKey != "option file name") return false;
				m_data.OptfileName = Str();
				return true;
			case eSection.General: return SetGeneral(optfile.General, a_sKey);
			case eSection.Info: return SetInfo(optfile.Info, a_sKey);
			case eSection.ErrorResponse:
				// Every key is taken as the name of a run-time event; whatever the indexer throws
				// for an unknown name is reported by Semantic.
				optfile.RunTimeEvents[a_sKey].Level = Int();
				return true;
			case eSection.Drilling: return SetDrilling(optfile.CannedCycles, a_sKey);
			case eSection.Acc: return SetAcc(optfile.ACC, a_sKey);
			case eSection.ArcsSplines: return SetArcsSplines(optfile.ArcsSplines, a_sKey);
			case eSection.Arc3Axis:
			case eSection.ArcWorkplane:
			case eSection.ArcMultiaxis:
				return SetArcSupport(optfile.ArcsSplines, a_section, a_sKey);
			case eSection.Multiaxis: return SetMultiaxis(optfile.Multiaxis, a_sKey);
			case eSection.Retract: return SetRetractReconfigure(optfile.RetractReconfigure, a_sKey);
			case eSection.Substitutions:
				if (a_sKey != "remove international characters") return false;
				// Only this one key is a property here; the substitutions themselves come through
				// Pair.
				optfile.CharacterSubstitutions.RemoveInternationalCharacters = Bool();
				return true;
			case eSection.Script:
				if (a_sKey != "language") return false;
				optfile.Script.Language = Enum<eLanguage>();
				return true;
			case eSection.Kinematics:
				if (a_sKey != "kinematics model") return false;
				// Creating the kinematics is what makes KinematicsEnd run when the group closes.
				m_data.CreateKinematics(Enum<eMtdType>());
				m_bKinematics = true;
				return true;
			case eSection.Axis: return SetAxis(m_data.m_axis, a_sKey);
			case eSection.Vector:
				// x, y and z map to indexes 0, 1 and 2; any other key is reported as unknown.
				int index = Array.IndexOf(new string[] { "x", "y", "z" }, a_sKey);
				if (index < 0) return false;
				m_vector[index] = Dbl();
				return true;
			case eSection.Format: return SetFormat(m_data.Format, a_sKey);
			case eSection.Parameter: return SetParameter(a_sKey);
			case eSection.Command: return SetCommand(m_data.Command, a_sKey);
			case eSection.Structure:
				if (a_sKey != "description") return false;
				m_data.Structure.Description = Str();
				return true;
			case eSection.Table: return SetTable(m_data.Table, a_sKey);
			case eSection.Column: return SetColumn(m_data.Item, a_sKey);
			case eSection.Text:
				if (a_sKey != "value") return false;
				m_data.Text.Text = Str();
				return true;
			default:
				return false;
		}
	}

	bool SetGeneral (domGeneral a_general, string a_sKey) {
		switch (a_sKey) {
			case "nc program tolerance":
				// This General key writes into Multiaxis, and it also switches
				// UseSpecificTolerance on.
				m_data.Optfile.Multiaxis.UseSpecificTolerance = true;
				m_data.Optfile.Multiaxis.Tolerance = Dbl();
				break;
			case "output file extension": a_general.OutputFileExtension = Str(); break;
			case "output name template": a_general.OutputNameTemplate = Str(); break;
			case "allow repeated tool change": a_general.AllowRepeatedToolChange = Bool(); break;
			case "access to xml data": a_general.AccessToXml = Enum<eAccessToXml>(); break;
			case "split criterion": a_general.SplitCriterion = Enum<eSplitCriterion>(); break;
			case "split mode": a_general.SplitMode = Enum<eSplitMode>(); break;
			case "split criterion threshold": a_general.SplitCriterionThreshold = Dbl(); break;
			case "eof string": a_general.EOFString = Str(); break;
			case "option file units linear": a_general.OptfileUnitsLinear = Enum<eOptfileUnitsLinear>(); break;
			case "option file units angular": a_general.OptfileUnitsAngular = Enum<eOptfileUnitsAngular>(); break;
			case "output units linear": a_general.UnitsLinear = Enum<eUnitsLinear>(); break;
			case "output units angular": a_general.UnitsAngular = Enum<eUnitsAngular>(); break;
			case "max inverse time": a_general.FeedrateMaxInverseTime = Dbl(); break;
			case "use adv inverse time": a_general.FeedrateUseAdvInverseTime = Bool(); break;
			case "use feed mode from cldata": a_general.UseFeedModeFromCLDATA = Bool(); break;
			case "restrictive coeff": a_general.FeedrateRestrictiveCoeff = Dbl(); break;
			case "min block cycle time": a_general.FeedrateMinBlockCycleTime = Dbl(); break;
			case "feed rate min": a_general.FeedrateMin = Dbl(); break;
			case "feed rate max rapid": a_general.FeedrateMaxRapid = Dbl(); break;
			case "feed rate max cutting": a_general.FeedrateMaxCutting = Dbl(); break;
			case "spindle speed max": a_general.SpindleSpeedMax = Dbl(); break;
			case "before tool change": a_general.JoinUpBeforeToolChange = Bool(); break;
			case "after tool change": a_general.JoinUpAfterToolChange = Bool(); break;
			case "no tool change": a_general.JoinUpNoToolChange = Bool(); break;
			case "time format": a_general.TimeFormat = Str(); break;
			case "date format": a_general.DateFormat = Str(); break;
			case "duration format": a_general.DurationFormat = Str(); break;
			case "decimal separator": a_general.DecimalSeparator = Str(); break;
			case "exponent string": a_general.ExponentLetter = Str(); break;
			case "text case": a_general.TextCase = Enum<eTextCase>(); break;
			case "block number output": a_general.BlockNumberOutput = Bool(); break;
			case "block number for tables": a_general.BlockNumberOutputForTables = Bool(); break;
			case "block number for nested texts": a_general.BlockNumberOutputForNestedTexts = Bool(); break;
			case "block number min": a_general.BlockNumberMin = Dbl(); break;
			case "block number max": a_general.BlockNumberMax = Dbl(); break;
			case "block increment": a_general.BlockNumberIncrement = Dbl(); break;
			// Read as a double and truncated toward zero, so "3.0" gives 3 and 2.9 gives 2.
			case "output block number each": a_general.OutputBlockNumberEach = (int)Dbl(); break;
			case "block end string": a_general.BlockEnd = Str(); break;
			case "block item separator": a_general.BlockItemSeparator = Str(); break;
			case "trim leading spaces": a_general.TrimLeadingSpaces = Bool(); break;
			case "comments enabled": a_general.CommentsEnabled = Bool(); break;
			case "comments start": a_general.CommentsStart = Str(); break;
			case "comments end": a_general.CommentsEnd = Str(); break;
			case "enable multiline comments": a_general.CommentsEnableMultiLine = Bool(); break;
			case "comment text case": a_general.CommentsCase = Enum<eTextCase>(); break;
			default: return false;
		}
		return true;
	}

	bool SetInfo (domInfo a_info, string a_sKey) {
		switch (a_sKey) {
			case "customer name": a_info.CustomerName = Str(); break;
			case "controller manufacturer": a_info.ControllerManufacturer = Str(); break;
			case "controller series": a_info.ControllerSeries = Str(); break;
			case "machine tool manufacturer": a_info.MachineToolManufacturer = Str(); break;
			case "machine tool model": a_info.MachineToolModel = Str(); break;
			case "created by": a_info.CreatedBy = Str(); break;
			case "special notes": a_info.SpecialNotes = Str(); break;
			case "common notes": a_info.CommonNotes = Str(); break;
			default: return false;
		}
		return true;
	}

	bool SetDrilling (domCannedCycles a_cycles, string a_sKey) {
		switch (a_sKey) {
			case "multiaxis drilling": a_cycles.MultiaxisDrilling = Bool(); break;
			case "vertical drilling": a_cycles.VerticalDrilling = Enum<eAxisMode>(); break;
			case "polar drilling mode": a_cycles.PolarDrillingMode = Enum<eAxisMode>(); break;
			case "setup position": a_cycles.SetupPosition = Enum<eDrillingSetupPosition>(); break;
			default: return false;
		}
		return true;
	}

	bool SetAcc (domAcc a_acc, string a_sKey) {
		switch (a_sKey) {
			case "machine attach point": a_acc.MachineAttachPoint = Enum<eMachineAttachPoint>(); break;
			case "mapo 3axis tool tip": a_acc.Mapo3AxisToolTip = Bool(); break;
			case "smart axis mode detection": a_acc.SmartAxisModeDetection = Bool(); break;
			case "enable acc": a_acc.Enabled = Bool(); break;
			case "profile": m_data.SetAccProfile(Enum<eAccProfileType>()); break;
			case "preset 3axis type": a_acc.Preset3axisType = Enum<eAccPresetType>(); break;
			case "preset 3plus2 axis type": a_acc.Preset3plus2axisType = Enum<eAccPresetType>(); break;
			case "preset 5axis type": a_acc.Preset5axisType = Enum<eAccPresetType>(); break;
			default: return false;
		}
		return true;
	}

	bool SetArcsSplines (domArcsSplines a_arcs, string a_sKey) {
		switch (a_sKey) {
			case "minimum radius": a_arcs.MinRadius = Dbl(); break;
			case "maximum radius": a_arcs.MaxRadius = Dbl(); break;
			case "minimum arc height": a_arcs.MinHeight = Dbl(); break;
			case "arc angles style": a_arcs.ArcAngleStyle = Enum<eAngleStyles>(); break;
			case "quadrant split": a_arcs.QuadrantSplit = Bool(); break;
			case "internal linearisation": a_arcs.InternalLinearisation = Bool(); break;
			case "arc planar tolerance": a_arcs.ArcPlanarTolerance = Dbl(); break;
			case "support arbitrary plane arcs": a_arcs.ArbitraryPlaneArcsSupported = Bool(); break;
			case "support full cycle": a_arcs.FullCircleSupport = Bool(); break;
			case "support helical arcs": a_arcs.HelicalSupport = Bool(); break;
			case "spline output mode": a_arcs.SplineMode = Enum<eSplineMode>(); break;
			default: return false;
		}
		return true;
	}

	bool SetArcSupport (domArcsSplines a_arcs, eSection a_section, string a_sKey) {
		// The value is read before the key is matched, so a value that is not true or false is
		// reported as such, even for an unknown key.
		bool value = Bool();
		switch (a_section) {
			case eSection.Arc3Axis:
				switch (a_sKey) {
					case "arc enabled xy": a_arcs.Enabled3AxisXY = value; break;
					case "arc enabled xz": a_arcs.Enabled3AxisXZ = value; break;
					case "arc enabled yz": a_arcs.Enabled3AxisYZ = value; break;
					default: return false;
				}
				break;
			case eSection.ArcWorkplane:
				switch (a_sKey) {
					case "arc enabled xy": a_arcs.Enabled3plus2WpXY = value; break;
					case "arc enabled xz": a_arcs.Enabled3plus2WpXZ = value; break;
					case "arc enabled yz": a_arcs.Enabled3plus2WpYZ = value; break;
					default: return false;
				}
				break;
			// Reached only for ArcMultiaxis, since SetProperty routes only the three arc sections
			// here.
			default:
				switch (a_sKey) {
					case "arc enabled xy": a_arcs.Enabled3plus2MxsXY = value; break;
					case "arc enabled xz": a_arcs.Enabled3plus2MxsXZ = value; break;
					case "arc enabled yz": a_arcs.Enabled3plus2MxsYZ = value; break;
					default: return false;
				}
				break;
		}
		return true;
	}

	bool SetMultiaxis (domMultiaxis a_multiaxis, string a_sKey) {
		switch (a_sKey) {
			case "linearise moves": a_multiaxis.Linearisation = Enum<eLinearisation>(); break;
			case "linearise join-up moves": a_multiaxis.LineariseJoinUpMoves = Bool(); break;
			case "adjustment move for axial reset": a_multiaxis.AdjustmentMoveForAxialReset = Bool(); break;
			case "reset axes": a_multiaxis.ResetAxes = Enum<eResetAxes>(); break;
			case "use constant surface speed": a_multiaxis.UseConstantSurfaceSpeed = Bool(); break;
			case "use rotary axes for positioning": a_multiaxis.UseRotaryAxesForPositioning = Bool(); break;
			case "workplane calculation method": a_multiaxis.WorkplaneDefinition = Enum<eWorkplaneDefinition>(); break;
			case "workplane source": a_multiaxis.WorkplaneSource = Enum<eWorkplaneSource>(); break;
			case "ignore toolpath workplane shift": a_multiaxis.IgnoreToolpathWorkplaneShift = Bool(); break;
			case "euler convention": a_multiaxis.EulerConvention = Enum<eEulerConventions>(); break;
			case "euler angle styles": a_multiaxis.EulerAngleStyle = Enum<eAngleStyles>(); break;
			default: return false;
		}
		return true;
	}

	bool SetRetractReconfigure (domRetractReconfigure a_set, string a_sKey) {
		switch (a_sKey) {
			case "at angular limit": a_set.AngularLimitAction = Enum<eAngularLimitAction>(); break;
			case "minimize rotations": a_set.MinRotation = Bool(); break;
			case "rotations limit": a_set.RotationsLimit = Int(); break;
			case "reconfiguration mode": a_set.ReconfigureMode = Enum<eReconfigureMode>(); break;
			case "withdrawal distance": a_set.WithdrawalDistance = Dbl(); break;
			case "withdrawal automatic": a_set.WithdrawalDistanceAutomatic = Bool(); break;
			case "percentage of plunge distance": a_set.PlungeDistance = Dbl(); break;
			case "use specific retract feedrate": a_set.UseSpecificRetractFeedrate = Bool(); break;
			case "retract feedrate specific": a_set.RetractFeedrateSpecific = Dbl(); break;
			case "use specific plunge feedrate": a_set.UseSpecificPlungeFeedrate = Bool(); break;
			case "plunge feedrate specific": a_set.PlungeFeedrateSpecific = Dbl(); break;
			default: return false;
		}
		return true;
	}

	bool SetAxis (domAxisBase a_axis, string a_sKey) {
		switch (a_sKey) {
			// The raw joined text is passed, with no unquoting, and Data resolves the parameter
			// from it.
			case "parameter": m_data.SetAxisParameter(m_sValue); break;
			case "min value": a_axis.MinValue = Dbl(); break;
			case "init value": a_axis.InitValue = Dbl(); break;
			case "max value": a_axis.MaxValue = Dbl(); break;
			default: return false;
		}
		return true;
	}

	/// <summary>
	/// Axis vectors are set at once; the attach points of the chains after KinematicsEnd, when the
	/// optfile holds the kinematics that the axes were read into.
	/// </summary>
	void SetVector (eSection a_parent, string a_sKey, Point3D a_vector) {
		switch (a_parent) {
			case eSection.Axis:
				// Only "direction" sets Direction; both other keys set Origin, which only a rotary
				// axis has.
				if (a_sKey == "direction") m_data.m_axis.Direction = a_vector;
				else (m_data.m_axis as domAxisRotary).Origin = a_vector;
				break;
			case eSection.HeadChain:
				if (a_sKey == "direction") m_headDirection = a_vector;
				else if (a_sKey == "origin") m_headOrigin = a_vector;
				else m_headOrientation = a_vector;
				break;
			case eSection.TableChain:
				// Every vector key under TableChain sets the table origin.
				m_tableOrigin = a_vector;
				break;
			default:
				// Vectors are accepted only under an axis or a chain.
				throw new FormatException("unknown section \"" + a_sKey + "\"");
		}
	}

	void KinematicsEnd () {
		// Data finishes the kinematics first, so the head and table read below are the ones the
		// optfile now holds.
		m_data.KinematicsEnd();
		domKinematics kinematics = m_data.Optfile.Kinematics;
		if (m_headDirection != null) kinematics.Head.AttachPoint.Direction = m_headDirection;
		if (m_headOrigin != null) kinematics.Head.AttachPoint.Origin = m_headOrigin;
		if (m_headOrientation != null) kinematics.Head.AttachPoint.Orientation = m_headOrientation;
		if (m_tableOrigin != null) kinematics.Table.AttachPoint.Origin = m_tableOrigin;
	}

	bool SetFormat (domFormat a_format, string a_sKey) {
		switch (a_sKey) {
			case "notes": a_format.Description = Str(); break;
			case "dependent": a_format.Dependency = Enum<eDependency>(); break;
			case "output to tape": a_format.OutputToTape = Enum<eOutputToTape>(); break;
			case "width mode": a_format.WidthMode = Enum<eWidthMode>(); break;
			case "width": a_format.Width = Int(); break;
			case "decimal part zero": a_format.DecimalZero = Enum<eDecimalZero>(); break;
			case "decimal separator": a_format.DecimalSeparator = Bool(); break;
			case "exponent": a_format.Exponent = Int(); break;
			case "integer part zero": a_format.IntegerZero = Enum<eIntegerZero>(); break;
			case "leading zeros": a_format.LeadingZeros = Bool(); break;
			case "sign output": a_format.SignOutput = Enum<eSignOutput>(); break;
			case "text case": a_format.TextCase = Enum<eTextCase>(); break;
			case "trailing zeros": a_format.TrailingZeros = Bool(); break;
			case "imperial decimal places": a_format.Imperial.DecimalPlaces = Int(); break;
			case "imperial scale factor": a_format.Imperial.ScaleFactor = Dbl(); break;
			case "imperial zero string": a_format.Imperial.ZeroString = Str(); break;
			case "metric decimal places": a_format.Metric.DecimalPlaces = Int(); break;
			case "metric scale factor": a_format.Metric.ScaleFactor = Dbl(); break;
			case "metric zero string": a_format.Metric.ZeroString = Str(); break;
			default: return false;
		}
		return true;
	}

	/// <summary>
	/// Parameter properties are gathered in Data.Item; AppendParametersMockup applies them at the
	/// closing brace.
	/// </summary>
	bool SetParameter (string a_sKey) {
		domPTObject item = m_data.Item;
		switch (a_sKey) {
			// The text states what may change, and the item stores the opposite: "allow change =
			// true" stores IsReadOnly false.
			case "allow change": item[eAction.IsReadOnly] = !Bool(); break;
			case "format": item[eAction.FormatName] = Str(); break;
			case "initialisation context": item[eAction.InitialisationContext] = Str(); break;
			case "value type": m_data.SetParametersValueType(Enum<eValueType>()); break;
			case "units": item[eAction.FormatUnits] = Enum<eNcbUnits>(); break;
			case "notes": item[eAction.Description] = Str(); break;
			case "prefix": item[eAction.Prefix] = Str(); break;
			case "postfix": item[eAction.Postfix] = Str(); break;
			case "incremental mode": item[eAction.IncrementalityAbsolute] = Enum<eIncrementality>(); break;
			case "initialisation type": item[eAction.InitialisationType] = Enum<eInitialisationType>(); break;
			case "initialisation order": item[eAction.InitialisationOrder] = Int(); break;
			case "initialisation notes": item[eAction.EditingNotes] = Str(); break;
			case "is first output on initialisation": item[eAction.SingleDataValue] = Bool(); break;
			// A value that starts with a number token is stored as a double, and any other is
			// stored as text.
			case "initial value": item[eAction.ParameterValue] = m_valueKind == _number ? (object)Dbl() : Str(); break;
			// Sign, origin and angle style take the raw text and leave its parsing to Data.
			case "sign": m_data.SetParametersSign(m_sValue); break;
			case "origin": m_data.SetParametersOrigin(m_sValue); break;
			case "angle style": m_data.SetParametersAngleStyle(m_sValue); break;
			default: return false;
		}
		return true;
	}

	bool SetCommand (domCommandBase a_command, string a_sKey) {
		switch (a_sKey) {
			case "advanced": a_command.Advanced = Str(); break;
			case "state": a_command.State = Enum<eCommandState>(); break;
			case "disallowed message": a_command.DisallowedMessage = Str(); break;
			default: return false;
		}
		return true;
	}

	bool SetTable (domTable a_table, string a_sKey) {
		switch (a_sKey) {
			case "type": a_table.Type = Enum<eTableType>(); break;
			case "horizontal separator": a_table.HorizontalSeparator = Str(); break;
			case "vertical separator": a_table.VerticalSeparator = Str(); break;
			case "output heading": a_table.OutputHeading = Bool(); break;
			case "heading": a_table.Heading = Str(); break;
			case "description": a_table.Description = Str(); break;
			case "total text": a_table.TotalString = Str(); break;
			// "\0" stands for the default comment marks of the optfile.
			case "use default comment start": if (Bool()) a_table.CommentStart = "\0"; break;
			case "comment start": a_table.CommentStart = Str(); break;
			// Only true sets the mark; false leaves any comment end already set unchanged.
			case "use default comment end": if (Bool()) a_table.CommentEnd = "\0"; break;
			case "comment end": a_table.CommentEnd = Str(); break;
			default: return false;
		}
		return true;
	}

	/// <summary>
	/// Column properties are gathered in Data.Item; domPTIObjectTranslator builds the column.
	/// </summary>
	bool SetColumn (domPTObject a_column, string a_sKey) {
		switch (a_sKey) {
			// Each property is stored under its action key in the item, not on a column object.
			case "alignment": a_column[eAction.ColumnAlignment] = Enum<eHorisontalAlignment>(); break;
			case "caption": a_column[eAction.ColumnCaption] = Str(); break;
			case "prefix": a_column[eAction.ColumnPrefix] = Str(); break;
			case "postfix": a_column[eAction.ColumnPostfix] = Str(); break;
			case "output total": a_column[eAction.ColumnOutputTotal] = Bool(); break;
			case "value type": a_column[eAction.ColumnValueType] = Enum<eParameterValueHolderType>(); break;
			case "value": a_column[eAction.EditValue] = Str(); break;
			default: return false;
		}
		return true;
	}
	#endregion

	#region Blocks
	/// <summary>
	/// The blocks of a command up to the closing brace (the whole text for a block list only), or
	/// the items of a structure, which are one block without an end mark.
	/// </summary>
	void Blocks (eSection a_section) {
		for (;;) {
			// Blank lines between blocks are dropped.
			SkipNewLines();
			if (la.kind == _EOF) {
				// In a command or a structure, the end of the text before the closing brace is
				// reported as a missing brace.
				if (a_section != eSection.Optfile) SynErr(_rbrace);
				return;
			}
			// At the top level of a bare block list a brace does not end the loop; it fails as a
			// block item and is dropped with the rest of its line.
			if (la.kind == _rbrace && a_section != eSection.Optfile) {
				Get();
				return;
			}
			// A structure's items are taken line by line with no block markers or semicolons
			// around them.
			if (a_section == eSection.Structure) BlockItems();
			else Block();
		}
	}

	void Block () {
		domPTImporterBLBase dbl = m_data.DBL;
		switch (la.kind) {
			case _If:
			case _ElseIf:
				Get();
				// The keyword kind is saved first, because Condition moves t on to the end of the
				// line.
				int kind = t.kind;
				string condition = Condition();
				// Each branch keyword gets a block of its own, opened and closed around the one
				// statement.
				dbl.AppendNewBlock();
				if (kind == _If) dbl.AppendCsIf(condition);
				else dbl.AppendCsElseIf(condition);
				dbl.AppendBlockEnd();
				return;
			case _Else:
			case _EndIf:
				Get();
				dbl.AppendNewBlock();
				if (t.kind == _Else) dbl.AppendCsElse();
				else dbl.AppendCsEndIf();
				dbl.AppendBlockEnd();
				return;
		}
		bool bDisabled = false, bLong = false;
		// Markers in front of the block can come in any number and order; square text among them
		// is dropped.
		for (;;) {
			if (la.kind == _disabled) bDisabled = true;
			else if (la.kind == _long) bLong = true;
			// "[Continious]": the block sink has no setter for that block type.
			else if (la.kind != _squareText) break;
			Get();
		}
		// The block is opened before its items, so each item is appended to it.
		dbl.AppendNewBlock();
		BlockItems();
		// A block ends with a semicolon; without one the error is reported and the rest of the
		// line dropped, and the block is still closed.
		if (la.kind == _semicolon) Get();
		else { SynErr(_semicolon); SkipLine(); }
		// The flags go to the block that is current after its items: a table, nested text or
		// nested command takes the place of the block that AppendNewBlock began.
		if (bLong) dbl.SetBlockLong();
		if (bDisabled) dbl.SetBlockDisabled();
		dbl.AppendBlockEnd();
	}

	/// <summary>
	/// The condition is the raw rest of the line, so that brackets and quotes in it stay as they are.
	/// </summary>
	string Condition () {
		// Position of the first token after the keyword in the scanner's buffer; la.pos at the
		// line break marks the end of the slice.
		int beg = la.pos;
		while (la.kind != _newLine && la.kind != _EOF) Get();
		// The raw source text is read back, so "If (a > b)" keeps its spacing as "(a > b)".
		string condition = scanner.buffer.GetString(beg, la.pos).Trim();
		// The outer brackets are removed, so "(a > b)" becomes a > b; a condition without them is
		// kept as it is.
		if (condition.StartsWith("(") && condition.EndsWith(")")) condition = Inner(condition);
		return domPTImporterData.ConvertFromCocoRString(condition);
	}

	void BlockItems () {
		BlockItem();
		// Items on one line are separated by "|", and each is appended to the current block in
		// order.
		while (la.kind == _bar) {
			Get();
			BlockItem();
		}
	}

	void BlockItem () {
		domPTImporterBLBase dbl = m_data.DBL;
		switch (la.kind) {
			case _string:
				Get();
				// A quoted text item loses its quotes and escapes.
				dbl.AppendBIText(domPTImporterData.StripSlashes(Inner(t.val)));
				break;
			case _parameter:
			case _blockNumber:
			case _motionMode:
			case _X:
			case _Y:
			case _Z:
				Get();
				// The parameter is appended first; an optional "= value" then adds its value to
				// that parameter.
				dbl.AppendBIParameter(ParameterName(t));
				ParameterValue();
				break;
			case _nestedCommand:
				Get();
				string command = Name();
				// The closing "%" is expected after the name, and the command is appended even if
				// it is missing.
				Expect(_percent);
				dbl.AppendBICommand(command);
				break;
			case _table:
				Get();
				dbl.AppendBiTable(Name());
				break;
			case _text:
				Get();
				dbl.AppendBiNestedText(Name());
				break;
			case _structure:
				Get();
				dbl.AppendBiStructure(Name());
				break;
			case _commentStart:
				Get();
				dbl.AppendBiCommentStart();
				break;
			case _commentEnd:
				Get();
				dbl.AppendBiCommentEnd();
				break;
			default:
				// An unknown item is reported, its first token is taken unless it is a brace or
				// the end, and the rest is dropped up to the next separator, semicolon, brace or
				// line break.
				SynErr(_string);
				if (la.kind != _rbrace && la.kind != _EOF) Get();
				while (la.kind != _bar && la.kind != _semicolon && la.kind != _rbrace && la.kind != _newLine && la.kind != _EOF) Get();
				// Returns before Flags and ResetStates, since nothing was appended.
				return;
		}
		// Flags attach to the item just appended; ResetStates then clears the per-item state in
		// the sink before the next item.
		Flags();
		dbl.ResetStates();
	}

	/// <summary>
	/// The name in "(name)" after table, text, structure, %b and the links.
	/// </summary>
	string Name () {
		if (la.kind != _bracketText) {
			// The error is reported and an empty name is returned, without taking a token, so the
			// caller still appends its item.
			SynErr(_bracketText);
			return string.Empty;
		}
		Get();
		return domPTImporterData.StripSlashes4Brackets(Inner(t.val));
	}

	/// <summary>
	/// "%p(name)%", or the short names that domPlainTextVisitorBlockList writes for some parameters.
	/// </summary>
	static string ParameterName (Token a_token) {
		switch (a_token.kind) {
			case _blockNumber: return "Block Number";
			case _motionMode: return "Motion Mode";
			// Drops the three leading and two trailing characters: "%p(Feed)%", nine long, gives
			// Substring(3, 4) = "Feed".
			case _parameter: return domPTImporterData.ConvertFromCocoRString(a_token.val.Substring(3, a_token.val.Length - 5));
			// X, Y and Z keep their own text as the name.
			default: return a_token.val;
		}
	}

	void ParameterValue () {
		// A value is optional, so without "=" the parameter stands alone.
		if (la.kind != _assign) return;
		Get();
		domPTImporterBLBase dbl = m_data.DBL;
		switch (la.kind) {
			case _string:
				Get();
				// A quoted value loses its quotes and is converted like other text.
				dbl.AppendBiParameterValueExplicit(domPTImporterData.ConvertFromCocoRString(Inner(t.val)));
				break;
			case _number:
			case _ident:
				Get();
				dbl.AppendBiParameterValueExplicit(t.val);
				break;
			case _parameter:
				Get();
				// A value given as another parameter is appended as a parameter reference.
				dbl.AppendBIParameter(ParameterName(t));
				break;
			case _function:
				Get();
				// Without the bracketed argument the error is reported and no value is appended.
				if (la.kind != _bracketText) { SynErr(_bracketText); return; }
				Get();
				dbl.AppendBiParameterValueFunction(domPTImporterData.ConvertFromCocoRString(Inner(t.val)));
				break;
			case _expression:
				Get();
				if (la.kind != _braceText) { SynErr(_braceText); return; }
				Get();
				dbl.AppendBiParameterValueExpression(domPTImporterData.ConvertFromCocoRString(Inner(t.val)));
				break;
			default:
				// Reported without taking the token, so Flags and the block's semicolon test see
				// it next.
				SynErr(_number);
				break;
		}
	}

	/// <summary>
	/// ,DN= ,ON= ,OT= ,CldataWP ,script_supporting ,-(link) ,+(link) ,Program ,Toolpath
	/// </summary>
	void Flags () {
		domPTImporterBLBase dbl = m_data.DBL;
		for (;;) {
			// Takes flags in any number and order until la is none of the flag tokens.
			switch (la.kind) {
				case _comma:
					Get();
					switch (la.kind) {
						case _DN: Get(); dbl.AppendBiDNFlag(FlagValue()); break;
						case _ON: Get(); dbl.AppendBiParamONFlag(FlagValue()); break;
						case _OT: Get(); dbl.AppendBiOTFlag(FlagValue()); break;
						case _cldataWP: Get(); dbl.AppendBiParamIsCldataWPFlag(); break;
						case _scriptSupporting: Get(); dbl.AppendCommandScriptSupport(); break;
						// After a comma only DN, ON, OT, CldataWP and script_supporting are
						// allowed; anything else is reported and ends the flags.
						default: SynErr(_ident); return;
					}
					break;
				case _linkMinus:
					Get();
					// The boolean tells the sink the link's sign: false for -(name), true for
					// +(name).
					dbl.AppendBiLinks(Name(), false);
					break;
				case _linkPlus:
					Get();
					dbl.AppendBiLinks(Name(), true);
					break;
				case _program:
					Get();
					dbl.SetBiTableAsWholeProgram();
					break;
				case _toolpath:
					Get();
					dbl.SetBiTableAsActiveToolpath();
					break;
				default:
					return;
			}
		}
	}

	/// <summary>
	/// The short flag words of the text, as the member names of eDependency, eOutputNext and
	/// eOutputToTape that the block sink parses.
	/// </summary>
	string FlagValue () {
		// Takes the token that follows the flag keyword as its value, whatever its kind.
		Get();
		switch (t.val) {
			// Abbreviations map to full member names, and any other word passes through unchanged,
			// so "Always" stays Always.
			case "InIfOut": return "IndependentIfOutput";
			case "InIfUpd": return "IndependentIfUpdated";
			case "Forced": return "Force";
			case "Suppressed": return "Suppress";
			default: return t.val;
		}
	}
	#endregion
} // end Parser
}
