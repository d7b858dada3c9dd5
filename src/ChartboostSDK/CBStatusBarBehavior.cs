namespace ChartboostSDK
{
	/// <summary>
	/// C# enum counterpart to the java CBStatusBarBehavior.java
	/// </summary>
	public enum CBStatusBarBehavior {
		/// <summary>
		/// How Chartboost ads treat the device status bar.
		/// </summary>
		Ignore,
		RespectButtons,
		Respect
	}
}
