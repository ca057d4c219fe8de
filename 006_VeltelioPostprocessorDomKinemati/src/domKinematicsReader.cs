/*
 * Builds a domKinematics model from a machine tool XML document whose elements are in the
 * namespace bound to the pm prefix. Read sorts each top-level machine_part into static, head or
 * table by the named marker part nested inside it. For a head or table it walks the nested
 * machine_part chain to collect the axes, and it reads the model_list under each part as geometry
 * elements. Attach points are read last, from their own top-level elements. The dmt entries and
 * notifier given to Read are held in fields during the walk, so ReadGeometryElement can load
 * surfaces and report failures deep in the recursion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics.Properties;
using Veltelio.Postprocessor.Utilities;
using System.Xml.Schema;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
    public class domKinematicsReader
    {
        /// <summary>
        /// Rebuilt on every Read from the document's own NameTable, so the pm prefix resolves for
        /// that document's XPath queries.
        /// </summary>
        private XmlNamespaceManager m_nsmgr;
        /// <summary>
        /// Each Read overwrites these fields, so one instance serves one Read at a time.
        /// </summary>
        private IDictionary<string, uLazyWrapper<Stream>> m_dmtEntries;
        private INotifier m_notifier;

        public domKinematicsReader()
        {
        }

        public domKinematics Read(XmlDocument a_xmlDocument)
        {
            // With no dmt entries, every geometry element is read without surfaces, and no
            // notifier is set, so a failure propagates.
            return Read(a_xmlDocument, null, null);
        }

        /// <summary>
        /// Reads the provider's MTD document; each geometry element gets the surfaces of the dmt
        /// entry its file name keys.
        /// </summary>
        public domKinematics Read(IKinematicsDataProvider a_provider)
        {
            // Passes no notifier, so an unreadable dmt model throws out of this call.
            return Read(a_provider.GetMtd(), a_provider.DmtEntries, null);
        }

        /// <summary>
        /// With a_notifier given, a dmt model that cannot be read is reported to it as a warning
        /// and its element keeps no surfaces; without it the read fails.
        /// </summary>
        internal domKinematics Read(XmlDocument a_xmlDocument, IDictionary<string, uLazyWrapper<Stream>> a_dmtEntries, INotifier a_notifier)
        {
            if (a_xmlDocument == null)
                return null;

            // These must be set before the walk below, because ReadGeometryElement reads them
            // through the fields.
            m_dmtEntries = a_dmtEntries;
            m_notifier = a_notifier;

            m_nsmgr = new XmlNamespaceManager(a_xmlDocument.NameTable);
            m_nsmgr.AddNamespace("pm", "x-schema:PowermillMachineTool");

            domKinematics kinem = new domKinematics();

            XmlNode root = a_xmlDocument.DocumentElement;
            // Text, comment and any non-machine_part children, including the attach point
            // elements, classify as None and are skipped.
            foreach (XmlNode node in root.ChildNodes)
            {
                switch (DefineMachinePartType(node))
                {
                    case eMachinePartType.Static:
                        // Each further part of the same kind replaces the earlier result, so only
                        // the last static, head or table part is kept.
                        kinem.StaticElements = ReadStaticElements(node);
                        break;
                    case eMachinePartType.Head:
                        kinem.Head = ReadHeadAxes(node);
                        break;
                    case eMachinePartType.Table:
                        kinem.Table = ReadTableAxes(node);
                        break;
                }
            }

            // read attach points
            kinem.Table.AttachPoint = ReadTableAttachPoint(root.SelectSingleNode("child::pm:table_attach_point", m_nsmgr));
            // Runs after the loop, so the attach points go onto whatever Head and Table hold by
            // then. A missing element still yields a default attach point object.
            kinem.Head.AttachPoint = ReadHeadAttachPoint(root.SelectSingleNode("child::pm:head_attach_point", m_nsmgr));

            return kinem;
        }

       

        private Point3D ParsePoint(string a_x, string a_y, string a_z)
        {
            // Each coordinate goes through ParseFloat, so a missing attribute fails in the
            // caller's Attributes lookup before parsing starts.
            return new Point3D(ParseFloat(a_x), ParseFloat(a_y), ParseFloat(a_z));
        }

        private Point3D ParsePoint(XmlNode a_node)
        {
            // A point comes from the X, Y and Z attributes and a vector from I, J and K, both into
            // a Point3D. A node may carry both, as simple_rotary does.
            return ParsePoint(a_node.Attributes["X"].Value, a_node.Attributes["Y"].Value, a_node.Attributes["Z"].Value);
        }

        private Point3D ParseVector(XmlNode a_node)
        {
            return ParsePoint(a_node.Attributes["I"].Value, a_node.Attributes["J"].Value, a_node.Attributes["K"].Value);
        }

        private Color ParseColor(XmlNode a_node)
        {
            // Alpha is implicitly 255. A component outside 0..255, such as R="300", makes
            // Color.FromArgb throw ArgumentException.
            return Color.FromArgb(
                Convert.ToInt32(a_node.Attributes["R"].Value, CultureInfo.InvariantCulture),
                Convert.ToInt32(a_node.Attributes["G"].Value, CultureInfo.InvariantCulture),
                Convert.ToInt32(a_node.Attributes["B"].Value, CultureInfo.InvariantCulture)
                );
        }

        private double ParseFloat(string a_value)
        {
            // The invariant culture makes "12.5" read as 12.5 whatever the thread's culture is.
            return Convert.ToDouble(a_value, CultureInfo.InvariantCulture);
        }

        private eMachinePartType DefineMachinePartType(XmlNode a_node)
        {
            if (a_node == null)
            {
                return eMachinePartType.None;
            }

            if (a_node.Name != "machine_part")
            {
                return eMachinePartType.None;
            }

            // The descendant axis excludes the node itself, so a part is Head when the marker sits
            // anywhere in its nested chain, as in machine_part > machine_part(axis) > machine_part
            // NAME='head'. Head is tested before table.
            if (a_node.SelectSingleNode("descendant::pm:machine_part[@NAME = 'head']", m_nsmgr) != null)
            {
                return eMachinePartType.Head;
            }

            if (a_node.SelectSingleNode("descendant::pm:machine_part[@NAME = 'table']", m_nsmgr) != null)
            {
                return eMachinePartType.Table;
            }

            return eMachinePartType.Static;
        }

        private eAxisType DefineAxisType(XmlNode a_node)
        {
            if (a_node == null)
            {
                return eAxisType.None;
            }

            if (a_node.Name != "axis")
            {
                return eAxisType.None;
            }

            // Only direct children count, and linear wins if both are present.
            if (a_node.SelectSingleNode("child::pm:simple_linear", m_nsmgr) != null)
            {
                return eAxisType.Linear;
            }
            if (a_node.SelectSingleNode("child::pm:simple_rotary", m_nsmgr) != null)
            {
                return eAxisType.Rotary;
            }

            // An axis element without either child aborts the whole Read with a message-less
            // Exception, because nothing above catches it.
            throw new Exception();
        }

        private domAttachPointHead ReadHeadAttachPoint(XmlNode a_node)
        {
            domAttachPointHead res = new domAttachPointHead();

            if (a_node != null)
            {
                // Origin and direction come from the same element, through its XYZ and IJK
                // attributes.
                res.Origin = ParsePoint(a_node);
                res.Direction = ParseVector(a_node);
                XmlNode orientation = a_node.SelectSingleNode("child::pm:orientation", m_nsmgr);
                // Orientation is optional. Without it the property keeps whatever the constructor
                // gave it.
                if (orientation != null)
                    res.Orientation = ParseVector(orientation);
            }

            return res; 
        }

        private domAttachPointTable ReadTableAttachPoint(XmlNode a_node)
        {
            domAttachPointTable res = new domAttachPointTable();
            
            if (a_node != null)
            {
                res.Origin = ParsePoint(a_node);
            }

            return res;
        }

        private domStaticElementList ReadStaticElements(XmlNode a_node)
        {
            domStaticElementList res = new domStaticElementList();
            // Only the first model_list child is read.
            XmlNode model_list = a_node.SelectSingleNode("child::pm:model_list", m_nsmgr);
            if (model_list == null)
            {
                return res;
            }

            // Every child of model_list is read as a geometry element, so each child must carry
            // path and rgb children or ReadGeometryElement throws.
            foreach (XmlNode node in model_list)
            {
                res.Add(ReadGeometryElement(node));
            }

            return res;
        }

        private domGeometryElementList ReadGeometryElementList(XmlNode a_node)
        {
            domGeometryElementList res = new domGeometryElementList();
            // Looks for the model_list directly under the axis's own machine_part, not in deeper
            // parts of the chain.
            XmlNode model_list = a_node.SelectSingleNode("child::pm:model_list", m_nsmgr);
            if (model_list == null)
            {
                return res;
            }

            foreach (XmlNode node in model_list)
            {
                res.Add(ReadGeometryElement(node));
            }

            return res;
        }

        private domGeometryElement ReadGeometryElement(XmlNode a_node)
        {
            XmlNode file = a_node.SelectSingleNode("child::pm:path", m_nsmgr);
            XmlNode rgb = a_node.SelectSingleNode("child::pm:rgb", m_nsmgr);
            
            // The raw FILE value is both the element's name and the dmt lookup key, matching the
            // keys GetDmtEntries builds from the same attribute.
            string file_name = file.Attributes["FILE"].Value;

            domGeometryElement element = new domGeometryElement(file_name, ParseColor(rgb));
            uLazyWrapper<Stream> dmt;
            // A null dictionary or a missing key leaves the element without surfaces, and nothing
            // is reported.
            if (m_dmtEntries != null && m_dmtEntries.TryGetValue(file_name, out dmt))
            {
                try
                {
                    // Reading Value opens the lazily wrapped stream here, so a missing file fails
                    // at this point, inside the try, together with any parse error.
                    element.Surfaces = new domSurfaceReader().Read(dmt.Value);
                }
                catch (Exception e) when (m_notifier != null)
                {
                    // The warning text is the file name and the exception message, e.g. "base.dmt:
                    // <message>". Reading then goes on with the next element.
                    m_notifier.Notify(domNotifier.CreateNotification(eContext.Kinematics, eAction.Warning, file_name + ": " + e.Message));
                }
            }
            return element;
        }

        private domAxisLinear ReadAxisLinear(XmlNode a_node)
        {
            XmlNode node = a_node.SelectSingleNode("child::pm:axis/pm:control_info", m_nsmgr);
            // ADDRESS is required and becomes the axis name, the value the writer puts into
            // ADDRESS.
            domAxisLinear axis = new domAxisLinear(node.Attributes["ADDRESS"].Value);
            ReadAxisValue(node, axis);

            node = a_node.SelectSingleNode("child::pm:axis/pm:simple_linear", m_nsmgr);
            axis.Direction = ParseVector(node);
            axis.GeometryElements = ReadGeometryElementList(a_node);
            return axis;
        }

        private domAxisRotary ReadAxisRotary(XmlNode a_node)
        {
            XmlNode node = a_node.SelectSingleNode("child::pm:axis/pm:control_info", m_nsmgr);
            domAxisRotary axis = new domAxisRotary(node.Attributes["ADDRESS"].Value);
            ReadAxisValue(node, axis);

            node = a_node.SelectSingleNode("child::pm:axis/pm:simple_rotary", m_nsmgr);
            axis.Origin = ParsePoint(node);
            axis.Direction = ParseVector(node);
            axis.GeometryElements = ReadGeometryElementList(a_node);
            return axis;
        }

        private domAxisBase ReadAxisValue(XmlNode a_node, domAxisBase a_axis)
        {
            // Each attribute is optional. An absent one leaves the property at the axis's initial
            // value, which pairs with the writer omitting values equal to the defaults.
            if (a_node.Attributes["MIN"]!=null) a_axis.MinValue = ParseFloat(a_node.Attributes["MIN"].Value);
            if (a_node.Attributes["MAX"] != null) a_axis.MaxValue = ParseFloat(a_node.Attributes["MAX"].Value);
            if (a_node.Attributes["VALUE"] != null) a_axis.InitValue = ParseFloat(a_node.Attributes["VALUE"].Value);
            if (a_node.Attributes["HOME"] != null) a_axis.Home = ParseFloat(a_node.Attributes["HOME"].Value);
            // Convert.ToBoolean accepts "true" or "False" in any case, but "1" throws
            // FormatException.
            if (a_node.Attributes["UNLIMITED"] != null) a_axis.IsUnlimited = Convert.ToBoolean(a_node.Attributes["UNLIMITED"].Value, CultureInfo.InvariantCulture);
            return a_axis;
        }

        private domAxisList ReadAxisList(XmlNode a_node, eMachinePartType a_machinePartType)
        {
            domAxisList res = new domAxisList();

            XmlNode node = a_node;
            // Follows the first nested machine_part at each level, outermost first. For part(X
            // linear) > part(C rotary) > part NAME='head', the list is [X, C], and the marker
            // level, which has no axis, adds nothing.
            while(node != null)
            {
                XmlNode axis_node = node.SelectSingleNode("child::pm:axis", m_nsmgr);
                switch (DefineAxisType(axis_node))
                {
                    case eAxisType.Linear:
                        res.Add(ReadAxisLinear(node)); break;
                    case eAxisType.Rotary:
                        res.Add(ReadAxisRotary(node)); break;
                }
                node = node.SelectSingleNode("child::pm:machine_part", m_nsmgr);
            }
            // Tagged after the walk, so every axis of the chain carries the head or table kind
            // passed in.
            foreach (domAxisBase axis in res)
                axis.MachinePartType = a_machinePartType;
            return res;
        }
        
        private domKinematicChainTable ReadTableAxes(XmlNode a_node)
        {
            domKinematicChainTable res = new domKinematicChainTable();

            res.Axes = ReadAxisList(a_node, eMachinePartType.Table);

            return res;
        }

        private domKinematicChainHead ReadHeadAxes(XmlNode a_node)
        {
            domKinematicChainHead res = new domKinematicChainHead();

            res.Axes = ReadAxisList(a_node, eMachinePartType.Head);

            return res;
        }

        private static void OnValidateDocument(object sender, ValidationEventArgs e)
        {
            string s = e.Message;
        }


    }
}
