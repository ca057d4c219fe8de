/*
 * Mirrors the error factories for warnings. The shortest overload sets text, reference and code;
 * each longer one delegates to the shorter overload, then adds auxiliary data or a help link.
 */
#region U S I N G S


#endregion

namespace Veltelio.Postprocessor.Dom.UILogic {
    public class uilWarning : uilMessageBase {
        #region F A C T O R Y  metods

        public static uilWarning Create(string a_text, object a_refference, string a_code) {
            return new uilWarning {Text = a_text, Reference = a_refference, Code = a_code};
        }

        public static uilWarning Create(string a_text, object a_refference, string a_code, object a_auxInformation) {
            var error = Create(a_text, a_refference, a_code);
            error.AuxInformation = a_auxInformation;
            return error;
        }

        /// <summary>
        /// Passing null for a_helpUrl replaces the empty-string default with null.
        /// </summary>
        public static uilWarning Create(string a_text, object a_refference, string a_code, object a_auxInformation,
                                        string a_helpUrl) {
            var error = Create(a_text, a_refference, a_code, a_auxInformation);
            error.HelpUrl = a_helpUrl;
            return error;
        }

        #endregion
    }
}
