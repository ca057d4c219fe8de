using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics.Properties;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
	/// <summary>
	/// Root class
	/// </summary>
	public class domKinematics : domElement<object,IKinematicsVisitor>, IKinematicsRO, IAcceptor<IKinematicsWithAxesOrderVisitor>
	{
		#region Fields
		/// <summary>
		/// MtdPath is set only by CreateExternalKinematics; the built-in layouts leave it null.
		/// </summary>
		private string m_MtdPath;
		private eMtdType m_MtdType;
		private domStaticElementList m_staticElement = new domStaticElementList();
		private domKinematicChainHead m_head = new domKinematicChainHead();
		private domKinematicChainTable m_table = new domKinematicChainTable();
		private bool m_bypassLinearAxisOvertravelChecks;
		#endregion

		#region Constructors
		public domKinematics()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// These defaults are the initial limits and start value that every new axis receives.
		/// </summary>
		public static int DefaultInitValue
		{
			get { return 0; }
		}
		public static int DefaultMaxValue
		{
			get { return 999999; }
		}
		public static int DefaultMinValue
		{
			get { return -999999; }
		}
		/// <summary>
		/// The default limits of the older format; the plain text writer keeps limits inside them.
		/// </summary>
		public static double OldDefaultMinValue
		{
			get { return DefaultMinValue; }
		}
		public static double OldDefaultMaxValue
		{
			get { return DefaultMaxValue; }
		}
		/// <summary> Xml string with kinematics information
		/// </summary>
		public string MtdData
		{
			// A new XML document is written out on every read of this property, so repeated reads
			// cost a full write each time.
			get
			{
				domKinematicsWriter writer = new domKinematicsWriter();
				XmlDocument document = writer.Write(this);
				string data = document.InnerXml;

				return data;
			}
		}
		/// <summary> Path to mtd file
		/// </summary>
		[ComparableAttribute]
		public string MtdPath
		{
			get { return m_MtdPath; }
			set { m_MtdPath = value; }
		}
		/// <summary> Mtd file type
		/// </summary>
		[ComparableAttribute]
		public eMtdType MtdType
		{
			get { return m_MtdType; }
			set { m_MtdType = value; }
		}
		/// <summary> List of static elements
		/// </summary>
		[ComparableAttribute]
		public domStaticElementList StaticElements
		{
			get { return m_staticElement; }
			// Setting any child property also makes this object its parent, so the value must not
			// be null.
			set { value.Parent = this; m_staticElement = value; }
		}
		/// <summary> Chain of the machine axes from head to table including fixed shapes
		/// </summary>
		[ComparableAttribute]
		public domKinematicChainHead Head
		{
			get { return m_head; }
			set
			{
				value.Parent = this;
				m_head = value;
			}
		}

		[ComparableAttribute]
		public domKinematicChainTable Table
		{
			get { return m_table; }
			set
			{
				value.Parent = this;
				m_table = value;
			}
		}

		[ComparableAttribute]
		public bool BypassLinearAxisOvertravelChecks
		{
			get { return m_bypassLinearAxisOvertravelChecks; }
			set
			{
				m_bypassLinearAxisOvertravelChecks = value;
				base.Notify(base.CreateNotification(eAction.BypassLinearAxisOvertravelChecks, value));
			}
		}

		/// <summary> True when the head chain holds a rotary axis
		/// </summary>
		public bool HasRotaryHeadAxes
		{
			get { return Head.Axes.Any(a_axis => a_axis.Type == eAxisType.Rotary); }
		}

		#endregion

		#region IKinematicsRO
		IKinematicChainHeadRO IKinematicsRO.Head
		{
			get { return m_head; }
		}

		IKinematicChainTableRO IKinematicsRO.Table
		{
			get { return m_table; }
		}
		#endregion

		#region Lookups
		/// <summary> Axis of either chain by its name, ignoring case; null when there is none
		/// </summary>
		public domAxisBase GetAxisByName(string a_name)
		{
			return AxisChain.Cast<domAxisBase>().FirstOrDefault(a_axis => string.Equals(a_axis.Name, a_name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary> Rotary axis of either chain by its name, ignoring case; null when there is none
		/// </summary>
		public domAxisRotary GetRotaryAxisByName(string a_name)
		{
			return AxisChain.OfType<domAxisRotary>().FirstOrDefault(a_axis => string.Equals(a_axis.Name, a_name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Geometry element whose file name is a_path (as the MTD data names it in dmt_file/path),
		/// from the static elements or any axis; null when there is none.
		/// </summary>
		public object GetGeometryElement(string a_path)
		{
			return StaticElements.Concat(AxisChain.SelectMany(a_axis => a_axis.GeometryElements))
				.FirstOrDefault(a_element => string.Equals(a_element.FileName, a_path, StringComparison.OrdinalIgnoreCase));
		}
		#endregion

		/// <summary>
		/// Yields the table axes in reverse list order, then the head axes in list order. The chain
		/// therefore runs from the innermost table axis outwards, then through the head.
		/// </summary>
		public IEnumerable<IAxis> AxisChain
		{
			get
			{
				for (int i = Table.Axes.Count-1; i >= 0; --i)
					yield return Table.Axes[i] as IAxis;
				for (int i = 0; i < Head.Axes.Count; ++i)
					yield return Head.Axes[i] as IAxis;
				yield break;
			}
		}

		#region domElement members
		public override void Accept(IKinematicsVisitor a_visitor)
		{
			Accept(a_visitor, false);
		}

		/// <summary>
		/// The same visit with the table axes in AxisChain order, from the innermost outwards.
		/// </summary>
		public void Accept(IKinematicsWithAxesOrderVisitor a_visitor)
		{
			Accept(a_visitor, true);
		}

		private void Accept(IKinematicsVisitor a_visitor, bool a_bAxesOrder)
		{
			// Children are visited in a fixed order: static elements, then table, then head.
			// Visitors may depend on this order.
			if (a_visitor.VisitKinematicsStart(this))
			{
				StaticElements.Accept(a_visitor);
				Table.Accept(a_visitor, a_bAxesOrder);
				Head.Accept(a_visitor);

				a_visitor.VisitKinematicsEnd(this);
			}
		}

		public override eContext Context
		{
			get { return eContext.Kinematics; }
		}

		public override object Clone()
		{
			// Deep copy of the three child trees. The setters set their parents to the new root.
			domKinematics stepPattern = base.Clone<domKinematics>();
			stepPattern.StaticElements = StaticElements.Clone() as domStaticElementList;
			stepPattern.Head = Head.Clone() as domKinematicChainHead;
			stepPattern.Table = Table.Clone() as domKinematicChainTable;

			return stepPattern;
		}
		#endregion

		#region Static create methods
		public static domKinematics CreateDefault()
		{
			// The 3-axis layout serves as the default.
			return Create3Axis();
		}

		/// <summary> Just 3-axis pattern
		/// </summary>
		public static domKinematics Create3Axis()
		{
			var xDocument = new XmlDocument();
			xDocument.LoadXml(Resources._3_axis);
			// Each built-in layout is parsed again from its embedded XML on every call, so each
			// call returns a new, independent object tree.
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument);
			stepPattern.MtdType = eMtdType.Mtd3Axis;

			return stepPattern;
		}

		/// <summary> 4-axis table pattern with axis C
		/// </summary>
		public static domKinematics Create4AxisTable()
		{
			var xDocument = new XmlDocument();
			xDocument.LoadXml(Resources._4_axis_table);
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument);
			stepPattern.MtdType = eMtdType.Mtd4AxisTable;

			return stepPattern;
		}
		/// <summary> 4-axis head pattern with axis C
		/// </summary>
		public static domKinematics Create4AxisHead()
		{
			var xDocument = new XmlDocument();
			xDocument.LoadXml(Resources._4_axis_head);
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument);
			stepPattern.MtdType = eMtdType.Mtd4AxisHead;

			return stepPattern;
		}
		/// <summary> 5-axis head-head pattern 
		/// </summary>
		public static domKinematics Create5AxisHeadHead()
		{
			var xDocument = new XmlDocument();
			xDocument.LoadXml(Resources._5_axis_head_head);
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument);
			stepPattern.MtdType = eMtdType.Mtd5AxisHeadHead;

			return stepPattern;
		}
		public static domKinematics Create5AxisTableHead()
		{
			var xDocument = new XmlDocument();
			xDocument.LoadXml(Resources._5_axis_table_head);
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument);
			stepPattern.MtdType = eMtdType.Mtd5AxisTableHead;

			return stepPattern;
		}
		/// <summary> 5-axis table-table pattern 
		/// </summary>
		public static domKinematics Create5AxisTableTable()
		{
			var xDocument = new XmlDocument();
			xDocument.LoadXml(Resources._5_axis_table_table);
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument);
			stepPattern.MtdType = eMtdType.Mtd5AxisTableTable;

			return stepPattern;
		}
		/// <summary> The built-in pattern of a machine type; CreateDefault for any other type
		/// </summary>
		public static domKinematics CreateDefaultKinematics(eMtdType a_type)
		{
			switch (a_type)
			{
				case eMtdType.Mtd4AxisHead: return Create4AxisHead();
				case eMtdType.Mtd4AxisTable: return Create4AxisTable();
				case eMtdType.Mtd5AxisHeadHead: return Create5AxisHeadHead();
				case eMtdType.Mtd5AxisTableHead: return Create5AxisTableHead();
				case eMtdType.Mtd5AxisTableTable: return Create5AxisTableTable();
				default: return CreateDefault();
			}
		}

		/// <summary> External, unknown user machine
		/// </summary>
		public static domKinematics CreateExternalKinematics(string a_sPath)
		{
			var xDocument = new XmlDocument();
			// File errors and invalid XML are passed on to the caller as exceptions.
			xDocument.LoadXml(File.ReadAllText(a_sPath));
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument);
			stepPattern.MtdType = eMtdType.External;
			stepPattern.MtdPath = a_sPath;

			return stepPattern;
		}

		/// <summary> External user machine with the models of its dmt files, which are looked up
		/// beside the MTD file. A model that cannot be read is reported to a_notifier and left
		/// without surfaces.
		/// </summary>
		public static domKinematics CreateExternalKinematics(INotifier a_notifier, string a_sPath)
		{
			var xDocument = new XmlDocument();
			xDocument.LoadXml(File.ReadAllText(a_sPath));
			var nsm = new XmlNamespaceManager(xDocument.NameTable);
			nsm.AddNamespace("pm", "x-schema:PowermillMachineTool");
			var dmtEntries = domKinematicsDataProvider.GetDmtEntries(xDocument, nsm, Path.GetDirectoryName(Path.GetFullPath(a_sPath)));
			domKinematics stepPattern = new domKinematicsReader().Read(xDocument, dmtEntries, a_notifier);
			stepPattern.MtdType = eMtdType.External;
			stepPattern.MtdPath = a_sPath;

			return stepPattern;
		}

		#endregion
	}
}
