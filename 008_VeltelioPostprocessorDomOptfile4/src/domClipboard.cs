/*
 * Collects copies of option-file elements, along with everything they depend on, and moves them
 * through the Windows clipboard as XML. The Append overloads store clones keyed by Id, and each
 * element's dependencies are appended before the element itself. Save serializes the collection
 * and places the text on the clipboard, while the static readers find and decode whatever format
 * is present. On paste, Filter is called with the target option file: it first aligns identifiers
 * by name, then drops element kinds above the requested level and any element the target already
 * holds with identical content.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48 {
using System;
using System.Collections.Generic;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;
using Veltelio.Postprocessor.Utilities;

public class domClipboard : domOptfile {
    /// <summary>
    /// Holds a clone of the last appended block aggregator; Append(IBlockAggregator) replaces it on
    /// each call, so only one block list is kept.
    /// </summary>
    protected IBlockAggregator m_blockList;
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetClipboardData")]
    static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "OpenClipboard")]
    static extern bool OpenClipboard(IntPtr hWndNewOwner);
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "EmptyClipboard")]
    static extern bool EmptyClipboard();
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "CloseClipboard")]
    static extern bool CloseClipboard();
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "RegisterClipboardFormat", SetLastError = true)]
    static extern uint RegisterClipboardFormat(string lpszFormat);

    public domClipboard() {
    }
    public IBlockAggregator BlockList {
        get { return m_blockList; }
        set { m_blockList = value; }
    }
    public void Append(domFormat a_obj) {
        // The Id check skips duplicates, so appending the same format twice stores only one clone.
        if (!Formats.ContainsKey(a_obj.Id)) Formats.Add(a_obj.Clone() as domFormat);
    }
    public void Append(domParameterBase a_obj) {
        if (!Parameters.ContainsKey(a_obj.Id)) {
            // The parameter's format is appended before the parameter, so a pasted parameter never
            // lacks its format.
            Append(a_obj.Format);
            Parameters.Add(a_obj.Clone() as domParameterBase);
        }
    }
    public void Append(domStructure a_obj) {
        if (!Structures.ContainsKey(a_obj.Id)) {
            // Items are appended first, so the parameters, tables, structures and nested commands
            // a structure refers to are already present when it is added.
            foreach (domBlockItemBase item in a_obj.Items)
                Append(item);
            Structures.Add(a_obj.Clone() as domStructure);
        }
    }
    public void Append(domTable a_obj) {
        if (!Tables.ContainsKey(a_obj.Id)) {
            foreach (domColumn column in a_obj.Columns)
                Append(column.Reference as domParameterBase);
            Tables.Add(a_obj.Clone() as domTable);
        }
    }
    public void Append(domCommandBase a_obj) {
        if (!Commands.ContainsKey(a_obj.Id)) {
            // Each item of each block is appended, which recursively brings in nested commands and
            // their own dependencies before this command is stored.
            foreach (domBlock block in a_obj.Blocks)
                foreach (domBlockItemBase item in block.Items)
                    Append(item);
            Commands.Add(a_obj.Clone() as domCommandBase);
        }
    }
    public void Append(IBlockAggregator a_obj) {
        // Unlike the keyed overloads this has no duplicate check; the aggregator's dependencies
        // are added, then its clone replaces BlockList and is parented to this clipboard.
        foreach (domBlockItemBase item in a_obj.Items)
            Append(item);
        BlockList = a_obj.Clone() as IBlockAggregator;
        BlockList.Parent = this;
    }
    public void Append(object a_obj) {
        // Dispatches on the runtime type in a fixed order, so the first matching test wins;
        // objects of any other type are ignored.
        if (a_obj is domFormat) {
            Append(a_obj as domFormat);
        } else if (a_obj is domParameterBase) {
            Append(a_obj as domParameterBase);
        } else if (a_obj is domTable) {
            Append(a_obj as domTable);
        } else if (a_obj is domStructure) {
            Append(a_obj as domStructure);
        } else if (a_obj is domCommandBase) {
            Append(a_obj as domCommandBase);
        } else if (a_obj is IBlockAggregator) {
            Append(a_obj as IBlockAggregator);
        }
    }
    void Append(domBlockItemBase a_obj) {
        if (a_obj.IsParameter) {
            Append(a_obj.Reference as domParameterBase);
            // IsParameter is taken to mean the item is a domBlockItemParameter; when its value
            // comes from another parameter, that parameter is appended too.
            domParameterValueHolderParameter valHolder = (a_obj as domBlockItemParameter).ValueHolder as domParameterValueHolderParameter;
            if (valHolder != null) Append(valHolder.Reference);
        } else if (a_obj.IsStructure) {
            Append(a_obj.Reference as domStructure);
        } else if (a_obj.IsTable) {
            Append(a_obj.Reference as domTable);
        } else if (a_obj.IsNestedCommand) {
            Append(a_obj.Reference as domCommandBase);
        }
    }
    public void Save() {
        domClipboardWriter a_writer = new domClipboardWriter();
        XmlDocument a_xml = a_writer.Write(this);
        // The clipboard is opened with no owner window; a failure throws before anything is
        // changed.
        String skipLine = domEnumConverter.GetString(typeof(domClipboardFormat), domClipboardFormat.Format);
        if (!OpenClipboard(IntPtr.Zero))
            throw new System.Exception("Failed to open clipboard");
        EmptyClipboard();
        IntPtr ptr = IntPtr.Zero;
        try {
            // A line break is put between adjacent tags for readability, e.g. "<a><b/></a>"
            // becomes "<a>", "<b/>", "</a>" on three lines.
            String text = a_xml.OuterXml.Replace("><", ">\r\n<");
            ptr = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(text);
            // Format 13 is the standard Unicode text format, so plain-text editors can also paste
            // the XML.
            SetClipboardData(13, ptr);
            // Each call gets its own global memory handle; the clipboard takes ownership after
            // SetClipboardData, so neither is freed here.
            SetClipboardData(RegisterClipboardFormat(), System.Runtime.InteropServices.Marshal.StringToHGlobalUni(text));
        } finally {
            // Closing in finally releases the clipboard even when a SetClipboardData call throws.
            CloseClipboard();
        }
    }
    #region IAcceptor Members
    /// <summary>
    /// Lists are visited in the fixed order formats, parameters, tables, structures, commands. When
    /// a non-empty block list is present, the visitor must also implement
    /// IOptfileVisitorOfBlockList, or the cast throws.
    /// </summary>
    public override void Accept(IOptfileVisitor a_visitor) {
        m_FormatList.Accept(a_visitor);
        m_ParameterList.Accept(a_visitor);
        m_TableList.Accept(a_visitor);
        m_StructureList.Accept(a_visitor);
        m_CommandList.Accept(a_visitor);
        if (BlockList != null && BlockList.Count > 0)
            m_blockList.Accept((IOptfileVisitorOfBlockList)a_visitor);
    }
    #endregion
    #region Clipboard
    /// <summary>
    /// Tests each enum member, in the order Enum.GetNames returns them (by value), against the
    /// clipboard and returns the first one present; Empty is returned when none matches.
    /// </summary>
    public static domClipboardFormat GetClipboardFormat() {
        foreach (string name in System.Enum.GetNames(typeof(domClipboardFormat))) {
            domClipboardFormat val = uEnum<domClipboardFormat>.Parse(name, true);
            if (System.Windows.Forms.Clipboard.ContainsData(domEnumConverter.GetString(typeof(domClipboardFormat), val)))
                return val;
        }
        return domClipboardFormat.Empty;
    }
    public static string GetClipboardData() {
        return GetClipboardData(GetClipboardFormat());
    }
    public static string GetClipboardData(domClipboardFormat a_format) {
        String formatString = domEnumConverter.GetString(typeof(domClipboardFormat), a_format);
        if (System.Windows.Forms.Clipboard.ContainsData(formatString)) {
            System.Text.Encoding encoding = System.Text.Encoding.Unicode;
            // The stored bytes are decoded as UTF-16, matching the StringToHGlobalUni encoding
            // that Save uses.
            return encoding.GetString((System.Windows.Forms.Clipboard.GetData(formatString) as System.IO.MemoryStream).ToArray());
        } else {
            return String.Empty;
        }
    }
    #region Public Properties
    public domClipboardFormat Format {
        get {
            // Chooses the richest content present, in the priority block list, command, structure,
            // table, parameter, format; Save registers its clipboard format from this value.
            if (BlockList != null && BlockList.Count > 0 && BlockList.Items[0] != null)
                return domClipboardFormat.BlockList;
            else if (Commands.Count > 0)
                return domClipboardFormat.Command;
            else if (Structures.Count > 0)
                return domClipboardFormat.Structure;
            else if (Tables.Count > 0)
                return domClipboardFormat.Table;
            else if (Parameters.Count > 0)
                return domClipboardFormat.Parameter;
            else if (Formats.Count > 0)
                return domClipboardFormat.Format;
            else
                return domClipboardFormat.Empty;
        }
    }
    public bool IsNeedWizard {
        // Ignores the block list, so a clipboard holding only blocks needs no wizard.
        get { return Commands.Count > 0 || Structures.Count > 0 || Tables.Count > 0 || Parameters.Count > 0 || Formats.Count > 0; }
    }
    #endregion
    #endregion
    #region Private Methods
    private uint RegisterClipboardFormat() {
        return RegisterClipboardFormat(Format);
    }
    /// <summary>
    /// Writing and reading both derive the format name from domEnumConverter, so a registered name
    /// matches what GetClipboardFormat looks for.
    /// </summary>
    private uint RegisterClipboardFormat(domClipboardFormat a_format) {
        return RegisterClipboardFormat(domEnumConverter.GetString(typeof(domClipboardFormat), a_format));
    }
    private void CorrectIdentifiers(domOptfile a_optfile) {
        this.CorrectIdentifiers<domCommandBase>(Commands, a_optfile.Commands);
        this.CorrectIdentifiers<domStructure>(Structures, a_optfile.Structures);
        this.CorrectIdentifiers<domTable>(Tables, a_optfile.Tables);
        this.CorrectIdentifiers<domParameterBase>(Parameters, a_optfile.Parameters);
        this.CorrectIdentifiers<domFormat>(Formats, a_optfile.Formats);
    }
    protected void CorrectIdentifiers<C>(IMapListOfNamed<C> a_source, IMapListOfNamed<C> a_target) where C : INamed {
        // A source element whose name already exists in the target takes the target's Id, e.g.
        // source {Id A, Name X} with target {Id B, Name X} becomes Id B. Otherwise, an Id used in
        // the target by a different name is replaced with a fresh guid, so distinct elements never
        // collide.
        foreach (C elem1 in a_source.ByName.Values) {
            if (a_target.ContainsName(elem1.Name)) {
                C cSame = a_target.ByName[elem1.Name];
                if (!cSame.Id.Equals(elem1.Id)) {
                    C cOriginal = a_target.ByName[elem1.Name];
                    elem1.Id = cOriginal.Id;
                    continue;
                }
            }
            if (a_target.ContainsKey(elem1.Id)) {
                if (!a_target[elem1.Id].Name.Equals(elem1.Name)) {
                    elem1.Id = domGuid.Create();
                }
            }
        }
    }
    public void Filter(domOptfile a_optfile, domClipboardFormat a_format) {
        // Identifiers are corrected first so that FilterItems, which matches by key, compares
        // elements under the ids they will have in the target.
        CorrectIdentifiers(a_optfile);
        switch (a_format) {
            // Each format clears every kind above it, so pasting as Parameter keeps only
            // parameters and formats; BlockList keeps everything.
            case domClipboardFormat.Command:
                BlockList.Clear();
                break;
            case domClipboardFormat.Structure:
                BlockList.Clear();
                Commands.Clear();
                break;
            case domClipboardFormat.Table:
                BlockList.Clear();
                Commands.Clear();
                Structures.Clear();
                break;
            case domClipboardFormat.Parameter:
                BlockList.Clear();
                Commands.Clear();
                Structures.Clear();
                Tables.Clear();
                break;
            case domClipboardFormat.Format:
                BlockList.Clear();
                Commands.Clear();
                Structures.Clear();
                Tables.Clear();
                Parameters.Clear();
                break;
            case domClipboardFormat.BlockList:
                break;
        }
        this.FilterItems<domCommandBase>(Commands, a_optfile.Commands);
        this.FilterItems<domStructure>(Structures, a_optfile.Structures);
        this.FilterItems<domTable>(Tables, a_optfile.Tables);
        this.FilterItems<domParameterBase>(Parameters, a_optfile.Parameters);
        this.FilterItems<domFormat>(Formats, a_optfile.Formats);
    }
    protected void FilterItems<C>(IMapListOfNamed<C> a_source, IMapListOfNamed<C> a_target) where C : INamed {
        String[] keys = new String[a_source.Count];
        // Keys are copied into an array so that elements can be removed while iterating.
        a_source.Keys.CopyTo(keys, 0);
        foreach (String key in keys) {
            // Only elements the target already holds with equal content are dropped; same-key
            // elements with different content stay so they can be pasted.
            if (a_target.ContainsKey(key) && domComparerByContent.Create().Compare(a_source[key], a_target[key]))
                a_source.Remove(key);
        }
    }
    #endregion
}
}
