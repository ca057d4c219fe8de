using System;
using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// DEFINITIONS OF ANGLE ROLLOVER OPTION:
    /// 
    /// Angle Rollover violations relate to rotary axis positions being outside acceptable limits of travel, as defined in the postprocessor.  
    /// Requirements when faced with this situation vary, and Angle Rollover provides various options of displacing rotary axes outside their limits.  
    /// Note these are the Options when Angle Rollover is ticked - when
    /// Angle Rollover is unticked, the chosen option for Angle Rollover Off is relevant.
    /// 
    /// The options for Angle Rollover are defined as follows:

    /// WHEN ANGLE ROLLOVER IS OFF			
    /// o	         angle is left unchanged but is not allowed to exceed the long-way travel limit (which is +/-3600 for C and +/-360 for others).  
    /// no rollover  Violating angles result in the machine error being flagged.  
    ///              An angle can only exceed 360 degrees by a non-rotary axis motion. 

    /// WHEN ANGLE ROLLOVER IS ON			
    /// o o	         angle is rolled within no limits. E.g. 379 will become 19 and -10 will become 350 on a C axis.  
    ///              This is only an option for the C axis. For other axes, there is no need to be able to machine 
    ///              outside the normal travel. Angles greater than 360 or smaller than -360 (long way travel) are therefore flagged as a machine error.

    /// o <=>	     angle is rolled within 360 limits. E.g. 379 will become 19 and -10 will become 350 
    ///              on all rotary axes and is the default option for all rotary axes with a range of travel greater than 360 degrees:
    ///              Angles greater than 360 or smaller than -360 are flagged as a machine error.

    /// o 360 <=>    angle is rolled at 360 only. E.g. 379 will become 19 and -10 will become 350 on all rotary axes where there is
    ///              no range of travel.  This option allows the full tool path to be output and the 
    ///              fifth axis to do the full 360 travel range. Angles greater than 360 or smaller than -360 are flagged as a machine error.  
    ///              This option is not available for the C axis, since its travel is limited to +/-360. 

    /// o 360 <=0    angle is rolled at 360 only.  Angles greater than 360 are flagged as a machine error.
    ///              Angles between -360 and zero, which cannot be achieved by a positive rotation,
    ///              are taken with a negative rotation thus travelling "the long way".

    /// o <=> 180	 angle is rolled at 180 . This is only intended for fixtures / fourth axes that revolve 
    ///              round only once and then either unwind or go back to zero and re-wind. 
    ///              This is useful for rotary welders and tables.
    /// </summary>
    [ComVisible(true)]
    [Guid("633BFF06-04BF-458d-99F5-EB2E4564C216")]
    public enum eAngleRollOver
    {
        /// <summary>
        /// Disables angle roll over
        /// </summary>
        [DescriptionLocalised("sAngleRollOverOff")]
        Off,    // 360-0
      
        /// <summary>
        /// it is actually counting value
        /// </summary>
        [DescriptionLocalised("sAngleRollOver0_360")]
        On_0_360,

        /// <summary>
        /// it is actually counting value
        /// </summary>
        [DescriptionLocalised("sAngleRollOver360_360")]
        On_360_360,

        /// <summary>
        /// it is actually counting value
        /// </summary>
        [DescriptionLocalised("sAngleRollOver360_0")]
        On_360_0,
        
        /// <summary>
        /// it is actually counting value
        /// </summary>
        [DescriptionLocalised("sAngleRollOver180_180")]
        On_180_180
    }
}
