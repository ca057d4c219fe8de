/*
 * Sets this version's script translation chain and post-load fixes, and disables two base steps.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3116 : domOptfileReader3115
    {
        public domOptfileReader3116(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }

        public override string TranslateScriptString(string a_sValue)
        {
            // Order matters because each step works on the previous one's output: move type first,
            // then cycle type, parameter rounding, and obsolete parameters last.
            return TranslateObsoleteParameters(TranslateGetParamRounding(TranslateCycleType(TranslateMoveType(a_sValue))));

        }

        public override void PostLoadScript()
        {
            FixScriptXml();
            FixScriptLicenceInfo();
            FixScriptMoveType();
        }

        /// <summary>
        /// Empty on purpose of the override, so no base parameter fix runs for this version.
        /// </summary>
        public override void PostLoadParams(XmlNode a_root)
        {
        }

        protected override void FixJoinupWorkplane()
        { }


    }
}
