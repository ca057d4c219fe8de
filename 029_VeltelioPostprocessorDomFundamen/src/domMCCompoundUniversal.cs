using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary> Universities compound metacommand for creating any complex metacommands </summary>
	/// <remarks> Objects represent simple rule to build up command of any complexity.
	/// Complex metacommand can be built as a combination of simple command.</remarks>
	public class domMCCompoundUniversal : domMCCompoundBase {

		/// <summary> Universal metacommnad constructor, initialising complex number of metacommands.</summary>
		public domMCCompoundUniversal(string a_id, Action<domMCCompoundUniversal, System.Collections.IList> a_paramSetter, params IModificationCommand[] a_mc) : base(a_id) {
			m_paramSetter=a_paramSetter;
			// Each command is cloned, so later changes to the caller's commands do not reach this
			// sequence.
			m_mcSequence.AddRange(from o in a_mc select o.Clone() as IModificationCommand);
		}//eo use other constructor

		/// <summary>Allows to get collection of commands.</summary>
		public List<IModificationCommand> McSequence {
			get {
				return m_mcSequence;
			}
		}//eo McSequence

		public override System.Collections.IList Parameters {
			set {
				// Parameters are handed to m_paramSetter, which decides how they are spread over
				// the enclosed commands.
				m_paramSetter(this, value);
			}
		}//eo Parameters

		public override void Init(IModificationManager a_modificationManager) {
			base.Init(a_modificationManager);
			// Enclosed commands are initialized after the base, using the same manager.
			m_mcSequence.ForEach( delegate(IModificationCommand o) {
				o.Init(a_modificationManager);
			});
		}

		/// <summary> Sets parameters of enclosed command and ignores domExceptionNull exception </summary>
		/// <param name="a_mc">Command to receive parameters</param>
		/// <param name="a_params">Starting parameters</param>
		public void SetEnclosedCommandParams(IModificationCommand a_mc, params object[] a_params) {
			try { 
				// Only domExceptionNull is swallowed; other exceptions from the setter still
				// propagate.
				a_mc.Parameters = a_params;
			} catch (domExceptionNull) {
			}
		}

		// Action delegate to treat metacommand
		private Action<domMCCompoundUniversal, System.Collections.IList> m_paramSetter;
	}//eo domMCCompoundUniversal
}
