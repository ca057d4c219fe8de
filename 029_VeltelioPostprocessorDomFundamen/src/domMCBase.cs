/*
 * Gives modification commands a shared base: a command id, a parent reference, a reversible flag
 * that starts as true, and the log text that ToString returns. Subclasses supply Execute,
 * Unexecute and the Parameters setter. ParseParameters turns string arguments into objects through
 * the ordered parser list. LogParameters builds the log text that subclasses store once they
 * receive parameters. Clone is shallow, so clones share the parser list with their prototype.
 */
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public abstract class domMCBase : IModificationCommand
	{
            
        protected string m_sId;
        private object m_parent;
        public abstract void Execute();
        public abstract void Unexecute();
        public abstract IList Parameters { set; }
        /// <summary>
        /// Parsers are applied in list order, one for each leading parameter. A parser receives the
        /// enumerator itself, so it may advance it to consume further strings.
        /// </summary>
        readonly List<System.Converter<IEnumerator<string>, object>> m_parameterParsers =
            new List<System.Converter<IEnumerator<string>, object>>();
        private bool m_bReversible = true;
        
        protected string m_sLogText = string.Empty;
    
        public domMCBase(string a_sId) {
            m_sId = a_sId;
            // Until parameters arrive, ToString reports just the id.
            m_sLogText = a_sId;
        }
        
        public List<System.Converter<IEnumerator<string>, object>> ParameterParsers
        {
        	get { return m_parameterParsers; }
        }

        public object[] ParseParameters(IList<string> a_value)
        {
             List<object> l_params = new List<object>();
             
             using (IEnumerator<string> enumParameters = a_value.GetEnumerator())
             using (IEnumerator<System.Converter<IEnumerator<string>, object>> enumParsers
             	    = m_parameterParsers.GetEnumerator())
             {
             
	             // Example: parsers [p1, p2] with strings ["a", "b", "c"] give [p1 result at "a",
	             // p2 result at "b", "c"]. Strings beyond the parsers are kept unparsed, and an
	             // empty input gives an empty array.
	             while (enumParameters.MoveNext())
	             {
	             	if (enumParsers.MoveNext())
	             	{
	             		l_params.Add (enumParsers.Current (enumParameters));
	             	} else
	             	{
	             		l_params.Add (enumParameters.Current);
	             	}
	             }
            }
             
            return l_params.ToArray();
        }
                
        public bool Reversible {
            get { return m_bReversible; }
            set { m_bReversible = value; }
        }
        
        public virtual void Init(IModificationManager a_modificationManager) {}
        
        public virtual object Clone() {
            return this.MemberwiseClone();
        }
        public string Id {
            get { return m_sId; }
            set { m_sId = value; }
        }
        
    	public object Parent {
    		get { return m_parent; }
    		set { m_parent = value; }
    	}
    	
    	public override string ToString() {
    		return m_sLogText;
    	}

        /// <summary>
        /// Example: id Set with ["x", 3, null] gives Set : "x", 3, null, and named items show their
        /// Name in quotes. If anything throws while formatting, only the id is returned.
        /// </summary>
        protected string LogParameters(IList a_list) {
            string sRes = m_sId;
            try {
                for (int i = 0; i < a_list.Count; i++) {
                    sRes += i == 0 ? " : " : ", ";
                    if (a_list[i] == null) {
                        sRes += "null";
                    }
                    else if (a_list[i] is string) {
                        sRes += "\"" + a_list[i] + "\"";
                    } else {
                        INamed np = a_list[i] as INamed;
                        if (np != null) {
                            sRes += "\"" + np.Name + "\"";
                        }
                        else {
                            sRes += a_list[i].ToString();
                        }
                    }
                }
            }
            catch {
                return m_sId;
            }
            return sRes;
        }
	}
}
