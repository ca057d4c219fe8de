namespace Veltelio.Postprocessor.CommonResources.Properties
{
	///<summary>
	///	Windows message and virtual key codes the controls compare with Message.Msg and Message.WParam
	///</summary>
	public static class Constants
	{
		///<summary>WM_KEYDOWN</summary>
		public const int iWM_KeyDown = 0x0100;

		///<summary>VK_PRIOR (Page Up)</summary>
		public const int iVK_Prior = 0x21;

		///<summary>VK_NEXT (Page Down)</summary>
		public const int iVK_Next = 0x22;
	}
}
