namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using System;
	#endregion

	/// <summary>
	/// Gives a value made on first demand: the delegate runs once, on the first Get, and its result
	/// is kept. A value at hand converts to a retriever that gives it.
	/// </summary>
	public class domRetriever<T>
	{
		private Func<T> m_create;
		private T m_value;
		private bool m_created;

		public domRetriever(Func<T> a_create)
		{
			m_create = a_create;
		}

		public T Get()
		{
			if (!m_created)
			{
				m_value = m_create();
				m_created = true;
			}
			return m_value;
		}

		public static implicit operator domRetriever<T>(T a_value)
		{
			return new domRetriever<T>(() => a_value);
		}
	}
}
