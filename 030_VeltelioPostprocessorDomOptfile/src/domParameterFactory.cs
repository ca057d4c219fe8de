/*
 * Builds the parameter objects of an options model, meaning axes, rotary axes, drilling,
 * coordinate, generic and user parameters, together with their typed value holders. It also loads
 * the prototype parameter list from a Data.xml file in the directory of the executing assembly.
 * CreatePrototypes walks each category element of that file and records the category order. For
 * every child element it calls the matching Create method, filling arguments through private Get
 * helpers that supply a default when an attribute is absent. The shorter Create overloads build a
 * value from an eValueType or pass -1 for the two ncb parameters, then delegate to the full
 * overload. DefaultFormat pushes one format onto the prototypes already held.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using Veltelio.Postprocessor.Dom.Fundamental;

    public class domParameterFactory : domFactoryWithPrototypeList<domParameterFactory, domParameterList>
    {
        /// <summary>
        /// Backing field for DefaultFormat. Reading DefaultFormat returns this field, not the
        /// Format of any prototype, so the two can drift apart if a prototype's Format is changed
        /// directly.
        /// </summary>
        private domFormat m_defaultFormat;

        public domParameterFactory()
        {
        }

        /// <summary>
        /// Null until CreatePrototypes runs. Each run replaces it with categories in order of first
        /// appearance in Data.xml, followed by User.
        /// </summary>
        public List<eParameterCategory> CategoryOrder { get; private set; }


        /// <summary>
        /// The setter overwrites Format on every entry currently in Prototypes.Values, discarding
        /// any per-prototype format set earlier. Prototypes added after the assignment do not
        /// receive it from here.
        /// </summary>
        public domFormat DefaultFormat
        {
            get
            {
                return this.m_defaultFormat;
            }
            set
            {
                this.m_defaultFormat = value;
                foreach (var it in this.Prototypes.Values)
                {
                    it.Format = this.m_defaultFormat;
                }
            }
        }

        /// <summary>
        /// Whatever the other arguments are, the value holder is always a real value. No category
        /// or table usage is passed, so those stay whatever the domParameterAxis constructor
        /// leaves.
        /// </summary>
        public domParameterAxis CreateParameterAxis(string a_sId,
                                                    string a_sName,
                                                    bool a_bIsWorkplaneAxis,
                                                    bool a_bIsReadOnly,
                                                    string a_sDescription,
                                                    eNcbType a_ncbType,
                                                    eNcbUnits a_units,
                                                    bool a_isIncrementalSupported,
                                                    eGuiContext a_guiContext,
                                                    Version a_appearVersion,
                                                    eParameterInitialisable a_initialisable,
                                                    eParameterSourceType a_sourceType,
                                                    string a_sHelp)
        {
            return new domParameterAxis(a_sId, a_sName, a_bIsWorkplaneAxis, a_ncbType, a_isIncrementalSupported, a_sHelp, a_guiContext)
            {
                ParameterValue = this.CreateParameterValue(eValueType.Real),
                Units = a_units,
                Description = a_sDescription,
                IsReadOnly = a_bIsReadOnly,
                AppearVersion = a_appearVersion,
                Initialisable = a_initialisable,
                SourceType = a_sourceType
            };
        }

        /// <summary>
        /// Takes the same arguments and sets the same members as CreateParameterAxis, but
        /// instantiates domParameterRotaryAxis. It is returned through the domParameterAxis type.
        /// </summary>
        public domParameterAxis CreateParameterRotaryAxis(string a_sId,
                                                          string a_sName,
                                                          bool a_bIsWorkplaneAxis,
                                                          bool a_bIsReadOnly,
                                                          string a_sDescription,
                                                          eNcbType a_ncbType,
                                                          eNcbUnits a_units,
                                                          bool a_isIncrementalSupported,
                                                          eGuiContext a_guiContext,
                                                          Version a_appearVersion,
                                                          eParameterInitialisable a_initialisable,
                                                          eParameterSourceType a_sourceType,
                                                          string a_sHelp)
        {
            return new domParameterRotaryAxis(a_sId, a_sName, a_bIsWorkplaneAxis, a_ncbType, a_isIncrementalSupported, a_sHelp, a_guiContext)
            {
                ParameterValue = this.CreateParameterValue(eValueType.Real),
                Units = a_units,
                Description = a_sDescription,
                IsReadOnly = a_bIsReadOnly,
                AppearVersion = a_appearVersion,
                Initialisable = a_initialisable,
                SourceType = a_sourceType
            };
        }

        /// <summary>
        /// Builds the value holder from a_valueType and passes -1 for both ncb parameters to the
        /// full overload below.
        /// </summary>
        public domParameterDrilling CreateParameterDrilling(string a_sId,
                                                            string a_sName,
                                                            eValueType a_valueType,
                                                            eParameterCategory a_iCategory,
                                                            eTableUsage a_tableUsage,
                                                            bool a_bIsReadOnly,
                                                            string a_sDescription,
                                                            eNcbType a_ncbType,
                                                            eNcbUnits a_units,
                                                            bool a_isIncrementalSupported,
                                                            eGuiContext a_guiContext,
                                                            Version a_appearVersion,
                                                            eParameterInitialisable a_initialisable,
                                                            eParameterSourceType a_sourceType,
                                                            string a_sHelp)
        {
            return this.CreateParameterDrilling(a_sId, a_sName, this.CreateParameterValue(a_valueType),
                    a_iCategory, a_tableUsage, a_bIsReadOnly, a_sDescription, a_ncbType, -1, -1, a_units,
                    a_isIncrementalSupported, a_guiContext, a_appearVersion, a_initialisable, a_sourceType, a_sHelp);
        }

        /// <summary>
        /// Same as the overload above, except that the caller supplies the two ncb parameters
        /// instead of -1, -1.
        /// </summary>
        public domParameterDrilling CreateParameterDrilling(string a_sId,
                                                            string a_sName,
                                                            eValueType a_valueType,
                                                            eParameterCategory a_iCategory,
                                                            eTableUsage a_tableUsage,
                                                            bool a_bIsReadOnly,
                                                            string a_sDescription,
                                                            eNcbType a_ncbType,
                                                            int a_ncbParam1,
                                                            int a_ncbParam2,
                                                            eNcbUnits a_units,
                                                            bool a_isIncrementalSupported,
                                                            eGuiContext a_guiContext,
                                                            Version a_appearVersion,
                                                            eParameterInitialisable a_initialisable,
                                                            eParameterSourceType a_sourceType,
                                                            string a_sHelp)
        {
            return this.CreateParameterDrilling(a_sId, a_sName, this.CreateParameterValue(a_valueType),
                    a_iCategory, a_tableUsage, a_bIsReadOnly, a_sDescription, a_ncbType, a_ncbParam1, a_ncbParam2, a_units,
                    a_isIncrementalSupported, a_guiContext, a_appearVersion, a_initialisable, a_sourceType, a_sHelp);
        }

        /// <summary>
        /// Every drilling overload ends here. The constructor receives identity, category, table
        /// usage and ncb data, and the object initializer then sets description, read-only flag,
        /// value, units, version, initialisability and source. The value object is stored as given.
        /// </summary>
        public domParameterDrilling CreateParameterDrilling(string a_sId,
                                                            string a_sName,
                                                            domParameterValueBase a_parameterValue,
                                                            eParameterCategory a_iCategory,
                                                            eTableUsage a_tableUsage,
                                                            bool a_bIsReadOnly,
                                                            string a_sDescription,
                                                            eNcbType a_ncbType,
                                                            int a_ncbParam1,
                                                            int a_ncbParam2,
                                                            eNcbUnits a_units,
                                                            bool a_isIncrementalSupported,
                                                            eGuiContext a_guiContext,
                                                            Version a_appearVersion,
                                                            eParameterInitialisable a_initialisable,
                                                            eParameterSourceType a_sourceType,
                                                            string a_sHelp)
        {
            return new domParameterDrilling(a_sId, a_sName, a_iCategory, a_tableUsage, a_ncbType, a_ncbParam1, a_ncbParam2, a_isIncrementalSupported, a_sHelp, a_guiContext)
            {
                Description = a_sDescription,
                IsReadOnly = a_bIsReadOnly,
                ParameterValue = a_parameterValue,
                Units = a_units,
                AppearVersion = a_appearVersion,
                Initialisable = a_initialisable,
                SourceType = a_sourceType
            };
        }

        /// <summary>
        /// Forwards to the full overload with -1 for both ncb parameters. CreatePrototypes uses
        /// this form for param-group elements, so those never carry ncb parameters.
        /// </summary>
        public domParameterGeneric CreateParameterGeneric(string a_sId,
                                                          string a_sName,
                                                          domParameterValueBase a_parameterValue,
                                                          eParameterType a_type,
                                                          eParameterCategory a_iCategory,
                                                          eTableUsage a_tableUsage,
                                                          bool a_bIsReadOnly,
                                                          string a_sDescription,
                                                          eParameterBelonging a_belongsTo,
                                                          eNcbType a_ncbType,
                                                          eNcbUnits a_units,
                                                          bool a_isIncrementalSupported,
                                                          string a_sMasterId,
                                                          eGuiContext a_guiContext,
                                                          Version a_appearVersion,
                                                          eParameterInitialisable a_initialisable,
                                                          eParameterSourceType a_sourceType,
                                                          string a_sHelp)
        {
            return this.CreateParameterGeneric(a_sId, a_sName, a_parameterValue, a_type, a_iCategory, a_tableUsage, a_bIsReadOnly, a_sDescription, a_belongsTo,
                    a_ncbType, -1, -1, a_units, a_isIncrementalSupported, a_sMasterId, a_guiContext, a_appearVersion, a_initialisable, a_sourceType, a_sHelp);
        }

        /// <summary>
        /// The master id is stored as given. An empty string, which GetMasterId returns when
        /// master-parameter is absent, makes domParameterGeneric.MasterParameter report no master.
        /// </summary>
        public domParameterGeneric CreateParameterGeneric(string a_sId,
                                                          string a_sName,
                                                          domParameterValueBase a_parameterValue,
                                                          eParameterType a_type,
                                                          eParameterCategory a_iCategory,
                                                          eTableUsage a_tableUsage,
                                                          bool a_bIsReadOnly,
                                                          string a_sDescription,
                                                          eParameterBelonging a_belongsTo,
                                                          eNcbType a_ncbType,
                                                          int a_ncbParam1,
                                                          int a_ncbParam2,
                                                          eNcbUnits a_units,
                                                          bool a_isIncrementalSupported,
                                                          string a_sMasterId,
                                                          eGuiContext a_guiContext,
                                                          Version a_appearVersion,
                                                          eParameterInitialisable a_initialisable,
                                                          eParameterSourceType a_sourceType,
                                                          string a_sHelp)
        {
            return new domParameterGeneric(a_sId, a_sName, a_type, a_iCategory, a_tableUsage, a_ncbType, a_ncbParam1, a_ncbParam2, a_isIncrementalSupported, a_sHelp, a_guiContext)
            {
                MasterId = a_sMasterId,
                Description = a_sDescription,
                IsReadOnly = a_bIsReadOnly,
                ParameterValue = a_parameterValue,
                BelongsTo = a_belongsTo,
                Units = a_units,
                AppearVersion = a_appearVersion,
                Initialisable = a_initialisable,
                SourceType = a_sourceType
            };
        }

        /// <summary>
        /// In CreatePrototypes the two ncb parameters of a coordinate carry the enum values of
        /// coord-type and coord-id cast to int, rather than numbers read from the file.
        /// </summary>
        public domParameterCoordinate CreateParameterCoordinate(string a_sId,
                                                                string a_sName,
                                                                domParameterValueBase a_parameterValue,
                                                                eParameterCategory a_iCategory,
                                                                eTableUsage a_tableUsage,
                                                                bool a_bIsReadOnly,
                                                                string a_sDescription,
                                                                eParameterBelonging a_belongsTo,
                                                                eNcbType a_ncbType,
                                                                int a_ncbParam1,
                                                                int a_ncbParam2,
                                                                eNcbUnits a_units,
                                                                bool a_isIncrementalSupported,
                                                                eGuiContext a_guiContext,
                                                                Version a_appearVersion,
                                                                eParameterInitialisable a_initialisable,
                                                                eParameterSourceType a_sourceType,
                                                                string a_sHelp)
        {
            return new domParameterCoordinate(a_sId, a_sName, a_iCategory, a_tableUsage, a_ncbType, a_ncbParam1, a_ncbParam2, a_isIncrementalSupported, a_sHelp, a_guiContext)
            {
                Description = a_sDescription,
                IsReadOnly = a_bIsReadOnly,
                ParameterValue = a_parameterValue,
                BelongsTo = a_belongsTo,
                Units = a_units,
                AppearVersion = a_appearVersion,
                Initialisable = a_initialisable,
                SourceType = a_sourceType
            };
        }

        /// <summary>
        /// A user parameter is always writable, initialisable (Yes), External-sourced and of ncb
        /// type Unknown. This overload sets no description, so Description keeps whatever
        /// domParameterUser starts with.
        /// </summary>
        public domParameterUser CreateParameterUser(string a_sId,
                                                    string a_sName,
                                                    domParameterValueBase a_paramValue,
                                                    eNcbUnits a_units)
        {
            return new domParameterUser(a_sId, a_sName, eNcbType.Unknown)
            {
                ParameterValue = a_paramValue,
                IsReadOnly = false,
                Units = a_units,
                Initialisable = eParameterInitialisable.Yes,
                SourceType = eParameterSourceType.External
            };
        }

        /// <summary>
        /// Like the overload above, but the value holder is created from a_valueType, and the
        /// description defaults to an empty string.
        /// </summary>
        public domParameterUser CreateParameterUser(string a_sId,
                                                    string a_sName,
                                                    eValueType a_valueType,
                                                    eNcbUnits a_units,
                                                    string a_sDescription = "")
        {
            domParameterUser l_user = new domParameterUser(a_sId, a_sName, eNcbType.Unknown);
            l_user.ParameterValue = this.CreateParameterValue(a_valueType);
            l_user.IsReadOnly = false;
            l_user.Units = a_units;
            l_user.Description = a_sDescription;
            l_user.Units = a_units;
            l_user.Initialisable = eParameterInitialisable.Yes;
            l_user.SourceType = eParameterSourceType.External;

            return l_user;
        }
        /// <summary>
        /// Maps a value type to its concrete holder. For example, eValueType.Duration gives a
        /// domParameterValueDuration. Any value not listed in the switch falls through to
        /// domParameterValueNull instead of throwing.
        /// </summary>
        public domParameterValueBase CreateParameterValue(eValueType a_valueType)
        {
            switch (a_valueType)
            {
                case eValueType.Integer:
                    return new domParameterValueInteger();
                case eValueType.String:
                    return new domParameterValueString();
                case eValueType.Real:
                    return new domParameterValueReal();
                case eValueType.Group:
                    return new domParameterValueGroup();
                case eValueType.Duration:
                    return new domParameterValueDuration();
                case eValueType.Date:
                    return new domParameterValueDate();
                case eValueType.Time:
                    return new domParameterValueTime();
                default:
                    return new domParameterValueNull();
            }
        }

        /// <summary>
        /// Each state's index is its array position. For example, {"A", "B"} gives state A with
        /// index 0 and state B with index 1. An empty array gives a group with no states, and a
        /// null array throws at a_states.Length.
        /// </summary>
        public domParameterValueGroup CreateParameterValueGroup(string[] a_states)
        {
            domParameterValueGroup l_parameterValueGroup = new domParameterValueGroup();
            for (int it = 0; it < a_states.Length; it++)
            {
                l_parameterValueGroup.States.Add(this.CreateGroupStateProtected(a_states[it], it));
            }

            return l_parameterValueGroup;
        }

        /// <summary>
        /// The states must exist before SetDefaultNCBValue is called, which is why the
        /// single-argument overload runs first.
        /// </summary>
        public domParameterValueGroup CreateParameterValueGroup(string[] a_states, string a_defaultValue)
        {
            domParameterValueGroup l_parameterValueGroup = CreateParameterValueGroup(a_states);
            l_parameterValueGroup.SetDefaultNCBValue(a_defaultValue);

            return l_parameterValueGroup;
        }

        public domGroupStateProtected CreateGroupStateProtected(string a_sId, int a_iIndex)
        {
            return new domGroupStateProtected(a_sId, a_iIndex);
        }

        /// <summary>
        /// Shorthand for a state whose value is the empty string.
        /// </summary>
        public domGroupState CreateGroupState(string a_sId)
        {
            return CreateGroupState(a_sId, string.Empty);
        }

        public domGroupState CreateGroupState(string a_sId, string a_value)
        {
            return new domGroupState(a_sId) { Value = a_value };
        }

        /// <summary>
        /// Lazy iterator: the XPath runs when enumeration starts. Matched nodes that are not
        /// elements come out as null because of the as cast.
        /// </summary>
        IEnumerable<XmlElement> GetElements(XmlNode a_node, string a_sPath)
        {
            foreach (XmlNode it in a_node.SelectNodes(a_sPath))
            {
                yield return it as XmlElement;
            }
        }

        /// <summary>
        /// Reads Data.xml and turns each parameter element into a prototype in one new list. Any
        /// exception from file access, XML parsing, enum parsing, int.Parse or Version construction
        /// leaves this method uncaught.
        /// </summary>
        public override domParameterList CreatePrototypes()
        {
            // Reset on every call so that a second load does not append to the previous order.
            CategoryOrder = new List<eParameterCategory>();
            domParameterList l_parameterList = CreateEmptyList();

            // CodeBase is a file URI whose AbsolutePath percent-escapes characters such as spaces.
            // For example, "My%20Dir" is unescaped back to "My Dir" before it is used as a path.
            string l_sDataPath = System.Uri.UnescapeDataString(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath);
            l_sDataPath = Path.Combine(Path.GetDirectoryName(l_sDataPath), "Data.xml");

            XmlDocument l_xmlDoc = new XmlDocument();
            // With no resolver, references to external resources inside the document are not
            // fetched while loading.
            l_xmlDoc.XmlResolver = null;
            // A missing Data.xml throws here, leaving no list returned.
            l_xmlDoc.LoadXml(File.ReadAllText(l_sDataPath));

            // The path is evaluated from the document root, so only category elements directly
            // under pmp-data/parameters are read.
            foreach (XmlElement e in this.GetElements(l_xmlDoc, "pmp-data/parameters/category"))
            {
                eParameterCategory l_category = Utilities.uEnum<eParameterCategory>.Parse(e.GetAttribute("name"), true);
                // A category that appears twice keeps its first position in CategoryOrder, but the
                // parameters of both elements are still added.
                if (!CategoryOrder.Contains(l_category))
                {
                    CategoryOrder.Add(l_category);
                }

                // The category's own table-mode becomes the fallback for its children, or None if
                // it has none. A child replaces it only when the child has its own table-mode
                // attribute.
                eTableUsage l_defaultTableUsage = this.GetTableUsage(e);
                // Drilling parameters always get ncb type Unknown and fixed ncb parameters -1 and
                // 0. Their value type comes from the value-type attribute through
                // CreateParameterValue(XmlElement).
                foreach (XmlElement f in this.GetElements(e, "./param-drilling"))
                {
                    l_parameterList.Add(this.CreateParameterDrilling(
                       f.GetAttribute("id"),
                       f.GetAttribute("name"),
                       this.CreateParameterValue(f),
                       l_category,
                       this.GetTableUsage(f, l_defaultTableUsage),
                       f.GetAttribute("read-only").Equals("true"),
                       this.GetDescription(f),
                       eNcbType.Unknown,
                       -1,
                       0,
                       this.GetUnits(f),
                       this.GetIsIncrementalSupported(f),
                       GetGuiContext(f),
                       this.GetAppearVersion(f),
                       this.GetInitialisable(f),
                       this.GetSourceType(f),
                       f.GetAttribute("help-file")));
                }

                // Only axis-type exactly "rotary" yields a rotary axis with MachineAngle. A
                // missing attribute or any other text, including "Rotary", yields a plain axis
                // with MachineAxis. Axes are given no category or table usage here.
                foreach (XmlElement a in this.GetElements(e, "./param-axis"))
                {
                    if (a.HasAttribute("axis-type") && a.GetAttribute("axis-type").Equals("rotary"))
                    {
                        l_parameterList.Add(this.CreateParameterRotaryAxis(
                            a.GetAttribute("id"),
                            a.GetAttribute("name"),
                            a.GetAttribute("wp-axis").Equals("true"),
                            a.GetAttribute("read-only").Equals("true"),
                            this.GetDescription(a),
                            eNcbType.MachineAngle,
                            this.GetUnits(a),
                            this.GetIsIncrementalSupported(a),
                            GetGuiContext(a),
                            this.GetAppearVersion(a),
                            this.GetInitialisable(a),
                            this.GetSourceType(a),
                            a.GetAttribute("help-file")));
                    }
                    else
                    {
                        l_parameterList.Add(this.CreateParameterAxis(
                            a.GetAttribute("id"),
                            a.GetAttribute("name"),
                            a.GetAttribute("wp-axis").Equals("true"),
                            a.GetAttribute("read-only").Equals("true"),
                            this.GetDescription(a),
                            eNcbType.MachineAxis,
                            this.GetUnits(a),
                            this.GetIsIncrementalSupported(a),
                            GetGuiContext(a),
                            this.GetAppearVersion(a),
                            this.GetInitialisable(a),
                            this.GetSourceType(a),
                            a.GetAttribute("help-file")));
                    }
                }

                // Coordinates always hold a real value and always use ncb type Coordinate.
                // coord-type and coord-id have no default, so both must be present and parseable.
                foreach (XmlElement g in this.GetElements(e, "./param-coord"))
                {
                    l_parameterList.Add(this.CreateParameterCoordinate(
                            g.GetAttribute("id"),
                            g.GetAttribute("name"),
                            this.CreateParameterValue(eValueType.Real),
                            l_category,
                            this.GetTableUsage(g, l_defaultTableUsage),
                            g.GetAttribute("read-only").Equals("true"),
                            this.GetDescription(g),
                            this.GetParamBelonging(g),
                            eNcbType.Coordinate,
                            (int)this.GetPosition(g),
                            (int)this.GetCoordId(g),
                            this.GetUnits(g),
                            this.GetIsIncrementalSupported(g),
                            GetGuiContext(g),
                            this.GetAppearVersion(g),
                            this.GetInitialisable(g),
                            this.GetSourceType(g),
                            g.GetAttribute("help-file")));
                }

                // Group parameters build their value from the nested enum element, including any
                // same-as reference, and their ncb type from the ncb-type attribute.
                foreach (XmlElement h in this.GetElements(e, "./param-group"))
                {
                    l_parameterList.Add(this.CreateParameterGeneric(
                        h.GetAttribute("id"), h.GetAttribute("name"),
                        this.CreateParameterValue(h),
                        eParameterType.Generic,
                        l_category,
                        this.GetTableUsage(h, l_defaultTableUsage),
                        h.GetAttribute("read-only").Equals("true"),
                        this.GetDescription(h),
                        this.GetParamBelonging(h),
                        this.GetNcbType(h),
                        this.GetUnits(h),
                        this.GetIsIncrementalSupported(h),
                        this.GetMasterId(h),
                        GetGuiContext(h),
                        this.GetAppearVersion(h),
                        this.GetInitialisable(h),
                        this.GetSourceType(h),
                        h.GetAttribute("help-file")));
                }

                // An element with a non-empty replace-by is skipped entirely. An empty
                // replace-by="" does not skip it, because IsNullOrEmpty is false only for text.
                foreach (XmlElement i in this.GetElements(e, "./param"))
                {
                    if (i.HasAttribute("replace-by") && !String.IsNullOrEmpty(i.GetAttribute("replace-by")))
                    {
                        continue;
                    }

                    l_parameterList.Add(this.CreateParameterGeneric(
                            i.GetAttribute("id"),
                            i.GetAttribute("name"),
                            this.CreateParameterValue(i),
                            eParameterType.Generic,
                            l_category,
                            this.GetTableUsage(i, l_defaultTableUsage),
                            i.GetAttribute("read-only").Equals("true"),
                            this.GetDescription(i),
                            this.GetParamBelonging(i),
                            this.GetNcbType(i),
                            this.GetNcbParam1(i),
                            this.GetNcbParam2(i),
                            this.GetUnits(i),
                            this.GetIsIncrementalSupported(i),
                            this.GetMasterId(i),
                            GetGuiContext(i),
                            this.GetAppearVersion(i),
                            this.GetInitialisable(i),
                            this.GetSourceType(i),
                            i.GetAttribute("help-file")));
                }
            }
            // Appended after the loop without the Contains check used above, so User always comes
            // last in the order.
            CategoryOrder.Add(eParameterCategory.User);
            l_xmlDoc = null;

            return l_parameterList;
        }

        /// <summary>
        /// Every parameter element needs an appeared-in attribute with at least two numeric parts.
        /// For example, "3.1" works, while an absent attribute (empty string) or "3" makes the
        /// Version constructor throw ArgumentException.
        /// </summary>
        private Version GetAppearVersion(XmlElement a_node)
        {
            return new Version(a_node.GetAttribute("appeared-in"));
        }

        /// <summary>
        /// Chooses the value holder from the element itself. A param-group becomes a group of its
        /// enum states with a default; anything else is mapped from its value-type attribute.
        /// </summary>
        private domParameterValueBase CreateParameterValue(XmlElement a_node)
        {
            if (a_node.Name.Equals("param-group"))
            {
                // Takes the first enum child, which must exist, since it is dereferenced next.
                // When it carries same-as, the XPath starting with // searches the whole document
                // for the enum of a param-group whose id matches. Only one level of same-as is
                // followed, and an id with no match gives null.
                XmlElement l_enum = a_node.SelectSingleNode("./enum") as XmlElement;

                // <enum same-as="x"/>
                if (l_enum.HasAttribute("same-as"))
                {
                    // take from reference
                    l_enum = a_node.SelectSingleNode("//param-group[@id = '" + l_enum.GetAttribute("same-as") + "']/enum") as XmlElement;
                }
                // State names are collected in document order from each state child's inner text,
                // so their list position becomes their index.
                List<string> sList = new List<string>();
                foreach (XmlElement it in GetElements(l_enum, "./state"))
                {
                    sList.Add(it.InnerText);
                }
                // Uses the default attribute when present, else the first state. With no states
                // and no default attribute, sList[0] throws ArgumentOutOfRangeException.
                return this.CreateParameterValueGroup(sList.ToArray(), (!l_enum.HasAttribute("default")) ? sList[0] : l_enum.GetAttribute("default"));
            }
            else
            {
                // An absent value-type is read as an empty string and handed to the parse as such.
                return this.CreateParameterValue(Utilities.uEnum<eValueType>.Parse(a_node.GetAttribute("value-type"), true));
            }
        }

        /// <summary>
        /// Splits table-mode on '|', trims each piece and ORs the parsed flags together. For
        /// example, "a | b" gives flag a OR flag b, and an absent attribute gives None.
        /// </summary>
        private eTableUsage GetTableUsage(XmlElement a_node)
        {
            eTableUsage l_tableUsage = eTableUsage.None;
            if (a_node.HasAttribute("table-mode"))
            {
                foreach (var it in a_node.GetAttribute("table-mode").Split('|'))
                {
                    l_tableUsage |= Utilities.uEnum<eTableUsage>.Parse(it.Trim(), true);
                }
            }

            return l_tableUsage;
        }

        /// <summary>
        /// When table-mode is present it fully replaces a_default instead of being ORed into it. A
        /// child with "a" gets only a, even if its category had "a|b".
        /// </summary>
        private eTableUsage GetTableUsage(XmlElement a_node, eTableUsage a_default)
        {
            if (!a_node.HasAttribute("table-mode"))
            {
                return a_default;
            }

            eTableUsage l_tableUsage = eTableUsage.None;
            foreach (var it in a_node.GetAttribute("table-mode").Split('|'))
            {
                l_tableUsage |= Utilities.uEnum<eTableUsage>.Parse(it.Trim(), true);
            }

            return l_tableUsage;
        }

        /// <summary>
        /// An absent belongs-to gives Unknown.
        /// </summary>
        private eParameterBelonging GetParamBelonging(XmlElement a_node)
        {
            if (!a_node.HasAttribute("belongs-to"))
            {
                return eParameterBelonging.Unknown;
            }

            return Utilities.uEnum<eParameterBelonging>.Parse(a_node.GetAttribute("belongs-to"), true);
        }


        /// <summary>
        /// An absent gui-context gives None.
        /// </summary>
        private eGuiContext GetGuiContext(XmlElement a_node)
        {
            if (!a_node.HasAttribute("gui-context"))
            {
                return eGuiContext.None;
            }

            return Utilities.uEnum<eGuiContext>.Parse(a_node.GetAttribute("gui-context"), true);
        }

        /// <summary>
        /// An absent master-parameter gives an empty string, which means no master.
        /// </summary>
        private string GetMasterId(XmlElement a_node)
        {
            if (a_node.HasAttribute("master-parameter"))
            {
                return a_node.GetAttribute("master-parameter");
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the exact lowercase text "true" enables incremental support. "True", "1" or an
        /// absent attribute all give false.
        /// </summary>
        private bool GetIsIncrementalSupported(XmlElement a_node)
        {
            return a_node.GetAttribute("incremental") == "true";
        }


        /// <summary>
        /// An absent source gives External, matching the value CreateParameterUser always uses.
        /// </summary>
        eParameterSourceType GetSourceType(XmlElement a_node)
        {
            if (a_node.HasAttribute("source"))
            {
                return Utilities.uEnum<eParameterSourceType>.Parse(a_node.GetAttribute("source"), true);
            }

            return eParameterSourceType.External;
        }


        /// <summary>
        /// An absent initialisable gives Yes.
        /// </summary>
        eParameterInitialisable GetInitialisable(XmlElement a_node)
        {
            if (!a_node.HasAttribute("initialisable"))
            {
                return eParameterInitialisable.Yes;
            }

            return Utilities.uEnum<eParameterInitialisable>.Parse(a_node.GetAttribute("initialisable"), true);
        }
        /// <summary>
        /// The match is exact and case-sensitive: only "linear" and "angular" are recognised. Any
        /// other text, such as "Linear", gives Undefined, the same as an absent attribute.
        /// </summary>
        eNcbUnits GetUnits(XmlElement a_node)
        {
            if (!a_node.HasAttribute("units"))
            {
                return eNcbUnits.Undefined;
            }

            string l_sUnits = a_node.GetAttribute("units");
            switch (l_sUnits)
            {
                case "linear":
                    return eNcbUnits.Linear;
                case "angular":
                    return eNcbUnits.Angular;
            }

            return eNcbUnits.Undefined;
        }

        /// <summary>
        /// No default: an absent coord-type passes an empty string to the parse.
        /// </summary>
        eNcbPosition GetPosition(XmlElement a_node)
        {
            return Utilities.uEnum<eNcbPosition>.Parse(a_node.GetAttribute("coord-type"), true);
        }

        /// <summary>
        /// No default: an absent coord-id passes an empty string to the parse.
        /// </summary>
        eNcbCoordId GetCoordId(XmlElement a_node)
        {
            return Utilities.uEnum<eNcbCoordId>.Parse(a_node.GetAttribute("coord-id"), true);
        }

        /// <summary>
        /// An absent ncb-type gives Unknown.
        /// </summary>
        eNcbType GetNcbType(XmlElement a_node)
        {
            if (!a_node.HasAttribute("ncb-type"))
            {
                return eNcbType.Unknown;
            }

            return Utilities.uEnum<eNcbType>.Parse(a_node.GetAttribute("ncb-type"), true);
        }

        /// <summary>
        /// Reads the text attribute of the first description child, not its inner text. A missing
        /// child or a missing attribute gives an empty string.
        /// </summary>
        string GetDescription(XmlElement a_node)
        {
            XmlElement l_descr = a_node.SelectSingleNode("./description") as XmlElement;

            if (l_descr == null || !l_descr.HasAttribute("text"))
            {
                return String.Empty;
            }

            return l_descr.GetAttribute("text");
        }

        /// <summary>
        /// An absent attribute gives -1. Non-numeric text makes int.Parse throw FormatException.
        /// </summary>
        int GetNcbParam1(XmlElement a_node)
        {
            if (!a_node.HasAttribute("ncb-param1"))
            {
                return -1;
            }

            return int.Parse(a_node.GetAttribute("ncb-param1"));
        }

        /// <summary>
        /// ncb-param2 is read only when ncb-param1 is also present. For example, ncb-param2="3" on
        /// its own gives -1.
        /// </summary>
        int GetNcbParam2(XmlElement a_node)
        {
            if (!a_node.HasAttribute("ncb-param1")
                || !a_node.HasAttribute("ncb-param2"))
            {
                return -1;
            }

            return int.Parse(a_node.GetAttribute("ncb-param2"));
        }
    }
}
