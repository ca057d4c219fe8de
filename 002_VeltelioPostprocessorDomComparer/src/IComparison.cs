/*
 * Contract for comparing two files: each side is loaded from its own path, and the comparison
 * accepts visitors and is a child of a comparer application.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
	public interface IComparison : IAcceptor<IComparisonVisitor>, IChild<domComparerApplication>
	{
		void LoadFirst(string a_path);
		void LoadSecond(string a_path);
		string FirstFileName
		{
			get;
		}
		string SecondFileName
		{
			get;
		}
		
		/// <summary>
		/// Загружает файлы и проводит сравнение
		/// </summary>
		void Update(string a_firstPath, string a_secondPath);
	}
}
