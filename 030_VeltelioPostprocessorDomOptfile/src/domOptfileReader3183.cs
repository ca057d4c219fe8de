/*
 * Extends info loading with a source URL and a modification status, read after all inherited info
 * fields.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3183 : domOptfileReader3182
    {
        #region Constructors/Destructor

        public domOptfileReader3183(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override void LoadInfo(IOptfileDataProvider a_dataProvider)
        {
            base.LoadInfo(a_dataProvider);

            // The info document is fetched again from the provider for these two extra elements.
            var v_document = a_dataProvider.GetInfo();

            var v_sourceUrl = SelectNode(v_document, @"./pmp:info/pmp:sourceUrl");
            m_optfile.Info.SourceUrl = v_sourceUrl.GetAttribute("value");

            var v_originalFile = SelectNode(v_document, @"./pmp:info/pmp:modificationStatus");
            // A missing or non-boolean value raises FormatException, which is ignored so
            // ModificationStatus keeps its previous value.
            try
            {
                m_optfile.Info.ModificationStatus = Convert.ToBoolean(v_originalFile.GetAttribute("value"));
            }
            catch (FormatException)
            {
            }
        }

        #endregion
    }
}
