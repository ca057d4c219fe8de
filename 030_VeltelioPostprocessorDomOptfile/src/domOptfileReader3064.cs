/*
 * Extends the previous reader with one more configuration flag, handling of the end-of-file
 * string, and the ordered fix-up passes run after loading. PostLoadScript and PostLoad each run a
 * fixed list of Fix methods in the order written. FixLastBlockCrLf is one of the PostLoad passes,
 * and it reads the shared m_isLoadingClipboard state. CreateObsoleteCommandList yields the
 * commands this version treats as obsolete.
 */
using System.Xml;
using System.Collections.Generic;
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileReader3064 : domOptfileReader3063
	{
		public domOptfileReader3064( INotifierInteractive a_notifier ) : base( a_notifier )	{	}

		public override void LoadConfigArcsSplines( XmlNode a_root )
		{
			base.LoadConfigArcsSplines( a_root );

			// The config-circular element is used without a null check, so it must be present.
			// Convert.ToBoolean accepts "True" or "False" in any letter case.
			bool supported = Convert.ToBoolean( SelectNode( a_root, "pmp:configuration/pmp:config-circular" ).GetAttribute( "supportArbitraryArcs" ) );
			m_optfile.ArcsSplines.ArbitraryPlaneArcsSupported = supported;
		}
 
		public override void FixLastBlockCrLf()
		{
			// A clipboard load keeps the current EOFString, and only a full file load clears it.
			if( !m_isLoadingClipboard )
			{
				m_optfile.General.EOFString = @"";
			}
		}
 
		public override void PostLoadScript()
		{
			FixScriptUnreplacedNames();
			FixScriptAxisMode();
			FixScriptDrillingOptions();
			FixScriptFeedRateType();
			FixScriptResetMachineCoordinates();
			FixScriptXml();
			FixScriptLicenceInfo();
			FixScriptMoveType();
		}

		public override void PostLoad()
		{
			// The passes run one after another in this exact order on m_optfile. Reordering them
			// changes which pass sees the output of another.
			FixInnerLinearUnits();
			FixKinematicsForImperalOptfile();
			FixLastBlockCrLf();
			FixWPRotaryAxes();
			FixJoinupSegmentCommands();
			FixArcCommandsState();
			FixOldFeedRateAfterCycles();
			FixJoinupWorkplane();
			FixSupportedCycles();
			FixRenamedCycleTypes();
			FixBug2630Backward();
			FixWorkplaneSource();
			FixPlaneModeReset();
			FixProbingSupport();
			FixRRStartEndCommands();
			FixToolLengthBlockItems();
			FixACCForToolLengthCompensation();
			FixNotInitialisableParams();
		}

		public override IEnumerable< domObsoleteItem > CreateObsoleteCommandList()
		{
			// The items are yielded lazily, in this order, each time the sequence is enumerated.
			yield return CreateSetFeedrate61Item();
			yield return new domObsoleteItem( eObsolescence.Removed, "SP" );
		}
	}
}
