using Stopwatch = System.Diagnostics.Stopwatch;

namespace FlurryAnalytics
{
	public enum UserGender
	{
		None   = 0x0,  // Invalid value.
		Male   = 0x1,  // User is male.
		Female = 0x2   // User is female.
	}

	public enum LogLevel
	{
		/// <summary>
		/// Chosen when SDKSetting.isDebug is false. All is chosen when it is true.
		/// </summary>
		None         = 0,  // Log only fatal exceptions. Default value.
		CriticalOnly = 1,  // Log only application-generated critical messages and fatal exceptions.
		Debug        = 2,  // All SDK debug logging.
		All          = 3   // Log all messages.
	}

	public enum EventRecordStatus
	{
    /// <summary>
    /// Failed is 0, so a default-initialized status reads as a failure.
    /// </summary>
    Failed                = 0x0,
		Recorded              = 0x1,
		UniqueCountExceeded   = 0x2,
    ParamsCountExceeded   = 0x3,
		LogCountExceeded      = 0x4,
		LoggingDelayed        = 0x5
	}
}
