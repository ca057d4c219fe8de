/*
 * Reads revision 3050 on top of the 3046 reader. It lists which commands and parameters are
 * obsolete and how each is handled, replaces the post-load parameter fixes, and turns on smart
 * axis mode detection.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System.Collections.Generic;
    using System.Xml;

    public class domOptfileReader3050 : domOptfileReader3046
    {
        public domOptfileReader3050(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }

        public override IEnumerable<domObsoleteItem> CreateObsoleteCommandList()
        {
            // Workplane items come first, then the feedrate item, then the removal of SP. The
            // sequence is produced lazily each time it is enumerated.
            foreach (domObsoleteItem iteratorVariable0 in this.CreateWorkplaneObsoleteItems())
            {
                yield return iteratorVariable0;
            }
            yield return this.CreateSetFeedrate61Item();
            yield return new domObsoleteItem(eObsolescence.Removed, "SP");
        }

        public override IEnumerable<domObsoleteItem> CreateObsoleteParameterList()
        {
            yield return new domObsoleteItem(eObsolescence.ReplacedByGeneric, "AT", "ET");
            yield return new domObsoleteItem(eObsolescence.Removed, "SP");
            yield return this.CreateSafeZObsoleteItem();
        }

        /// <summary>
        /// Doesn't call the base version: only these four fixes run, in this order.
        /// </summary>
        public override void PostLoadParams(XmlNode a_root)
        {
            base.FixMoveType();
            base.FixStrictReadOnlyParameters();
            base.FixAxisModesForPolarType();
            base.FixAxisModesAccess();
        }

        public override void FixToolpathEndAxisModeBefore3060()
        {
        }

        public override void LoadConfigAcc(XmlNode a_root)
        {
            base.LoadConfigAcc(a_root);
            // This is set after the base load, so it overrides whatever value the base reader
            // stored.
            base.m_optfile.ACC.SmartAxisModeDetection = true;
        }
    }
}
