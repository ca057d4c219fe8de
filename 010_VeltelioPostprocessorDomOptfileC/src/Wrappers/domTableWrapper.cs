/*
 * Adapts a domTable for the optfile comparer, with the same pattern as the structure wrapper. Each
 * comparable, mergeable property mirrors one table field, and its setter sends a modification
 * command through Modifier rather than writing the table. Columns are wrapped directly as column
 * wrappers. Copy pastes a clipboard of the table through the caller's executor, and Remove issues
 * a remove command against the table's parent.
 */
using System;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	[AllowMerge]
	public class domTableWrapper : domWrapperBase
	{
		/// <summary>
		/// The wrapped table that every getter reads and most commands target.
		/// </summary>
		private domTable m_obj;

		public domTableWrapper (domTable a_obj)
		{
			m_obj = a_obj;
		}

		[Comparable]
		public domWrapperList<domColumnWrapper> Columns
		{
			// Columns bypass the factory and are always wrapped as domColumnWrapper; an element
			// that is not a domColumn ends up wrapped as null after the as-cast.
			get { return new domWrapperList<domColumnWrapper> (m_obj.Columns.Select (o => new domColumnWrapper (o as domColumn))); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Notes")]
		public string Description
		{
			get { return m_obj.Description; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableDescription, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Take Configuration From")]
		public string TakeConfigurationFrom
		{
			// A table with no configuration reference reads as an empty string, so two
			// unconfigured tables compare as equal strings rather than as nulls.
			get { return (m_obj.ConfigurationReference != null) ? m_obj.ConfigurationReference.Name : string.Empty; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.ComparerTableConfigurationReference, m_obj.Name, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Comment Start")]
		public string CommentStart
		{
			get { return m_obj.CommentStart; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableCommentStart, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Comment End")]
		public string CommentEnd
		{
			get { return m_obj.CommentEnd; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableCommentEnd, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Horizontal Separator")]
		public string HorizontalSeparator
		{
			get { return m_obj.HorizontalSeparator; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableVerticalSeparator, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Vertical Separator")]
		public string VerticalSeparator
		{
			get { return m_obj.VerticalSeparator; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableHorizontalSeparator, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Output Heading")]
		public bool OutputHeading
		{
			get { return m_obj.OutputHeading; }
			// The bool travels to the command as an object, like the string values of the other
			// setters.
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableOutputHeading, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Heading")]
		public string Heading
		{
			get { return m_obj.Heading; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableHeading, m_obj, value); }
		}

		[Comparable]
		[AllowMerge]
		[System.ComponentModel.DisplayName ("Total String")]
		public string TotalString
		{
			get { return m_obj.TotalString; }
			set
			{ domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableTotalString, m_obj, value); }
		}

		/// <summary>
		/// There is no setter and no AllowMerge attribute, so this flag takes part in comparison
		/// but cannot be written through the wrapper.
		/// </summary>
		[Comparable]
		public bool ViewAsComment
		{
			get { return m_obj.ViewAsComment; }
		}

		public override void Remove (params object[] a_params)
		{
			// As for structures, removal is issued against the parent with the table as the item
			// to take out.
			domModificationManagerEx.ExecuteCommand (Modifier, eModificationCommand.TableRemove, m_obj.Parent, m_obj);
		}

		///////////////////////////////////////////////////////////
		//
		// domWrapperBase overrides
		//
		///////////////////////////////////////////////////////////

		public override void Copy (domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
		{
			// The opposite side is not used; the executor receives a paste command holding a
			// clipboard made from this table.
			a_execMC (eModificationCommand.ClipboardPaste, domFactory<domClipboardFactory>.Instance.CreateClipboard (m_obj));
		}

		public override object WrappedObject
		{
			get { return m_obj; }
		}
	}  // domTableWrapper

}  // Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
