/*
 * Saves option files and routes notifications for application classes built on this base. The
 * constructor links the modification manager to the shared notification manager and creates the
 * option file reader with that same manager. OptfileSave clears earlier notifications, finds the
 * target path, checks access and the read-only flag, renames the old file to a backup, stamps
 * version and info fields, and then writes. Warnings raised along the way go out through the
 * Notify overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using File = System.IO.File;

namespace Veltelio.Postprocessor.Dom.Application
{
	public abstract partial class domApplicationBase : IApplication, IFileList, IParserProviderOptfile
	{
		#region Members
		/// <summary>
		/// Built once in the constructor, using the shared notification manager.
		/// </summary>
		protected domOptfileReaderUniversal m_optfileReader;
		#endregion

		#region Interface IApplication
		public abstract domOptfile Optfile { get; set; }

		public abstract Session.domSession Session { get; set; }
		#endregion

		#region Interface IFileList
		public abstract IEnumerable<IFileInfo> Files { get; }
		#endregion

		public abstract domModificationManager ModificationManager { get; }

		private domNotificationManager m_notificationManager = new domNotificationManager();

		#region Constructors
		public domApplicationBase()
		{
			ModificationManager.NotificationManager = NotificationManager;

			InitialiseModificationCommandPrototypesOptfile();
			InitialiseModificationCommandPrototypesEx();
			m_optfileReader = new domOptfileReaderUniversal(NotificationManager);
		}
		#endregion

		#region Protected
		/// <summary>
		/// Opens the file and closes it again at once, so missing access surfaces as the exception
		/// thrown by File.OpenWrite or File.OpenRead. A file that does not exist is not checked.
		/// </summary>
		protected void CheckFileAccess(string a_filePath, bool a_checkFullAccess)
		{
			if (File.Exists(a_filePath))
				using (a_checkFullAccess ? File.OpenWrite(a_filePath) : File.OpenRead(a_filePath))
				{
				}
		}

		/// <summary>
		/// A missing file counts as writable and returns false. A read-only file raises a warning
		/// and returns true.
		/// </summary>
		protected bool IsOptFileReadOnly(string a_sPath)
		{
			if (!File.Exists(a_sPath))
				return false;

			bool bReadOnly = new System.IO.FileInfo(a_sPath).IsReadOnly;

			if (bReadOnly)
			{
				string sMessage = string.Format(Strings.s71174001, a_sPath);
				Notify(eAction.Warning, sMessage);
			}

			return bReadOnly;
		}

		/// <summary>
		/// Renames rather than copies, so "a.opt" becomes "a.opt.bak" and "a.opt" stays absent
		/// until the save writes it again. If the old backup is read-only, only a warning is
		/// raised, no backup is made and the caller is not told.
		/// </summary>
		public void MakeBackupBeforeResave(string a_fileName)
		{
			if (!domApplication.BackupOptionFilesOnSave)
				return;

			if (File.Exists(a_fileName))
			{
				string sPathToBackupFile = a_fileName + ".bak";
				System.IO.FileInfo fi = new System.IO.FileInfo(sPathToBackupFile);

				if (File.Exists(sPathToBackupFile))
				{
					if (fi.IsReadOnly)
					{
						string sMessage = string.Format(Strings.s71174002, sPathToBackupFile);
						Notify(eAction.Warning, sMessage);
						return;
					}
					else
						File.Delete(sPathToBackupFile);
				}

				File.Move(a_fileName, sPathToBackupFile);
			}
		}

		protected virtual domOptfile GetOptfileForSaveCommand(IList a_parameters)
		{
			// Returns null when the second parameter is not a domOptfile.
			return a_parameters[1] as domOptfile;
		}

		private void UpdateInfoBeforeSaving(domInfo a_info)
		{
			a_info.FormatVersion = domOptfileWriter.CurrentVersionAsString;
			a_info.UpdateModifiedFields();
		}

		protected bool OptfileSave(IList a_parameters)
		{
			Notify(domNotifier.CreateNotification(eContext.ErrorList, eAction.Reset));
			Notify(domNotifier.CreateNotification(eContext.Optfile, eAction.Clear));

			// A non-null first parameter overrides the path; otherwise the path is the optfile's
			// own file path.
			string sPath = a_parameters.Count > 0 && a_parameters[0] != null ? a_parameters[0].ToString() : GetOptfileForSaveCommand(a_parameters).File.FullName;

			CheckFileAccess(sPath, true);

			if (IsOptFileReadOnly(sPath))
				return false;

			// The backup comes after both checks, so a refused save never renames the existing
			// file.
			MakeBackupBeforeResave(sPath);

			GetOptfileForSaveCommand(a_parameters).FileCreatorVersion = domApplicationVersion.Version;

			UpdateInfoBeforeSaving(GetOptfileForSaveCommand(a_parameters).Info);

			GetOptfileForSaveCommand(a_parameters).Save(sPath);

			return true;
		}
		#endregion

		#region Interface INotificationManager
		public virtual void Notify(INotification a_notification)
		{
			NotificationManager.Notify(a_notification);
		}

		/// <summary>
		/// Uses the Context property as the notification context.
		/// </summary>
		public virtual void Notify(eAction a_action, object a_parameter)
		{
			Notify(domNotifier.CreateNotification(Context, a_action, a_parameter));
		}
		#endregion

		protected virtual void Notify(eContext a_context, eAction a_action, params object[] a_params)
		{
			Notify(domNotifier.CreateNotification(a_context, a_action, a_params));
		}
	}
}
