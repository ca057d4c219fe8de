/*
 * Gathers optfile elements into a self-contained copy for the Windows clipboard and prepares that
 * copy for pasting into a target optfile. The Append overloads deep-clone each element together
 * with what it depends on (formats, parameters, nested structures, tables and commands), and the
 * first element appended fixes Format and PrimaryElementId. Save serializes the whole copy to XML
 * under a private clipboard format, and the static readers accept either that format or a plainer
 * one named after an eClipboardFormat description. Before pasting, Filter aligns identifiers with
 * the target and drops collections and items the paste does not need.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Veltelio.Postprocessor.Dom;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Clipboard-side optfile: its own collections hold clones, so later edits to the source
    /// elements do not reach the copied data.
    /// </summary>
    public class domClipboard : domOptfile
    {
        protected IBlockAggregator m_blockList;

        /// <summary>
        /// Format starts Empty so that the first Append or a non-empty BlockList decides what kind
        /// of content this clipboard holds.
        /// </summary>
        public domClipboard(string a_guid) : base()
        {
            Guid = a_guid;
            Format = eClipboardFormat.Empty;
        }

        #region Properties

		static public string ClipboardFormatString { get { return "AUTODESK_POST_PROCESSOR_OPTFILE_CLIPBOARD"; } }

        public bool KeepCommandFunction { get; set; }
        /// <summary>
        /// Assigning a non-empty list marks the clipboard as BlockList only while nothing else has
        /// set Format yet.
        /// </summary>
        public IBlockAggregator BlockList
        {
            get { return m_blockList; }
            set
            {
                m_blockList = value;
                if (Format == eClipboardFormat.Empty && m_blockList != null && m_blockList.Count > 0)
                {
                    Format = eClipboardFormat.BlockList;
                }
            }
        }

        #endregion

        #region Append Elements

        /// <summary>
        /// Only the first call takes effect. For example, appending a table sets Format to Table
        /// with the table's id, and the parameters appended for its columns afterwards leave both
        /// values unchanged.
        /// </summary>
        private void PreAppendElement(eClipboardFormat a_format, string a_elementId)
        {
            if (Format == eClipboardFormat.Empty)
            {
                Format = a_format;
                PrimaryElementId = a_elementId;
            }
        }
        /// <summary>
        /// Each typed Append checks the Id before cloning, so an element reached through several
        /// paths is stored once and its dependencies are not walked again.
        /// </summary>
        public void Append(domFormat a_obj)
        {
            PreAppendElement(eClipboardFormat.Format, a_obj.Id);
            if (!Formats.ContainsKey(a_obj.Id))
            {
                Formats.Add(a_obj.Clone() as domFormat);
            }
        }
        public void Append(domText a_obj)
        {
            PreAppendElement(eClipboardFormat.NestedText, a_obj.Id);
            if (!Texts.ContainsKey(a_obj.Id))
            {
                Texts.Add(a_obj.Clone() as domText);
            }
        }
        
        public void Append(domHelpDocument a_obj)
        {
            PreAppendElement(eClipboardFormat.HelpDocument, a_obj.Id);
            if (!HelpDocuments.ContainsKey(a_obj.Id))
            {
                HelpDocuments.Add(a_obj.Clone() as domHelpDocument);
            }
        }

        public void Append(domHelpImage a_obj)
        {
            PreAppendElement(eClipboardFormat.HelpImage, a_obj.Id);
            if (!HelpImages.ContainsKey(a_obj.Id))
            {
                HelpImages.Add(a_obj.Clone() as domHelpImage);
            }
        }

        /// <summary>
        /// The parameter's format is appended before the parameter itself, so a pasted parameter
        /// always arrives with its format.
        /// </summary>
        public void Append(domParameterBase a_obj)
        {
            PreAppendElement(eClipboardFormat.Parameter, a_obj.Id);
            if (!Parameters.ContainsKey(a_obj.Id))
            {
                Append(a_obj.Format);
                Parameters.Add(a_obj.Clone() as domParameterBase);
            }
        }
        /// <summary>
        /// Every block item of the structure is followed first, pulling in what those items
        /// reference, and then the structure's clone is added.
        /// </summary>
        public void Append(domStructure a_obj)
        {
            PreAppendElement(eClipboardFormat.Structure, a_obj.Id);
            if (!Structures.ContainsKey(a_obj.Id))
            {
                foreach (domBlockItemBase item in a_obj.Items)
                {
                    Append(item);
                }
                Structures.Add(a_obj.Clone() as domStructure);
            }
        }
        /// <summary>
        /// Only columns whose value holder is of type Parameter bring their parameter along; other
        /// column kinds add nothing.
        /// </summary>
        public void Append(domTable a_obj)
        {
            PreAppendElement(eClipboardFormat.Table, a_obj.Id);
            if (!Tables.ContainsKey(a_obj.Id))
            {
                foreach (domColumn column in a_obj.Columns)
                {
                    if (column.ValueHolder.Type == eParameterValueHolderType.Parameter)
                    {
                        Append(column.ValueHolder.Value as domParameterBase);
                    }
                }
                Tables.Add(a_obj.Clone() as domTable);
            }
        }
        /// <summary>
        /// A command is copied together with everything its blocks reference, and nested commands
        /// are reached recursively through the same path.
        /// </summary>
        public void Append(domCommandBase a_obj)
        {
            PreAppendElement(eClipboardFormat.Command, a_obj.Id);
            if (!Commands.ContainsKey(a_obj.Id))
            {
                foreach (IBlockItem item in a_obj.Blocks.Items)
                {
                    Append(item);
                }
                Commands.Add(a_obj.Clone() as domCommandBase);
            }
        }
        /// <summary>
        /// Referenced elements are collected first; the list itself is then stored as a clone whose
        /// Parent is this clipboard, replacing any earlier BlockList.
        /// </summary>
        public void Append(IBlockAggregator a_obj)
        {
            foreach (IBlockItem item in a_obj.Items)
            {
                Append(item);
            }
            
            BlockList = (a_obj as ICloneable).Clone() as IBlockAggregator;
            BlockList.Parent = this;

        }

        /// <summary>
        /// Dispatches on the runtime type in the order written, so the first matching test wins;
        /// null and unlisted types are ignored without error.
        /// </summary>
        public void Append(object a_obj)
        {                        
            if (a_obj is domFormat)
            {
                Append(a_obj as domFormat);
            }
            else if (a_obj is domParameterBase)
            {
                Append(a_obj as domParameterBase);
            }
            else if (a_obj is domTable)
            {
                Append(a_obj as domTable);
            }
            else if (a_obj is domStructure)
            {
                Append(a_obj as domStructure);
            }
            else if (a_obj is domCommandBase)
            {
                Append(a_obj as domCommandBase);
            }
            else if (a_obj is domText)
            {
                Append(a_obj as domText);
            }
            else if (a_obj is domHelpDocument)
            {
                Append(a_obj as domHelpDocument);
            }
            else if (a_obj is domHelpImage)
            {
                Append(a_obj as domHelpImage);
            }
            else if (a_obj is IBlockAggregator)
            {
                Append(a_obj as IBlockAggregator);
            }
            else if (a_obj is domLinkList)
            {
                Append(a_obj as domLinkList);
            }
        }

        /// <summary>
        /// Each link target goes through the same Append path, so linked elements are copied along
        /// with the item that owns the links.
        /// </summary>
        private void Append(domLinkList a_obj)
        {
            foreach (domLink link in a_obj.Values)
            {
                Append(link.Reference);
            }
        }
        /// <summary>
        /// Appending a bare block item marks the clipboard as BlockList when it is still Empty,
        /// unlike the typed overloads, which set their own format.
        /// </summary>
        private void Append(IBlockItem a_obj)
        {
            if (Format == eClipboardFormat.Empty)
                Format = eClipboardFormat.BlockList;

            if (a_obj.IsParameter)
            {
                // Parameter items contribute three things: the referenced parameter, the parameter
                // held by their value holder when that holder refers to one, and their link
                // targets.
                Append((a_obj as domBlockItemParameter).Reference as domParameterBase);

                var parameterConstant = (a_obj as domBlockItemParameter).ValueHolder as domParameterValueHolderParameter;
                if (parameterConstant != null)
                {
                    Append(parameterConstant.Reference);
                }

                Append((a_obj as domBlockItemParameter).Links);
            }
            else if (a_obj.IsText)
            {
                Append((a_obj as domBlockItemText).Links);
            }
            else if (a_obj.IsStructure)
            {
                Append((a_obj as domBlockItemStructure).Reference as domStructure);
            }
            else if (a_obj.IsTable)
            {
                Append((a_obj as domBlockTable).Reference as domTable);
            }
            else if (a_obj.IsNestedCommand)
            {
                Append((a_obj as domBlockNestedCommand).Reference as domCommandBase);
            }
            else if (a_obj.IsNestedText)
            {
                Append((a_obj as domBlockNestedText).Reference as domText);
            }
        }

        #endregion

        #region Save/Load

        /// <summary>
        /// Puts the XML from SaveToString on the clipboard together with Format and
        /// PrimaryElementId, so a reader can learn the content kind without parsing the XML.
        /// </summary>
        public void Save()
        {
            SaveSimplifiedClipboard(ClipboardFormatString, domClipboardDataObject.Create(SaveToString(), Format, PrimaryElementId));
        }
        public string SaveToString()
        {
            return new domClipboardWriter().Write(this).OuterXml;
        }

        #endregion

        #region Accept

        /// <summary>
        /// Visits the collections in a fixed order and visits the block list last, and only when it
        /// has entries.
        /// </summary>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            m_Protection.Accept(a_visitor);
            m_FormatList.Accept(a_visitor);
            m_ParameterList.Accept(a_visitor);
            m_TableList.Accept(a_visitor);
            m_StructureList.Accept(a_visitor);
            m_CommandList.Accept(a_visitor);
            m_TextList.Accept(a_visitor);
            m_helpDocumentList.Accept(a_visitor);
            m_helpImageList.Accept(a_visitor);
            if (BlockList != null && BlockList.Count > 0)
            {
                m_blockList.Accept(a_visitor);
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Clearing first leaves the clipboard with a single DataObject that carries only the given
        /// format.
        /// </summary>
        static public void SaveSimplifiedClipboard(string a_format, object a_data)
        {
            Clipboard.Clear();
            Clipboard.SetDataObject(new DataObject(a_format, a_data));
        }
        /// <summary>
        /// The private format takes priority and reports the Format stored inside it, or Empty when
        /// its payload is not a domClipboardDataObject. Otherwise each enum value's localized
        /// description is tried as a clipboard format name, and the first one present wins.
        /// </summary>
        static public eClipboardFormat GetClipboardFormat()
        { 
            try 
            {
                if (Clipboard.ContainsData(ClipboardFormatString))
                {
                    var dataObject = Clipboard.GetData(ClipboardFormatString) as domClipboardDataObject;
                    return dataObject != null ? dataObject.Format : eClipboardFormat.Empty;
                }

                foreach (eClipboardFormat value in Enum.GetValues(typeof(eClipboardFormat)))
                {
                    string dataFormat = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eClipboardFormat), value);
                    
                    if (Clipboard.ContainsData(dataFormat))
                    {
                        return value;
                    }
                }

                return eClipboardFormat.Empty;
            }
            catch
            {
            } 
            
            return eClipboardFormat.Empty;
        }

        /// <summary>
        /// Reads in the same order as GetClipboardFormat and returns null when neither source has
        /// data.
        /// </summary>
        static public domClipboardDataObject GetClipboardData()
        {
            if (Clipboard.ContainsData(ClipboardFormatString))
            {
                return Clipboard.GetData(ClipboardFormatString) as domClipboardDataObject;
            }
            
            eClipboardFormat format = GetClipboardFormat();

            string dataFormat = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eClipboardFormat), format);
            if (Clipboard.ContainsData(dataFormat))
            {
                // Data stored under a description-named format is read as a MemoryStream and
                // decoded as UTF-16; no primary element id can be recovered, so it is left empty.
                return domClipboardDataObject.Create(Encoding.Unicode.GetString((Clipboard.GetData(dataFormat) as MemoryStream).ToArray()), format, string.Empty);
            }

            return null;
        }

        /// <summary>
        /// Looks up PrimaryElementId in the collection that matches Format; it returns null for
        /// BlockList, for unlisted formats, and when the stored element is not of type C.
        /// </summary>
        public C GetPrimaryElement<C>() where C:class
        {
            switch (Format)
            {
                case eClipboardFormat.Command:
                    return Commands[PrimaryElementId] as C;
                case eClipboardFormat.HelpDocument:
                    return HelpDocuments[PrimaryElementId] as C;
                case eClipboardFormat.HelpImage:
                    return HelpImages[PrimaryElementId] as C;
                case eClipboardFormat.Format:
                    return Formats[PrimaryElementId] as C;
                case eClipboardFormat.NestedText:
                    return Texts[PrimaryElementId] as C;
                case eClipboardFormat.Parameter:
                    return Parameters[PrimaryElementId] as C;
                case eClipboardFormat.Structure:
                    return Structures[PrimaryElementId] as C;
                case eClipboardFormat.Table:
                    return Tables[PrimaryElementId] as C;
                case eClipboardFormat.BlockList:
                default:
                    return (C)(Object)null;
            }
        }

        public string PrimaryElementId { get; set; }
        public eClipboardFormat Format { get; set; }
        /// <summary>
        /// True when any command, structure, table, parameter or format was copied; texts and help
        /// items alone do not count.
        /// </summary>
        public bool IsNeedWizard
        {
            get
            {
                return Commands.Count > 0 || Structures.Count > 0 || Tables.Count > 0 || Parameters.Count > 0 || Formats.Count > 0;
            }
        }

        private void CorrectIdentifiers(domOptfile a_optfile)
        {
            CorrectIdentifiers(Commands, a_optfile.Commands);
            CorrectIdentifiers(Structures, a_optfile.Structures);
            CorrectIdentifiers(Tables, a_optfile.Tables);
            CorrectIdentifiers(Parameters, a_optfile.Parameters);
            CorrectIdentifiers(Formats, a_optfile.Formats);
            CorrectIdentifiers(Texts, a_optfile.Texts);
            CorrectIdentifiers(HelpDocuments, a_optfile.HelpDocuments);
            CorrectIdentifiers(HelpImages, a_optfile.HelpImages);
        }
        /// <summary>
        /// Matches source items to target items by name first. If the target already has an item
        /// with this name under another Id, the source item takes that Id, and any other source
        /// item holding that Id is first given a fresh GUID so that keys stay unique. Example:
        /// source "Feed"=A, target "Feed"=B, source "X"=B gives X a new GUID and makes Feed=B. If
        /// the name is new but the Id is used in the target by a different name, the item gets a
        /// fresh GUID.
        /// </summary>
        protected void CorrectIdentifiers<C>(IMapListOfNamed<C> a_source, IMapListOfNamed<C> a_target)where C:INamed
        {
            foreach (C item in a_source.ByName.Values)
            {
                if (a_target.ContainsName(item.Name))
                {
                    if (!a_target.ByName[item.Name].Id.Equals(item.Id))
                    {
                        string tempId = a_target.ByName[item.Name].Id;
                        if (a_source.ContainsKey(a_target.ByName[item.Name].Id))
                        {
                            a_source[tempId].Id = domGuid.Create();
                        }
                        item.Id = tempId;
                        continue;
                    }
                }
                else if (a_target.ContainsKey(item.Id))
                {
                    if (!a_target[item.Id].Name.Equals(item.Name))
                    {
                        item.Id = domGuid.Create();
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Identifiers are corrected before anything is removed, so that FilterItems can find
        /// same-named target items by key.
        /// </summary>
        public void Filter(domOptfile a_optfile, eClipboardFormat a_format)
        {
            if(m_blockList == null)
            {
                m_blockList = domBlockListFactory.Instance.CreateBlockList();
            }

            CorrectIdentifiers(a_optfile);
            // Each paste kind keeps only the collections it can use. For example, Parameter clears
            // the block list, commands, structures, tables and texts, but keeps parameters and
            // their formats.
            switch (a_format)
            {
                case eClipboardFormat.Command:
                    BlockList.Clear();
                    break;
                case eClipboardFormat.Structure:
                    BlockList.Clear();
                    Commands.Clear();
                    Tables.Clear();
                    Texts.Clear();
                    break;
                case eClipboardFormat.Table:
                    BlockList.Clear();
                    Commands.Clear();
                    Structures.Clear();
                    Texts.Clear();
                    break;
                case eClipboardFormat.Parameter:
                    BlockList.Clear();
                    Commands.Clear();
                    Structures.Clear();
                    Tables.Clear();
                    Texts.Clear();
                    break;
                case eClipboardFormat.Format:
                    BlockList.Clear();
                    Commands.Clear();
                    Structures.Clear();
                    Tables.Clear();
                    Parameters.Clear();
                    Texts.Clear();
                    break;
                case eClipboardFormat.NestedText:
                    BlockList.Clear();
                    Commands.Clear();
                    Structures.Clear();
                    Tables.Clear();
                    Parameters.Clear();
                    Formats.Clear();
                    break;
                case eClipboardFormat.HelpDocument:
                    BlockList.Clear();
                    Commands.Clear();
                    Structures.Clear();
                    Tables.Clear();
                    Parameters.Clear();
                    Formats.Clear();
                    Texts.Clear();
                    break;
                case eClipboardFormat.HelpImage:
                    BlockList.Clear();
                    Commands.Clear();
                    Structures.Clear();
                    Tables.Clear();
                    Parameters.Clear();
                    Formats.Clear();
                    Texts.Clear();
                    break;
                case eClipboardFormat.BlockList:
                default:
                    break;
            }

            // When pasting into a different optfile, items whose Id already exists there with
            // equal content are dropped, so only new or changed items remain; pasting into the
            // same optfile keeps everything.
            if (a_optfile.Guid != Guid)
            {
                FilterItems(Commands, a_optfile.Commands);
                FilterItems(Structures, a_optfile.Structures);
                FilterItems(Tables, a_optfile.Tables);
                FilterItems(Parameters, a_optfile.Parameters);
                FilterItems(Formats, a_optfile.Formats);
                FilterItems(Texts, a_optfile.Texts);
                FilterItems(HelpDocuments, a_optfile.HelpDocuments);
                FilterItems(HelpImages, a_optfile.HelpImages);
            }
        }
        protected void FilterItems<C>(IMapListOfNamed<C> a_source, IMapListOfNamed<C> a_target)where C:INamed
        {
            // The keys are copied into an array first, so removing entries during the loop does
            // not disturb the sequence being walked.
            string[] keys = new string[a_source.Count];
            a_source.Keys.CopyTo(keys, 0);
            foreach (var key in keys)
            {
                if (a_target.ContainsKey(key) && domComparerByContent.Compare(a_source[key], a_target[key]))
                {
                    a_source.Remove(key);
                }
            }
        }
        #endregion
    }
}
