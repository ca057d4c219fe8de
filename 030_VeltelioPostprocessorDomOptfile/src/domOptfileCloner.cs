using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Implementation of a visitor for cloning the dom tree.
	/// Implements also the factory methods.
	/// </summary>
	public class domOptfileCloner : IOptfileVisitor, IOptfileVisitorOfBlockList, IOptfileVisitorOfBlockItem, IKinematicsWithAxesOrderVisitor, IKinematicsVisitor
	{
		/// <summary>
		/// Per-type stacks of the copy nodes now being filled, keyed by the static type argument of
		/// Set/Get/RemoveCurrentElement. A recursive Accept for a referenced command, structure or
		/// table pushes its own entries on top and pops them on the way back, so the outer node is
		/// current again when control returns.
		/// </summary>
		private Dictionary<Type, Stack<object>> m_currentObjectList = new Dictionary<Type, Stack<object>>();
		/// <summary>
		/// Target of the clone in progress. Every visit method writes into this object, so one
		/// cloner instance handles only one CloneOptfile call at a time.
		/// </summary>
		private domOptfile m_cloneOptfile;
		/// <summary>
		/// Return instance of the optfile cloner
		/// </summary>
		public static domOptfileCloner Instance
		{
			get
			{ 
				// Each access builds a fresh cloner, so no stacks or target are shared between
				// separate clone operations.
				return new domOptfileCloner();
			}
		}

		/// <summary>
		/// Reads the top of the stack for exactly C, not for a base or derived type. A missing
		/// stack raises KeyNotFoundException and an empty one raises InvalidOperationException. A
		/// top entry that is not a C comes back as null.
		/// </summary>
		private C GetCurrentElement<C>() where C: class
		{
			return m_currentObjectList[typeof(C)].Peek() as C;
		}

		/// <summary>
		/// Does nothing when there is no stack for C or it is empty, so an End call without a
		/// matching Start is tolerated.
		/// </summary>
		private void RemoveCurrentElement<C>()
		{
			if (m_currentObjectList.ContainsKey(typeof(C)) && m_currentObjectList[typeof(C)].Count > 0)
			{
				m_currentObjectList[typeof(C)].Pop();
			}
		}

		/// <summary>
		/// Creates the stack for C the first time that type is pushed.
		/// </summary>
		private void SetCurrentElement<C>(C a_obj)
		{
			if (!m_currentObjectList.ContainsKey(typeof(C)))
			{
				m_currentObjectList.Add(typeof(C), new Stack<object>());
			}
			m_currentObjectList[typeof(C)].Push(a_obj);
		}

		/// <summary>
		/// Clone an optfile.
		/// </summary>
		/// <param name="a_optfile">Optfile to clone</param>
		/// <returns>Cloned optfile</returns>
		public domOptfile CloneOptfile(domOptfile a_optfile)
		{
			// The new optfile comes from the factory, so it may already hold built-in entries
			// (generic commands, parameters by name, run time events). Several visit methods rely
			// on those entries being present.
			m_cloneOptfile = domFactory<domOptfileFactory>.Instance.CreateOptfile();
			// Also set in VisitOptfileStart. FileCreatorVersion is copied only here, because the
			// visitor has no callback for it.
			m_cloneOptfile.MergeOutputWithParent = a_optfile.MergeOutputWithParent;
            m_cloneOptfile.FileCreatorVersion = a_optfile.FileCreatorVersion;
			// The source drives the traversal and calls back into this cloner for each part.
			a_optfile.Accept(this);
			return m_cloneOptfile;
		}

		/// <summary>
		/// Method called at the end of optfile visiting
		/// </summary>
		/// <param name="a_optfile">Optfile object</param>
		public void VisitOptfileEnd(IOptfileRO a_optfile)
		{
			// Drops any context left on the stacks so nothing leaks past the end of the traversal.
			m_currentObjectList.Clear();
		}

		/// <summary>
		/// Method called at the start of optfile visiting
		/// </summary>
		/// <param name="a_optfile">Optfile object</param>
		public bool VisitOptfileStart(IOptfileRO a_optfile)
		{
			m_cloneOptfile.MergeOutputWithParent = a_optfile.MergeOutputWithParent;
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting common part of all command types
		/// </summary>
		/// <param name="a_cmd">Command object</param>
		public void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
		{
			RemoveCurrentElement<domCommandBase>();
		}

		/// <summary>
		/// Method called at the start of visiting common part of all command types
		/// </summary>
		/// <param name="a_cmd">Command object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
		{
			// Generic commands are not created here. The clone must already contain a command with
			// the same Id, because it is looked up by indexer and then overwritten from the
			// source.
			AssignCommand(a_cmd as domCommandBase, m_cloneOptfile.Commands[a_cmd.Id]);
			// Made current so the following block list attaches to this command's Blocks.
			SetCurrentElement<domCommandBase>(m_cloneOptfile.Commands[a_cmd.Id]);
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting command list
		/// </summary>
		/// <param name="a_list"></param>
		public void VisitCommandListEnd(IOptfileElementMapListRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting command list
		/// </summary>
		/// <param name="a_list"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitCommandListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting user command
		/// </summary>
		/// <param name="a_cmd"></param>
		public void VisitCommandUserEnd(ICommandUserRO a_cmd)
		{
			RemoveCurrentElement<domCommandBase>();
		}

		/// <summary>
		/// Method called at the start of visiting user command
		/// </summary>
		/// <param name="a_cmd"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitCommandUserStart(ICommandUserRO a_cmd)
		{
			// The command may already have been copied, because a nested-command reference forces
			// its referenced command to be cloned early. Returning false skips its children so its
			// blocks are not added a second time.
			if (m_cloneOptfile.Commands.ContainsKey(a_cmd.Id))
			{
				return false;
			}

			domCommandBase cmdBase = a_cmd as domCommandBase;
			// Created from the source Id and Name so that later lookups by a_cmd.Id find this
			// copy.
			domCommandBase cmd = domFactory<domCommandFactory>.Instance.CreateCommandUser(cmdBase.Id, cmdBase.Name);
		    AssignCommand(cmdBase, cmd);

            m_cloneOptfile.Commands.Add(cmd);
			// Read back through the collection by Id rather than pushing cmd directly, so the
			// entry pushed is the one now stored in the clone.
			SetCurrentElement<domCommandBase>(m_cloneOptfile.Commands[a_cmd.Id]);

			return true;
		}

		/// <summary>
		/// Method called at the start of visiting acc
		/// </summary>
		/// <param name="a_obj">Acc object</param>
		public void VisitAcc(IAccRO a_obj)
		{
			// Settings objects like this are copied whole with their own Clone. The clone replaces
			// whatever the factory put in place.
			m_cloneOptfile.ACC = (a_obj as domAcc).Clone() as domAcc;
		}

		/// <summary>
		/// Method called at the start of visiting Arcs/Splines object
		/// </summary>
		/// <param name="a_obj">Arcs/Splines object</param>
		public void VisitArcsSplines(IArcsSplinesRO a_obj)
		{
			m_cloneOptfile.ArcsSplines = (a_obj as domArcsSplines).Clone() as domArcsSplines;
		}

		/// <summary>
		/// Method called at the start of visiting canned cycles collection object
		/// </summary>
		/// <param name="a_obj">Canned cycles collection object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
		{
			// The whole collection is cloned here. Children are still visited, but the visit
			// methods for them do nothing.
			m_cloneOptfile.CannedCycles = (a_obj as domCannedCycles).Clone() as domCannedCycles;
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting canned cycles collection object
		/// </summary>
		/// <param name="a_obj">Canned cycles collection object</param>
		public void VisitCannedCyclesEnd(ICannedCyclesRO a_obj)
		{
		}

		/// <summary>
		/// No option file holds a domDrilling, so nothing is cloned.
		/// </summary>
		public bool VisitDrillingStart(IDrillingRO a_obj)
		{
			return true;
		}

		public void VisitDrillingEnd(IDrillingRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting general object
		/// </summary>
		/// <param name="a_obj">General object</param>
		public void VisitGeneral(IGeneralRO a_obj)
		{
			m_cloneOptfile.General = (a_obj as domGeneral).Clone() as domGeneral;
		}

		/// <summary>
		/// Method called at the start of visiting multiaxis object
		/// </summary>
		/// <param name="a_obj">Multiaxis object</param>
		public void VisitMultiaxis(IMultiaxisRO a_obj)
		{
			m_cloneOptfile.Multiaxis = (a_obj as domMultiaxis).Clone() as domMultiaxis;
		}

		/// <summary>
		/// Method called at the start of visiting retract reconfigure object
		/// </summary>
		/// <param name="a_obj">Retract reconfigure object</param>
		public void VisitRetractReconfigure(IRetractReconfigureRO a_obj)
		{
			m_cloneOptfile.RetractReconfigure = (a_obj as domRetractReconfigure).Clone() as domRetractReconfigure;
		}

		/// <summary>
		/// Method called at the start of visiting generic format
		/// </summary>
		/// <param name="a_format">generic format</param>
		public void VisitFormat(IFormatRO a_format)
		{
			// A format may already exist, either from the factory or because AssignParameter
			// copied it on demand. In that case only its contents are reassigned.
			if (!m_cloneOptfile.Formats.ContainsKey(a_format.Id))
			{
				// Created by Name, and then looked up by Id on the next line. This relies on the
				// factory giving the new format the same Id the source has for that name.
				m_cloneOptfile.Formats.Add(domFactory<domFormatFactory>.Instance.CreateFormat(a_format.Name));
			}
			m_cloneOptfile.Formats[a_format.Id].Assign(a_format as domFormat);
		}

		/// <summary>
		/// Method called at the start of visiting generic format unit dependent part object
		/// </summary>
		/// <param name="a_obj">Generic format unit dependent part object</param>
		public void VisitFormatUnitDependentPart(IFormatUnitDependentPartRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the end of visiting format list
		/// </summary>
		/// <param name="a_list"></param>
		public void VisitFormatListEnd(IOptfileElementMapListRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting format list
		/// </summary>
		/// <param name="a_list"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitFormatListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting info object
		/// </summary>
		/// <param name="a_info">info object</param>
		public void VisitInfoEnd(IInfoRO a_info)
		{
		}

		/// <summary>
		/// Method called at the start of visiting info object
		/// </summary>
		/// <param name="a_info">info object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitInfoStart(IInfoRO a_info)
		{
			m_cloneOptfile.Info = (a_info as domInfo).Clone() as domInfo;
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting drilling parameter
		/// </summary>
		/// <param name="a_param">Drilling parameter</param>
		public void VisitParameterDrillingEnd(IParameterDrillingRO a_param)
		{
		}

		/// <summary>
		/// Method called at the start of visiting drilling parameter
		/// </summary>
		/// <param name="a_param">Drilling parameter</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
		{
			AssignParameter(a_param as domParameterBase);
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting axis parameter
		/// </summary>
		/// <param name="a_param">Axis parameter</param>
		public void VisitParameterAxisEnd(IParameterAxisRO a_param)
		{
		}

		/// <summary>
		/// Method called at the start of visiting axis parameter
		/// </summary>
		/// <param name="a_param">Axis parameter</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitParameterAxisStart(IParameterAxisRO a_param)
		{
			AssignParameter(a_param as domParameterBase);
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting rotary axis parameter
		/// </summary>
		/// <param name="a_param">Axis parameter</param>
		public void VisitParameterRotaryAxisEnd(IParameterRotaryAxisRO a_param)
		{
		}

		/// <summary>
		/// Method called at the start of visiting rotary axis parameter
		/// </summary>
		/// <param name="a_param">Axis parameter</param>
		public bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
		{
			// Uses the clone's Kinematics, which must already have been copied by the time this
			// runs. The axis is matched by name so that the parameter points at the copied axis
			// and not at the source's.
			if (a_param.Axis is domAxisBase)
			{
				(m_cloneOptfile.Parameters[(a_param as domParameterBase).Id] as domParameterAxis).Axis = m_cloneOptfile.Kinematics.GetRotaryAxisByName((a_param.Axis as domAxisBase).Name);
			}
			// Runs after the axis is set. If Assign also copies Axis, that value is what the
			// parameter ends up with.
			AssignParameter(a_param as domParameterBase);

			return true;
		}

		/// <summary>
		/// Method called at the end of visiting generic parameter
		/// </summary>
		/// <param name="a_param">generic parameter</param>
		public void VisitParameterGenericEnd(IParameterGenericRO a_param)
		{
		}

		/// <summary>
		/// Method called at the start of visiting generic parameter
		/// </summary>
		/// <param name="a_param">generic parameter</param>
		public bool VisitParameterGenericStart(IParameterGenericRO a_param)
		{
			AssignParameter(a_param as domParameterBase);
			return true;
		}

		/// <summary>
		/// Copies a source parameter onto the clone's parameter with the same Name. The clone must
		/// already contain that name: either the factory created it or VisitParameterUserStart
		/// added it just before.
		/// </summary>
		private void AssignParameter(domParameterBase a_param)
		{
			m_cloneOptfile.Parameters.ByName[a_param.Name].Assign(a_param);

			// A parameter with no format keeps whatever format its Assign gave it.
			if (a_param.Format != null)
			{
				// The format may be visited after the parameters, so it is copied on demand. That
				// way the reference below can point at the clone's own format object.
				if (!m_cloneOptfile.Formats.ContainsKey(a_param.Format.Id))
				{
					VisitFormat(a_param.Format);
				}
				// Overrides the format reference that Assign may have copied from the source with
				// the matching format in the clone.
				m_cloneOptfile.Parameters.ByName[a_param.Name].Format = m_cloneOptfile.Formats[a_param.Format.Id];
			}			
		}

		/// <summary>
		/// Method called at the end of visiting parameter group state
		/// </summary>
		/// <param name="a_state">parameter group state</param>
		public void VisitGroupState(IGroupStateRO a_state)
		{
		}

		/// <summary>
		/// Method called at the end of visiting protected parameter group state
		/// </summary>
		/// <param name="a_state">protected parameter group state</param>
		public void VisitGroupStateProtected(IGroupStateRO a_state)
		{
		}

		/// <summary>
		/// Method called at the end of visiting parameter list
		/// </summary>
		/// <param name="a_list"></param>
		public void VisitParameterListEnd(IParameterListRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting parameter list
		/// </summary>
		/// <param name="a_list"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitParameterListStart(IParameterListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting user parameter
		/// </summary>
		/// <param name="a_param">User parameter</param>
		public void VisitParameterUserEnd(IParameterUserRO a_param)
		{
		}

		/// <summary>
		/// Method called at the start of visiting user parameter
		/// </summary>
		/// <param name="a_param">User parameter</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitParameterUserStart(IParameterUserRO a_param)
		{
			// User parameters are absent from a fresh optfile, so they are created here with the
			// source Id and Name before AssignParameter looks them up by Name.
			m_cloneOptfile.Parameters.Add(domFactory<domParameterFactory>.Instance.CreateParameterUser(
				(a_param as domParameterBase).Id, (a_param as domParameterBase).Name, a_param.ValueType, a_param.Units, a_param.Description));
			AssignParameter(a_param as domParameterBase);
			return true;
		}

		/// <summary>
		/// Method called at the start of visiting parameter value with type indicator parameter value duration
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value duration</param>
		public void VisitParameterValueDuration(IParameterValueRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the end of visitingparameter value with type indicator parameter value date
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value date</param>
		public void VisitParameterValueDate(IParameterValueRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the end of visitingparameter value with type indicator parameter value time
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value time</param>
		public void VisitParameterValueTime(IParameterValueRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the end of visiting parameter value with type indicator parameter value group
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value group</param>
		public void VisitParameterValueGroupEnd(IParameterValueGroupRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the start of visiting parameter value with type indicator parameter value group
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value group</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitParameterValueGroupStart(IParameterValueGroupRO a_valueHolder)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting parameter value with type indicator parameter value integer
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value integer</param>
		public void VisitParameterValueInteger(IParameterValueRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the end of visiting parameter value with type indicator parameter value real
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value rea</param>
		public void VisitParameterValueReal(IParameterValueRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the start of visiting parameter value with type indicator parameter value string
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value string</param>
		public void VisitParameterValueString(IParameterValueRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the start of visiting parameter value with type indicator parameter value null
		/// </summary>
		/// <param name="a_valueHolder">parameter value with type indicator parameter value null</param>
		public void VisitParameterValueNull(IParameterValueRO a_valueHolder)
		{
		}

		/// <summary>
		/// Method called at the start of visiting protection object
		/// </summary>
		/// <param name="a_protection">Protection object</param>
		public void VisitProtection(IProtectionRO a_protection)
		{
			m_cloneOptfile.Protection = (a_protection as domProtection).Clone() as domProtection;
		}

		/// <summary>
		/// Method called at the start of visiting revision list
		/// </summary>
		/// <param name="a_list"></param>
		public bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting revision list
		/// </summary>
		/// <param name="a_list"></param>
		public void VisitRevisionListEnd(IOptfileElementArrayListRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting revision
		/// </summary>
		/// <param name="a_revision">Revision</param>
		public void VisitRevision(IRevisionRO a_revision)
		{
		}

		/// <summary>
		/// Method called at the start of visiting script object
		/// </summary>
		/// <param name="a_script">Script</param>
		public bool VisitScriptStart(IScriptRO a_script)
		{
			// Bound to the clone's parameter and command lists, so anything the script resolves
			// through them refers to the copies.
			m_cloneOptfile.Script = domFactory<domScriptFactory>.Instance.CreateScript(m_cloneOptfile.Parameters, m_cloneOptfile.Commands);
			m_cloneOptfile.Script.Language = a_script.Language;
			m_cloneOptfile.Script.Text = a_script.Text;
			m_cloneOptfile.Script.OnAfterPostprocessing = a_script.OnAfterPostprocessing;
			m_cloneOptfile.Script.OnBeforePostprocessing = a_script.OnBeforePostprocessing;
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting script object
		/// </summary>
		/// <param name="a_script">Script</param>
		public void VisitScriptEnd(IScriptRO a_script)
		{
		}

		/// <summary>
		/// Method called at the end of visiting structure list
		/// </summary>
		/// <param name="a_list"></param>
		public void VisitStructureListEnd(IOptfileElementMapListRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting structure list
		/// </summary>
		/// <param name="a_list"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitStructureListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting structure
		/// </summary>
		/// <param name="a_struct"></param>
		public void VisitStructureEnd(IStructureRO a_struct)
		{
			RemoveCurrentElement<domStructure>();
		}

		/// <summary>
		/// Method called at the start of visiting structure
		/// </summary>
		/// <param name="a_struct"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitStructureStart(IStructureRO a_struct)
		{
			// Skip and leave children unvisited if this structure was already copied, for example
			// through an earlier block item that referenced it.
			if (m_cloneOptfile.Structures.ContainsKey(a_struct.Id))
			{
				return false;
			}

			domStructure s = domFactory<domStructureFactory>.Instance.CreateStructure(a_struct.Id, a_struct.Name);
			s.Description = a_struct.Description;
			m_cloneOptfile.Structures.Add(s);
			// Made current so the block item list that follows fills this structure's Items.
			SetCurrentElement<domStructure>(s);

			return true;
		}

		/// <summary>
		/// Method called at the end of visiting table list
		/// </summary>
		/// <param name="a_tableList"></param>
		public void VisitTableListEnd(IOptfileElementMapListRO a_tableList)
		{
		}

		/// <summary>
		/// Method called at the start of visiting table list
		/// </summary>
		/// <param name="a_tableList"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting table
		/// </summary>
		/// <param name="a_table"></param>
		public void VisitTableEnd(ITableRO a_table)
		{
			RemoveCurrentElement<domTable>();
		}

		/// <summary>
		/// Method called at the start of visiting table
		/// </summary>
		/// <param name="a_table"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitTableStart(ITableRO a_table)
		{
			// Skip and leave children unvisited if this table was already copied, for example as
			// another table's configuration reference.
			if (m_cloneOptfile.Tables.ContainsKey(a_table.Id))
			{
				return false;
			}

			domTable newTable = domFactory<domTableFactory>.Instance.CreateTable(a_table.Id, a_table.Name, a_table.Type);
			newTable.Description = a_table.Description;
			newTable.CommentEnd = a_table.CommentEnd;
			newTable.CommentStart = a_table.CommentStart;
			newTable.HorizontalSeparator = a_table.HorizontalSeparator;
			newTable.VerticalSeparator = a_table.VerticalSeparator;
			newTable.OutputHeading = a_table.OutputHeading;
			newTable.Heading = a_table.Heading;
			newTable.TotalString = a_table.TotalString;

			// The referenced table is copied first, by a nested Accept, so the reference can point
			// at the clone's table. The nested visit finishes, and pops its own entries, before
			// this table is added and made current.
			if (a_table.ConfigurationReference != null)
			{
				if (!m_cloneOptfile.Tables.ContainsKey(a_table.ConfigurationReference.Id))
				{ 
					(a_table.ConfigurationReference as domTable).Accept(this);
				}
				newTable.ConfigurationReference = m_cloneOptfile.Tables[a_table.ConfigurationReference.Id];
			}
			// Added only after its configuration reference is resolved. For a chain A to B, B is
			// therefore added to Tables before A.
			m_cloneOptfile.Tables.Add(newTable);
			SetCurrentElement<domTable>(newTable);

			return true;
		}

		/// <summary>
		/// Method called at the start of visiting text list
		/// </summary>
		/// <param name="a_textList"></param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitTextListStart(IOptfileElementMapListRO a_textList)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting text list
		/// </summary>
		/// <param name="a_textList"></param>
		public void VisitTextListEnd(IOptfileElementMapListRO a_textList)
		{
		}

		/// <summary>
		/// Method called before visiting text
		/// </summary>
		/// <param name="a_text">Text</param>
		public bool VisitTextStart(ITextRO a_text)
		{
			// The Id is kept by Clone, which is what VisitBlockNestedText depends on when it
			// resolves text references by Id.
			m_cloneOptfile.Texts.Add((a_text as domText).Clone() as domText);
			return true;
		}

		/// <summary>
		/// Method called after visiting text
		/// </summary>
		/// <param name="a_text">Text</param>
		public void VisitTextEnd(ITextRO a_text)
		{
		}

		/// <summary>
		/// Method called at the start of visiting help document list
		/// </summary>
		/// <param name="a_helpDocumentList">Help document list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitHelpDocumentListStart(IOptfileElementMapListRO a_helpDocumentList)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting help document list
		/// </summary>
		/// <param name="a_helpDocumentList">Help document list</param>
		public void VisitHelpDocumentListEnd(IOptfileElementMapListRO a_helpDocumentList)
		{
		}

		/// <summary>
		/// Method called during visiting help document
		/// </summary>
		/// <param name="a_helpDocument">Help document</param>
		public void VisitHelpDocument(IHelpDocumentRO a_helpDocument)
		{
			m_cloneOptfile.HelpDocuments.Add((a_helpDocument as domHelpDocument).Clone() as domHelpDocument);
		}

		/// <summary>
		/// Method called at the start of visiting help image list
		/// </summary>
		/// <param name="a_helpImageList">Help image list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitHelpImageListStart(IOptfileElementMapListRO a_helpImageList)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting help image list
		/// </summary>
		/// <param name="a_helpImageList">Help image list</param>
		public void VisitHelpImageListEnd(IOptfileElementMapListRO a_helpImageList)
		{
		}

		/// <summary>
		/// Method called during visiting help image
		/// </summary>
		/// <param name="a_helpImage">Help image</param>
		public void VisitHelpImage(IHelpImageRO a_helpImage)
		{
			m_cloneOptfile.HelpImages.Add((a_helpImage as domHelpImage).Clone() as domHelpImage);
		}

		/// <summary>
		/// Method called at the end of visiting function list
		/// </summary>
		/// <param name="a_list">Function list</param>
		public void VisitFunctionListEnd(IOptfileElementMapListRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting function list
		/// </summary>
		/// <param name="a_list">Function list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitFunctionListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		/// <summary>
		/// Method called when visiting function
		/// </summary>
		/// <param name="a_item">Function</param>
		public void VisitFunction(IFunctionRO a_item)
		{
		}

		/// <summary>
		/// Method called when visiting character substitution
		/// </summary>
		/// <param name="a_item">Character substitution</param>
		public void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
		{
		}

		/// <summary>
		/// Method called at the start of visiting character substitution list
		/// </summary>
		/// <param name="a_list">Character substitution list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
		{
			// The list is cloned whole, and RemoveInternationalCharacters is then copied
			// explicitly from the source.
			m_cloneOptfile.CharacterSubstitutions = (a_list as domCharacterSubstitutionList).Clone() as domCharacterSubstitutionList;
			m_cloneOptfile.CharacterSubstitutions.RemoveInternationalCharacters = a_list.RemoveInternationalCharacters;
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting character substitution collection object
		/// </summary>
		/// <param name="a_list">Character substitution list</param>
		public void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting run time event list
		/// </summary>
		/// <param name="a_list">Run time event list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
		{
			// Removes any events the factory put in the new optfile, so the clone holds exactly
			// the source's events.
			m_cloneOptfile.RunTimeEvents.Clear();
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting run time event list
		/// </summary>
		/// <param name="a_list">Run time event list</param>
		public void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
		{		
		}

		/// <summary>
		/// Method called when visiting run time event
		/// </summary>
		/// <param name="a_item">Run time event</param>
		public void VisitRunTimeEvent(IRunTimeEventRO a_item)
		{
			m_cloneOptfile.RunTimeEvents.Add((a_item as domRunTimeEvent).Clone() as domRunTimeEvent);
		}

		/// <summary>
		/// Method called when visiting string variable
		/// </summary>
		/// <param name="a_list">String variable</param>
		public void VisitStringVariable(IStringVariableRO a_list)
		{
		}

		/// <summary>
		/// Method called at the start of visiting string variable list
		/// </summary>
		/// <param name="a_list">String variable list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitStringVariableListStart(IStringVariableListRO a_list)
		{
			m_cloneOptfile.StringVariableList = (a_list as domStringVariableList).Clone() as domStringVariableList;
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting string variable collection object
		/// </summary>
		/// <param name="a_list">String variable list</param>
		public void VisitStringVariableListEnd(IStringVariableListRO a_list)
		{
		}

		/// <summary>
		/// Method called when visiting supported cycles collection object
		/// </summary>
		/// <param name="a_obj">Supported cycles collection object</param>
		public void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
		{
		}

		/// <summary>
		/// Method called when visiting debug tooltip list
		/// </summary>
		/// <param name="a_obj">Debug tooltip list</param>
		public void VisitDebugTooltipList(IDebugTooltipListRO a_obj)
		{
			m_cloneOptfile.DebugTooltipParameters = (a_obj as domDebugTooltipList).Clone() as domDebugTooltipList;
		}

		/// <summary>
		/// Method called at the start of visiting blcok list
		/// </summary>
		/// <param name="a_list">Block list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
		{
			// The block list being filled belongs to the innermost command on the command stack.
			SetCurrentElement<domBlockList>(this.GetCurrentElement<domCommandBase>().Blocks);
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting block list
		/// </summary>
		/// <param name="a_list">Block list</param>
		public void VisitBlockListEnd(IOptfileElementArrayListRO a_list)
		{
			RemoveCurrentElement<domBlockList>();
		}

		/// <summary>
		/// Method called at the start of visiting block
		/// </summary>
		/// <param name="a_list">Block</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitBlockStart(IBlockRO a_list)
		{
			// The copy starts empty. Its items are added while the block's children are visited.
			domBlock newBlock = domFactory<domBlockListFactory>.Instance.CreateBlock();
			newBlock.BlockType = a_list.BlockType;
			newBlock.Disabled = a_list.Disabled;
			this.GetCurrentElement<domBlockList>().Add(newBlock);
			// A block is pushed as the current block item list, so parameter, text, structure and
			// comment items visited next go into this block.
			SetCurrentElement<domBlockItemList>(newBlock);

			return true;
		}

		/// <summary>
		/// Method called at the end of visiting block
		/// </summary>
		/// <param name="a_list">Block</param>
		public void VisitBlockEnd(IBlockRO a_list)
		{
			RemoveCurrentElement<domBlockItemList>();
		}

		/// <summary>
		/// Method called when visiting block nested command
		/// </summary>
		/// <param name="a_item">Block nested command</param>
		public void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
		{
			// A nested command's target is copied first, so the new item references the clone's
			// command. The recursive Accept pushes and pops its own command and block list, so the
			// outer block list is current again afterwards.
			if (!m_cloneOptfile.Commands.ContainsKey(a_item.Reference.Id))
			{
				(a_item.Reference as domCommandBase).Accept(this);
			}
			domBlockNestedCommand newItem = domFactory<domBlockListFactory>.Instance.CreateBlockNestedCommand(m_cloneOptfile.Commands[a_item.Reference.Id]);
			newItem.AdvancedMode = a_item.AdvancedMode;
			newItem.Disabled = a_item.Disabled;

			this.GetCurrentElement<domBlockList>().Add(newItem);
		}

		/// <summary>
		/// Method called when visiting block table
		/// </summary>
		/// <param name="a_item">Block table</param>
		public void VisitBlockTable(IBlockTableRO a_item)
		{
			// No on-demand copy here. The referenced table must already be in the clone's Tables
			// under the same Id.
			domBlockTable newItem = domFactory<domBlockListFactory>.Instance.CreateBlockTable(m_cloneOptfile.Tables[a_item.Reference.Id]);
			newItem.TableOutputMode = a_item.TableOutputMode;
			newItem.Disabled = a_item.Disabled;

			this.GetCurrentElement<domBlockList>().Add(newItem);
		}

		/// <summary>
		/// Method called when visiting block nested text
		/// </summary>
		/// <param name="a_item">Block nested text</param>
		public void VisitBlockNestedText(IBlockNestedTextRO a_item)
		{
			// The referenced text must already have been copied into the clone's Texts under the
			// same Id.
			domBlockNestedText  newItem = domFactory<domBlockListFactory>.Instance.CreateBlockItemNestedText(m_cloneOptfile.Texts[a_item.Reference.Id]);
			newItem.Disabled = a_item.Disabled;

			this.GetCurrentElement<domBlockList>().Add(newItem);
		}

		/// <summary>
		/// Method called when visiting block description
		/// </summary>
		/// <param name="a_item">Block description</param>
		public void VisitBlockDescription(IBlockDescriptionRO a_item)
		{
			domBlockDescription newItem = domFactory<domBlockListFactory>.Instance.CreateBlockDescription(a_item.HtmlText);
			this.GetCurrentElement<domBlockList>().Add(newItem);
		}

		/// <summary>
		/// Method called when visiting block condition marker if
		/// </summary>
		/// <param name="a_item">Block condition marker if</param>
		public void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
		{
			// Condition expressions are rebuilt against the clone's parameters and commands rather
			// than the source's.
			this.GetCurrentElement<domBlockList>().Add(
				domFactory<domBlockListFactory>.Instance.CreateConditionMarkerIf(m_cloneOptfile.Parameters, m_cloneOptfile.Commands, a_item.Expression));
		}

		/// <summary>
		/// Method called when visiting block condition marker else if
		/// </summary>
		/// <param name="a_item">Block condition marker else if</param>
		public void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
		{
			this.GetCurrentElement<domBlockList>().Add(
				domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElseIf(m_cloneOptfile.Parameters, m_cloneOptfile.Commands, a_item.Expression));
		}

		/// <summary>
		/// Method called when visiting block condition marker else
		/// </summary>
		/// <param name="a_item">Block condition marker else</param>
		public void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
		{
			this.GetCurrentElement<domBlockList>().Add(
				domFactory<domBlockListFactory>.Instance.CreateConditionMarkerElse());
		}

		/// <summary>
		/// Method called when visiting block condition marker end if
		/// </summary>
		/// <param name="a_item">Block condition marker end if</param>
		public void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
		{
			this.GetCurrentElement<domBlockList>().Add(
				domFactory<domBlockListFactory>.Instance.CreateConditionMarkerEndIf());
		}

		/// <summary>
		/// Method called at the start of visiting block item list
		/// </summary>
		/// <param name="a_list">Block item list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
		{
			// A block item list outside a block belongs to the innermost structure on the
			// structure stack.
			SetCurrentElement<domBlockItemList>(this.GetCurrentElement<domStructure>().Items);
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting block item list
		/// </summary>
		/// <param name="a_list">Block item list</param>
		public void VisitBlockItemListEnd(IOptfileElementArrayListRO a_list)
		{
			RemoveCurrentElement<domBlockItemList>();
		}

		/// <summary>
		/// Method called at the start of visiting column list
		/// </summary>
		/// <param name="a_list">Column list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
		{
			// The column list belongs to the innermost table on the table stack.
			SetCurrentElement<domColumnList>(this.GetCurrentElement<domTable>().Columns);
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting column list
		/// </summary>
		/// <param name="a_list">Column list</param>
		public void VisitColumnListEnd(IOptfileElementArrayListRO a_list)
		{
			RemoveCurrentElement<domColumnList>();
		}

		/// <summary>
		/// Method called when visiting block of type null
		/// </summary>
		/// <param name="a_item">Block with type null</param>
		public void VisitBlockNull(IBlockRO a_item)
		{
		}

		/// <summary>
		/// Method called when visiting block item of type null
		/// </summary>
		/// <param name="a_item">Block item with type null</param>
		public void VisitBlockItemNull(IBlockItemRO a_item)
		{
		}

		/// <summary>
		/// Method called at the end of visiting block item parameter
		/// </summary>
		/// <param name="a_item">Block item parameter</param>
		public void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
		{
			// The item is added to its list only here, after its value holder and links were
			// filled in during the child visits. The link list is popped along with the item so
			// the next item starts with its own list.
			this.GetCurrentElement<domBlockItemList>().Add(this.GetCurrentElement<domBlockItemParameter>());
			RemoveCurrentElement<domLinkList>();
			RemoveCurrentElement<domBlockItemParameter>();
		}

		/// <summary>
		/// Method called at the start of visiting block item parameter
		/// </summary>
		/// <param name="a_item">Block item parameter</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
		{
			// The reference is resolved by Id in the clone's Parameters, so that parameter must
			// already exist in the clone.
			domBlockItemParameter newNode = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(
				m_cloneOptfile.Parameters[(a_item as domBlockItemParameter).Reference.Id]);
			newNode.OutputNext = a_item.OutputNext;
			newNode.OutputToTape = a_item.OutputToTape;
			newNode.Dependency = a_item.Dependency;
			newNode.CoordinateSystem = a_item.CoordinateSystem;
			newNode.Prefix = a_item.Prefix;
			newNode.Postfix = a_item.Postfix;
			newNode.Incremental = a_item.Incremental;
			newNode.PositionType = a_item.PositionType;
			newNode.PositionValue = a_item.PositionValue;
			newNode.Translate = a_item.Translate;

			this.SetCurrentElement<domBlockItemParameter>(newNode);
			// Links visited next go into this item's own link list.
			this.SetCurrentElement<domLinkList>(newNode.Links);
			return true;
		}

		/// <summary>
		/// Method called when visiting column value holder function
		/// </summary>
		/// <param name="a_holder">Column value holder function</param>
		public void VisitColumnValueHolderFunction(IParameterValueHolderRO a_holder)
		{
			// The value is carried over as its string form.
			this.GetCurrentElement<domColumn>().ValueHolder = new domColumnValueHolderFunction(a_holder.Value.ToString());
		}

		/// <summary>
		/// Method called when visiting column value holder expression
		/// </summary>
		/// <param name="a_holder">Column value holder expression</param>
		public void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			this.GetCurrentElement<domColumn>().ValueHolder = 
				new domColumnValueHolderExpression(a_holder.Value.ToString(), m_cloneOptfile.Parameters, m_cloneOptfile.Commands);
		}

		/// <summary>
		/// Method called when visiting column value holder null
		/// </summary>
		/// <param name="a_holder">Column value holder null</param>
		public void VisitColumnValueHolderNull(IParameterValueHolderRO a_holder)
		{
		}

		/// <summary>
		/// Method called when visiting column value holder parameter
		/// </summary>
		/// <param name="a_holder">Column value holder parameter</param>
		public void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
		{
			// Points the column at the clone's parameter with the same Id.
			this.GetCurrentElement<domColumn>().ValueHolder = 
				new domColumnValueHolderParameter(m_cloneOptfile.Parameters[a_holder.Reference.Id]);
		}

		/// <summary>
		/// Method called when visiting parameter value holder explicit
		/// </summary>
		/// <param name="a_holder">Parameter value holder explicit</param>
		public void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
		{
			AssignParameterValueHolder(a_holder as domParameterValueHolderBase);
		}

		/// <summary>
		/// Method called when visiting parameter value holder expression
		/// </summary>
		/// <param name="a_holder">Parameter value holder expression</param>
		public void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			AssignParameterValueHolder(a_holder as domParameterValueHolderBase);
		}

		/// <summary>
		/// Method called when visiting parameter value holder function
		/// </summary>
		/// <param name="a_holder">Parameter value holder function</param>
		public void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
		{
			AssignParameterValueHolder(a_holder as domParameterValueHolderBase);
		}

		/// <summary>
		/// Method called when visiting parameter value holder null
		/// </summary>
		/// <param name="a_holder">Parameter value holder null</param>
		public void VisitParameterValueHolderNull(IParameterValueHolderRO a_holder)
		{
			AssignParameterValueHolder(a_holder as domParameterValueHolderBase);
		}

		/// <summary>
		/// Method called when visiting parameter value holder parameter
		/// </summary>
		/// <param name="a_holder">Parameter value holder parameter</param>
		public void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
		{
			// A value holder that refers to a parameter is rebuilt against the clone's parameter
			// with the same Id. The other holder kinds copy Type and Value through
			// AssignParameterValueHolder.
			this.GetCurrentElement<domBlockItemParameter>().ValueHolder = 
				domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(a_holder.Type, m_cloneOptfile.Parameters[a_holder.Reference.Id]);
		}

		private void AssignParameterValueHolder(domParameterValueHolderBase a_valueHolder)
		{
			this.GetCurrentElement<domBlockItemParameter>().ValueHolder = 
				domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(a_valueHolder.Type, a_valueHolder.Value);
		}

		/// <summary>
		/// Method called when visiting block item structure
		/// </summary>
		/// <param name="a_item">Block item structure</param>
		public void VisitBlockItemStructure(IBlockItemStructureRO a_item)
		{
			// The referenced structure is copied on demand, so the item points at the clone's
			// structure. The nested Accept pushes and pops its own structure and item list, so the
			// outer item list is current again afterwards.
			if (!m_cloneOptfile.Structures.ContainsKey(a_item.Reference.Id))
			{
				(a_item as domBlockItemStructure).Reference.Accept(this);
			}
			this.GetCurrentElement<domBlockItemList>().Add(
				domFactory<domBlockListFactory>.Instance.CreateBlockItemStructure(m_cloneOptfile.Structures[a_item.Reference.Id]));
		}

		/// <summary>
		/// Method called at the end of visiting block item text
		/// </summary>
		/// <param name="a_item">Block item text</param>
		public void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
		{
			// Added only at End, after the child link visits have filled its Links. Then it is
			// popped together with its link list.
			this.GetCurrentElement<domBlockItemList>().Add(this.GetCurrentElement<domBlockItemText>());
			RemoveCurrentElement<domLinkList>();
			RemoveCurrentElement<domBlockItemText>();
		}

		/// <summary>
		/// Method called at the start of visiting block item text
		/// </summary>
		/// <param name="a_item">Block item text</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
		{
			domBlockItemText newNode = domFactory<domBlockListFactory>.Instance.CreateBlockItemText(a_item.Text);
			newNode.OutputToTape = a_item.OutputToTape;
			newNode.Dependency = a_item.Dependency;
			newNode.PositionType = a_item.PositionType;
			newNode.PositionValue = a_item.PositionValue;
			newNode.Translate = a_item.Translate;

			this.SetCurrentElement<domBlockItemText>(newNode);
			this.SetCurrentElement<domLinkList>(newNode.Links);
			return true;
		}

		/// <summary>
		/// Method called at the start of visiting column
		/// </summary>
		/// <param name="a_item">Column</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitColumnStart(IColumnRO a_item)
		{
			// The column is added to its table's column list only at VisitColumnEnd, after its
			// value holder has been set.
			domColumn newNode = new domColumn();
			newNode.Alignment = a_item.Alignment;
			newNode.Prefix = a_item.Prefix;
			newNode.Postfix = a_item.Postfix;
			newNode.OutputTotal = a_item.OutputTotal;
			newNode.SortBy = a_item.SortBy;
			this.SetCurrentElement<domColumn>(newNode);

			return true;
		}

		/// <summary>
		/// Method called at the end of visiting column
		/// </summary>
		/// <param name="a_item">Column</param>
		public void VisitColumnEnd(IColumnRO a_item)
		{
			this.GetCurrentElement<domColumnList>().Add(this.GetCurrentElement<domColumn>());
			RemoveCurrentElement<domColumn>();
		}

		/// <summary>
		/// Method called when visiting block item comment start
		/// </summary>
		/// <param name="a_item">Block item comment start</param>
		public void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_item)
		{
			this.GetCurrentElement<domBlockItemList>().Add(
				domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentStart());
		}

		/// <summary>
		/// Method called when visiting block item comment end
		/// </summary>
		/// <param name="a_item">Block item comment end</param>
		public void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_item)
		{
			this.GetCurrentElement<domBlockItemList>().Add(
				domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentEnd());
		}

		/// <summary>
		/// Method called when visiting link
		/// </summary>
		/// <param name="a_link">Link</param>
		public void VisitLink(ILinkRO a_link)
		{
			// Added to the link list of the item now being copied, which is the innermost
			// parameter or text item.
			this.GetCurrentElement<domLinkList>().Add(domFactory<domBlockListFactory>.Instance.CreateLink(a_link.Positive,
				m_cloneOptfile.Parameters[(a_link.Reference as domParameterBase).Id] as domParameterBase));
		}

		/// <summary>
		/// Method called at the end of visiting link list
		/// </summary>
		/// <param name="a_links"> Link list</param>
		public void VisitLinkListEnd(IOptfileElementMapListRO a_links)
		{
		}

		/// <summary>
		/// Method called at the start of visiting link list
		/// </summary>
		/// <param name="a_links"> Link list</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitLinkListStart(IOptfileElementMapListRO a_links)
		{
			return true;
		}

		/// <summary>
		/// Method called at the start of visiting kinematics object
		/// </summary>
		/// <param name="a_obj">Kinematics object</param>
		public bool VisitKinematicsStart(IKinematicsRO a_obj)
		{
			// The kinematics is copied whole. Returning false skips its children, so the axis and
			// chain callbacks below do no work.
			m_cloneOptfile.Kinematics = (a_obj as domKinematics).Clone() as domKinematics;
			return false;
		}

		/// <summary>
		/// Method called at the end of visiting kinematics object
		/// </summary>
		/// <param name="a_obj">Kinematics object</param>
		public void VisitKinematicsEnd(IKinematicsRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting static element list
		/// </summary>
		/// <param name="a_obj">Static element list object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitStaticElementListStart(IKinematicsElementArrayListRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting static element list
		/// </summary>
		/// <param name="a_obj">Static element list object</param>
		public void VisitStaticElementListEnd(IKinematicsElementArrayListRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting geometry element list
		/// </summary>
		/// <param name="a_obj">Geometry element list object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitGeometryElementListStart(IKinematicsElementArrayListRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting geometry element list
		/// </summary>
		/// <param name="a_obj">Geometry element list object</param>
		public void VisitGeometryElementListEnd(IKinematicsElementArrayListRO a_obj)
		{
		}

		/// <summary>
		/// Method called when visiting geometry element object
		/// </summary>
		/// <param name="a_obj">Kinematics element object</param>
		public void VisitGeometryElement(IGeometryElementRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting axis list
		/// </summary>
		/// <param name="a_obj">Axis list object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj)
		{
			return true;
		}

		/// <summary> 
		/// Method called at the end of visiting axis list
		/// </summary>
		/// <param name="a_obj">Axis list object</param>
		public void VisitAxisListEnd(IKinematicsElementArrayListRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting axis rotary object
		/// </summary>
		/// <param name="a_obj">Axis rotary object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitAxisRotaryStart(IAxisRotaryRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting axis rotary object
		/// </summary>
		/// <param name="a_obj">Axis rotary object</param>
		public void VisitAxisRotaryEnd(IAxisRotaryRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting axis linear object
		/// </summary>
		/// <param name="a_obj">Axis linear object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitAxisLinearStart(IAxisRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting axis linear object
		/// </summary>
		/// <param name="a_obj">Axis linear object</param>
		public void VisitAxisLinearEnd(IAxisRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting kinematic chain head object
		/// </summary>
		/// <param name="a_obj">Kinematic chain head object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting kinematic chain head object
		/// </summary>
		/// <param name="a_obj">Kinematic chain head object</param>
		public void VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting kinematic chain table object
		/// </summary>
		/// <param name="a_obj">Kinematic chain table object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj)
		{
			return true;
		}

		/// <summary>
		/// Method called at the end of visiting kinematic chain table object
		/// </summary>
		/// <param name="a_obj">Kinematic chain table object</param>
		public void VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj)
		{
		}

		/// <summary>
		/// Method called when visiting attach point head object
		/// </summary>
		/// <param name="a_obj">Attach point head object</param>
		public void VisitAttachPointHead(IAttachPointHeadRO a_obj)
		{
		}

		/// <summary>
		/// Method called when visiting attach point object
		/// </summary>
		/// <param name="a_obj">Attach point object</param>
		public void VisitAttachPointTable(IAttachPointRO a_obj)
		{
		}

		/// <summary>
		/// Method called at the start of visiting translation list object
		/// </summary>
		/// <param name="a_list">Translation list object</param>
		/// <returns>Flag used to decide whether children elements should be visited or skipped</returns>
		public bool VisitTranslationListStart(ITranslationListRO a_list)
		{
			// The translation list is copied whole. Returning false skips visiting the individual
			// translations.
			m_cloneOptfile.Translations = (a_list as domTranslationList).Clone() as domTranslationList;
			return false;
		}

		/// <summary>
		/// Method called at the end of visiting translation list object
		/// </summary>
		/// <param name="a_list">Translation list object</param>
		public void VisitTranslationListEnd(ITranslationListRO a_list)
		{
		}

		/// <summary>
		/// Method called when visiting translation
		/// </summary>
		/// <param name="a_obj">Translation object</param>
		public void VisitTranslation(ITranslationRO a_obj)
		{
		}

		#region Helper Methods
		/// <summary>
		/// Copies the common command fields onto the target. Blocks are cleared first so that the
		/// blocks visited next are not appended after any the target already had.
		/// </summary>
		private void AssignCommand(domCommandBase a_cmdSource, domCommandBase a_cmdTarget)
		{
			a_cmdTarget.Blocks.Clear();
			a_cmdTarget.State = a_cmdSource.State;
			a_cmdTarget.DisallowedMessage = a_cmdSource.DisallowedMessage;
			a_cmdTarget.Advanced = a_cmdSource.Advanced;
			a_cmdTarget.Description = a_cmdSource.Description;		
		}
		#endregion
	}
}
