using System;

namespace Veltelio.Postprocessor.Dom.Fundamental {

	/// <summary> Reports about error, occurred when name for entity has wrong name </summary>
	public class domExceptionBadName : ApplicationException {

		private string m_sOriginal;

		/// <summary>
		/// a_sMessage is a format string; {0} in it is replaced by a_sOriginal when Message is
		/// read.
		/// </summary>
		public domExceptionBadName(string a_sMessage, string a_sOriginal) : base(a_sMessage) {
			m_sOriginal=a_sOriginal;
		}//eo use other constructor

		public string Original {
			get { return m_sOriginal; }
		}//eo Original

		
		public override string Message {
			get {
				// A message that has braces but no valid {0} placeholder makes string.Format throw
				// FormatException.
				return string.Format(base.Message, m_sOriginal);
			}
		}//eo Message
	}
}
