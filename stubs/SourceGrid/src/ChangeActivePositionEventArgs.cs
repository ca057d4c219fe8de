// Stand-in for SourceGrid's ChangeActivePositionEventArgs (vendored grid library, no registry serves it): the old
// and new focused positions.
using System;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class ChangeActivePositionEventArgs : EventArgs
	{
		public ChangeActivePositionEventArgs(Position a_oldFocusPosition, Position a_newFocusPosition)
		{
			OldFocusPosition = a_oldFocusPosition;
			NewFocusPosition = a_newFocusPosition;
		}

		public Position OldFocusPosition { get; private set; }
		public Position NewFocusPosition { get; private set; }
	}
}
