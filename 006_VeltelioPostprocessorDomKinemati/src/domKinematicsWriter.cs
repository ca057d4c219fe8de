/*
 * Turns a domKinematics model into an MTD XmlDocument by acting as its visitor. Write calls
 * Accept, and each callback appends elements under m_lastParentNode, a cursor that Start callbacks
 * move down and End callbacks move back up. The resulting nesting is what domKinematicsReader
 * reads back: each axis becomes a machine_part inside the previous axis's part, and a chain closes
 * with a machine_part marked head or table at its deepest point. The second Write overload also
 * hands the surface models of the geometry elements to a composer as separate dmt streams.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics.Properties;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    public class domKinematicsWriter : IKinematicsVisitor
    {
        private domKinematics m_kinematics;

        /// <summary>
        /// The element that new nodes are appended to. The shape of the output depends on every
        /// callback leaving it where the next one expects it.
        /// </summary>
        private XmlElement m_lastParentNode;
        /// <summary>
        /// Replaced in VisitKinematicsStart, so each Write returns a new document.
        /// </summary>
        private XmlDocument m_document;

        public domKinematicsWriter()
        {
        }

        public XmlDocument Write(domKinematics a_kinematics)
        {
            m_kinematics = a_kinematics;
            m_kinematics.Accept(this);

            return m_document;
        }

        /// <summary>
        /// Hands the MTD document to a_composer, then the dmt model of every geometry element that
        /// has surfaces, under the file name the document gives it.
        /// </summary>
        public void Write(domKinematics a_kinematics, IKinematicsDataComposer a_composer)
        {
            // The MTD goes to the composer first, and the dmt streams follow.
            a_composer.SetMtd(Write(a_kinematics));

            // Static elements come first, then each axis's elements in AxisChain order. The
            // foreach casts each item, so anything that is not a domGeometryElement throws
            // InvalidCastException.
            foreach (domGeometryElement element in a_kinematics.StaticElements.Concat(a_kinematics.AxisChain.SelectMany(a_axis => a_axis.GeometryElements)))
            {
                if (element.Surfaces == null)
                    continue;
                var stream = new MemoryStream();
                element.Save(stream);
                // Rewound so the composer reads the model from its first byte.
                stream.Position = 0;
                a_composer.SetDmt(element.FileName, stream);
            }
        }

        public bool VisitKinematicsStart(IKinematicsRO a_obj)
        {
            m_document = new XmlDocument();
            // Starts from the EmptyMTD resource template, with its root element as the first
            // cursor position.
            m_document.LoadXml(Resources.EmptyMTD);
            m_lastParentNode = m_document.DocumentElement;
            return true;
        }

        public void VisitKinematicsEnd(IKinematicsRO a_obj)
        {
        }

        public bool VisitStaticElementListStart(IKinematicsElementArrayListRO a_obj)
        {
            // Appended even for an empty list. The reader classifies such a bare machine_part as
            // static with no elements.
            XmlElement node = CreateNode("machine_part");
            m_lastParentNode.AppendChild(node);
            if (a_obj.Count == 0)
            {
                return false;
            }
            // The cursor drops two levels, to model_list, and VisitStaticElementListEnd climbs the
            // same two levels back.
            m_lastParentNode = node;
            node = CreateNode("model_list");
            m_lastParentNode.AppendChild(node);
           m_lastParentNode = node;
            return true;
        }

        private XmlElement CreateNode(string a_sNodeName)
        {
            // Uses the same namespace URI the reader binds to pm, so the reader's pm: XPath
            // queries find these elements.
            return m_document.CreateElement(a_sNodeName, "x-schema:PowermillMachineTool");
        }

        private string FormatAttribute(double a_value)
        {
            return a_value.ToString(CultureInfo.InvariantCulture);
        }

        private string FormatAttribute(byte a_value)
        {
            // Chosen for Color components, which are bytes, so e.g. R=200 is written as "200".
            return a_value.ToString(CultureInfo.InvariantCulture);
        }
        public void VisitStaticElementListEnd(IKinematicsElementArrayListRO a_obj)
        {
            m_lastParentNode = m_lastParentNode.ParentNode.ParentNode as XmlElement;
        }

        public bool VisitGeometryElementListStart(IKinematicsElementArrayListRO a_obj)
        {
            // An empty element list writes no model_list at all, and because false skips VisitEnd
            // the cursor is left unchanged.
            if (a_obj.Count == 0)
            {
                return false;
            }

            XmlElement node = CreateNode("model_list");
            m_lastParentNode.AppendChild(node);
            m_lastParentNode = node;
            return true;
        }

        public void VisitGeometryElementListEnd(IKinematicsElementArrayListRO a_obj)
        {
            // Climbs from model_list back to the owning machine_part.
            m_lastParentNode = m_lastParentNode.ParentNode as XmlElement;
        }

        public void VisitGeometryElement(IGeometryElementRO a_obj)
        {
            // Gives dmt_file the path and rgb children that ReadGeometryElement requires, and the
            // FILE that GetDmtEntries collects through dmt_file/path/@FILE.
            XmlElement node = CreateNode("dmt_file");
            m_lastParentNode.AppendChild(node);
            m_lastParentNode = node;

            node = CreateNode("path");
            m_lastParentNode.AppendChild(node);
            node.SetAttribute("FILE", a_obj.FileName);
            


            node = CreateNode("rgb");
            m_lastParentNode.AppendChild(node);
            node.SetAttribute("R", FormatAttribute(a_obj.Color.R));
            node.SetAttribute("G", FormatAttribute(a_obj.Color.G));
            node.SetAttribute("B", FormatAttribute(a_obj.Color.B));

            // The cursor returns to model_list, so the next element is a sibling.
            m_lastParentNode = m_lastParentNode.ParentNode as XmlElement;
        }

        public bool VisitAxisListStart(IKinematicsElementArrayListRO a_obj)
        {
            // Does not move the cursor, so the first axis part attaches wherever the cursor
            // already is.
            return true;
        }

        public void VisitAxisListEnd(IKinematicsElementArrayListRO a_obj)
        {
        }

        public bool VisitAxisRotaryStart(IAxisRotaryRO a_obj)
        {
            XmlElement node = CreateNode("machine_part");
            m_lastParentNode.AppendChild(node);
            // After the call the cursor stays on this machine_part and the End callback does
            // nothing, so the next axis nests inside it. Axes X then C give root > machine_part(X)
            // > machine_part(C).
            m_lastParentNode = node;

            node = CreateNode("axis");
            m_lastParentNode.AppendChild(node);
            m_lastParentNode = node;

            node = CreateNode("control_info");
            node.SetAttribute("ADDRESS", a_obj.Name);
            WriteAxisValues(node, a_obj);
            m_lastParentNode.AppendChild(node);

            node = CreateNode("simple_rotary");
            // Origin and direction share one element, matching how ReadAxisRotary parses
            // simple_rotary.
            SetPointAttributes(node, a_obj.Origin);
            SetVectorAttributes(node, a_obj.Direction);
            m_lastParentNode.AppendChild(node);

            // Steps back from axis to machine_part, so a following model_list lands beside axis,
            // where ReadGeometryElementList looks for it.
            m_lastParentNode = m_lastParentNode.ParentNode as XmlElement;

            return true;
        }

        public void VisitAxisRotaryEnd(IAxisRotaryRO a_obj)
        {
        }

        public bool VisitAxisLinearStart(IAxisRO a_obj)
        {
            XmlElement node = CreateNode("machine_part");
            m_lastParentNode.AppendChild(node);
            m_lastParentNode = node;

            node = CreateNode("axis");
            m_lastParentNode.AppendChild(node);
            m_lastParentNode = node;

            node = CreateNode("control_info");
            node.SetAttribute("ADDRESS", a_obj.Name);
            WriteAxisValues(node, a_obj);
            m_lastParentNode.AppendChild(node);

            node = CreateNode("simple_linear");
            // A linear axis carries only a direction, with no origin.
            SetVectorAttributes(node, a_obj.Direction);
            m_lastParentNode.AppendChild(node);
            m_lastParentNode = m_lastParentNode.ParentNode as XmlElement;
            return true;
        }

        private void WriteAxisValues(XmlElement a_node, IAxisRO a_axis)
        {
            // Each value is written only when it differs from the matching domKinematics default,
            // so an axis left at its defaults gets just ADDRESS.
            if (a_axis.InitValue != domKinematics.DefaultInitValue)
                a_node.SetAttribute("VALUE", FormatAttribute(a_axis.InitValue));
            if (a_axis.MinValue != domKinematics.DefaultMinValue)
                a_node.SetAttribute("MIN", FormatAttribute(a_axis.MinValue));
            if (a_axis.MaxValue != domKinematics.DefaultMaxValue)
                a_node.SetAttribute("MAX", FormatAttribute(a_axis.MaxValue));
            if (a_axis.Home != domKinematics.DefaultInitValue)
                a_node.SetAttribute("HOME", FormatAttribute(a_axis.Home));
            // Written only when set, as "true", which the reader's Convert.ToBoolean accepts.
            if (a_axis.IsUnlimited)
                a_node.SetAttribute("UNLIMITED", "true");
        }

        public void VisitAxisLinearEnd(IAxisRO a_obj)
        {
        }

        public bool VisitKinematicChainHeadStart(IKinematicChainHeadRO a_obj)
        {
            return true;
        }

        public void VisitKinematicChainHeadEnd(IKinematicChainHeadRO a_obj)
        {
            // Appended at the deepest axis part, where the cursor was left, which lets the reader
            // find it as a descendant and classify the whole top-level part as head.
            XmlElement node = CreateNode("machine_part");
            node.SetAttribute("NAME", "head");
            m_lastParentNode.AppendChild(node);
            // Reset to the root, so the next list or chain starts at the top level.
            m_lastParentNode = m_document.DocumentElement;
        }

        public bool VisitKinematicChainTableStart(IKinematicChainTableRO a_obj)
        {
            return true;
        }

        public void VisitKinematicChainTableEnd(IKinematicChainTableRO a_obj)
        {
            XmlElement node = CreateNode("machine_part");
            // Same marker scheme as the head, so the reader classifies this chain as a table.
            node.SetAttribute("NAME", "table");
            m_lastParentNode.AppendChild(node);
            m_lastParentNode = m_document.DocumentElement;
        }
        
        public void VisitAttachPointHead(IAttachPointHeadRO a_obj)
        {
            XmlElement node = CreateNode("head_attach_point");
            node.SetAttribute("PART", "head");
            SetPointAttributes(node, a_obj.Origin);
            SetVectorAttributes(node, a_obj.Direction);
            if (a_obj.Orientation != null)
            {
                XmlElement orientation = CreateNode("orientation");
                SetVectorAttributes(orientation, a_obj.Orientation);
                node.AppendChild(orientation);
            }
            // Placed right after the root's first child. If the root has no children, InsertAfter
            // with a null reference puts it first. The reader selects attach points by name, so
            // their position does not affect reading.
            m_document.DocumentElement.InsertAfter(node, m_document.DocumentElement.FirstChild);
        }

        public void VisitAttachPointTable(IAttachPointRO a_obj)
        {
            XmlElement node = CreateNode("table_attach_point");
            node.SetAttribute("PART", "table");
            SetPointAttributes(node, a_obj.Origin);
            // Prepended, so the table attach point becomes the root's first child.
            m_document.DocumentElement.PrependChild(node);
        }

        private void SetPointAttributes(XmlElement a_node, Point3D a_point)
        {
            a_node.SetAttribute("X", FormatAttribute(a_point.X));
            a_node.SetAttribute("Y", FormatAttribute(a_point.Y));
            a_node.SetAttribute("Z", FormatAttribute(a_point.Z));
        }

        private void SetVectorAttributes(XmlElement a_node, Point3D a_point)
        {
            // X, Y and Z go to I, J and K, the attributes ParseVector reads back.
            a_node.SetAttribute("I", FormatAttribute(a_point.X));
            a_node.SetAttribute("J", FormatAttribute(a_point.Y));
            a_node.SetAttribute("K", FormatAttribute(a_point.Z));
        }

    }
}
