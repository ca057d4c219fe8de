/*
 * Turns a character stream into tokens for a parser. The constructors wrap a file or stream in a
 * Buffer, Init checks for a UTF-8 byte order mark, and NextCh feeds one character at a time into
 * ch while tracking position, line and column. NextToken skips blanks and comments, picks a start
 * state from the static start table by the token's first character, then runs a goto-linked state
 * machine that appends characters with AddCh until a kind is fixed. Name-like results are then
 * matched against fixed words in CheckLiteral. Scan hands out tokens in order, while Peek reads
 * ahead into a linked queue that Scan drains first and ResetPeek rewinds.
 */
using System;
using System.Collections;
using System.IO;


namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter  {
public class Scanner {
	/// <summary>
	/// Every line break reaches the token states as this character, because NextCh turns an
	/// isolated carriage return into it and replays comment line breaks as it.
	/// </summary>
	const char EOL = '\n';
	const int eofSym = 0;
	const int maxT = 303;
	const int noSym = 303;


	public Buffer buffer; // scanner buffer
	
	Token t;          // current token
	int ch;           // current input character
	int pos;          // byte position of current character
	int col;          // column number of current character
	int line;         // line number of current character
	/// <summary>
	/// Number of line breaks swallowed by the last comment; NextCh hands them out as EOL characters
	/// before reading more input, so the line structure survives comment removal.
	/// </summary>
	int oldEols;
	/// <summary>
	/// Keys are character codes and values are NextToken states; a character without an entry
	/// starts state 0 and becomes a noSym token.
	/// </summary>
	static readonly Hashtable start; // maps first token character to start state

	/// <summary>
	/// Head of the look-ahead queue: the last token returned by Scan (a dummy at first), whose next
	/// links hold tokens already read by Peek.
	/// </summary>
	Token tokens;     // list of tokens already peeked (first token is a dummy)
	Token pt;         // current peek token

	/// <summary>
	/// AddCh grows this array when it is full, so token length is not limited to 128.
	/// </summary>
	char[] tval = new char[128]; // text of current token
	int tlen;         // length of current token

	static Scanner() {
		start = new Hashtable(128);
		// Digits and '-' start number state 18, '#' and most letters start name state 19, and '+',
		// '.', '_' start state 9, which must still reach a letter or '#' to form a name.
		for (int i = 45; i <= 45; ++i) start[i] = 18;
		for (int i = 48; i <= 57; ++i) start[i] = 18;
		for (int i = 35; i <= 35; ++i) start[i] = 19;
		for (int i = 65; i <= 67; ++i) start[i] = 19;
		for (int i = 69; i <= 78; ++i) start[i] = 19;
		for (int i = 80; i <= 90; ++i) start[i] = 19;
		for (int i = 97; i <= 122; ++i) start[i] = 19;
		for (int i = 43; i <= 43; ++i) start[i] = 9;
		for (int i = 46; i <= 46; ++i) start[i] = 9;
		for (int i = 95; i <= 95; ++i) start[i] = 9;
		for (int i = 124; i <= 124; ++i) start[i] = 10;
		// Carriage return and line feed both open state 11, which gathers a whole run of line
		// breaks into one token.
		for (int i = 10; i <= 10; ++i) start[i] = 11;
		for (int i = 13; i <= 13; ++i) start[i] = 11;
		start[34] = 1; 
		start[40] = 54; 
		start[91] = 5; 
		start[123] = 20; 
		start[125] = 12; 
		start[37] = 55; 
		start[61] = 30; 
		start[59] = 31; 
		start[44] = 56; 
		// These two letters are left out of the name ranges above and get states 57 and 58,
		// because followed by one more letter and '=' they form separate tokens; otherwise they
		// still scan as names.
		start[79] = 57; 
		start[68] = 58; 
		start[41] = 53; 
		// End of input maps to state -1, which yields the eofSym kind.
		start[Buffer.EOF] = -1;
	}

	public Scanner (string fileName) {
		try {
			// An IOException while opening the file or inside Init becomes a FatalError naming the
			// file; a FatalError from the byte order mark check passes through unchanged.
			Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			buffer = new Buffer(stream, false);
			Init();
		} catch (IOException) {
			throw new FatalError("Cannot open file " + fileName);
		}
	}

	public Scanner (Stream s) {
		// No exception translation happens here; errors from Buffer or Init propagate as they are.
		buffer = new Buffer(s, true);
		Init();
	}

	void Init() {
		// col starts at 0 so the first NextCh yields column 1; pos is overwritten from buffer.Pos
		// on that first read.
		pos = -1; line = 1; col = 0;
		oldEols = 0;
		NextCh();
		// The three bytes are read before any decoder is in place; a first byte 0xEF not followed
		// by 0xBB and 0xBF aborts scanning with FatalError.
		if (ch == 0xEF) { // check optional byte order mark for UTF-8
			NextCh(); int ch1 = ch;
			NextCh(); int ch2 = ch;
			if (ch1 != 0xBB || ch2 != 0xBF) {
				throw new FatalError(String.Format("illegal byte order mark: EF {0,2:X} {1,2:X}", ch1, ch2));
			}
			// From here on reads decode UTF-8, and col is reset so the mark is not counted as
			// columns; the following NextCh loads the first real character.
			buffer = new UTF8Buffer(buffer); col = 0;
			NextCh();
		}
		// pt and tokens share the dummy, so the first Scan or Peek starts from an empty queue.
		pt = tokens = new Token();  // first token is a dummy
	}
	
	void NextCh() {
		// Pending comment line breaks are replayed without touching the buffer or line, since line
		// was already advanced while the comment was read.
		if (oldEols > 0) {
			ch = EOL;
			oldEols--;
		} else {
			// pos records where this character starts before Read moves on, so tokens and comment
			// rewinds can refer back to it.
			pos = buffer.Pos;
			// buffer reads unicode chars, if UTF8 has been detected
			ch = buffer.Read(); col++;
			// replace isolated '\r' by '\n' in order to make
			// eol handling uniform across Windows, Unix and Mac
			if (ch == '\r' && buffer.Peek() != '\n') ch = EOL;
			// A carriage return followed by a line feed stays as code 13 and is skipped as a blank
			// in NextToken; the line feed after it does the counting, so a two-character line end
			// counts once.
			if (ch == EOL) { line++; col = 0; }
		}
	}

	void AddCh() {
		// Capacity doubles before writing, e.g. the 129th character grows tval from 128 to 256
		// slots.
		if (tlen >= tval.Length) {
			char[] newBuf = new char[2 * tval.Length];
			Array.Copy(tval, 0, newBuf, 0, tval.Length);
			tval = newBuf;
		}
		// At end of input nothing is stored and NextCh is not called, so ch stays at Buffer.EOF
		// for the state checks that follow.
		if (ch != Buffer.EOF) {
			tval[tlen++] = (char) ch;
			NextCh();
		}
	}



	/// <summary>
	/// Tries to skip a comment opened by two slashes, with ch on the first one at entry. It returns
	/// true only after a carriage return directly followed by a line feed closes it, and false if
	/// input ends first or if the second character is not a slash.
	/// </summary>
	bool Comment0() {
		// level starts at 1, so the first closing sequence ends the comment; pos0, line0 and col0
		// allow rewinding when no comment follows.
		int level = 1, pos0 = pos, line0 = line, col0 = col;
		NextCh();
		if (ch == '/') {
			NextCh();
			for(;;) {
				if (ch == 13) {
					NextCh();
					if (ch == 10) {
						level--;
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					}
				} else if (ch == Buffer.EOF) return false;
				else NextCh();
			}
		} else {
			// Rewinds to the first slash: NextCh re-reads it from pos0 and line and col are
			// restored, so Comment1 or the token states can try the same character again.
			buffer.Pos = pos0; NextCh(); line = line0; col = col0;
		}
		return false;
	}

	/// <summary>
	/// Same scheme for a comment closed by '*' and '/'; one spanning two line breaks sets oldEols
	/// to 2, and state 11 then gathers both into a single line-break token.
	/// </summary>
	bool Comment1() {
		int level = 1, pos0 = pos, line0 = line, col0 = col;
		NextCh();
		if (ch == '*') {
			NextCh();
			for(;;) {
				if (ch == '*') {
					NextCh();
					if (ch == '/') {
						level--;
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					}
				} else if (ch == Buffer.EOF) return false;
				else NextCh();
			}
		} else {
			buffer.Pos = pos0; NextCh(); line = line0; col = col0;
		}
		return false;
	}


	/// <summary>
	/// Gives an accepted token a fixed-word kind when its whole text matches a listed word exactly,
	/// with case mattering ('Format' is 215, 'format' is 79); unmatched text keeps the kind the
	/// states gave it. Only the NextToken paths that set t.val and return early call it.
	/// </summary>
	void CheckLiteral() {
		string val = t.val;
		switch (val) {
			case "true": t.kind = 13; break;
			case "false": t.kind = 14; break;
			case "option": t.kind = 15; break;
			case "file": t.kind = 16; break;
			case "name": t.kind = 17; break;
			case "Settings": t.kind = 18; break;
			case "Info": t.kind = 19; break;
			case "customer": t.kind = 20; break;
			case "controller": t.kind = 21; break;
			case "manufacturer": t.kind = 22; break;
			case "series": t.kind = 23; break;
			case "machine": t.kind = 24; break;
			case "tool": t.kind = 25; break;
			case "model": t.kind = 26; break;
			case "created": t.kind = 27; break;
			case "by": t.kind = 28; break;
			case "special": t.kind = 29; break;
			case "notes": t.kind = 30; break;
			case "common": t.kind = 31; break;
			case "General": t.kind = 32; break;
			case "nc": t.kind = 33; break;
			case "program": t.kind = 34; break;
			case "tolerance": t.kind = 35; break;
			case "split": t.kind = 36; break;
			case "output": t.kind = 37; break;
			case "extension": t.kind = 38; break;
			case "template": t.kind = 39; break;
			case "units": t.kind = 40; break;
			case "linear": t.kind = 41; break;
			case "angular": t.kind = 42; break;
			case "allow": t.kind = 43; break;
			case "repeated": t.kind = 44; break;
			case "change": t.kind = 45; break;
			case "access": t.kind = 46; break;
			case "to": t.kind = 47; break;
			case "xml": t.kind = 48; break;
			case "data": t.kind = 49; break;
			case "eof": t.kind = 50; break;
			case "string": t.kind = 51; break;
			case "mode": t.kind = 52; break;
			case "criterion": t.kind = 53; break;
			case "threshold": t.kind = 54; break;
			case "FeedRates": t.kind = 55; break;
			case "max": t.kind = 56; break;
			case "inverse": t.kind = 57; break;
			case "time": t.kind = 58; break;
			case "use": t.kind = 59; break;
			case "adv": t.kind = 60; break;
			case "feed": t.kind = 61; break;
			case "from": t.kind = 62; break;
			case "cldata": t.kind = 63; break;
			case "spindle": t.kind = 64; break;
			case "speed": t.kind = 65; break;
			case "restrictive": t.kind = 66; break;
			case "coeff": t.kind = 67; break;
			case "min": t.kind = 68; break;
			case "block": t.kind = 69; break;
			case "cycle": t.kind = 70; break;
			case "rate": t.kind = 71; break;
			case "rapid": t.kind = 72; break;
			case "cutting": t.kind = 73; break;
			case "JoinUp": t.kind = 74; break;
			case "before": t.kind = 75; break;
			case "after": t.kind = 76; break;
			case "no": t.kind = 77; break;
			case "Formats": t.kind = 78; break;
			case "format": t.kind = 79; break;
			case "date": t.kind = 80; break;
			case "duration": t.kind = 81; break;
			case "decimal": t.kind = 82; break;
			case "separator": t.kind = 83; break;
			case "exponent": t.kind = 84; break;
			case "text": t.kind = 85; break;
			case "case": t.kind = 86; break;
			case "Blocks": t.kind = 87; break;
			case "number": t.kind = 88; break;
			case "for": t.kind = 89; break;
			case "tables": t.kind = 90; break;
			case "nested": t.kind = 91; break;
			case "texts": t.kind = 92; break;
			case "increment": t.kind = 93; break;
			case "end": t.kind = 94; break;
			case "item": t.kind = 95; break;
			case "trim": t.kind = 96; break;
			case "leading": t.kind = 97; break;
			case "spaces": t.kind = 98; break;
			case "each": t.kind = 99; break;
			case "NCComments": t.kind = 100; break;
			case "comments": t.kind = 101; break;
			case "enabled": t.kind = 102; break;
			case "start": t.kind = 103; break;
			case "comment": t.kind = 104; break;
			case "enable": t.kind = 105; break;
			case "multiline": t.kind = 106; break;
			case "Kinematics": t.kind = 107; break;
			case "kinematics": t.kind = 108; break;
			case "TableChain": t.kind = 109; break;
			case "origin": t.kind = 110; break;
			case "axis": t.kind = 111; break;
			case "HeadChain": t.kind = 112; break;
			case "direction": t.kind = 113; break;
			case "orientation": t.kind = 114; break;
			case "x": t.kind = 115; break;
			case "y": t.kind = 116; break;
			case "z": t.kind = 117; break;
			case "parameter": t.kind = 118; break;
			case "rotary": t.kind = 119; break;
			case "value": t.kind = 120; break;
			case "init": t.kind = 121; break;
			case "Drilling": t.kind = 122; break;
			case "multiaxis": t.kind = 123; break;
			case "drilling": t.kind = 124; break;
			case "vertical": t.kind = 125; break;
			case "polar": t.kind = 126; break;
			case "setup": t.kind = 127; break;
			case "position": t.kind = 128; break;
			case "Cycle": t.kind = 129; break;
			case "CoordinatesControl": t.kind = 130; break;
			case "attach": t.kind = 131; break;
			case "point": t.kind = 132; break;
			case "mapo": t.kind = 133; break;
			// A text like '3axis' starts in number state 18, switches to name state 19 at the
			// letter, arrives here as kind 6 and is renamed.
			case "3axis": t.kind = 134; break;
			case "tip": t.kind = 135; break;
			case "smart": t.kind = 136; break;
			case "detection": t.kind = 137; break;
			case "acc": t.kind = 138; break;
			case "profile": t.kind = 139; break;
			case "preset": t.kind = 140; break;
			case "type": t.kind = 141; break;
			case "3plus2": t.kind = 142; break;
			case "5axis": t.kind = 143; break;
			case "ArcsAndSplines": t.kind = 144; break;
			case "maximum": t.kind = 145; break;
			case "radius": t.kind = 146; break;
			case "minimum": t.kind = 147; break;
			case "arc": t.kind = 148; break;
			case "height": t.kind = 149; break;
			case "quadrant": t.kind = 150; break;
			case "internal": t.kind = 151; break;
			case "linearisation": t.kind = 152; break;
			case "support": t.kind = 153; break;
			case "full": t.kind = 154; break;
			case "helical": t.kind = 155; break;
			case "arcs": t.kind = 156; break;
			case "arbitrary": t.kind = 157; break;
			case "plane": t.kind = 158; break;
			case "planar": t.kind = 159; break;
			case "angles": t.kind = 160; break;
			case "style": t.kind = 161; break;
			case "spline": t.kind = 162; break;
			case "3AxisArcSupport": t.kind = 163; break;
			case "xy": t.kind = 164; break;
			case "xz": t.kind = 165; break;
			case "yz": t.kind = 166; break;
			case "3plus2WorkplaneOnArcSupport": t.kind = 167; break;
			case "MultiaxisArcSupport": t.kind = 168; break;
			case "MultiAxis": t.kind = 169; break;
			case "linearise": t.kind = 170; break;
			case "moves": t.kind = 171; break;
			case "join-up": t.kind = 172; break;
			case "angle": t.kind = 173; break;
			case "adjustment": t.kind = 174; break;
			case "move": t.kind = 175; break;
			case "axial": t.kind = 176; break;
			case "reset": t.kind = 177; break;
			case "axes": t.kind = 178; break;
			case "constant": t.kind = 179; break;
			case "surface": t.kind = 180; break;
			case "positioning": t.kind = 181; break;
			case "workplane": t.kind = 182; break;
			case "calculation": t.kind = 183; break;
			case "method": t.kind = 184; break;
			case "source": t.kind = 185; break;
			case "ignore": t.kind = 186; break;
			case "toolpath": t.kind = 187; break;
			case "shift": t.kind = 188; break;
			case "euler": t.kind = 189; break;
			case "convention": t.kind = 190; break;
			case "styles": t.kind = 191; break;
			case "RetractReconfigure": t.kind = 192; break;
			case "at": t.kind = 193; break;
			case "limit": t.kind = 194; break;
			case "minimize": t.kind = 195; break;
			case "rotations": t.kind = 196; break;
			case "reconfiguration": t.kind = 197; break;
			case "withdrawal": t.kind = 198; break;
			case "distance": t.kind = 199; break;
			case "automatic": t.kind = 200; break;
			case "percentage": t.kind = 201; break;
			case "of": t.kind = 202; break;
			case "plunge": t.kind = 203; break;
			case "specific": t.kind = 204; break;
			case "retract": t.kind = 205; break;
			case "feedrate": t.kind = 206; break;
			case "CharacterSubstitutions": t.kind = 207; break;
			case "remove": t.kind = 208; break;
			case "international": t.kind = 209; break;
			case "characters": t.kind = 210; break;
			// A lone '-' arrives from state 18 as kind 5, just as a lone '|' arrives from state 10
			// as kind 7 before becoming 256.
			case "-": t.kind = 211; break;
			case "ErrorResponse": t.kind = 212; break;
			case "Script": t.kind = 213; break;
			case "language": t.kind = 214; break;
			case "Format": t.kind = 215; break;
			case "dependent": t.kind = 216; break;
			case "tape": t.kind = 217; break;
			case "width": t.kind = 218; break;
			case "part": t.kind = 219; break;
			case "zero": t.kind = 220; break;
			case "integer": t.kind = 221; break;
			case "zeros": t.kind = 222; break;
			case "sign": t.kind = 223; break;
			case "trailing": t.kind = 224; break;
			case "imperial": t.kind = 225; break;
			case "places": t.kind = 226; break;
			case "scale": t.kind = 227; break;
			case "factor": t.kind = 228; break;
			case "metric": t.kind = 229; break;
			case "Parameter": t.kind = 230; break;
			case "prefix": t.kind = 231; break;
			case "postfix": t.kind = 232; break;
			case "incremental": t.kind = 233; break;
			case "initialisation": t.kind = 234; break;
			case "context": t.kind = 235; break;
			case "order": t.kind = 236; break;
			case "is": t.kind = 237; break;
			case "first": t.kind = 238; break;
			case "on": t.kind = 239; break;
			case "initial": t.kind = 240; break;
			case "States": t.kind = 241; break;
			case "Table": t.kind = 242; break;
			case "Columns": t.kind = 243; break;
			case "horizontal": t.kind = 244; break;
			case "heading": t.kind = 245; break;
			case "view": t.kind = 246; break;
			case "as": t.kind = 247; break;
			case "description": t.kind = 248; break;
			case "total": t.kind = 249; break;
			case "default": t.kind = 250; break;
			case "Column": t.kind = 251; break;
			case "alignment": t.kind = 252; break;
			case "caption": t.kind = 253; break;
			case "Text": t.kind = 254; break;
			case "Structure": t.kind = 255; break;
			case "|": t.kind = 256; break;
			case "Command": t.kind = 257; break;
			case "advanced": t.kind = 258; break;
			case "state": t.kind = 259; break;
			case "disallowed": t.kind = 260; break;
			case "message": t.kind = 261; break;
			// Bracketed texts like these arrive as kind 3 from state 6 or 28.
			case "[Disabled]": t.kind = 263; break;
			case "[Long]": t.kind = 264; break;
			case "comment_start": t.kind = 266; break;
			case "comment_end": t.kind = 267; break;
			case "table": t.kind = 268; break;
			case "structure": t.kind = 271; break;
			case "script_supporting": t.kind = 272; break;
			case "CldataWP": t.kind = 275; break;
			case "N": t.kind = 276; break;
			case "MM": t.kind = 277; break;
			case "X": t.kind = 278; break;
			case "Y": t.kind = 279; break;
			case "Z": t.kind = 280; break;
			case "f": t.kind = 281; break;
			case "e": t.kind = 282; break;
			case "Always": t.kind = 284; break;
			case "IfUpdated": t.kind = 285; break;
			case "Never": t.kind = 286; break;
			case "PrefixAlways": t.kind = 287; break;
			case "Forced": t.kind = 289; break;
			case "Suppressed": t.kind = 290; break;
			case "InIfOut": t.kind = 292; break;
			case "InIfUpd": t.kind = 293; break;
			case "Dependent": t.kind = 294; break;
			case "If": t.kind = 297; break;
			case "ElseIf": t.kind = 298; break;
			case "Else": t.kind = 299; break;
			case "EndIf": t.kind = 300; break;
			// Kinds missing from this list, such as 262 or 269, are set directly by NextToken
			// states.
			default: break;
		}
	}

	/// <summary>
	/// Reads exactly one token starting at ch and leaves ch on the first character after it.
	/// Spaces, tabs and carriage returns are skipped, but line feeds are not, because they form
	/// tokens of their own.
	/// </summary>
	Token NextToken() {
		while (ch == ' ' ||
			ch == 9 || ch == 13
		) NextCh();
		// Comment0 rewinds on failure, so Comment1 sees the same slash; after a skipped comment
		// the method recurses to scan what follows. A slash opening neither has no start entry and
		// becomes noSym.
		if (ch == '/' && Comment0() ||ch == '/' && Comment1()) return NextToken();
		t = new Token();
		// Position is taken before AddCh consumes the first character, so it points at the token's
		// start.
		t.pos = pos; t.col = col; t.line = line; 
		int state;
		if (start.ContainsKey(ch)) { state = (int) start[ch]; }
		else { state = 0; }
		// The first character is stored even for noSym, so an unknown character is consumed and
		// scanning moves on.
		tlen = 0; AddCh();
		
		switch (state) {
			case -1: { t.kind = eofSym; break; } // NextCh already done
			case 0: { t.kind = noSym; break; }   // NextCh already done
			// Quoted text: anything but a line break, quote or backslash stays here, a quote
			// closes it as kind 1 via state 2, and a backslash moves to state 21. A line break or
			// end of input before the closing quote gives noSym.
			case 1:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 33 || ch >= 35 && ch <= 91 || ch >= 93 && ch <= 65535) {AddCh(); goto case 1;}
				else if (ch == 34) {AddCh(); goto case 2;}
				else if (ch == 92) {AddCh(); goto case 21;}
				else {t.kind = noSym; break;}
			case 2:
				{t.kind = 1; break;}
			// Parenthesised text entered from state 54: the same scheme as state 1 with ')' as the
			// closer, giving kind 2, and states 22 and 27 handling backslashes.
			case 3:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 40 || ch >= 42 && ch <= 91 || ch >= 93 && ch <= 65535) {AddCh(); goto case 3;}
				else if (ch == 41) {AddCh(); goto case 4;}
				else if (ch == 92) {AddCh(); goto case 22;}
				else {t.kind = noSym; break;}
			case 4:
				{t.kind = 2; break;}
			// Bracketed text opened by '['; unlike states 1 and 3, line breaks may occur inside.
			// ']' leads to state 6, whose kind 3 may be renamed by CheckLiteral, e.g. '[Long]'
			// becomes 264.
			case 5:
				if (ch <= 91 || ch >= 94 && ch <= 65535) {AddCh(); goto case 5;}
				else if (ch == 93) {AddCh(); goto case 6;}
				else if (ch == 92) {AddCh(); goto case 23;}
				else {t.kind = noSym; break;}
			case 6:
				{
				  t.kind = 3; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			// Body of a brace group from state 20: anything but a line break, '{' or '}'
			// continues, and '}' gives kind 4.
			case 7:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 122 || ch == 124 || ch >= 126 && ch <= 65535) {AddCh(); goto case 7;}
				else if (ch == 125) {AddCh(); goto case 8;}
				else {t.kind = noSym; break;}
			case 8:
				{t.kind = 4; break;}
			// Runs of '+', '-', '.', digits and '_' stay here, and the token turns into a name
			// only when a letter or '#' appears, e.g. '_a1' ends as kind 6; otherwise the run is
			// noSym.
			case 9:
				if (ch == 35 || ch >= 65 && ch <= 90 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch == 95) {AddCh(); goto case 9;}
				else {t.kind = noSym; break;}
			// A single '|' is complete at once; CheckLiteral then gives it kind 256.
			case 10:
				{t.kind = 7; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			// Consecutive codes 10 and 13, including EOLs replayed after comments, collapse into
			// one kind-8 token.
			case 11:
				if (ch == 10 || ch == 13) {AddCh(); goto case 11;}
				else {t.kind = 8; break;}
			case 12:
				{t.kind = 10; break;}
			// States 13 to 17 follow '%' and the letter tested in state 55: '(' then one name
			// character, then name characters or spaces up to ')', then a closing '%', giving kind
			// 11; any other character on the way yields noSym.
			case 13:
				if (ch == 40) {AddCh(); goto case 14;}
				else {t.kind = noSym; break;}
			case 14:
				if (ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 15;}
				else {t.kind = noSym; break;}
			case 15:
				if (ch == 32 || ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 15;}
				else if (ch == 41) {AddCh(); goto case 16;}
				else {t.kind = noSym; break;}
			case 16:
				if (ch == 37) {AddCh(); goto case 17;}
				else {t.kind = noSym; break;}
			case 17:
				{t.kind = 11; break;}
			// After a leading digit or '-': digits or '-' go to 24, '.' to 25, a letter or '#'
			// turns the token into a name, '+' or '_' go to state 9; ending here gives kind 5
			// followed by the fixed-word check.
			case 18:
				if (ch == 45 || ch >= 48 && ch <= 57) {AddCh(); goto case 24;}
				else if (ch == 46) {AddCh(); goto case 25;}
				else if (ch == 35 || ch >= 65 && ch <= 90 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 43 || ch == 95) {AddCh(); goto case 9;}
				else {t.kind = 5; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			// General name state: collects letters, digits, '#', '+', '-', '.', '_' and ends as
			// kind 6 before the fixed-word check, so 'join-up' becomes 172.
			case 19:
				if (ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else {t.kind = 6; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			// A '{' followed by a line break or a value outside the body ranges is kind 9 on its
			// own; otherwise the body continues in state 7.
			case 20:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 122 || ch == 124 || ch >= 126 && ch <= 65535) {AddCh(); goto case 7;}
				else if (ch == 125) {AddCh(); goto case 8;}
				else {t.kind = 9; break;}
			// After a backslash inside quotes, a quote is taken as escaped and leads to state 26,
			// where the text may continue or end.
			case 21:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 33 || ch >= 35 && ch <= 91 || ch >= 93 && ch <= 65535) {AddCh(); goto case 1;}
				else if (ch == 34) {AddCh(); goto case 26;}
				else if (ch == 92) {AddCh(); goto case 21;}
				else {t.kind = noSym; break;}
			case 22:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 40 || ch >= 42 && ch <= 91 || ch >= 93 && ch <= 65535) {AddCh(); goto case 3;}
				else if (ch == 41) {AddCh(); goto case 27;}
				else if (ch == 92) {AddCh(); goto case 22;}
				else {t.kind = noSym; break;}
			case 23:
				if (ch <= 91 || ch >= 94 && ch <= 65535) {AddCh(); goto case 5;}
				else if (ch == 93) {AddCh(); goto case 28;}
				else if (ch == 92) {AddCh(); goto case 23;}
				else {t.kind = noSym; break;}
			// Example: '12' goes 18, 24 and ends as kind 5; '1e5' moves to name state 19 at the
			// letter and ends as kind 6.
			case 24:
				if (ch == 45 || ch >= 48 && ch <= 57) {AddCh(); goto case 24;}
				else if (ch == 46) {AddCh(); goto case 25;}
				else if (ch == 35 || ch >= 65 && ch <= 90 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 43 || ch == 95) {AddCh(); goto case 9;}
				else {t.kind = 5; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			// After '.', a digit or '-' (state 29) keeps it a number: '1.5' ends in state 29 as
			// kind 5, while '1.' followed by a blank is noSym.
			case 25:
				if (ch == 45 || ch >= 48 && ch <= 57) {AddCh(); goto case 29;}
				else if (ch == 35 || ch >= 65 && ch <= 90 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 43 || ch == 46 || ch == 95) {AddCh(); goto case 9;}
				else {t.kind = noSym; break;}
			// Reached after a backslash and a quote: a line break or end of input here accepts the
			// text as kind 1 with no further quote, while another quote closes it as usual.
			case 26:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 33 || ch >= 35 && ch <= 91 || ch >= 93 && ch <= 65535) {AddCh(); goto case 1;}
				else if (ch == 34) {AddCh(); goto case 2;}
				else if (ch == 92) {AddCh(); goto case 21;}
				else {t.kind = 1; break;}
			// Mirror of state 26 for parenthesised text: after a backslash and ')' the token may
			// end here as kind 2.
			case 27:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 40 || ch >= 42 && ch <= 91 || ch >= 93 && ch <= 65535) {AddCh(); goto case 3;}
				else if (ch == 41) {AddCh(); goto case 4;}
				else if (ch == 92) {AddCh(); goto case 22;}
				else {t.kind = 2; break;}
			// Mirror for bracketed text: after a backslash and ']' it may end here as kind 3,
			// still checked against the fixed words.
			case 28:
				if (ch <= 91 || ch >= 94 && ch <= 65535) {AddCh(); goto case 5;}
				else if (ch == 93) {AddCh(); goto case 6;}
				else if (ch == 92) {AddCh(); goto case 23;}
				else {t.kind = 3; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			case 29:
				if (ch == 45 || ch >= 48 && ch <= 57) {AddCh(); goto case 29;}
				else if (ch == 35 || ch >= 65 && ch <= 90 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 43 || ch == 46 || ch == 95) {AddCh(); goto case 9;}
				else {t.kind = 5; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			// '=' is kind 12 and ';' is kind 262, both without the fixed-word check.
			case 30:
				{t.kind = 12; break;}
			case 31:
				{t.kind = 262; break;}
			// States 32 to 38 and 39 to 46 each accept one fixed character sequence, one character
			// per state, giving kinds 269 and 270; any mismatch ends the token as noSym containing
			// the characters read so far.
			case 32:
				if (ch == 114) {AddCh(); goto case 33;}
				else {t.kind = noSym; break;}
			case 33:
				if (ch == 111) {AddCh(); goto case 34;}
				else {t.kind = noSym; break;}
			case 34:
				if (ch == 103) {AddCh(); goto case 35;}
				else {t.kind = noSym; break;}
			case 35:
				if (ch == 114) {AddCh(); goto case 36;}
				else {t.kind = noSym; break;}
			case 36:
				if (ch == 97) {AddCh(); goto case 37;}
				else {t.kind = noSym; break;}
			case 37:
				if (ch == 109) {AddCh(); goto case 38;}
				else {t.kind = noSym; break;}
			case 38:
				{t.kind = 269; break;}
			case 39:
				if (ch == 111) {AddCh(); goto case 40;}
				else {t.kind = noSym; break;}
			case 40:
				if (ch == 111) {AddCh(); goto case 41;}
				else {t.kind = noSym; break;}
			case 41:
				if (ch == 108) {AddCh(); goto case 42;}
				else {t.kind = noSym; break;}
			case 42:
				if (ch == 112) {AddCh(); goto case 43;}
				else {t.kind = noSym; break;}
			case 43:
				if (ch == 97) {AddCh(); goto case 44;}
				else {t.kind = noSym; break;}
			case 44:
				if (ch == 116) {AddCh(); goto case 45;}
				else {t.kind = noSym; break;}
			case 45:
				if (ch == 104) {AddCh(); goto case 46;}
				else {t.kind = noSym; break;}
			case 46:
				{t.kind = 270; break;}
			// Kinds 273, 283, 288, 291, 295 and 296 are fixed short tokens completed in states 55
			// to 61.
			case 47:
				{t.kind = 273; break;}
			case 48:
				{t.kind = 283; break;}
			case 49:
				{t.kind = 288; break;}
			case 50:
				{t.kind = 291; break;}
			case 51:
				{t.kind = 295; break;}
			case 52:
				{t.kind = 296; break;}
			// A lone ')' is kind 302.
			case 53:
				{t.kind = 302; break;}
			// '(' starts parenthesised text unless the next code is 10, 13 or above 65535, in
			// which case '(' alone is kind 301; '()' gives kind 2 at once.
			case 54:
				if (ch <= 9 || ch >= 11 && ch <= 12 || ch >= 14 && ch <= 40 || ch >= 42 && ch <= 91 || ch >= 93 && ch <= 65535) {AddCh(); goto case 3;}
				else if (ch == 41) {AddCh(); goto case 4;}
				else if (ch == 92) {AddCh(); goto case 22;}
				else {t.kind = 301; break;}
			// '%' may continue into the %(...)% form through state 13 or into kind 273 through
			// state 47; otherwise '%' alone is kind 274.
			case 55:
				if (ch == 112) {AddCh(); goto case 13;}
				else if (ch == 98) {AddCh(); goto case 47;}
				else {t.kind = 274; break;}
			// ',' alone is kind 265; followed by '-' it is 295, by '+' it is 296, and two
			// particular letters lead into the fixed sequences of states 32 and 39.
			case 56:
				if (ch == 80) {AddCh(); goto case 32;}
				else if (ch == 84) {AddCh(); goto case 39;}
				else if (ch == 45) {AddCh(); goto case 51;}
				else if (ch == 43) {AddCh(); goto case 52;}
				else {t.kind = 265; break;}
			// Any name character other than the two letters tested next falls back to name state
			// 19, and stopping here gives kind 6 with the fixed-word check.
			case 57:
				if (ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 77 || ch >= 79 && ch <= 83 || ch >= 85 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 84) {AddCh(); goto case 59;}
				else if (ch == 78) {AddCh(); goto case 60;}
				else {t.kind = 6; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			case 58:
				if (ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 77 || ch >= 79 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 78) {AddCh(); goto case 61;}
				else {t.kind = 6; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			// Only '=' directly after the two letters leads to a fixed token; any name character
			// keeps scanning a name instead.
			case 59:
				if (ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 61) {AddCh(); goto case 48;}
				else {t.kind = 6; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			case 60:
				if (ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 61) {AddCh(); goto case 49;}
				else {t.kind = 6; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}
			case 61:
				if (ch == 35 || ch == 43 || ch >= 45 && ch <= 46 || ch >= 48 && ch <= 57 || ch >= 65 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122) {AddCh(); goto case 19;}
				else if (ch == 61) {AddCh(); goto case 50;}
				else {t.kind = 6; 
				  t.val = new String(tval, 0, tlen);
				  CheckLiteral();
				  return t;
				}

		}
		// Tokens that break out of the switch get their text here without CheckLiteral, so only
		// the early-returning paths above can become fixed words.
		t.val = new String(tval, 0, tlen);
		return t;
	}


	/// <summary>
	/// Consumes the next token: one already queued by Peek is taken first and pt is reset to it, so
	/// later peeks start after it; otherwise a new token is read.
	/// </summary>
	public Token Scan () {
		if (tokens.next == null) {
			return NextToken();
		} else {
			pt = tokens = tokens.next;
			return tokens;
		}
	}

	/// <summary>
	/// Each call moves one token further past the last Scan, reading and queuing a new token only
	/// when the queue runs out, so peeked tokens are not scanned twice.
	/// </summary>
	public Token Peek () {
		do {
			if (pt.next == null) {
				pt.next = NextToken();
			}
			pt = pt.next;
		} while (pt.kind > maxT); // skip pragmas
	
		return pt;
	}

	/// <summary>
	/// Makes the next Peek start again with the token after the one last returned by Scan; the
	/// queued tokens are kept.
	/// </summary>
	public void ResetPeek () {
		pt = tokens;
	}
} // end Scanner
}
