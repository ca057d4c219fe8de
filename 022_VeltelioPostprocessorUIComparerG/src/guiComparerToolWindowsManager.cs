namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using Veltelio.Postprocessor.UI.ApplicationGui;
	using System;

	/// <summary>
	/// Sends progress events of the active document only, and wires or unwires handlers as
	/// documents open and close.
	/// </summary>
	public class guiComparerToolWindowsManager : guiToolWindowsManager<guiComparerDocumentBase>
	{
		public guiComparerToolWindowsManager()
		{
		}

		/// <summary>
		/// Устанавливаем обработчики на события обновления документа.
		/// </summary>
		private void SetProgressHandlers(guiComparerDocumentBase a_document)
		{
			if (a_document == null)
				return;

			a_document.UpdateStarted += OnUpdateStarted;
			a_document.UpdateProgress += OnUpdateProgress;
			a_document.UpdateCompleted += OnUpdateCompleted;
		}

		/// <summary>
		/// Снимаются обработчики на события обновления документа.
		/// </summary>
		private void ResetProgressHandlers(guiComparerDocumentBase a_document)
		{
			if (a_document == null)
				return;

			a_document.UpdateStarted -= OnUpdateStarted;
			a_document.UpdateProgress -= OnUpdateProgress;
			a_document.UpdateCompleted -= OnUpdateCompleted;
		}
		/// <summary>
		/// Расширяем базовый метод добавлением обработчиков процесса обновления документа.
		/// </summary>
		public override guiComparerDocumentBase AddDocument(guiComparerDocumentBase a_document)
		{
			// Handlers are attached before the document is registered, so no update event is
			// missed.
			SetProgressHandlers(a_document);
			return base.AddDocument(a_document);
		}
		/// <summary>
		/// Переопределяем метод закрытия страницы документа, чтобы иметь возможность отписаться от обработчика событий.
		/// </summary>
		protected override void CloseDocumentPage(guiDocumentPage a_page)
		{
			// Handlers are removed when the page closes, so a closed document no longer raises
			// progress events here.
			ResetProgressHandlers(a_page.Content as guiComparerDocumentBase);
			base.CloseDocumentPage(a_page);
		}

		#region Обработка событий обновления документа
		public event EventHandler UpdateStarted;
		protected virtual void OnUpdateStarted(object a_sender, EventArgs args)
		{
			// Events from background documents are dropped, so the progress display follows only
			// the active tab.
			if ((UpdateStarted != null) && (a_sender == ActiveDocument))
				UpdateStarted(a_sender, args);
		}
		public event Veltelio.Postprocessor.Controls.GeneralControls.ParameterizedEventHandler<int> UpdateProgress;
		protected virtual void OnUpdateProgress(object a_sender, Veltelio.Postprocessor.Controls.GeneralControls.uicParameterizedEventArgs<int> a_args)
		{
			if ((UpdateProgress != null) && (a_sender == ActiveDocument))
				UpdateProgress(a_sender, a_args);
		}
		public event EventHandler UpdateCompleted;
		protected virtual void OnUpdateCompleted(object a_sender, EventArgs args)
		{
			if ((UpdateCompleted != null) && (a_sender == ActiveDocument))
				UpdateCompleted(a_sender, args);
		}
		#endregion

		protected override guiDocumentPage GetDocumentPage()
		{
			return CreateDocumentPage();
		}

		/// <summary>
		/// Выполняет обновление документов, связанных с объектами значениями а другой конфигурации (для перечитывания документа).
		/// </summary>
		/// <param name="a_obj"></param>
		/// <param name="a_application"></param>
		public void UpdateDocuments(guiComparisonDocumentUpdater a_obj, Dom.ComparerApplication.domComparerApplication a_application)
		{
			a_obj.Application = a_application;
			foreach (var doc in Documents.Values)
			{
				// Each document is cleared before the updater visits it, so no old data stays
				// mixed with the new.
				doc.Clear();
				doc.Accept(a_obj);
			}
		}
		/// <summary>
		/// Отменяет выполнение задач обновления документов.
		/// </summary>
		public void CancelUpdate()
		{
			foreach (var doc in Documents.Values)
				doc.CancelUpdate();
			// After cancelling, documents are cleared so no partial results stay on screen.
			ClearDocuments();
		}
		/// <summary>
		/// Очищаем документы от всех данных.
		/// </summary>
		public void ClearDocuments()
		{
			foreach (var doc in Documents.Values)
				doc.Clear();
		}
		/// <summary>
		/// Очистить.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
		}
		/// <summary>
		/// Расширим базовый метод закрытия документа обработкой отмены операций с документом.
		/// </summary>
		protected override void OnDocumentClosed(guiComparerDocumentBase a_document)
		{
			(a_document as guiComparerDocumentBase)?.CancelSearch();
			(a_document as guiComparerDocumentBase)?.CancelUpdate();
			// Search and update are cancelled before the base close runs.
			base.OnDocumentClosed(a_document);
		}
	}
}
