// Coco/R C# runtime class, as it stands in Scanner.frame of Debian's coco-cs package (20110419).

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter {

public class Token {
	public int kind;    // token kind
	public int pos;     // token position in bytes in the source text (starting at 0)
	public int charPos;  // token position in characters in the source text (starting at 0)
	public int col;     // token column (starting at 1)
	public int line;    // token line (starting at 1)
	public string val;  // token value
	public Token next;  // ML 2005-03-11 Tokens are kept in linked list
}
}
