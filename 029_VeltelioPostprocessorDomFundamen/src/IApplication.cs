using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Application-level services plus the release details shown to users. All version strings come
	/// from assembly metadata.
	/// </summary>
	public interface IApplication
	{
		IModificationManager ModificationManager { get; }

		INotificationManager NotificationManager { get; }

		string Version { get; }
		string ShortVersion { get; }
		string CodeBase { get; }
		string ProductName { get; }
		string VersionStringQualified { get; }
		string Copyrights { get; }
		string Issue { get; }
		string IssueName { get; }
	}
}
