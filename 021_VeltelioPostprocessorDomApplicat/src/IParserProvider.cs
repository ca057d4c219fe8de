using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Application
{
	/// <summary>Интерфейс поставщика парсеров оформления</summary>
	public interface IParserProvider
	{
		/// <summary>Создание парсера оси</summary>
		object ParserOfAxis(IEnumerator<string> a_strings);

		/// <summary>Создание парсера блока данных</summary>
		object ParserOfBlock(IEnumerator<string> a_strings);

		/// <summary>Создание парсера элемента блока данных</summary>
		object ParserOfBlockItem(IEnumerator<string> a_strings);

		/// <summary>Создание парсера подстановки символов</summary>
		object ParserOfCharacterSubstitution(IEnumerator<string> a_strings);

		/// <summary>Создание парсера колонны рабочего окна</summary>
		object ParserOfColumn(IEnumerator<string> a_strings);

		/// <summary>Создание парсера команды</summary>
		object ParserOfCommand(IEnumerator<string> a_strings);

		/// <summary>Создание парсера параметров сверления</summary>
		object ParserOfDrillingParameter(IEnumerator<string> a_strings);

		/// <summary>Создание парсера текстового формата</summary>
		object ParserOfFormat(IEnumerator<string> a_strings);

		/// <summary>Создание парсера групп состояния</summary>
		object ParserOfGroupState(IEnumerator<string> a_strings);

		/// <summary>Создание парсера параметров команды постпроцессирования</summary>
		object ParserOfParameter(IEnumerator<string> a_strings);

		/// <summary>Создание парсера событий RunTime</summary>
		object ParserOfRunTimeEvent(IEnumerator<string> a_strings);

		/// <summary>Создание парсера структуры блока данных</summary>
		object ParserOfStructure(IEnumerator<string> a_strings);

		/// <summary>Создание парсера таблицы</summary>
		object ParserOfTable(IEnumerator<string> a_strings);

		/// <summary>Создание парсера файла CLDATA</summary>
		object ParserOfCldataFile(IEnumerator<string> a_strings);

		/// <summary>Создание парсера выводимого файла</summary>
		object ParserOfOutputFile(IEnumerator<string> a_strings);

		/// <summary>Создание парсера типа MTD</summary>
		object ParserOfMtdType(IEnumerator<string> a_strings);

		/// <summary>Создание парсера текста</summary>
		object ParserOfText(IEnumerator<string> a_strings);

		/// <summary>Создание парсера строки</summary>
		object ParserOfString(IEnumerator<string> a_strings);

		/// <summary>Создание парсера булева значения</summary>
		object ParserOfBool(IEnumerator<string> a_strings);

		/// <summary>Создание парсера ссылки на параметр</summary>
		object ParserOfLink(IEnumerator<string> a_strings);
	}
}
