using UnityEngine;

namespace Analytics
{
	/// <summary>
	/// User genders.
	/// </summary>
	public enum UserGender
	{
		None,
		Male,
		Female,
	}

	/// <summary>
	/// Event record statuses.
	/// </summary>
	public enum EventRecordStatus
	{
		/// <summary>
		/// Outcome of logging one analytics event.
		/// </summary>
		Failed,
		Recorded,
		UniqueCountExceeded,
		ParamsCountExceeded,
		LogCountExceeded,
		LoggingDelayed,
	}


	/// <summary>
	/// Log levels.
	/// </summary>
	public enum LogLevel
	{
		/// <summary>
		/// How much the analytics layer logs, from nothing to everything.
		/// </summary>
		None,
		CriticalOnly,
		Debug,
		All,
	}
}
