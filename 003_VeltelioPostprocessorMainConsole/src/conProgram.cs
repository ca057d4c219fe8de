using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Reflection;
using System.Threading;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Main.Console.Properties;
using Veltelio.Postprocessor.Main.Processor;
using Veltelio.Postprocessor.Utilities;
using   Microsoft.Win32;

namespace Veltelio.Postprocessor.Main.Console
{
	/// <summary>
	/// Simple implementation of command-line postprocessor
	/// </summary>
	internal class conProgram
	{
		private static bool s_bSilentMode;

		/// <summary>
		/// Выводит на экран сообщение о завершении обработки данных
		/// </summary>
		private static void PrintProcessingEnd()
		{
			System.Console.Error.WriteLine();
			System.Console.Error.WriteLine("*****************************************");
			System.Console.Error.WriteLine("*****************************************");
		}

		/// <summary>
		/// Выводит на экран стартовый баннер
		/// </summary>
		private static void PrintStartBanner()
		{
			FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location);
			string sBanner = versionInfo.ProductName
				+ Environment.NewLine
				+ versionInfo.LegalCopyright
				+ Environment.NewLine;
			System.Console.Error.WriteLine(sBanner);
		}

		/// <summary>
		/// Выводит на экран текст помощи
		/// </summary>
		private static void PrintHelp()
		{
			System.Console.Error.Write(Resources.Help);
		}

		/// <summary>
		/// Выводит на экран форматированную строку с указанными параметрами
		/// </summary>
		/// <param name="a_sMessage">Строка формата</param>
		/// <param name="a_params">Список параметров</param>
		private static void PrintMessage(string a_sMessage, params object[] a_params)
		{
			System.Console.Error.Write(Environment.NewLine + a_sMessage, a_params);
		}

		/// <summary>
		/// Точка входа в приложение
		/// </summary>
		/// <param name="a_arguments">Параметры командной строка</param>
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
		/// -appversion:&lt;version&gt; версия приложения, записываемая в оптфайл при обновлении
		/// -performance:sax включить потоковый режим работы
		/// -performance:dom включить древовидный режим работы
		/// -noflex     выключить контроллер Flex
		/// </remarks>
		[STAThread]
		private static void Main(string[] a_arguments)
		{
			try
			{
				// Console output uses the system's default ANSI code page.
				System.Console.OutputEncoding = Encoding.Default;

				// Получаем информацию о родительском процессе
				Process parentProcess = uProcessHelper.GetParentProcess(Process.GetCurrentProcess().Id, false);
				string paretnProcessName = parentProcess == null ? "undefined" : parentProcess.ProcessName;

				// Распечатаем приглашение
				PrintStartBanner();

				// Проанализируем параметры командной строки
				var parser = new conCommandLineParser();
				// Any parse failure ends the run after printing help.
				if (!parser.Parse(a_arguments))
				{
					PrintHelp();
					return;
				}

				// Определяем действие
				if (parser.RegisterCurrentVersion)
				{
					RegisterCurrentVersionAsDefault();
					PrintMessage(Resources.s71201000, "Autodesk", "Manufacturing Post Processor Utility", domApplicationVersion.Version);
					return;
				}

				// Update mode ends here and never loads a processor.
				if (parser.UpdateOptFiles)
				{
					if (File.Exists(parser.UpdatePathInput))
					{
						UpdateFile(parser.UpdatePathOutput, parser.UpdatePathInput, parser.AppVersion);
						PrintMessage(Resources.s71891000);
					}
					else
					{
						PrintMessage(Resources.FileNotFound, parser.UpdatePathInput);
					}
					return;
				}

				// The option file is checked before the processor is built. A missing file reaches
				// the catch below as a message.
				if (!File.Exists(parser.Optfile))
				{
					throw new Exception(string.Format(Resources.FileNotFound, parser.Optfile));
				}

				// Создаём процессор
				s_bSilentMode = parser.SilentMode;
				// Handlers and settings are all assigned before any Process call.
				var processor = new prcProcessor();
				processor.WarningLevel = parser.WarningLevel;
				processor.OnProgress += processor_OnProgress;
				processor.OnCompleted += processor_OnCompleted;
				processor.OnError += processor_OnError;
				processor.OnMessage += processor_OnMessage;
				processor.OptionFile = parser.Optfile;
				processor.XmlAccess = parser.XmlAccess;
				processor.BackwardCompatibilityEnabled = parser.BackwardCompatibilityEnabled;
				System.Console.Error.WriteLine(Resources.OptfileMessage, parser.Optfile);

				// Вызов процессора
				if (parser.DirectoryMode)
				{
					ProcessDirectory(processor, parser.Input, parser.Output);
				}
				else
				{
					ProcessSingleFile(processor, parser.Input, parser.Output);
				}
			}
			catch (Exception exc)
			{
				// Every failure in Main ends with a printed message only; no exit code is set.
				PrintMessage(exc.Message);
			}
		}

		/// <summary>
		/// Use inside main method to print messages from process component
		/// </summary>
		/// <param name="a_iErrorCode">Номер сообщения</param>
		/// <param name="a_sDescription">Текст сообщения</param>
		private static void processor_OnMessage(int a_iErrorCode, string a_sDescription)
		{
			// -s mutes only processor messages; progress and errors are still printed.
			if (!s_bSilentMode)
			{
				PrintMessage(a_sDescription);
			}
		}

		/// <summary>
		/// Регистрация текущей версии как версии по умолчанию
		/// </summary>
		private static void RegisterCurrentVersionAsDefault()
		{
			// Текущая версия "по умолчанию"
			{
				// Keys are written under HKEY_LOCAL_MACHINE, which needs write rights to that
				// hive.
				RegistryKey writer = EnsureSubKey(domApplicationVersion.DefaultVersionRegistryKey);
				writer.SetValue("CurrentVersion", domApplicationVersion.VersionRegistryName);
			}

			// Данные о версии
			{
				RegistryKey writer = EnsureSubKey(domApplicationVersion.VersionRegistryKey);
				string sExecutablePath = Assembly.GetEntryAssembly().Location;
				string sCurrentVersionConfigDirectory = Path.GetDirectoryName(sExecutablePath);
				writer.SetValue("ExecutablePath", sExecutablePath);
				// The directory values are stored with a trailing backslash.
				writer.SetValue("ConfigDir", sCurrentVersionConfigDirectory + "\\");
				writer.SetValue("ParentDir", Directory.GetParent(sCurrentVersionConfigDirectory).FullName + "\\");
				writer.SetValue("Version", string.Format("{0}.{1}.{2}", 
					"2020",
					"0",
					"2"));
				writer.SetValue("Codebase", domApplicationVersion.Codebase);
			}
		}

		/// <summary>
		/// Проверить и при необходимости создать заданный раздел
		/// </summary>
		/// <param name="a_sPath">Путь</param>
		/// <returns></returns>
		private static RegistryKey EnsureSubKey(string a_sPath)
		{
			// The key is opened writable first and created only when it does not exist.
			RegistryKey subKey = Registry.LocalMachine.OpenSubKey(a_sPath, true);
			if (subKey != null)
			{
				return subKey;
			}
			return Registry.LocalMachine.CreateSubKey(a_sPath);
		}

		/// <summary>
		/// Обновление файла оформления на другую версию
		/// </summary>
		/// <param name="a_name">входной файл оформления</param>
		/// <param name="a_pathOutput">выходной каталог</param>
		private static void UpdateFile(string a_pathOutput, string a_name, string a_sAppVersion)
		{
			// Разбор файла
			domOptfileReaderUniversal serializer = new domOptfileReaderUniversal((INotifierInteractive)null);

			// Проверка наличия каталога
			if (!Directory.Exists(Path.GetDirectoryName(a_pathOutput))) Directory.CreateDirectory(Path.GetDirectoryName(a_pathOutput));

			System.Console.Write(a_name);

			// Копирование во временный каталог
			string sTempDir = Path.Combine(Path.GetTempPath(), Path.GetFileName(a_name));
			if (File.Exists(sTempDir)) File.Delete(sTempDir);
			File.Copy(a_name, sTempDir);

			// Чтение
			domOptfile optfile = serializer.Load(sTempDir);
			System.Console.Write(".");

			// Попытка найти перечисление исполнений пп
			string sVersionString = domApplicationVersion.FullyQualifiedVersionString;
			// Будем считать, что файл старый и по идее перечисления нет
			optfile.Info.RevisionList.Clear();
			optfile.Info.SpecialNotes = string.Format("Requires {0} or higher", sVersionString);
			if (!string.IsNullOrEmpty(a_sAppVersion))
			{
				optfile.FileCreatorVersion = a_sAppVersion;
			}

			// Обновим данные копирайта
			optfile.Info.CreatedBy = "Manufacturing Post Processor Utility";
			optfile.Info.LastModifiedBy = optfile.Info.CreatedBy;
			// The creation time is stored in UTC, and the modified time is set equal to it.
			optfile.Info.CreatedDate = TimeZone.CurrentTimeZone.ToUniversalTime(DateTime.Now);
			optfile.Info.LastModifiedDate = optfile.Info.CreatedDate;
			// Сохранение
			System.Console.Write(".");

			string sFile = a_pathOutput;
			// An output that ends in .pmoptz or is an existing file (by default the input itself) is the file to
			// write, saved under its .pmoptz name; any other output is a folder
			if (Path.GetExtension(sFile) != ".pmoptz" && !File.Exists(sFile))
			{
				sFile = Path.Combine(sFile, Path.GetFileName(a_name));
			}
			optfile.Save(sFile);
			System.Console.WriteLine("OK");
		}

		/// <summary>
		/// Вывести на экран бегущие точки
		/// </summary>
		private static void Dotting()
		{
			// This loop runs until the thread is aborted by RunProcessing.
			while (true)
			{
				System.Console.Error.Write(".");
				Thread.Sleep(500);
			}
		}

		/// <summary>
		/// Выполнить постпроцессирование для одного файла
		/// </summary>
		/// <param name="a_processor">процессор</param>
		/// <param name="a_sInput">входной файл</param>
		/// <param name="a_sOutput">выходной файл</param>
		private static void ProcessSingleFile(prcProcessor a_processor, string a_sInput, string a_sOutput)
		{
			if (!File.Exists(a_sInput))
			{
				System.Console.Error.Write(Resources.FileNotFound, a_sInput);
				return;
			}
			RunProcessing(a_processor, a_sInput, a_sOutput);
		}

		/// <summary>
		/// Выполнить постпроцессирование для всего каталога
		/// </summary>
		/// <param name="a_processor">процессор</param>
		/// <param name="a_sInput">входной файл</param>
		/// <param name="a_sOutput">выходной файл</param>
		private static void ProcessDirectory(prcProcessor a_processor, string a_sInput, string a_sOutput)
		{
			if (!Directory.Exists(a_sInput))
			{
				System.Console.Error.Write(Resources.FileNotFound, a_sInput);
				return;
			}

			// Проверим и обеспечим наличие завершающего слэша в имени каталога вывода
			if (!string.IsNullOrEmpty(a_sOutput) && !a_sOutput.EndsWith("\\"))
			{
				a_sOutput = a_sOutput + "\\";
			}

			// Перебираем файлы из заданного каталога
			foreach (string sFile in Directory.GetFiles(a_sInput))
			{
				// Проверка расширения
				if (prcProcessor.IsSourceFile(sFile))
				{
					RunProcessing(a_processor, sFile, a_sOutput);
				}
			}
		}

		/// <summary>
		/// Выполняет вызов процессора
		/// </summary>
		/// <param name="a_processor">процессор</param>
		/// <param name="a_sInputFile">входной файл</param>
		/// <param name="a_sOutputFile">выходной файл или каталог</param>
		private static void RunProcessing(prcProcessor a_processor, string a_sInputFile, string a_sOutputFile)
		{
			// Тренируем нервы пользователя
			Thread thread = new Thread(Dotting);
			PrintMessage(Resources.ReadingMessage);
			thread.Start();

			// Вызов процессора
			try
			{
				a_processor.SourceFile = a_sInputFile;
				a_processor.OutputFile = a_sOutputFile;
				a_processor.Process(null);
				thread.Abort();
				PrintProcessingEnd();
			}
			catch (Exception exc)
			{
				thread.Abort();
				PrintMessage(exc.Message);
			}
		}

		/// <summary>
		/// Процессор сообщает о произошедшем сбое
		/// </summary>
		/// <param name="a_iErrorCode">код ошибки</param>
		/// <param name="a_sDescription">описание ошибки</param>
		/// <param name="a_iStage">стадия обработки, на которой произошла ошибка</param>
		private static void processor_OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
		{
		}

		/// <summary>
		/// Обработка окончена
		/// </summary>
		/// <param name="a_iStep">шаг</param>
		/// <param name="a_iTotal">шагов всего</param>
		/// <param name="a_iStage">стадия обработки</param>
		/// <param name="a_iErrorCode">код завершения</param>
		private static void processor_OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
		{
			// Completion is reported with the same progress line.
			processor_OnProgress(a_iStep, a_iTotal, a_iStage);
		}

		/// <summary>
		/// Процессор сообщает о продвижении обработки
		/// </summary>
		/// <param name="a_iStep">текущий шаг</param>
		/// <param name="a_iTotal">число шагов порядка 100</param>
		/// <param name="a_iStage">текущая стадия</param>
		private static void processor_OnProgress(int a_iStep, int a_iTotal, int a_iStage)
		{
			// The percentage is an integer. Step 37 of 74 prints 50, and a total of 0 prints 0
			// instead of dividing by zero.
			PrintMessage(Resources.ProgressMessage + ".", a_iStep,
				a_iTotal == 0 ? 0 : a_iStep * 100 / a_iTotal);
		}
	}
}
