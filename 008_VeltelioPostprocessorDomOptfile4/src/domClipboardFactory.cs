/*
 * Builds clipboard objects. CreateEmptyClipboard fills a new domClipboard with empty lists taken
 * from the shared factory instances. Each CreateClipboard overload starts from such an empty
 * clipboard and appends the single element it is given. The script is built from the clipboard's
 * own parameter and command lists, so those lists have to be assigned before it. LoadClipboard
 * returns a bare domClipboard with none of these members set.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	using Fundamental;

	// This class creates clipboards, which hold postprocessor elements that can be copied.
	public class domClipboardFactory : domFactory<domClipboardFactory>
	{
		public domClipboardFactory()
		{ }

		public domClipboard CreateEmptyClipboard()
		{
			domClipboard clipboard = new domClipboard();

			clipboard.Formats = domFactory<domFormatFactory>.Instance.CreateEmptyList();
			clipboard.Parameters = domFactory<domParameterFactory>.Instance.CreateEmptyList();
			clipboard.Structures = domFactory<domStructureFactory>.Instance.CreateEmptyList();
			clipboard.Tables = domFactory<domTableFactory>.Instance.CreateEmptyList();
			clipboard.Commands = domFactory<domCommandFactory>.Instance.CreateEmptyList();
			// The script receives the Parameters and Commands lists assigned just above, so those
			// assignments must stay ahead of this one.
			clipboard.Script = domFactory<domScriptFactory>.Instance.CreateScript(clipboard.Parameters, clipboard.Commands);
			// After this the block list is given the clipboard as its parent through IChild, so it
			// can reach its owner.
			clipboard.BlockList = domFactory<domBlockListFactory>.Instance.CreateBlockList();

			(clipboard.BlockList as IChild).Parent = clipboard;

			return clipboard;
		}

		public domClipboard CreateClipboard(domFormat a_obj)
		{
			domClipboard clipboard = CreateEmptyClipboard();

			clipboard.Append(a_obj);

			return clipboard;
		}

		public domClipboard CreateClipboard(domParameterBase a_obj)
		{
			domClipboard clipboard = CreateEmptyClipboard();

			clipboard.Append(a_obj);

			return clipboard;
		}

		public domClipboard CreateClipboard(domStructure a_obj)
		{
			domClipboard clipboard = CreateEmptyClipboard();

			clipboard.Append(a_obj);

			return clipboard;
		}

		public domClipboard CreateClipboard(domTable a_obj)
		{
			domClipboard clipboard = CreateEmptyClipboard();

			clipboard.Append(a_obj);

			return clipboard;
		}

		public domClipboard CreateClipboard(domCommandBase a_obj)
		{
			domClipboard clipboard = CreateEmptyClipboard();

			clipboard.Append(a_obj);

			return clipboard;
		}

		/// <summary>
		/// Block aggregators take the same path as the other element kinds: a fresh empty clipboard
		/// followed by one Append.
		/// </summary>
		public domClipboard CreateClipboard(IBlockAggregator a_obj)
		{
			domClipboard clipboard = CreateEmptyClipboard();

			clipboard.Append(a_obj);

			return clipboard;
		}

		public domClipboard LoadClipboard()
		{
			// Unlike CreateEmptyClipboard, nothing is assigned here, so the lists, script and
			// block list keep whatever the domClipboard constructor gives them.
			domClipboard clipboard = new domClipboard();

			return clipboard;
		}
	}
}
