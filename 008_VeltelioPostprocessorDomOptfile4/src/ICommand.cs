/*
 * Contract for a command that exposes its blocks, texts, category and state, and flags for generic
 * or user commands; Category and Help are read-only.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface ICommand
	{
		string Advanced { get; set; }
		domBlockList Blocks { get; set; }
		eCommandCategory Category { get; }
		string Description { get; set; }
		string DisallowedMessage { get; set; }
		string Help { get; }

		bool IsGeneric { get; }
		bool IsUser { get; }

		eCommandState State { get; set; }
	}
}
