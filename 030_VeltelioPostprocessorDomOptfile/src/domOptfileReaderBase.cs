/*
 * Abstract base for optfile readers. It holds the notifier, XPath namespace manager and root
 * element that subclasses share, and adds lenient number parsing and XPath helpers. Clipboard
 * loading runs from the clipboard data object to its XML text, then to an XmlDocument, and finally
 * to the abstract LoadClipboard overload that subclasses implement. Notifications are filtered
 * down to messages before forwarding, and questions fall back to their preset answer when no
 * notifier is set.
 */
using System;
using System.Globalization;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Base class of all optfile readers
	///</summary>
	public abstract class domOptfileReaderBase : IOptfileReader, IClipboardReader, INotifierInteractive, INotifier
	{
		#region data
		protected INotifierInteractive m_notifier;
		protected bool m_isLoadingClipboard;
		public static string User;
		/// <summary>
		/// Resolves the "pmp:" prefix used in every XPath passed to SelectNode and SelectNodes.
		/// </summary>
		protected XmlNamespaceManager m_namespaceManager;
		protected XmlElement m_rootElement;
		#endregion

		#region abstract
		public abstract domClipboard LoadClipboard(IOptfileDataProvider a_dataProvider);
		public abstract domOptfile Load(IOptfileDataProvider a_dataProvider);
		public abstract domOptfileSatellite LoadSatellite(IOptfileDataProvider a_dataProvider);
		#endregion

		#region construction
		public domOptfileReaderBase(INotifierInteractive a_notifier)
		{
			m_notifier = a_notifier;
		}
		#endregion

		#region parsing
		///<summary>
		/// Parse a double, out of range values give the limits
		///</summary>
		protected double ParseDouble(string a_value)
		{
			if (string.IsNullOrEmpty(a_value))
			{
				return 0d;
			}
			double result;
			// Uses invariant culture with any number style, so "1.5e3" gives 1500. Any text that
			// fails to parse is clamped: a leading "-" gives double.MinValue, anything else gives
			// double.MaxValue.
			if (double.TryParse(a_value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
			{
				return result;
			}
			if (a_value.StartsWith("-"))
			{
				return double.MinValue;
			}
			return double.MaxValue;
		}

		///<summary>
		/// Parse an integer, out of range values give the limits
		///</summary>
		protected int ParseInt(string a_value)
		{
			if (string.IsNullOrEmpty(a_value))
			{
				return 0;
			}
			int result;
			// Overflowing text such as "99999999999" fails here and falls through to int.MaxValue,
			// while "-99999999999" gives int.MinValue.
			if (int.TryParse(a_value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
			{
				return result;
			}
			if (a_value.StartsWith("-"))
			{
				return int.MinValue;
			}
			return int.MaxValue;
		}

		public virtual bool ParseBool(string a_value)
		{
			// Case-insensitive, so "True" gives true, and any other text, including null, gives
			// false.
			return string.Compare("true", a_value, true) == 0;
		}
		#endregion

		#region node selection
		protected XmlElement SelectNode(XmlNode a_node, string a_xpath)
		{
			// Yields null both when nothing matches and when the match is not an element.
			return a_node.SelectSingleNode(a_xpath, m_namespaceManager) as XmlElement;
		}

		protected XmlElement SelectNode(string a_xpath)
		{
			return SelectNode(m_rootElement, a_xpath);
		}

		protected XmlNodeList SelectNodes(XmlNode a_node, string a_xpath)
		{
			return a_node.SelectNodes(a_xpath, m_namespaceManager);
		}

		protected virtual string GetDescription(XmlElement a_node)
		{
			XmlElement node = SelectNode(a_node, "pmp:description");
			if (node == null)
			{
				return string.Empty;
			}
			if (node.FirstChild == null)
			{
				return string.Empty;
			}
			// Only the first child's value is returned, so any later text nodes are ignored.
			return node.FirstChild.Value;
		}
		#endregion

		#region clipboard
		///<summary>
		/// Load the clipboard contents
		///</summary>
		public virtual domClipboard LoadClipboard()
		{
			domClipboardDataObject data = domClipboard.GetClipboardData();
			if (data == null)
			{
				return null;
			}
			domClipboard clipboard = LoadClipboard(data.Text);
			// Format and primary element id come from the data object, not from the XML.
			clipboard.Format = data.Format;
			clipboard.PrimaryElementId = data.PrimaryElementId;
			return clipboard;
		}

		///<summary>
		/// Load clipboard contents from xml text
		///</summary>
		public virtual domClipboard LoadClipboard(string a_xml)
		{
			m_isLoadingClipboard = true;
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			// Trailing NUL and line-break characters are trimmed so LoadXml accepts the clipboard
			// text.
			document.LoadXml(a_xml.TrimEnd(new char[] { '\0', '\r', '\n' }));
			return LoadClipboard(new domOptfileDataProviderXml(document));
		}
		#endregion

		#region INotifierInteractive
		public void Notify(INotification a_notification)
		{
			if (m_notifier == null)
			{
				return;
			}
			// Only error, warning and information messages are passed on; other actions are
			// dropped.
			if (a_notification.Action == eAction.ErrorMessage || a_notification.Action == eAction.WarningMessage || a_notification.Action == eAction.InformationMessage)
			{
				m_notifier.Notify(a_notification);
			}
		}

		public object Ask(IQuestion a_question)
		{
			if (m_notifier == null)
			{
				return a_question.Answer;
			}
			return m_notifier.Ask(a_question);
		}
		#endregion
	}
}
