/*
 * Maps any DOM object to its matching comparer wrapper by acting as a visitor. CreateWrapper first
 * resets the per-call fields. It then lets the object accept this factory through the first
 * acceptor interface it implements, and returns whatever wrapper the callbacks last stored in
 * m_result. The visit overrides only build wrappers, choosing a subtype from the concrete object
 * where one kind has variants. Because the result and options sit in fields, one instance serves
 * one call at a time, and Instance hands out a new factory on every access.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	public class domWrapperFactory : domOptfileVisitor
	{
		/// <summary>
		/// Filled by the visit callbacks and returned by CreateWrapper; cleared at the start of
		/// each call so an object no callback handles yields null.
		/// </summary>
		private domWrapperBase m_result;
		/// <summary>
		/// Text source passed on to the axis wrappers; kept only for the current call.
		/// </summary>
		private Func<string> m_auxInfo;
		/// <summary>
		/// When set, scripts produce no wrapper; protected so overrides in subclasses can consult
		/// it.
		/// </summary>
		protected bool m_bIgnoreScript;

		public static domWrapperFactory Instance
		{
			// Each access builds a new factory, so the per-call fields are never shared between
			// callers that go through Instance.
			get { return new domWrapperFactory (); }
		}

		/// <summary>
		/// Creates wrapper class based on base dom class,
		/// i.e. instance of domParameterBase returns domParameterWrapper class instance.
		/// </summary>
		/// <param name="a_obj">Any instance of dom class.</param>
		/// <param name="a_auxInfo"></param>
		/// <param name="a_bIgnoreScript"></param>
		/// <returns>DOM wrapper instance.</returns>
		public domWrapperBase CreateWrapper (object a_obj, Func<string> a_auxInfo = null, bool a_bIgnoreScript = false)
		{
			m_result = null;
			m_auxInfo = a_auxInfo;
			m_bIgnoreScript = a_bIgnoreScript;

			if (a_obj is domWrapperBase)
			{
				// Objects that are already wrappers pass through untouched, so callers may hand in
				// wrappers and DOM objects alike.
				return a_obj as domWrapperBase;
			}
			else if (a_obj is IAcceptor<IOptfileVisitor>)
			{
				(a_obj as IAcceptor<IOptfileVisitor>).Accept (this);
			}
			else if (a_obj is IAcceptor<IKinematicsVisitor>)
			{
				(a_obj as IAcceptor<IKinematicsVisitor>).Accept (this);
			}
			else if (a_obj is IAcceptor<IKinematicsWithAxesOrderVisitor>)
			{
				(a_obj as IAcceptor<IKinematicsWithAxesOrderVisitor>).Accept (this);
			}
			else if (a_obj is IAcceptor<IOptfileVisitorOfBlockList>)
			{
				(a_obj as IAcceptor<IOptfileVisitorOfBlockList>).Accept (this);
			}
			else if (a_obj is IAcceptor<IOptfileVisitorOfBlockItem>)
			{
				(a_obj as IAcceptor<IOptfileVisitorOfBlockItem>).Accept (this);
			}
			m_bIgnoreScript = false;
			// An object that implements none of the acceptors, or whose callback stores nothing,
			// returns null here.
			return m_result;
		}

		#region IOptfileVisitor
		#region Command

		private void CreateCommandWrapper (domCommandBase a_command)
		{
			m_result = new domCommandWrapper (a_command);
		}

		#endregion // Command

		#region Parameter

		private void CreateParameterWrapper (domParameterBase a_param)
		{
			// The group check comes first, so a parameter whose value type is Group gets the group
			// wrapper even if it is also a rotary axis. The rotary wrapper needs both the IsAxis
			// flag and the concrete rotary type; anything else gets the plain parameter wrapper.
			if (a_param.ValueType == eValueType.Group)
				m_result = new domGroupParameterWrapper (a_param);

			else if (a_param.IsAxis && a_param is domParameterRotaryAxis)
				m_result = new domParameterRotaryAxisWrapper (a_param as domParameterRotaryAxis);
			else
				m_result = new domParameterWrapper (a_param);
		}

		#endregion // Parameter


		public override bool VisitColumnStart (IColumnRO a_item)
		{
			// Columns reached through a visit get the same wrapper type the table wrapper builds
			// directly.
			m_result = new domColumnWrapper (a_item as domColumn);
			return false;
		}

		#region Structure

		private void CreateStructureWrapper (domStructure a_structure)
		{
			m_result = new domStructureWrapper (a_structure);
		}

		#endregion // Structure

		#region Table
		private void CreateTableWrapper (domTable a_table)
		{
			m_result = new domTableWrapper (a_table);
		}
		#endregion // Table

		private void CreateTextWrapper (domText a_text)
		{
			m_result = new domTextWrapper (a_text);
		}

		private void CreateHelpDocumentWrapper (domHelpDocument a_helpDocument)
		{
			m_result = new domHelpDocumentWrapper (a_helpDocument);
		}

		private void CreateHelpImageWrapper (domHelpImage a_helpImage)
		{
			m_result = new domHelpImageWrapper (a_helpImage);
		}

		private void CreateFormatWrapper (domFormat a_format)
		{
			m_result = new domFormatWrapper (a_format);
		}

		#region Script

		private void CreateScriptWrapper (domScript a_script)
		{
			m_result = new domScriptWrapper (a_script);
		}

		#endregion // Script

		////////////////////////////////////////////////////
		//
		// IOptfileVisitor Members
		//
		////////////////////////////////////////////////////

		#region Command

		public override bool VisitCommandGenericStart (ICommandGenericRO a_cmd)
		{
			// Generic and user commands share one wrapper type.
			CreateCommandWrapper (a_cmd as domCommandBase);
			return false;
		}

		public override bool VisitCommandUserStart (ICommandUserRO a_cmd)
		{
			CreateCommandWrapper (a_cmd as domCommandBase);
			return false;
		}

		#endregion // Command

		#region Parameter


		public override bool VisitParameterAxisStart (IParameterAxisRO a_param)
		{
			// All five parameter callbacks go through the same helper, so the wrapper depends on
			// the parameter's value type and axis flag rather than on which callback fired. For
			// example, a parameter with ValueType Group reached here still gets
			// domGroupParameterWrapper.
			CreateParameterWrapper (a_param as domParameterBase);
			return false;
		}

		public override bool VisitParameterRotaryAxisStart (IParameterRotaryAxisRO a_param)
		{
			CreateParameterWrapper (a_param as domParameterBase);
			return false;
		}

		public override bool VisitParameterUserStart (IParameterUserRO a_param)
		{
			CreateParameterWrapper (a_param as domParameterBase);
			return false;
		}

		public override bool VisitParameterDrillingStart (IParameterDrillingRO a_param)
		{
			CreateParameterWrapper (a_param as domParameterBase);
			return false;
		}

		public override bool VisitParameterGenericStart (IParameterGenericRO a_param)
		{
			CreateParameterWrapper (a_param as domParameterBase);
			return false;
		}

		#endregion // Parameter

		public override bool VisitStructureStart (IStructureRO a_struct)
		{
			CreateStructureWrapper (a_struct as domStructure);
			return false;
		}

		public override bool VisitTableStart (ITableRO a_table)
		{
			CreateTableWrapper (a_table as domTable);
			return false;
		}

		public override bool VisitTextStart (ITextRO a_text)
		{
			CreateTextWrapper (a_text as domText);
			return false;
		}

		public override void VisitHelpDocument (IHelpDocumentRO a_helpDocument)
		{
			CreateHelpDocumentWrapper (a_helpDocument as domHelpDocument);
		}

		public override void VisitHelpImage (IHelpImageRO a_helpImage)
		{
			CreateHelpImageWrapper (a_helpImage as domHelpImage);
		}

		public override bool VisitScriptStart (IScriptRO a_script)
		{
			// With the ignore flag set, m_result stays null and CreateWrapper returns null for a
			// script.
			if (!m_bIgnoreScript)
				CreateScriptWrapper (a_script as domScript);
			return false;
		}

		public override void VisitFormat (IFormatRO a_format)
		{
			CreateFormatWrapper (a_format as domFormat);
		}
		#endregion // IOptfileVisitor

		////////////////////////////////////////////////////
		//
		// IKinematicsVisitor Members
		//
		////////////////////////////////////////////////////

		public override bool VisitAxisLinearStart (IAxisRO a_obj)
		{
			// A missing text source is replaced by one that returns an empty string, so axis
			// wrappers always receive a callable function.
			m_result = new domAxisLinearWrapper (m_auxInfo != null ? m_auxInfo : () => "", a_obj as domAxisLinear);
			return false;
		}

		public override bool VisitAxisRotaryStart (IAxisRotaryRO a_obj)
		{
			// Rotary axes take the same text-source fallback as linear ones.
			m_result = new domAxisRotaryWrapper (m_auxInfo != null ? m_auxInfo : () => "", a_obj as domAxisRotary);
			return false;
		}

		////////////////////////////////////////////////////
		//
		// IOptfileVisitorOfBlockList Members
		//
		////////////////////////////////////////////////////

		public override bool VisitBlockItemParameterStart (IBlockItemParameterRO a_item)
		{
			domBlockItemParameter item = a_item as domBlockItemParameter;
			// Coordinate-type references get the coordinate wrapper. The item must be a
			// domBlockItemParameter with a Reference, since the as-cast and the property read
			// would otherwise fail here.
			if (item.Reference.IsCoordinate)
			{
				m_result = new domBlockItemCoordinateParameterWrapper (item);
			}
			else
			{
				m_result = new domBlockItemParameterWrapper (item);
			}
			return false;
		}

		public override bool VisitBlockItemTextStart (IBlockItemTextRO a_item)
		{
			m_result = new domBlockItemTextWrapper (a_item as domBlockItemText);
			return false;
		}

		public override void VisitBlockDescription (IBlockDescriptionRO a_item)
		{
			m_result = new domBlockDescriptionWrapper (a_item as domBlockDescription);
		}

		/// <summary>
		/// If and ElseIf markers share the condition-if wrapper, while Else and EndIf below share
		/// the plain condition wrapper.
		/// </summary>
		public override void VisitBlockConditionMarkerIf (IBlockConditionMarkerIfRO a_item)
		{
			m_result = new domBlockItemConditionIfWrapper (a_item as domBlockConditionMarkerElseIf);
		}

		public override void VisitBlockConditionMarkerElseIf (IBlockConditionMarkerElseIfRO a_item)
		{
			m_result = new domBlockItemConditionIfWrapper (a_item as domBlockConditionMarkerElseIf);
		}

		public override void VisitBlockConditionMarkerElse (IBlockConditionMarkerElseRO a_item)
		{
			m_result = new domBlockItemConditionWrapper (a_item as domBlockConditionMarkerBase);
		}

		public override void VisitBlockConditionMarkerEndIf (IBlockConditionMarkerEndIfRO a_item)
		{
			m_result = new domBlockItemConditionWrapper (a_item as domBlockConditionMarkerBase);
		}

		public override void VisitBlockItemCommentEnd (IBlockItemCommentEndRO a_commentEnd)
		{
			m_result = new domBlockItemCommentEndWrapper (a_commentEnd as domBlockItemCommentEnd);
		}

		public override void VisitBlockItemCommentStart (IBlockItemCommentStartRO a_commentStart)
		{
			m_result = new domBlockItemCommentStartWrapper (a_commentStart as domBlockItemCommentStart);
		}

		public override void VisitBlockNestedCommand (IBlockNestedCommandRO a_item)
		{
			m_result = new domBlockNestedCommandWrapper (a_item as domBlockNestedCommand);
		}

		public override void VisitBlockNestedText (IBlockNestedTextRO a_item)
		{
			m_result = new domBlockItemNestedTextWrapper (a_item as domBlockNestedText);
		}

		public override void VisitBlockTable (IBlockTableRO a_item)
		{
			m_result = new domBlockItemTableWrapper (a_item as domBlockTable);
		}

		public override bool VisitKinematicsStart (IKinematicsRO a_obj)
		{
			// The kinematics wrapper is built around the owning optfile rather than the kinematics
			// object, so the kinematics must have a domOptfile parent. The return value comes from
			// the base visitor instead of a fixed false.
			m_result = new domMachineKinematicsWrapper ((a_obj as domKinematics).Parent as domOptfile);
			return base.VisitKinematicsStart (a_obj);
		}

		////////////////////////////////////////////////////
		//
		// IOptfileVisitorOfBlockItem Members
		//
		////////////////////////////////////////////////////

		public override void VisitBlockItemStructure (IBlockItemStructureRO a_item)
		{
			m_result = new domBlockItemStructureWrapper (a_item as domBlockItemStructure);
		}

		public override void VisitBlockItemNull (IBlockItemRO a_item)
		{
			m_result = new domBlockItemNullWrapper (a_item as domBlockItemNull);
		}

		public override bool VisitBlockStart (IBlockRO a_block)
		{
			m_result = new domBlockWrapper (a_block as domBlock);
			return false;
		}

		////////////////////////////////////////////////////
		//
		// IOptfileVisitorOfParameterValueHolder Members
		//
		////////////////////////////////////////////////////
		public override void VisitParameterValueHolderExplicit (IParameterValueHolderRO a_holder)
		{
			// Every value-holder kind maps to the same wrapper type; the five callbacks differ
			// only in which holder reaches them.
			m_result = CreateValueHolderWrapper (a_holder);
		}

		public override void VisitParameterValueHolderExpression (IParameterValueHolderRO a_holder)
		{
			m_result = CreateValueHolderWrapper (a_holder);
		}

		public override void VisitParameterValueHolderFunction (IParameterValueHolderRO a_holder)
		{
			m_result = CreateValueHolderWrapper (a_holder as domParameterValueHolderBase);
		}

		public override void VisitParameterValueHolderNull (IParameterValueHolderRO a_holder)
		{
			m_result = CreateValueHolderWrapper (a_holder);
		}

		public override void VisitParameterValueHolderParameter (IParameterValueHolderRO a_holder)
		{
			m_result = CreateValueHolderWrapper (a_holder);
		}

		private domParameterValueHolderWrapper CreateValueHolderWrapper (IParameterValueHolderRO a_obj)
		{
			// The holder is cast to domParameterValueHolderBase, so a holder of any other class is
			// wrapped as null.
			return new domParameterValueHolderWrapper (a_obj as domParameterValueHolderBase);
		}
	}  // domWrapperFactory

}  // Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
