/*
 * Scans JScript or VBScript source for function declarations and reports problems through a
 * notifier. The constructor picks a declaration regex by language. ExtractFunctions first strips
 * comments, then walks every match, checks each name and collects the unique ones into a
 * domFunctionList, turning bad or repeated names into warnings rather than errors.
 * GetFunctionNameIndex reuses the same regex to locate one declaration in raw text.
 */
using System;
using System.Text.RegularExpressions;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domScriptParser : INotifierElement
    {
        #region Fields

        private INotifier m_notifier;
        private Regex m_reFunctionPrototype;
        private readonly eLanguage m_language;

        #endregion

        #region Constructors

        public domScriptParser(INotifier a_notifier, eLanguage a_language)
        {
            m_notifier = a_notifier;
            m_language = a_language;

            // The JScript pattern needs a parameter list without nested parentheses after the
            // name, anywhere on a line. The other pattern only needs function and a name at the
            // start of a line, and every language other than JScript gets it. IgnoreCase lets both
            // patterns match Function.
            if (m_language == eLanguage.JScript)
                m_reFunctionPrototype = new Regex(@"function\s+(?<name>\w+)\s*\([^\(\)]*\)", RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            else
                m_reFunctionPrototype = new Regex(@"^\s*function\s+(?<name>\w+)", RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        #endregion

        #region Public Methods

        public domFunctionList ExtractFunctions(string a_sText)
        {
            a_sText = RemoveComments(a_sText);

            domFunctionList mapFunctions = new domFunctionList();

            for (Match mva = m_reFunctionPrototype.Match(a_sText); mva.Success; mva = mva.NextMatch())
            {
                string sName = mva.Groups["name"].Value;
                try
                {
                    domNameChecker<domNameCheckerOfFunction>.Instance.Check(sName);

                    // A repeated name keeps the first entry and only raises a warning.
                    if (mapFunctions.ContainsKey(sName))
                        Notify(CreateNotification(eAction.Warning, string.Format(CommonResources.Properties.Strings.s71378000, sName)));
                    else
                        mapFunctions.Add(new domFunction(sName));
                }
                catch (domExceptionBadName ex)
                {
                    // Only bad-name exceptions are caught here, and the loop then moves on to the
                    // next match.
                    Notify(CreateNotification(eAction.Warning, string.Format("Bad function name: {0}", ex.Original)));
                }
            }

            return mapFunctions;
        }

        public int GetFunctionNameIndex(string a_sText, string a_sName)
        {
            // The text is matched as given, without comment removal, so the returned index is a
            // position in a_sText. A result of -1 means there is no declaration with that exact,
            // case-sensitive name.
            Match mva = m_reFunctionPrototype.Match(a_sText);
            while (mva.Success)
            {
                if (mva.Groups["name"].Value == a_sName)
                    return mva.Groups["name"].Index;

                mva = mva.NextMatch();
            }

            return -1;
        }
  
        #endregion

        #region Private Methods

        private string RemoveComments(string a_text)
        {
            if (m_language == eLanguage.JScript)
            {
                a_text = Regex.Replace(a_text, @"//[^\r^\n]*", string.Empty, RegexOptions.CultureInvariant);//<< remove single line comments

                int iOriginalLength;
                do
                {
                    iOriginalLength = a_text.Length;
                    a_text = Regex.Replace(a_text, @"/\*[^\*]*\*+[^/\*]", @"/*", RegexOptions.CultureInvariant);//<< remove bad comments first
                }
                while (iOriginalLength > a_text.Length);
                
                a_text = Regex.Replace(a_text, @"/\*[^\*]*\*+/", string.Empty, RegexOptions.CultureInvariant);
            }
            else if (m_language == eLanguage.VBScript)
            {
                a_text = Regex.Replace(a_text, @"'[^\r^\n]*", string.Empty, RegexOptions.CultureInvariant);//<< remove single quote comments
            }

            return a_text;
        }
  
        #endregion

        #region Implementation of INotifierElement        

        public virtual INotification CreateNotification(eAction a_action)
        {
            return domNotifier.CreateNotification(Context, a_action);
        }

        public INotification CreateNotification(eAction a_action, params object[] a_parameters)
        {
            return domNotifier.CreateNotification(Context, a_action, a_parameters);
        }

        #endregion

        #region Interface INotifierElement

        public eContext Context { get { return eContext.Script; } }

        public virtual void Notify(INotification a_notification)
        {
            domNotifier.NotifyAddressee(m_notifier, a_notification);
        }

        #endregion        
    }
}
