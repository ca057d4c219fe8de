/*
 * Singleton factory that builds optfile DOM objects and their sections. CreateOptfileSkeleton
 * gives a bare domOptfile. InitialiseOptfile fills every section, mostly through other singleton
 * factories, and seeds the SP command with one output block. The order inside InitialiseOptfile
 * matters: formats come before parameters, and parameters come before the steps that read them
 * (axis assignment, canned cycles, script and the SP block). CreateOptfile, CreateOptfileSatellite
 * and the author overload all return objects with IsDirty cleared.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using System.IO;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileFactory: domFactory<domOptfileFactory>
	{
		public domOptfileFactory()
		{
		}
		
		/// <summary>
		/// Creates an optfile with minimal internal structures. Only ACC and arcs/splines structures
		/// are provided - all parts of an optfile used for machine post-processing are absent:
		///	commands, formats, parameters, tables, kinematics, etc. This method is used for 
		///	exctarcting satellite optfiles from main files and adding satellite optfiles to main optfile.
		/// </summary>
		/// <returns>Skeleton optfile that contains only structures for storing information about file formats.</returns>
		public domOptfile CreateOptfileSkeleton()
		{
			var optfile = new domOptfile();
			optfile.IsDirty = false;
			return optfile;
		}


		/// <summary>
		/// Info is replaced inside CreateOptfile, so the author can only be set afterwards. IsDirty
		/// is then cleared again so the returned file starts unmodified.
		/// </summary>
		public domOptfile CreateOptfile(string a_author)
		{
			var optfile = CreateOptfile();
			optfile.Info.CreatedBy = a_author;
			optfile.IsDirty = false;
			return optfile;
		}


		/// <summary>
		/// The id may carry a folder and extension; for example "sub/mill.xml" gives the name
		/// "mill". Unlike the skeleton, a satellite goes through the full initialisation.
		/// </summary>
		public domOptfile CreateOptfileSatellite(string a_id)
		{
			var fileName = Path.GetFileNameWithoutExtension(a_id);
			var optfile = new domOptfileSatellite(a_id, fileName);
			optfile.IsDirty = false;
			return InitialiseOptfile(optfile);
		}

		/// <summary>
		/// Creates an optfile with all fields initialised with corresponding default objects.
		/// </summary>
		/// <returns>Optfile object that can be used as a template for new optfile files construction.</returns>
		/// <see cref="Veltelio.Postprocessor.Dom.Optfile.domOptfile"/>
		public domOptfile CreateOptfile()
		{
			return InitialiseOptfile(CreateOptfileSkeleton());
		}


		/// <summary>
		/// Returns null for null input. Every section assigned here replaces whatever the optfile
		/// already held, including the Guid, which is freshly created.
		/// </summary>
		private domOptfile InitialiseOptfile(domOptfile a_optfile)
		{
			if (a_optfile == null)
			{
				return null;			
			}
			a_optfile.Guid = domGuid.Create();
			a_optfile.OptfileSatellites = new domOptfileSatelliteList();
			a_optfile.Protection = CreateProtection();
			a_optfile.ACC = CreateACC();
			a_optfile.ArcsSplines = CreateArcsSplines();
			a_optfile.Commands = domFactory<domCommandFactory>.Instance.CreateList();
			a_optfile.Formats = domFactory<domFormatFactory>.Instance.CreateList();
			// Points the shared parameter factory's default format at format "0" of the list just
			// built, before the parameter list is created. The setting stays on the singleton
			// after this call.
			domFactory<domParameterFactory>.Instance.DefaultFormat = a_optfile.Formats["0"];
			a_optfile.Parameters = domFactory<domParameterFactory>.Instance.CreateList();
			a_optfile.General = CreateGeneral();
			a_optfile.Info = CreateInfo();
			a_optfile.Kinematics = CreateKinematics();
			// Runs only after both Parameters and Kinematics are assigned, since it links the two.
			a_optfile.AssignAxesToParameters();
			a_optfile.Multiaxis = CreateMultiaxis();
			a_optfile.CannedCycles = CreateCannedCycles(a_optfile.Parameters);
			a_optfile.Protection = CreateProtection();
			a_optfile.RetractReconfigure = CreateRetractReconfigure();
			a_optfile.RunTimeEvents = CreateRunTimeEventList();
			a_optfile.Script = domFactory<domScriptFactory>.Instance.CreateScript(a_optfile.Parameters, a_optfile.Commands);
			a_optfile.Structures = domFactory<domStructureFactory>.Instance.CreateList();
			a_optfile.CharacterSubstitutions = CreateCharacterSubstitutionList();
			a_optfile.Tables = domFactory<domTableFactory>.Instance.CreateList();
			a_optfile.Texts = domFactory<domTextFactory>.Instance.CreateEmptyList();
			a_optfile.HelpDocuments = domFactory<domHelpDocumentFactory>.Instance.CreateEmptyList();
			a_optfile.HelpImages = domFactory<domHelpImageFactory>.Instance.CreateEmptyList();
			// The list from the command factory must contain "SP", and the parameter list must
			// contain "N" and "SP". SP is made active and given one block: an N item, then an SP
			// item that is always output and independent if output.
			var command = a_optfile.Commands["SP"];
			command.State = eCommandState.Active;
			var block = domFactory<domBlockListFactory>.Instance.CreateBlock();
			var item = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(a_optfile.Parameters["N"]);
			block.Add(item);
			item = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(a_optfile.Parameters["SP"]);
			item.OutputToTape = eOutputToTape.Always;
			item.Dependency = eDependency.IndependentIfOutput;
			block.Add(item);
			command.Blocks.Add(block);
			// Clears the dirty flag last, after all the assignments above.
			a_optfile.IsDirty = false;
			return a_optfile;
		}


		public domAcc CreateACC()
		{
			return new domAcc();
		}


		public domArcsSplines CreateArcsSplines()
		{
			return new domArcsSplines();
		}


		public domGeneral CreateGeneral()
		{
			return new domGeneral();
		}


		public domInfo CreateInfo()
		{
			return CreateInfo(CreateRevisionList());
		}


		public domInfo CreateInfo(domRevisionList a_revisionList)
		{
			var infoStructure = new domInfo();
			infoStructure.RevisionList = a_revisionList;
			return infoStructure;
		}


		public domRevision CreateRevision(eRevisionAction a_eRevisionAction, DateTime a_date, string a_sAuthor, string a_sApplication, string a_sVersion, string a_sFilename, string a_sNotes, bool a_bModifyPermission = false)
		{
			var revisionItem = new domRevision();
			revisionItem.Action = a_eRevisionAction;
			revisionItem.Date = a_date;
			revisionItem.Author = a_sAuthor;
			revisionItem.Application = a_sApplication;
			revisionItem.Version = a_sVersion;
			revisionItem.FileName = a_sFilename;
			revisionItem.Notes = a_sNotes;
			revisionItem.ModifyPermission = a_bModifyPermission;
			return revisionItem;
		}


		public domRevisionList CreateRevisionList()
		{
			return new domRevisionList();
		}


		public domKinematics CreateKinematics()
		{
			return domKinematics.CreateDefault();
		}


		public domMultiaxis CreateMultiaxis()
		{
			return new domMultiaxis();
		}


		public domCannedCycles CreateCannedCycles(domParameterList a_parameterList)
		{
			return new domCannedCycles(a_parameterList);
		}


		public domProtection CreateProtection()
		{
			return new domProtection();
		}


		public domRetractReconfigure CreateRetractReconfigure()
		{
			return new domRetractReconfigure();
		}


		public domRunTimeEventList CreateRunTimeEventList()
		{
			// Clones the run-time event factory's prototype list, so each optfile gets its own
			// copy of the prototypes.
			return domFactory<domRunTimeEventFactory>.Instance.Prototypes.Clone() as domRunTimeEventList;
		}


		public domCharacterSubstitutionList CreateCharacterSubstitutionList()
		{
			return new domCharacterSubstitutionList();
		}


		public domCharacterSubstitution CreateCharacterSubstitution(string a_id, string a_value)
		{
			return new domCharacterSubstitution(a_id, a_value);
		}

	}	// class domOptfileFactory

}	// namespace Veltelio.Postprocessor.Dom.Optfile
