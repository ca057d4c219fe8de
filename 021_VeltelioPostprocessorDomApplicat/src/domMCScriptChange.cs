using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	/// <summary>Команда активации набора скриптов при выводе оптфайла</summary>
	public class domMCScriptChange : domMCCompoundBase
	{
		/// <summary>Команда на изменение скриптов</summary>
		protected IModificationCommand m_mcChangeScript;

		/// <summary>Команда активации набора скриптов при выводе оптфайла</summary>
		private object m_command;

		/// <summary>Выводимый оптфайл</summary>
		protected domOptfile m_optfile;

		/// <summary>Инициализация объекта для использования в качестве прототипа</summary>
		/// <param name="a_id">идентификатор объекта</param>
		public domMCScriptChange(string a_id) : base(a_id)
		{
		}

		/// <summary>Параметры команды</summary>
		public override IList Parameters
		{
			set
			{
				// Clearing the sequence makes the next Execute rebuild it from these parameters.
				m_mcSequence.Clear();
				// Expects the script command, the activation command and the optfile, in that
				// order.
				m_mcChangeScript = value[0] as IModificationCommand;
				m_command = value[1];
				m_optfile = value[2] as domOptfile;
			}
		}

		/// <summary>Выполнение команды</summary>
		override public void Execute()
		{
			// The first run sets the script change's parameters and records it in the sequence;
			// later runs (redo) only replay the sequence, so the change is not rebuilt.
			if(m_mcSequence.Count == 0)
			{
				m_mcChangeScript.Parameters = new object[]{m_optfile.Script, m_command};
				m_mcChangeScript.Execute();

				// The base sequence runs after the script change, so its commands see the
				// activated scripts; the change is added last.
				base.Execute();

				m_mcSequence.Add(m_mcChangeScript);
			}
			else
				base.Execute();
		}

		/// <summary>Порождение копии объекта</summary>
		/// <returns>Копия объекта</returns>
		override public object Clone()
		{
			domMCScriptChange copy = base.Clone() as domMCScriptChange;

			// The script command is cloned but the command object and optfile are shared with the
			// copy.
			if(m_mcChangeScript != null)
				copy.m_mcChangeScript = (m_mcChangeScript as ICloneable).Clone() as IModificationCommand;

			copy.m_command = m_command;
			copy.m_optfile = m_optfile;

			return copy;
		}
	}
}
