/*
 * Runs modification commands and keeps an undo/redo history. Commands are registered as prototypes
 * by id. Each execution clones the prototype, initialises it with this manager, sets its
 * parameters, logs its text and executes it; if it is reversible, it is appended to a linked list
 * whose first node is a do-nothing sentinel. The current node marks the last applied command. Undo
 * and Redo move it back and forth, and a new reversible command discards the nodes after it.
 * Failures are reported as exception notifications rather than thrown, and static factory methods
 * build common kinds of command prototype.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public class domModificationManager:IModificationManager
	{
		public domModificationManager() {
			Initialize();
		}
		
		/// <summary>
		/// Clear also uses this method: LinkedList.Clear detaches the sentinel node, so it can be
		/// appended again.
		/// </summary>
		private void Initialize() {
			m_commandSequence.AddLast(m_head);
			m_current = m_head;
		}
		
		#region IModificationManager Members

		domMapList<IModificationCommand> m_prototypes = new domMapList<IModificationCommand>();
		
		public IMapList<IModificationCommand> Prototypes {
			get { return m_prototypes; }
		}

		LinkedList<IModificationCommand> m_commandSequence = new LinkedList<IModificationCommand>();

		public LinkedList<IModificationCommand> Sequence {
			get { return m_commandSequence; }
		}

		/// <summary>
		/// The sentinel holds a non-reversible null command. Undo stops when the current node
		/// reaches it, so it is never unexecuted.
		/// </summary>
		LinkedListNode<IModificationCommand> m_head =
			new LinkedListNode<IModificationCommand>(new domMCNull());
		protected LinkedListNode<IModificationCommand> m_current;

		public LinkedListNode<IModificationCommand> Current {
			get { return m_current; }
		}

		public IEnumerable<IModificationCommand> RedoSequence {
			// Commands after the current node, oldest first: with [head, A, B, C] and current at
			// A, this yields B, C.
			get { for (var cur = m_current.Next; cur != null; cur = cur.Next) {
					yield return cur.Value;
				}
			}
		}

		public IEnumerable<IModificationCommand> UndoSequence {
			// Applied commands from newest back, excluding the sentinel: with [head, A, B, C] and
			// current at B, this yields B, A.
			get { for (var cur = m_current; cur != m_head; ) { yield return cur.Value; var prev = cur.Previous; cur = prev; } }
		}

		List<IModificationCommandLogger> m_loggers = new List<IModificationCommandLogger>();

		public virtual void ExecuteCommand(IModificationCommand a_commandPrototype, params object[] a_parameters) {
			try {
				IModificationCommand c = a_commandPrototype.Clone() as IModificationCommand;
				c.Init(this); // context
				// A domExceptionNull thrown here marks a no-op. It is caught below before logging,
				// so such commands leave no history or log entry.
				c.Parameters = a_parameters; // may throw an exception
				foreach (IModificationCommandLogger l in m_loggers) {
					l.Write (c.ToString());
				}
				c.Execute();
				// Irreversible commands run but are not recorded, and they leave the redo tail
				// intact.
				if (c.Reversible) {
					// A new reversible command drops every command after the current node, so
					// those can no longer be redone: with [head, A, B] and current at A, executing
					// C gives [head, A, C].
					while (m_commandSequence.Last != m_current) {
						m_commandSequence.RemoveLast();
					}
					AddLast(c);
					// notify here for session tree in ui (new command is added and it is not updated)
					Notify(CreateNotification(eAction.Update, this));
				}
			}
			catch (domExceptionNull) {
			}
			catch (UnauthorizedAccessException e) {
				// File-access errors are rewrapped, keeping only the message.
				Notify(CreateNotification(eAction.Exception, new ApplicationException(e.Message)));
			} catch (IOException e) {
                Notify(CreateNotification(eAction.Exception, new ApplicationException(e.Message)));
            } catch (Exception e) {
				Notify(CreateNotification(eAction.Exception, e)); 
			}
		}
		
		protected virtual void AddLast(IModificationCommand a_mc) {
			m_commandSequence.AddLast(a_mc);
			m_current = m_commandSequence.Last;
		}
		
		public virtual void ExecuteCommand (string a_sCommandId, params object[] a_parameters) {
			// The prototype lookup runs before the called overload's try block, so an unknown id
			// throws to the caller instead of being notified.
			ExecuteCommand(GetCommandPrototype(a_sCommandId),a_parameters);
		}
		
		/// <summary>
		/// Takes text such as SetName : "abc", 5 and parses it into an id and string parameters.
		/// The prototype's parsers then convert those strings before the usual execution path runs.
		/// </summary>
		public virtual void ExecuteCommand (string a_sCommandString) {
			try {
				string l_sCommandId;
				IList<string> l_parameterStrings;
				
				domMCParser.ParseCommandString(
					a_sCommandString,
					out l_sCommandId,
					out l_parameterStrings);			                     
				
				IModificationCommand mcPrototype = GetCommandPrototype(l_sCommandId); 
				
				ExecuteCommand(
					mcPrototype,
					mcPrototype.ParseParameters(l_parameterStrings));
				
			} catch (Exception e) {
				Notify(CreateNotification(eAction.Exception, e));
			}
		}
		
		private static class domMCParser {
			const string s_sParameterListMarker = ":";
			const string s_sParameterSeparator = ",";
			
			static char[] s_trimCharacters;
			
			static domMCParser() {
				// Spaces, tabs and both kinds of quote are trimmed from the id, from the whole
				// parameter string and from each parameter.
				s_trimCharacters = new char[] {' ', '\t', '"', '\''};
			}
			
			public static void ParseCommandString(
				string a_sCommandString,
				out string a_sCommandId,
				out IList <string> a_commandParameters) {
                // Only the first colon separates the id from the parameters, and commas always
                // split, even inside quotes. Example: "Move : 'a', 2" gives id Move and ["a",
                // "2"], "Reset" gives id Reset with no parameters, and "Reset :" gives one empty
                // parameter.
                int iParamPos = a_sCommandString.IndexOf(s_sParameterListMarker);
				if (iParamPos < 0) {
					a_sCommandId = a_sCommandString.Trim(s_trimCharacters);
					a_commandParameters = new string[0];
				}
				else {
					a_sCommandId = a_sCommandString.Substring(0, iParamPos).Trim(s_trimCharacters);

					var l_sParameterString = a_sCommandString.Substring(iParamPos + 1).Trim(s_trimCharacters);
                    a_commandParameters = l_sParameterString.Split(new []{s_sParameterSeparator}, StringSplitOptions.None);
					for (int i = 0; i < a_commandParameters.Count; i++) {
						a_commandParameters[i] = a_commandParameters[i].Trim(s_trimCharacters);
					}
				}
			}
		}
		
		private IModificationCommand GetCommandPrototype(string sCommandId) {
			if (!m_prototypes.ContainsKey(sCommandId)) {
				throw new Exception("Unrecognised command '" + sCommandId + "'");
			}
			return m_prototypes[sCommandId];
		}
		
		/// <summary>
		/// Executes the next command again and then advances. Loggers get the word redo rather than
		/// the command text.
		/// </summary>
		public virtual void Redo() {
			if (AtEnd) {
				return;
			}
			m_current.Next.Value.Execute();
			m_current = m_current.Next;
			Notify (CreateNotification (eAction.Redo, m_current.Value));
			foreach (IModificationCommandLogger l in m_loggers) {
				l.Write ("redo");
			}
		}
		public virtual void Undo() {
			if (AtStart) {
				return;
			}
			// The notification carries the new current command; after the first command is undone,
			// that is the sentinel's null command.
			m_current.Value.Unexecute();
			m_current = m_current.Previous;
			Notify(CreateNotification(eAction.Undo, m_current.Value));
			foreach (IModificationCommandLogger l in m_loggers) {
				l.Write("undo");
			}
		}
		public bool AtStart {
			get { return m_current == m_head; }
		}
		public bool AtEnd {
			get { return m_current == m_commandSequence.Last; }
		}
		public virtual void Clear() {
			// A count of one means only the sentinel remains, so nothing is cleared and no
			// notification is sent.
			if (m_commandSequence.Count != 1) {
				m_commandSequence.Clear();
				Initialize();
				
				Notify(CreateNotification(eAction.Update, this));
			}
		}

		#region MCFactory

        /// <summary>
        /// The single parser converts the first parameter string into the new value.
        /// </summary>
        public static domMCSimpleField<T> CreateForSimpleField<T>(
        	string a_sId, domMCSimpleField<T>.GetValueCallback a_getValue, domMCSimpleField<T>.SetValueCallback a_setValue,
        	Converter <IEnumerator<string>, object> a_objectParser, bool a_bReversible = true) {
            return new domMCSimpleField <T> (a_sId) {
                ParameterParsers = {
                    a_objectParser
                },
            	ValueGetter = a_getValue,
            	ValueSetter = a_setValue,
            	Reversible = a_bReversible,
            };
        }

        public static domMCSimpleField<T> CreateForSimpleField<T>(
            string a_sId, domMCSimpleField<T>.GetValueCallback a_getValue, domMCSimpleField<T>.SetValueCallback a_setValue,
            bool a_bReversible = true) {
            // The default parser converts the string straight to T.
            return CreateForSimpleField<T>(a_sId, a_getValue, a_setValue, ParserOfType<T>, a_bReversible);
        }

        /// <summary>
        /// Both inner variants get a null object parser and are reversible. Only the outer command
        /// carries the given parsers and reversible flag.
        /// </summary>
        public static IModificationCommand CreateForObjectFieldUniversal <C,T> (
        	string a_sId, GetValueCallback<C,T> a_getValue, SetValueCallback<C,T> a_setValue,
        	Converter <IEnumerator<string>, object> a_objectParser, bool a_bReversible = true) {
        	domMCFork m = new domMCFork(a_sId);
        	m.AddDent<C>(0, CreateForObjectField (a_sId, a_getValue, a_setValue, null, true));
        	m.AddDent<IEnumerable>(0, CreateForMultiObjectField (a_sId, a_getValue, a_setValue, null, true));
        	m.ParameterParsers.Add(a_objectParser);
            m.ParameterParsers.Add(ParserOfType<T>);
        	m.Reversible = a_bReversible;
        	return m;
        }
        
		public static domMCObjectField <C,T> CreateForObjectField <C,T> (
			string a_sId, GetValueCallback<C,T> a_getValue, SetValueCallback<C,T> a_setValue,
			Converter <IEnumerator<string>, object> a_objectParser, bool a_bReversible = true) {
			// Two parsers, in order: the target object from the first string, then the new value
			// from the second.
			return new domMCObjectField <C, T> (a_sId) {
                ParameterParsers = {
                    a_objectParser, ParserOfType<T>
                },
				ValueGetter = a_getValue,
				ValueSetter = a_setValue,
				Reversible = a_bReversible,
			};
		}
		
		public static IModificationCommand CreateForMultiObjectField <C,T> (
		    string a_sId, GetValueCallback <C,T> a_getValue, SetValueCallback <C,T> a_setValue,
		    Converter <IEnumerator <string>, object> a_objectParser, bool a_bReversible = true) {

		    var mc = new domMCMultiObjectField<C, T>(a_sId);

		    mc.ParameterParsers.Add(a_objectParser);
		    mc.ParameterParsers.Add(ParserOfType<T>);

		    mc.ValueGetter = a_getValue;
		    mc.ValueSetter = a_setValue;

		    mc.Reversible = a_bReversible;
						
			return mc;

		}

        private static domMCSimple CreateSimple(string a_sId, 
			    Action<IList> a_executor, Action<IList> a_unexecutor, 
			    IEnumerable<Converter<IEnumerator<string>,object>> a_parsers,
			    bool a_bReversible = true) {
			
			domMCSimple newMC = new domMCSimple(a_sId);
			
			newMC.Reversible = a_bReversible;
			
			newMC.Executor = a_executor;
			newMC.Unexecutor = a_unexecutor;
			
			if (a_parsers != null) {
				newMC.ParameterParsers.AddRange(a_parsers);
			}
			return newMC;
		}
		
		public static domMCSimple CreateSimpleReversible(string a_sId, 
		    Action<IList> a_executor, Action<IList> a_unexecutor,
		    IEnumerable<Converter<IEnumerator<string>, object>> a_parsers = null) {
			return CreateSimple(a_sId,a_executor,a_unexecutor,a_parsers, true);
		}

		public static domMCSimple CreateSimpleIrreversible(string a_sId,
			Action<IList> a_executor,
			IEnumerable<Converter<IEnumerator<string>, object>> a_parsers = null) {
			// No unexecutor is given, and with Reversible false the manager never records the
			// command, so Undo never reaches it.
			return CreateSimple(a_sId,a_executor,null,a_parsers, false);
		}

		public static domMCAddElement<E> CreateAddElement <E>(
			string a_sId, 
			domMCAddElement<E>.ElementListGetter a_listGetter,
			Converter <IEnumerator<string>, object> a_parserOfNewElement,
			bool a_bReversible = true
			) where E:class, IIdentified {
			return new domMCAddElement<E> (a_sId, a_listGetter) {
			       Reversible = a_bReversible,
			       ParameterParsers = {
			           a_parserOfNewElement
			       }
			};
		}

		/// <summary>
		/// Reads only the current string and does not advance the enumerator. Non-enum types
		/// convert with the invariant culture, so "1.5" becomes the double 1.5 on any machine.
		/// </summary>
		public static object ParserOfType <T> (IEnumerator <string> a_value) {
			if (typeof (T).IsEnum) {
				return uEnum <T>.Parse (a_value.Current, true);
			} else {
				return ((IConvertible)a_value.Current).ToType (typeof (T), CultureInfo.InvariantCulture);
			}
		}
		#endregion

		#endregion
		
		#region INotifierElement Members
		
		INotifier m_notificationManager;
		
		public INotifier NotificationManager {
			get { return m_notificationManager; }
			set { m_notificationManager = value; }
		}
		#endregion
		
		#region INotifier Members

		public INotification CreateNotification(eAction a_action) {
			
			return domNotifier.CreateNotification(
				Context, a_action);
		}
		public INotification CreateNotification(eAction a_action, object a_parameter) {
			return domNotifier.CreateNotification(
				Context, a_action, new object[] {a_parameter});
		}
		public eContext Context {
			get { return eContext.ModificationManager; }
		}
		public void Notify(INotification a_notification) {
			// Delivery is handed to domNotifier together with the assigned notification manager.
			domNotifier.NotifyAddressee(m_notificationManager, a_notification);
		}

		public void AppendLogger(IModificationCommandLogger a_logger) {
			// Loggers are called in the order they were appended: for each command that gets past
			// parameter setting, and for each undo and redo.
			m_loggers.Add(a_logger);
		}
		#endregion

	}
}
