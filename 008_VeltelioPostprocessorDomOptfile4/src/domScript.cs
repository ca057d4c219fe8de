/*
 * Holds a script's text and language, keeps a function list in step with that text, and converts
 * parameter and command tokens between their name form and their id form. Setting Text sends a
 * notification and then merges the functions that the current parser finds into the function list.
 * Setting Language rebuilds that parser, so the language decides which declaration pattern later
 * Text assignments use; the constructor starts with the JScript pattern. UiText reads the stored
 * text with %br(id)% and %pr(id)% tokens turned into %b(name)% and %p(name)%, using the command
 * and parameter lists passed to the constructor, and its setter reverses this before storing
 * through Text.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Stores the script of the Output File and the functions it defines. Notifies a Visitor when
    /// this class is visited.
    /// </summary>
    /// 
    public class domScript : domElement<domOptfile, IOptfileVisitor>, IEquatable<domScript>
    {
        #region Public Classes

		/// <summary>
		/// Chooses one declaration pattern per language and turns each match into a new domFunction
		/// named by the match's name group.
		/// </summary>
		public class domScriptParser 
        {
            private Regex m_reFunctionPrototype;
            private readonly eLanguage m_language;

            public domScriptParser( eLanguage a_language )
            {
                m_language = a_language;

                if ( m_language == eLanguage.VBScript )
                {
                    // VBScript form: "function", a name, then a parameter list with no nested
                    // parentheses, found anywhere in the text; "Function Calc(a, b)" gives Calc,
                    // and IgnoreCase lets "FUNCTION" match as well.
                    m_reFunctionPrototype = new Regex( @"function\s+(?<name>\w+)\s*\([^\(\)]*\)",
                        RegexOptions.IgnoreCase | RegexOptions.Multiline );
                }
                else
                {
                    // Other languages: the name must follow "function" at a line start, with only
                    // whitespace before it, because Multiline lets ^ match after each newline; "
                    // function calc(x)" gives calc, and no parameter list is needed.
                    m_reFunctionPrototype = new Regex( @"^\s*function\s+(?<name>\w+)",
                        RegexOptions.IgnoreCase | RegexOptions.Multiline );
                }
            }

            public domFunctionList ExtractFunctions( string a_sText )
            {
                domFunctionList functions = new domFunctionList();

                // Each non-overlapping match adds one function in text order, so text with no
                // declarations gives an empty list.
                for ( Match match = m_reFunctionPrototype.Match( a_sText ); match.Success; match = match.NextMatch() )
                {
                    string unsafeName = match.Groups[ "name" ].Value;
                    functions.Add( new domFunction( unsafeName ) );
                }

                return functions;
            }
        }

        #endregion Public Classes

        #region Private Static Methods

        /// <summary>
        /// For "br" this gives %br\((?&lt;id&gt;\w[\w\s\d\-_]*)\)%, which matches "%br(abc 1)%"
        /// with id "abc 1". The id must start with a word character and may then hold spaces and
        /// hyphens.
        /// </summary>
        private static string CreateTokenizedPattern( string a_sToken )
        {
            return @"%" + a_sToken + @"\((?<id>\w[\w\s\d\-_]*)\)%";
        }


        #endregion Private Static Methods

        #region Public Constructors


        public domScript( domParameterList a_ParameterList, domCommandList a_CommandList )
        {
            m_ParameterList = a_ParameterList;
            m_CommandList = a_CommandList;
            m_parser = new domScriptParser( eLanguage.JScript );
            m_FunctionList = new domFunctionList();
            m_FunctionList.Parent = this;
        }


        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Finds the name in the list's ByName map and emits an id token holding that element's Id;
        /// an unknown name comes back as a name token. Example: "Start" for a command with Id 12
        /// gives "%br(12)%". The output always uses the lower-case token passed in, so "%B(x)%"
        /// comes back as "%b(x)%".
        /// </summary>
        public string ItemNameToId<C>( string a_sValue, IMapListOfNamed<C> a_list, string a_sIdToken, string a_sNameToken )
            where C : INamed
        {
            if ( a_list.ByName.ContainsKey( a_sValue ) )
            {
                return @"%" + a_sIdToken + @"(" + a_list.ByName[ a_sValue ].Id + @")%";
            }
            return @"%" + a_sNameToken + @"(" + a_sValue + @")%";
        }

        /// <summary>
        /// Reverse of ItemNameToId: the value is looked up as an id key; a hit gives a name token
        /// with the element's Name, and a miss keeps the id token.
        /// </summary>
        public string ItemIdToName<C>( string a_sValue, IMapListOfNamed<C> a_list, string a_sIdToken, string a_sNameToken )
            where C : INamed
        {
            if ( a_list.ContainsKey( a_sValue ) )
            {
                return @"%" + a_sNameToken + @"(" + a_list[ a_sValue ].Name + @")%";
            }
            return "%" + a_sIdToken + @"(" + a_sValue + ")%";
        }

        /// <summary>
        /// Match evaluators for Regex.Replace; each one binds a list to its token pair, "br"/"b"
        /// for commands and "pr"/"p" for parameters.
        /// </summary>
        public string CommandNameToId( Match a_match )
        {
            return ItemNameToId( a_match.Groups[ "id" ].Value, m_CommandList, "br", "b" );
        }

        public string CommandIdToName( Match a_match )
        {
            return ItemIdToName( a_match.Groups[ "id" ].Value, m_CommandList, "br", "b" );
        }

        public string ParameterNameToId( Match a_match )
        {
            return ItemNameToId( a_match.Groups[ "id" ].Value, m_ParameterList, "pr", "p" );
        }

        public string ParameterIdToName( Match a_match )
        {
            return ItemIdToName( a_match.Groups[ "id" ].Value, m_ParameterList, "pr", "p" );
        }

        #endregion Private Methods
        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domScript.
        /// </summary>
        /// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
        /// 
        public override void Accept( IOptfileVisitor a_visitor )
        {
            // Functions are visited, and VisitEnd is called, only when VisitStart returns true.
            if ( a_visitor.VisitStart( this ) )
            {
                m_FunctionList.Accept( a_visitor );
                a_visitor.VisitEnd( this );
            }
        }

        /// <summary>
        /// Regex.Replace calls the evaluator once for each match and splices the returned string in
        /// place of the matched text.
        /// </summary>
        public static string ReplaceMatches( string a_sInput, Regex a_regex, MatchEvaluator a_matchEvaluator )
        {
            return a_regex.Replace( a_sInput, a_matchEvaluator );
        }

        /// <summary>
        /// Notifies listeners that a function of the script has been renamed.
        /// </summary>
        public void RenameFunction( string a_oldName, string a_newName )
        {
            // Only sends a change notification with a null payload; neither name is used, and the
            // text and function list stay as they are.
            Notify( CreateNotification( eAction.eChanged_Script_Function, null ) );
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// A list of the functions defined by this script.
        /// </summary>
        /// 
        [ComparableAttribute]
        public domFunctionList Functions
        {
            get
            {
                return m_FunctionList;
            }
            set
            {
                // The new list is parented to this script before listeners hear of it, so value
                // must not be null.
                m_FunctionList = value;
                m_FunctionList.Parent = this;
                Notify( CreateNotification( eAction.Functions, value ) );
            }
        }

        [ComparableAttribute]
        public eLanguage Language
        {
            get
            {
                return m_Language;
            }
            set
            {
                m_Language = value;
                // The existing function list is not scanned again; only later Text assignments use
                // the new pattern.
                m_parser = new domScriptParser( m_Language );
                Notify( CreateNotification( eAction.Language, value ) );
            }
        }

        /// <summary>
        /// Gets or sets the script text. Setting it merges the functions it defines
        /// into the function list.
        /// </summary>
        /// 
        [ComparableAttribute]
        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
                // Listeners are notified before the merge, so at that moment the function list
                // still reflects the earlier text.
                Notify( CreateNotification( eAction.Text, value ) );
                // determine function usage
                m_FunctionList.Merge( m_parser.ExtractFunctions( m_Text ) );
            }
        }

        /// <summary>
        /// The script editing text, with parameter and command id tags shown as their
        /// names; named references set here are stored as their equivalent id tags.
        /// </summary>
        /// 
        [ComparableAttribute]
        public string UiText
        {
            get
            {
                // Command ids are rewritten first, then parameter ids; "%br(7)% + %pr(3)%" can
                // read as "%b(Start)% + %p(Speed)%".
                return ReplaceMatches( ReplaceMatches( m_Text, s_reCommandId, CommandIdToName ), s_reParameterId, ParameterIdToName );
            }
            set
            {
                // Goes through Text so that the notification and the function merge still happen;
                // "%p(Speed)%" is stored as "%pr(3)%" when Speed is a known parameter.
                Text = ReplaceMatches(
                            ReplaceMatches( value, s_reCommandName, CommandNameToId ),
                            s_reParameterName,
                            ParameterNameToId );
            }
        }

        #endregion Public Properties

        #region Private Fields

        private string m_Text = string.Empty;
        /// <summary>
        /// "%b(" cannot match "%br(...)%", because "(" must come straight after the letter; the
        /// name and id patterns therefore never take each other's tokens.
        /// </summary>
        private static Regex s_reCommandName = new Regex( CreateTokenizedPattern( "b" ), RegexOptions.IgnoreCase );
        private static Regex s_reCommandId = new Regex( CreateTokenizedPattern( "br" ), RegexOptions.IgnoreCase );
        private static Regex s_reParameterName = new Regex( CreateTokenizedPattern( "p" ), RegexOptions.IgnoreCase );
        private static Regex s_reParameterId = new Regex( CreateTokenizedPattern( "pr" ), RegexOptions.IgnoreCase );
        private domScriptParser m_parser;
        private readonly domCommandList m_CommandList;
        private readonly domParameterList m_ParameterList;
        private domFunctionList m_FunctionList;
        private eLanguage m_Language;

        #endregion Private Fields

        #region IDisposable Members

        /// <summary>
        /// Only the language and the text are compared, so two scripts with different function
        /// lists can still be equal; a null argument throws.
        /// </summary>
        public bool Equals( domScript a_other )
        {
            if ( m_Language.Equals( a_other.m_Language ) == false )
            {
                return false;
            }
            if ( m_Text.Equals( a_other.m_Text ) == false )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a new domScript that is a copy of this one.
        /// </summary>
        /// <returns>A deep copy of this domScript.</returns>
        /// 
        public override object Clone()
        {
            domScript clone = base.Clone<domScript>();
            // Setting Functions with a cloned list parents that list to the clone and notifies, so
            // the clone does not share this script's function list.
            clone.Functions = m_FunctionList.Clone() as domFunctionList;
            return clone;
        }

        public override eContext Context
        {
            get { return eContext.Script; }
        }


        #endregion IDisposable Members

    }
}
