// Stand-in for the script editor core's SelectionChangedEventArgs (vendored editor, no registry serves it).
using System;

namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs(Position<Document> a_startPosition, Position<Document> a_endPosition)
		{
			StartPosition = a_startPosition;
			EndPosition = a_endPosition;
		}

		public Position<Document> StartPosition { get; private set; }

		public Position<Document> EndPosition { get; private set; }
	}
}
