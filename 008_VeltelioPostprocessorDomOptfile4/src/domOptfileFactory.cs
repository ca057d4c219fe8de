using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Class used to create objects in the aero-comp optfile object model.
    /// </summary>
    public class domOptfileFactory : domFactory<domOptfileFactory>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public domOptfileFactory()
        {
        }

        /// <summary>
        /// Create an optfile object but with nothing in it.
        /// </summary>
        /// <returns>The optfile object.</returns>
        public domOptfile CreateOptfileSkeleton()
        {
            return new domOptfile();
        }

        /// <summary>
        /// Create an optfile object with empty lists in it.
        /// </summary>
        /// <returns>The optfile object.</returns>
        public domOptfile CreateOptfileNull()
        {
            domOptfile lo_optfile = CreateOptfileSkeleton();

            lo_optfile.Protection = CreateProtection();
            lo_optfile.ACC = CreateACC();
            lo_optfile.ArcsSplines = CreateArcsSplines();
            // Unlike CreateOptfile, this uses empty command, format, parameter, structure and
            // table lists, so no default format is set for parameters and no axes are assigned.
            lo_optfile.Commands = domCommandFactory.Instance.CreateEmptyList();
            lo_optfile.Formats = domFormatFactory.Instance.CreateEmptyList();
            lo_optfile.General = CreateGeneral();
            lo_optfile.Info = CreateInfo();
            lo_optfile.Kinematics = CreateKinematics();
            lo_optfile.Multiaxis = CreateMultiaxis();
            lo_optfile.Parameters = domParameterFactory.Instance.CreateEmptyList();
            // Drilling takes the parameter list, so the list has to be created before this line or
            // drilling would receive null.
            lo_optfile.Drilling = CreateDrilling( lo_optfile.Parameters );
            // Protection is created a second time here and replaces the object assigned at the
            // start of the method.
            lo_optfile.Protection = CreateProtection();
            lo_optfile.RetractReconfigure = CreateRetractReconfigure();
            lo_optfile.RunTimeEvents = CreateRunTimeEventList();
            // The script is built from the parameter and command lists, so both must already be
            // assigned when this line runs.
            lo_optfile.Script = domScriptFactory.Instance.CreateScript( lo_optfile.Parameters, lo_optfile.Commands );
            lo_optfile.Structures = domStructureFactory.Instance.CreateEmptyList();
            lo_optfile.CharacterSubstitutions = CreateCharacterSubstitutionList();
            lo_optfile.Tables = domTableFactory.Instance.CreateEmptyList();

            return lo_optfile;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a basic optfile object with variables, commands and structures.
        /// </summary>
        /// <param name="a_author">The name of the author for the info parameters.</param>
        /// <returns>The optfile object.</returns>
        public domOptfile CreateOptfile( string a_author )
        {
            // The author is set after the full default build, which leaves it to the info object
            // created by CreateInfo.
            domOptfile lo_optfile = CreateOptfile();

            lo_optfile.Info.Author = a_author;

            return lo_optfile;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a basic optfile object with variables, commands and structures.
        /// </summary>
        /// <returns>The optfile object.</returns>
        public domOptfile CreateOptfile()
        {
            domOptfile lo_optfile = CreateOptfileSkeleton();

            lo_optfile.Protection = CreateProtection();
            lo_optfile.ACC = CreateACC();
            lo_optfile.ArcsSplines = CreateArcsSplines();
            lo_optfile.Commands = domCommandFactory.Instance.CreateList();
            lo_optfile.Formats = domFormatFactory.Instance.CreateList();
            // The default format has to be set before the parameter list is created so that the
            // new parameters can pick it up; the format list has to supply an entry with id "0".
            // This setting stays on the shared factory instance after the method returns.
            domParameterFactory.Instance.DefaultFormat = lo_optfile.Formats[ "0" ];
            lo_optfile.Parameters = domParameterFactory.Instance.CreateList();
            lo_optfile.General = CreateGeneral();
            lo_optfile.Info = CreateInfo();
            lo_optfile.Kinematics = CreateKinematics();
            // Axes are assigned only after both the parameter list and the default kinematics
            // exist, because it links the parameters to the kinematics axes.
            lo_optfile.AssignAxesToParameters();
            lo_optfile.Multiaxis = CreateMultiaxis();
            lo_optfile.Drilling = CreateDrilling( lo_optfile.Parameters );
            // As in CreateOptfileNull, this replaces the protection object created at the start of
            // the method.
            lo_optfile.Protection = CreateProtection();
            lo_optfile.RetractReconfigure = CreateRetractReconfigure();
            lo_optfile.RunTimeEvents = CreateRunTimeEventList();
            lo_optfile.Script = domScriptFactory.Instance.CreateScript( lo_optfile.Parameters, lo_optfile.Commands );
            lo_optfile.Structures = domStructureFactory.Instance.CreateList();
            lo_optfile.CharacterSubstitutions = CreateCharacterSubstitutionList();
            lo_optfile.Tables = domTableFactory.Instance.CreateList();

            return lo_optfile;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domACC class object.
        /// </summary>
        /// <returns>A domACC object.</returns>
        public domACC CreateACC()
        {
            return new domACC();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domArcsSplines class object.
        /// </summary>
        /// <returns>A domArcsSplines object.</returns>
        public domArcsSplines CreateArcsSplines()
        {
            return new domArcsSplines();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domGeneral class object.
        /// </summary>
        /// <returns>A domGeneral class object.</returns>
        public domGeneral CreateGeneral()
        {
            return new domGeneral();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domInfo class object.
        /// </summary>
        /// <returns>A domInfo class object.</returns>
        public domInfo CreateInfo()
        {
            // Every info object made this way gets its own new, empty revision list.
            return CreateInfo( CreateRevisionList() );
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domInfo class object.
        /// </summary>
        /// <param name="a_revisionList">The list of revisions to add to the info class.</param>
        /// <returns>A domInfo class object.</returns>
        public domInfo CreateInfo( domRevisionList a_revisionList )
        {
            domInfo lo_info = new domInfo();

            lo_info.Revisions = a_revisionList;

            return lo_info;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domRevision class object.
        /// </summary>
        /// <param name="a_date">The revision date.</param>
        /// <param name="a_author">The revision author.</param>
        /// <param name="a_comments">The revision comments.</param>
        /// <returns>A domRevision class object.</returns>
        public domRevision CreateRevision( DateTime a_date, string a_author, string a_comments )
        {
            domRevision lo_revision = new domRevision();

            lo_revision.Date = a_date;
            lo_revision.Author = a_author;
            lo_revision.Comments = a_comments;

            return lo_revision;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domRevisionList class object.
        /// </summary>
        /// <returns>A domRevisionList class object.</returns>
        public domRevisionList CreateRevisionList()
        {
            return new domRevisionList();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domKinematics class object with a default machine.
        /// </summary>
        /// <returns>A domKinematics class object.</returns>
        public domKinematics CreateKinematics()
        {
            // Each call returns a new default machine from the kinematics class rather than an
            // empty object.
            return domKinematics.CreateDefault();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domMultiaxis class object.
        /// </summary>
        /// <returns>A domMultiaxis class object.</returns>
        public domMultiaxis CreateMultiaxis()
        {
            return new domMultiaxis();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domDrilling class object.
        /// </summary>
        /// <returns>A domDrilling class object.</returns>
        public domDrilling CreateDrilling( domParameterList a_parameterList )
        {
            return new domDrilling( a_parameterList );
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domProtection class object.
        /// </summary>
        /// <returns>A domProtection class object.</returns>
        public domProtection CreateProtection()
        {
            return new domProtection();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domRetractReconfigure class object.
        /// </summary>
        /// <returns>A domRetractReconfigure class object.</returns>
        public domRetractReconfigure CreateRetractReconfigure()
        {
            return new domRetractReconfigure();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domRunTimeEventList class object with the default events.
        /// </summary>
        /// <returns>A domRunTimeEventList class object.</returns>
        public domRunTimeEventList CreateRunTimeEventList()
        {
            // Four default events are added in order: PPE_1 and PPE_4 warn, PPE_2 is an error and
            // PPE_3 is ignored. An optfile built by either factory method starts with these
            // settings.
            domRunTimeEventList lo_list = new domRunTimeEventList();

            domRunTimeEvent lo_event;

            lo_event = new domRunTimeEvent( "PPE_1" );
            lo_event.Value = eRuntimeEventValue.Warning;
            lo_list.Add( lo_event );

            lo_event = new domRunTimeEvent( "PPE_2" );
            lo_event.Value = eRuntimeEventValue.Error;
            lo_list.Add( lo_event );

            lo_event = new domRunTimeEvent( "PPE_3" );
            lo_event.Value = eRuntimeEventValue.Ignore;
            lo_list.Add( lo_event );

            lo_event = new domRunTimeEvent( "PPE_4" );
            lo_event.Value = eRuntimeEventValue.Warning;
            lo_list.Add( lo_event );

            return lo_list;
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domCharacterSubstitutionList class object.
        /// </summary>
        /// <returns>A domCharacterSubstitutionList class object.</returns>
        public domCharacterSubstitutionList CreateCharacterSubstitutionList()
        {
            return new domCharacterSubstitutionList();
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Creates a domCharacterSubstitution class object.
        /// </summary>
        /// <param name="a_id">The id.</param>
        /// <param name="a_value">The value to substitute.</param>
        /// <returns>A domCharacterSubstitution class object.</returns>
        public domCharacterSubstitution CreateCharacterSubstitution( string a_id, string a_value )
        {
            return new domCharacterSubstitution( a_id, a_value );
        }
    }
}
