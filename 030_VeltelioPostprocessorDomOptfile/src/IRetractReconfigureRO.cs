using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Retract and reconfigure settings.
    /// </summary>
    [ComVisible(true)]
    [Guid("ED53A56D-089A-4908-BDED-D6A136D53944")]
    public interface IRetractReconfigureRO
    {
        eAngularLimitAction AngularLimitAction{ get; }

        // if true, rotates the head to the position of minimum rotation 
        //  before changing the cutter at the tool change
        bool MinRotation{ get; }

        /// <summary>
        /// Each Specific feedrate is paired with a Use flag that selects it.
        /// </summary>
        double PlungeDistance{ get; }

        double PlungeFeedrateSpecific{ get; }

        eReconfigureMode ReconfigureMode{ get; }
        
        double RetractFeedrateSpecific{ get; }
        
        /// <summary>
        /// Limit on rotations.
        /// </summary>
        int RotationsLimit{ get; }
        
        bool UseSpecificPlungeFeedrate{ get; }
        
         bool UseSpecificRetractFeedrate{ get; }
        
        /// <summary>
        /// WithdrawalDistanceAutomatic sits beside this value as a separate flag.
        /// </summary>
        double WithdrawalDistance{ get; }
        
        bool WithdrawalDistanceAutomatic{ get; }

        /// <summary>
        /// Provides information how retract and reconfigure moves 
        ///  are actually going to be processed: whether linearised or in safe/fast mode
        /// Value is calculated by kernel
        /// </summary>
        bool LineariseRetractReconfigureMoves{ get; }
    }
}
