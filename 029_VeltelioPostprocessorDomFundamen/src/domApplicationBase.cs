using System;
using System.Collections.Generic;
using System.Reflection;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public abstract class domApplicationBase : IApplication,IFileList
	{
		#region Protected Fields

		protected domModificationManager m_modificationManager = new domModificationManager();
		
		#endregion

		#region Private Fields
		#endregion

		#region Public Fields
		#endregion

		#region Private Fields
		#endregion

		#region Construction
		/// <summary>
		/// Field initializers run before this body, so the notification manager already exists
		/// here. A subclass override of the virtual ModificationManager runs before the subclass
		/// constructor body, so it must return a usable manager at this point.
		/// </summary>
		public domApplicationBase()
		{
			ModificationManager.NotificationManager = NotificationManager;
		}
		#endregion

		#region Public Methods
		public abstract IEnumerable<IFileInfo> Files { get; }

		public virtual domModificationManager ModificationManager
		{
			get { return m_modificationManager; }
		}
		private domNotificationManager m_notificationManager = new domNotificationManager();
		public domNotificationManager NotificationManager
		{
			get { return m_notificationManager; }
		}
		/// <summary>
		/// Notifications carry the Context value, so a subclass that overrides Context changes the
		/// source recorded on every notification it creates.
		/// </summary>
		public virtual INotification CreateNotification(eAction a_action)
		{
			return domNotifier.CreateNotification(Context, a_action);
		}
		public virtual INotification CreateNotification(eAction a_action, object a_parameter)
		{
			return domNotifier.CreateNotification(Context, a_action, a_parameter);
		}

		#region IApplication Members

		public virtual eContext Context
		{
			get { return eContext.Application; }
		}

		IModificationManager IApplication.ModificationManager
		{
			get { return ModificationManager; }
		}

		INotificationManager IApplication.NotificationManager
		{
			get { return NotificationManager; }
		}

		public string ShortVersion
		{
			get { return ApplicationShortVersion; }
		}

		public string CodeBase
		{
			get { return ApplicationCodebase; }
		}

		public string ProductName
		{
			get { return ApplicationProductName; }
		}

		public string VersionStringQualified
		{
			get { return ApplicationVersionStringQualified; }
		}

		public string Copyrights
		{
			get { return ApplicationCopyrights; }
		}

		public string Issue
		{
			get { return ApplicationIssue; }
		}

		public string IssueName
		{
			get { return ApplicationIssueName; }
		}

		public string Version
		{
			get { return ApplicationVersion; }
		}

		#endregion

		#region Static Members

		public static string ApplicationProductName
		{
			get
			{
				// The trademark attribute serves as the product name. Indexing with [0] throws if
				// the assembly lacks that attribute, and the same holds for the other attribute
				// readers below.
				return ((AssemblyTrademarkAttribute)typeof(domApplicationBase).Assembly.GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false)[0]).Trademark;
			}
		}

		public static string ApplicationVersionStringQualified 
		{
			get
			{
				return ((AssemblyProductAttribute)(typeof(domApplicationBase).Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0])).Product;
			}
		}

		public static string ApplicationCopyrights
		{
			get
			{
				return ((AssemblyCopyrightAttribute)typeof(domApplicationBase).Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
			}
		}

		public static string ApplicationIssue
		{
			get
			{
				// Upper-casing here lets the prefix checks in GetIssueName match a configuration
				// written in any case.
				return ((AssemblyConfigurationAttribute)typeof(domApplicationBase).Assembly.GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false)[0]).Configuration.ToUpper();
			}
		}

		public static string ApplicationIssueName
		{
			get
			{
				return GetIssueName(ApplicationIssue);
			}
		}

		/// <summary>
		/// The input is matched on its leading text, for example "BETA2" selects the BETA branch.
		/// Input that matches none of the prefixes yields an empty string.
		/// </summary>
		static string GetIssueName(string a_sIssue)
		{
			if (a_sIssue.StartsWith("CR"))
				return Strings.s71372014;
			else if (a_sIssue.StartsWith("RC"))
				return Strings.s71372015;
			else if (a_sIssue.StartsWith("BETA"))
				return Strings.s71372016;
			else if (a_sIssue.StartsWith("ALPHA"))
				return Strings.s71372017;
			else return string.Empty;
		}

		public static string ApplicationVersion
		{
			get
			{
				string sAVersion = string.Empty;
				// Unlike the other readers, this lookup passes true for the inherit argument. The
				// as cast yields null if the found attribute is of another type.
				AssemblyInformationalVersionAttribute aInformationalVersion = typeof(domApplicationBase).Assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true)[0] as AssemblyInformationalVersionAttribute;
				sAVersion = aInformationalVersion.InformationalVersion;
				return sAVersion;
			}
		}

		public static string ApplicationCodebase
		{
			get
			{
				string sResult = string.Empty;
				string sAVersion = ApplicationVersion;
				int iPos = sAVersion.LastIndexOf('.');
				// This always takes the four characters at index 4 through 7, for example
				// "2.1.1234.5" gives "1234". A version shorter than eight characters throws.
				sResult = sAVersion.Substring(4,4);
				return sResult;
			}
		}

		public static int ApplicationCodebaseNumber
		{
			// This throws FormatException when those four characters are not an integer.
			get { return int.Parse(ApplicationCodebase); }
		}

		public static string ApplicationShortVersion
		{
			get
			{
				string sResult = string.Empty;
				string sAVersion = ApplicationVersion;
				if (string.IsNullOrEmpty(sAVersion))
					return sResult;
				int iPos = sAVersion.LastIndexOf('.');
				if (iPos <= -1)
					return sResult;
				// The segment after the last dot is dropped. Only the first remaining part is
				// followed by a dot, so "2.1.1234.5" becomes "2.11234". A version with no dot
				// yields an empty string.
				string[] parts = sAVersion.Substring(0, iPos).Split('.');
				for (int i = 0; i < parts.Length; ++i)
				{
					sResult += parts[i];
					if (i == 0) sResult += ".";
				}
				return sResult;
			}
		}
		#endregion
		#endregion

		#region Private Methods
		#endregion

	}
}
