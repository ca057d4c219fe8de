using System;
using System.Collections.Generic;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.0.9.7.
    /// </summary>
    public class domOptfileReader3097 : domOptfileReader3096
    {
        #region Construction

        public domOptfileReader3097(INotifierInteractive a_notifier)
            :base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Obsolete Items List

        /// <summary>
        /// Создание списка устаревших команд, не отображаемых в списке.
        /// </summary>
        /// <returns>Сформированный список.</returns>
        /// <remarks>
        /// Нельзя возвращать null.
        /// </remarks>
        public override IEnumerable<domObsoleteItem> CreateObsoleteCommandList()
        {
            // Yields an empty sequence rather than null; callers iterate the result directly.
            yield break;
        }

        /// <summary>
        /// Safe Z is the only parameter treated as obsolete from this revision.
        /// </summary>
        public override IEnumerable<domObsoleteItem> CreateObsoleteParameterList()
        {
            yield return CreateSafeZObsoleteItem();
        }

        #endregion

        #region SpecialFormats

        /// <summary>
        /// Задание особых форматов.
        /// </summary>
        protected override void SetSpecialFormats()
        {
        }

        #endregion
    }
}
