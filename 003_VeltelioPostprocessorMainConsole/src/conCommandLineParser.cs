using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Main.Console
{
	/// <summary>
	/// Класс, выполняющий разбор параметров командной строки
	/// </summary>
	internal class conCommandLineParser
	{
		/// <summary>
		/// Принудительное закрытие программы
		/// </summary>
		private bool m_bSilentMode;

		/// <summary>
		/// Выключен ли контроллер Flex
		/// </summary>
		private bool m_bNoFlex;

		/// <summary>
		/// Режим обработки всего каталога
		/// </summary>
		private bool m_bDirectoryMode;

		/// <summary>
		/// This stays Undefined unless -performance is given with exactly "sax" or "dom". Any other
		/// value leaves it unchanged.
		/// </summary>
		private eAccessToXml m_xmlAccess = eAccessToXml.Undefined;

		/// <summary>
		/// Используемый уровень Flex для чтения оптфайла
		/// </summary>
		public int WarningLevel { get; set; }

		private KeyValuePair<string, string> ParseSingleArgument(string a_value)
		{
			// A value is kept only when the argument splits into exactly two parts.
			// "performance:sax" gives key "performance" and value "sax", while "a:b:c" gives key
			// "a" and an empty value.
			string[] args = a_value.Split(':');
			return new KeyValuePair<string, string>(
				args[0], args.Length == 2 ? args[1] : string.Empty);
		}

		/// <summary>
		/// Запустить разбор параметров
		/// </summary>
		/// <param name="a_arguments">Строка параметров</param>
		/// <returns>true, если встретились допустимые параметры</returns>
		/// <remarks>
		/// Формат запуска:
		/// PPConsole.exe [параметры] [оптфайл] [файл исходных координат] [выходной файл]
		/// или
		/// PPConsole.exe -register
		/// 
		/// где параметры:
		/// -s          принудительное закрытие программы
		/// -v &lt;n&gt;     используемый уровень Flex для чтения оптфайла
		/// -t &lt;file&gt;  выходной файл
		/// -performance:sax включить потоковый режим работы
		/// -performance:dom включить древовидный режим работы
		/// -d          обработать все файлы в заданном каталоге
		/// -noflex     выключить контроллер Flex
		/// </remarks>
		public bool Parse(string[] a_arguments)
		{
			// Defaults are reset on every call. The level is 2 unless -v supplies a value from 0
			// to 4.
			WarningLevel = 2;
			int iArgumentCount = 0;
			m_xmlAccess = eAccessToXml.Undefined;

			for (int i = 0; i < a_arguments.Length; i++)
			{
				string sArgument = a_arguments[i];

				// Проверка параметра
				if (sArgument.IndexOfAny(new[] { '-', '/' }) == 0)
				{
					// Only the leading '-' or '/' is removed. The keys in the switch are compared
					// case-sensitively.
					sArgument = sArgument.Substring(1);
					KeyValuePair<string, string> pair = ParseSingleArgument(sArgument);
					// Распознавание параметра
					switch (pair.Key)
					{
						case "appversion":	// номер версии оптфайла
							AppVersion = pair.Value;
							break;

						case "d":	// считать обработку во всём каталоге
							m_bDirectoryMode = true;
							break;

						case "noflex":	// выключить контроллер Flex
							m_bNoFlex = true;
							break;

						case "performance":	// настроить производительность
							if (pair.Value == "sax")
							{
								m_xmlAccess = eAccessToXml.Sax;
							}
							else if (pair.Value == "dom")
							{
								m_xmlAccess = eAccessToXml.Dom;
							}
							break;

						case "register":	// зарегистрировать текущую версию как по умолчанию
							m_bRegisterCurrentVersion = true;
							break;

						case "s":	// взведём принудительное закрытие программы
							m_bSilentMode = true;
							break;

						case "t":	// присвоим выходной файл
							// This switch takes the next argument as the output file and skips it
							// in the loop. Because slot 2 is now filled, a later third positional
							// argument is counted but not stored.
							m_sArguments[2] = a_arguments[++i];
							break;

						case "u":	// перезаписать оптфайлы при несовместимости версий
							m_bUpdateOptFiles = true;
							break;

						case "v":	// определим уровeнь Flex
							// The level comes from the part after the colon, as in "-v:3",
							// or from the next argument, as in "-v 3".
							// short.Parse throws on a non-numeric value, and a number
							// outside 0..4 is ignored.
							string sLevel = pair.Value == string.Empty ? a_arguments[++i] : pair.Value;
							int iLevel = short.Parse(sLevel);
							if (iLevel >= 0 && iLevel <= 4)
							{
								WarningLevel = iLevel;
							}
							break;

						case "b": // ensure all OME settings used in the optfile are not deprecated - only needs to be set false once
							m_bBackwardCompatibilityEnabled = false;
							break;

						default:
							// An unknown switch makes Parse fail, so the caller prints help.
							return false;
					}
					continue;
				}

				// Positional arguments fill slots in order: option file, input, output. Anything
				// past the third is ignored, and a slot already set keeps its value.
				if (iArgumentCount < 3)
				{
					if (string.IsNullOrEmpty(m_sArguments[iArgumentCount]))
					{
						m_sArguments[iArgumentCount] = sArgument;
					}
					iArgumentCount++;
				}
			}

			// Update mode needs only the option file; the second positional argument, if given, is
			// the output path.
			if (m_bUpdateOptFiles)
			{
				return iArgumentCount > 0;
			}

			// Проверим количество оставшихся параметров
			if (iArgumentCount < 2 && !m_bRegisterCurrentVersion)
			{
				return false;
			}

			// Распознали все параметры
			return true;
		}

		/// <summary>
		/// Выключено ли использование Flex
		/// </summary>
		public bool NoFlex
		{
			get { return m_bNoFlex; }
		}

		/// <summary>
		/// Принудительное закрытие программы
		/// </summary>
		public bool SilentMode
		{
			get { return m_bSilentMode; }
		}

		/// <summary>
		/// Задан ли режим обработки по каталогам
		/// </summary>
		public bool DirectoryMode
		{
			get { return m_bDirectoryMode; }
		}

		public eAccessToXml XmlAccess
		{
			get { return m_xmlAccess; }
		}

		/// <summary>
		/// Произведено ли обновление файлов на другую совместимую версию
		/// </summary>
		private bool m_bUpdateOptFiles;
		public bool UpdateOptFiles
		{
			get { return m_bUpdateOptFiles; }
			set { m_bUpdateOptFiles = value; }
		}

		/// <summary>
		/// Выполняется ли регистрация текущей версии в реестре
		/// </summary>
		private bool m_bRegisterCurrentVersion;
		public bool RegisterCurrentVersion
		{
			get { return m_bRegisterCurrentVersion; }
			set { m_bRegisterCurrentVersion = value; }
		}

		/// <summary>
		/// Версия приложения, записываемая в оптфайл при обновлении
		/// </summary>
		private string m_sAppVersion = "";
		public string AppVersion
		{
			get { return m_sAppVersion; }
			set { m_sAppVersion = value; }
		}

		/// <summary>
		/// Входной файл
		/// </summary>
		public string Input
		{
			get { return m_sArguments[1]; }
		}

		/// <summary>
		/// Файл оформления
		/// </summary>
		public string Optfile
		{
			// A relative path is resolved against the current directory.
			get { return System.IO.Path.GetFullPath(m_sArguments[0]); }
		}

		public string UpdatePathInput
		{
			get { return System.IO.Path.GetFullPath(m_sArguments[0]); }
		}

		public string UpdatePathOutput
		{
			get
			{
				// With only one path given, the update writes back over the input file.
				return m_sArguments[1] == null
					? UpdatePathInput
					: System.IO.Path.GetFullPath(m_sArguments[1]);
			}
		}

		/// <summary>
		/// Выходной файл
		/// </summary>
		public string Output
		{
			get { return m_sArguments[2]; }
		}

		// whether to ensure all OME settings are current and not deprecated - default is enabled
		public bool BackwardCompatibilityEnabled { get { return m_bBackwardCompatibilityEnabled; } }

		/// <summary>
		/// Массив параметров
		/// </summary>
		private string[] m_sArguments = new string[3];

		private bool m_bBackwardCompatibilityEnabled = true;
	}
}
