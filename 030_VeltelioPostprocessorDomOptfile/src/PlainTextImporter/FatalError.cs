// Coco/R C# runtime class, as it stands in Parser.frame of Debian's coco-cs package (20110419).
using System;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter {

public class FatalError: Exception {
	public FatalError(string m): base(m) {}
}
}
