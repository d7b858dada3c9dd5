namespace ChartboostSDK
{
	/// <summary>
	/// C# enum counterpart to the java CBClickError.java
	/// </summary>
	public enum CBClickError {
		/// <summary>
		/// Reasons a Chartboost ad click can fail, matching the Java constants.
		/// </summary>
		UriInvalid,
		UriUnrecognized,
		// Returned when an ad with deferred deeplinking turned on is not validated by age gate, and tries to show up.
		AgeGateFailure,
		// Returned when internal error happens
		Internal
	}
}
