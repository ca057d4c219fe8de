/*
 * Builds error messages on the shared message fields through three factory overloads that chain
 * together. Each longer overload calls the next shorter one, then sets one more field, so only the
 * shortest calls the constructor.
 */
#region U S I N G S


#endregion

namespace Veltelio.Postprocessor.Dom.UILogic {
    public class uilError : uilMessageBase {
        #region F A C T O R Y  metods

        public static uilError Create(string a_text, object a_refference, string a_code) {
            return new uilError {Text = a_text, Reference = a_refference, Code = a_code};
        }

        public static uilError Create(string a_text, object a_refference, string a_code, object a_auxInformation) {
            var error = Create(a_text, a_refference, a_code);
            error.AuxInformation = a_auxInformation;
            return error;
        }

        public static uilError Create(string a_text, object a_refference, string a_code, object a_auxInformation,
                                      string a_helpUrl) {
            var error = Create(a_text, a_refference, a_code, a_auxInformation);
            error.HelpUrl = a_helpUrl;
            return error;
        }

        #endregion

        /// <summary>
        /// Every read creates a new instance with empty text, so IsEmpty is true for it. Two reads
        /// never return the same object, so comparing against Empty by reference always fails.
        /// </summary>
        public static uilError Empty {
            get { return new uilError(); }
        }
    }
}
