namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A modal dialog that edits a copy of a model: it reads the model in, and writes it back when
    /// the user accepts a change.
    /// </summary>
    public interface IModalDialogsItem
    {
        /// <summary>
        /// True once the user changed something not yet written back.
        /// </summary>
        bool IsDirty { get; }

        /// <summary>
        /// Reads the model into the dialog.
        /// </summary>
        void UpdateInternalModel();

        /// <summary>
        /// Writes the dialog's values back to the model.
        /// </summary>
        void UpdateExternalModel();
    }
}
