/*
 * Sets up an optfile before export and writes it as XML, with the XML built by visiting the
 * optfile. PrepareOptfileToExport swaps each parameter and command whose AppearVersion is newer
 * than Version for a user copy. CheckFreeKinematics must run before any visit, because the
 * kinematics and axis-parameter visits read its flag. The visits append "pmp" elements under the
 * per-format nodes in m_formatNodes and pass kinematics to a domKinematicsWriter through
 * m_composer, which does nothing until a subclass assigns a real composer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public abstract class domOptfileExportWriterBase : domOptfileVisitor, IOptfileWriter
	{
		#region Member Variables

		protected XmlDocument m_document;
		protected XmlNamespaceManager m_namespaceManager;

		protected XmlElement m_nodeConfig;
		/// <summary>
		/// Holds the element last passed to PushLastParentNode; it becomes null when that node is
		/// not an XmlElement.
		/// </summary>
		protected XmlElement m_lastParentNode;

		/// <summary>
		/// Keyed by format id; AppendToFormatNode needs an entry for every format id a visited
		/// parameter uses.
		/// </summary>
		protected Dictionary<string, XmlElement> m_formatNodes = new Dictionary<string, XmlElement>();

		protected domOptfile m_optFile;

		protected IOptfileDataComposer m_composer = new domOptfileDataComposerNull();

		/// <summary>
		/// Stays false until CheckFreeKinematics runs, so visits made before that write the
		/// optfile's own kinematics and axes.
		/// </summary>
		private bool m_IsFreeKinematics;

		#endregion


		#region Abstract Members

		public abstract XmlDocument Write(domOptfile a_optFile);
		public abstract void Write(domOptfile a_optFile, string a_fileName, IOptfileDataComposer a_composer);
		public abstract IOptfileDataComposer CreateComposer(domOptfile a_optfile);

		public abstract String StringVersion { get; }

		#endregion

		/// <summary>
		/// Each parameter or command newer than Version gets a user copy under a fresh guid.
		/// References to the old element are moved to the copy before the old entry is removed, and
		/// dead links are then cleared once at the end.
		/// </summary>
		protected void PrepareOptfileToExport(domOptfile a_optfile)
		{
			const String sJulyAppearVersion = "2020";

			// The ids are collected into an array first because the loop adds and removes entries
			// in the same Parameters collection it filters.
			string[] arrParameterIdsToCopy = a_optfile.Parameters.Values.Where(o=>o.AppearVersion > Version).Select(o => o.Id).ToArray();

			for (int i = 0; i < arrParameterIdsToCopy.Length; i++)
			{
				string sOldParamId = arrParameterIdsToCopy[i];
				domParameterBase oldParam = a_optfile.Parameters[sOldParamId];

				// The copy is named like "Feed of 2020" for an old name "Feed", after
				// CorrectUserName adjusts it within the parameter collection.
				domParameterUser newParam = domParameterFactory.Instance.CreateParameterUser(
					domGuid.Create(), a_optfile.Parameters.CorrectUserName(String.Join(" ", new string[] { oldParam.Name, "of", sJulyAppearVersion })),
					oldParam.ParameterValue.Type, oldParam.Units, "");

				a_optfile.Parameters.Add(newParam); // после этой строчки newParam станет владельцем, следующая ф-я навесит на него действующие привязки к функциям
				newParam.Assign(oldParam); // Важно! постоянные привязки также скопируются

				domElementReplacer.Instance.Replace(oldParam, newParam, a_optfile);

				// Removal comes last so that Replace can still reach the old parameter while
				// redirecting its references.
				a_optfile.Parameters.Remove(sOldParamId);
			}


			// Commands are copied the same way as parameters, with the same "of" name suffix.
			string[] arrCommandIdsToCopy = a_optfile.Commands.Values.Where(o => o.AppearVersion > Version).Select(o => o.Id).ToArray();

			for (int i = 0; i < arrCommandIdsToCopy.Length; i++)
			{
				string sOldCommandId = arrCommandIdsToCopy[i];
				domCommandBase oldCommand = a_optfile.Commands[sOldCommandId];

				domCommandUser newCommand = domCommandFactory.Instance.CreateCommandUser(
					domGuid.Create(), a_optfile.Commands.CorrectUserName(String.Join(" ", new string[] { oldCommand.Name, "of", sJulyAppearVersion })));

				newCommand.Assign(oldCommand);
				a_optfile.Commands.Add(newCommand); // после этой строчки newCommand станет владельцем, следующая ф-я навесит на него действующие блоки команды

				domElementReplacer.Instance.Replace(oldCommand, newCommand, a_optfile);

				a_optfile.Commands.Remove(sOldCommandId);
			}


			// This runs once, after both loops, so every command block list and structure item
			// list is checked against the final set of parameters and commands.
			foreach (domCommandBase command in a_optfile.Commands.Values)
				command.Blocks.RemoveDeadLinks();

			foreach (domStructure structure in a_optfile.Structures.Values)
				structure.Items.RemoveDeadLinks();
		}


		#region Methods

		#region Properties

		public INotifier Notifier { get; set; }

		public String OptfileId
		{
			get
			{
				// Joins the localized export label and the subclass's StringVersion with a single
				// space.
				return String.Join(" ", new string[] {Strings.sExportTo, StringVersion});
			}
		}

		/// <summary>
		/// This is the threshold that PrepareOptfileToExport compares each element's AppearVersion
		/// against; it is set only by subclasses.
		/// </summary>
		public System.Version Version { get; protected set; }

		private bool IsFreeKinematics
		{
			get
			{
				return m_IsFreeKinematics;
			}
		}

		#endregion

		protected void CheckFreeKinematics(IOptfileRO a_optfile)
		{
			// External MTD kinematics counts as free kinematics, and the visits then write a fixed
			// reference machine in place of the optfile's own one.
			m_IsFreeKinematics = a_optfile.Kinematics.MtdType == eMtdType.External;
		}

		#region XPath Related

		protected XmlElement SelectNode(String a_xpath)
		{
			return SelectNode(m_document.DocumentElement, a_xpath);
		}

		protected XmlElement SelectNode(XmlNode a_node, String a_xpath)
		{
			// Returns null when nothing matches or when the match is not an element, such as an
			// attribute or text node.
			return a_node.SelectSingleNode(a_xpath, m_namespaceManager) as XmlElement;
		}

		protected XmlElement SelectNode(XmlNode a_node, String a_xpath, XmlNamespaceManager a_nsManager)
		{
			return a_node.SelectSingleNode(a_xpath, a_nsManager) as XmlElement;
		}

		protected XmlElement SelectConfigNode(String a_xpath)
		{
			// Searches relative to m_nodeConfig, so that node must already be assigned.
			return SelectNode(m_nodeConfig, a_xpath);
		}

		#endregion

		#region Attribute Related

		/// <summary>
		/// Enum values are written by their declared name; other values go through Convert.ToString
		/// with the invariant culture.
		/// </summary>
		protected void SetAttribute(XmlElement a_node, String a_name, object a_value)
		{
			if (a_value.GetType().IsEnum)
				a_node.SetAttribute(a_name, Enum.GetName(a_value.GetType(), a_value));
			else
				a_node.SetAttribute(a_name, Convert.ToString(a_value, CultureInfo.InvariantCulture));
		}
		protected void SetAttribute(XmlElement a_node, String a_name, String a_value)
		{
			a_node.SetAttribute(a_name, a_value);
		}
		protected void SetAttribute(XmlElement a_node, String a_name, int a_value)
		{
			a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture));
		}
		protected void SetAttribute(XmlElement a_node, String a_name, double a_value)
		{
			a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture));
		}
		protected void SetAttribute(XmlElement a_node, String a_name, float a_value)
		{
			a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture));
		}
		protected void SetAttribute(XmlElement a_node, String a_name, bool a_value)
		{
			// Produces "true" or "false" in lower case.
			a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
		}

		#endregion

		#region Visitation

		/// <summary>
		/// Fills the type and path attributes of the config-kinematics node, then writes the
		/// kinematics through m_composer, which must also implement IKinematicsDataComposer or the
		/// cast throws. Returns false, whereas the parameter visits return true.
		/// </summary>
		public override bool VisitKinematicsStart(IKinematicsRO a_obj)
		{
			var doc_element = SelectConfigNode("pmp:config-kinematics");

			if (IsFreeKinematics)
			{
				// The reference kinematics is a standard 5-axis head-head machine with the Z
				// origins of the head, the table and axes A and B set to 0.0. It replaces the
				// optfile's kinematics, and the notifier receives a message.
				domKinematics RefKin = domKinematics.Create5AxisHeadHead();
				RefKin.Head.AttachPoint.Origin.Z = 0.0;
				RefKin.Table.AttachPoint.Origin.Z = 0.0;
				RefKin.GetRotaryAxisByName("A").Origin.Z = 0.0;
				RefKin.GetRotaryAxisByName("B").Origin.Z = 0.0;

				SetAttribute(doc_element, "type", RefKin.MtdType);
				SetAttribute(doc_element, "path", RefKin.MtdPath);

				domKinematicsWriter kin_writer = new domKinematicsWriter();
				kin_writer.Write(RefKin, (IKinematicsDataComposer)m_composer);

				domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97532001);
			}
			else
			{
				SetAttribute(doc_element, "type", a_obj.MtdType);
				SetAttribute(doc_element, "path", a_obj.MtdPath);

				domKinematicsWriter kin_writer = new domKinematicsWriter();
				kin_writer.Write(a_obj as domKinematics, (IKinematicsDataComposer)m_composer);
			}

			return false;
		}


		#endregion Visitation

		#region Document Building

		/// <summary>
		/// All nodes are created with the "pmp" prefix in the "urn:dorvitro" namespace.
		/// </summary>
		protected XmlElement CreateNode(String a_name)
		{
			return m_document.CreateElement("pmp", a_name, "urn:dorvitro");
		}

		protected XmlElement CreateNode(XmlDocument a_doc, String a_name)
		{
			return a_doc.CreateElement("pmp", a_name, "urn:dorvitro");
		}

		protected XmlElement AppendToFormatNode(String a_format, String a_name)
		{
			XmlElement desc = CreateNode(a_name);

			// Throws KeyNotFoundException when a_format has no entry in m_formatNodes.
			m_formatNodes[a_format].AppendChild(desc);

			return desc;
		}

		protected void PushLastParentNode(XmlNode a_node)
		{
			m_lastParentNode = a_node as XmlElement;
		}

		#endregion Document Building
		#endregion Methods
		#region Export

		/// <summary>
		/// This is an empty hook for subclasses. It receives null when the visited parameter is not
		/// a domParameterBase.
		/// </summary>
		public virtual void VisitParameterBase(domParameterBase a_param)
		{
		}
		public override bool VisitParameterAxisStart(IParameterAxisRO a_param)
		{
			XmlElement xel_param = AppendToFormatNode(a_param.Format.Id, "axis-param");
			PushLastParentNode(xel_param);

			VisitParameterBase((object)a_param as domParameterBase);

			// With free kinematics only the parameters named "Machine X", "Machine Y" and "Machine
			// Z" get an axis and a "0.0" linear value; other names get neither attribute.
			if (IsFreeKinematics)
			{
				string Name = ((IParameterRO)a_param).Name;
				if (Name.Equals("Machine X"))
				{
					SetAttribute(xel_param, "axis", "X");
					SetAttribute(xel_param, "linear", "0.0");
				}
				else if (Name.Equals("Machine Y"))
				{
					SetAttribute(xel_param, "axis", "Y");
					SetAttribute(xel_param, "linear", "0.0");
				}
				else if (Name.Equals("Machine Z"))
				{
					SetAttribute(xel_param, "axis", "Z");
					SetAttribute(xel_param, "linear", "0.0");
				}
			}
			else
			{
				// A parameter with no bound axis gets no axis or linear attribute.
				if (a_param.Axis != null)
				{
					domAxisBase RefAxis = a_param.Axis as domAxisBase;
					SetAttribute(xel_param, "axis", RefAxis.Name);
					// Position is written with the invariant culture, like SetAttribute.
					SetAttribute(xel_param, "linear", Convert.ToString(RefAxis.Position, CultureInfo.InvariantCulture));
				}
			}

			return true;
		}
		public override bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
		{
			XmlElement xel_param = AppendToFormatNode(a_param.Format.Id, "axis-param");
			PushLastParentNode(xel_param);

			VisitParameterBase((object)a_param as domParameterBase);

			// Only "Machine A" and "Machine B" are mapped here, matching the A and B rotary axes
			// of the reference kinematics.
			if (IsFreeKinematics)
			{
				string Name = ((IParameterRO)a_param).Name;
				if (Name.Equals("Machine A"))
				{
					SetAttribute(xel_param, "axis", "A");
					SetAttribute(xel_param, "rotary", "0.0");
				}
				else if (Name.Equals("Machine B"))
				{
					SetAttribute(xel_param, "axis", "B");
					SetAttribute(xel_param, "rotary", "0.0");
				}
			}
			else
			{
				if (a_param.Axis != null)
				{
					domAxisBase RefAxis = a_param.Axis as domAxisBase;
					SetAttribute(xel_param, "axis", RefAxis.Name);
					SetAttribute(xel_param, "rotary", Convert.ToString(RefAxis.Position, CultureInfo.InvariantCulture));
				}
			}

			// Rollover and angle style are written only for axes that are not workplane axes,
			// whatever the kinematics mode.
			if (!a_param.IsWorkplaneAxis)
			{
				SetAttribute(xel_param, "rollover", (a_param as domParameterRotaryAxis).AngleRollOver);
				SetAttribute(xel_param, "angleStyle", a_param.AngleStyle);
			}
			return true;
		}

		/// <summary>
		/// This is the default composer: every setter and Save do nothing, and only
		/// GetSatelliteComposer throws.
		/// </summary>
		protected class domOptfileDataComposerNull : IOptfileDataComposer, IKinematicsDataComposer, IDisposable
		{
			public void SetInfo(XmlDocument a_value)
			{
			}
			public void SetData(XmlDocument a_value)
			{
			}
			public void SetText(string a_sId, string a_value)
			{
			}
			public void SetHelpDocument(string a_sId, string a_value)
			{
			}
			public void SetHelpImage(string a_sName, System.Drawing.Image a_value)
			{
			}
			public IOptfileDataComposer GetSatelliteComposer(string a_sName)
			{
				throw new NotSupportedException();
			}
			public void Save(string a_sFile)
			{
			}
			public virtual void SetTranslation(string translation_name, string translation_data)
			{
			}
			public void SetMtd(XmlDocument a_value)
			{
			}
			public void SetDmt(string a_sId, System.IO.Stream a_value)
			{
			}
			public void Dispose()
			{
			}
		}


		#endregion
	}
}
