namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Platform a processor is built for
	///</summary>
	public enum ePlatformName
	{
		x86,
		amd64,
		m_x86 = x86,
		m_x64 = amd64
	}
}
