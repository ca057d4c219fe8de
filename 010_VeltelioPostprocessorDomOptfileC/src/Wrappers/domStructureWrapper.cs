/*
 * Adapts a domStructure for the optfile comparer. Reads pass straight through to the wrapped
 * structure. Description edits and removal are sent as modification commands through the base's
 * Modifier. Copy hands a clipboard built from the structure to the caller's executor, and child
 * items are re-wrapped through the factory on every read.
 */
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	[AllowMerge]
	public class domStructureWrapper : domWrapperBase
	{
		/// <summary>
		/// The wrapped structure; getters read it and every command issued here targets it or its
		/// parent.
		/// </summary>
		private domStructure m_obj;

		public domStructureWrapper (domStructure a_obj)
		{
			m_obj = a_obj;
		}

		[Comparable]
		public domWrapperList<IWrapper> Items
		{
			// A new list is built on each access, and each child is wrapped through a fresh
			// factory; CreateWrapper returns null for a child that matches none of its visit
			// cases.
			get { return new domWrapperList<IWrapper> (m_obj.Items.Select (o => domWrapperFactory.Instance.CreateWrapper (o))); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Notes")]
		public string Description
		{
			get { return m_obj.Description; }
			// Nothing is stored here: the new text becomes a StructureDescription command, so the
			// edit takes effect only through whatever Modifier the wrapper was given.
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.StructureDescription, m_obj, value); }
		}

		public override void Remove (params object[] a_params)
		{
			// The remove command is aimed at the parent, with the structure itself passed as the
			// item to take out.
			domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.StructureRemove, m_obj.Parent, m_obj);
		}

		///////////////////////////////////////////////////////////
		//
		// domWrapperBase overrides
		//
		///////////////////////////////////////////////////////////

		public override void Copy (domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
		{
			// The opposite optfile and object are not used; the structure is put on a clipboard
			// and the executor is asked to paste it, so the executor decides where it lands.
			a_execMC (eModificationCommand.ClipboardPaste, domFactory<domClipboardFactory>.Instance.CreateClipboard (m_obj));
		}

		public override object WrappedObject
		{
			get { return m_obj; }
		}
	}  // domStructureWrapper

}  // Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
