// Plain stand-in for Unity's crash-report service (UnityEngine.CrashLog), which no registry
// serves: it writes its start to standard output and reports nothing.
using System;

namespace UnityEngine.CrashLog
{
	public static class CrashReporting
	{
		public static void Init(string appId, string version, string userId)
		{
			Console.WriteLine("Crash reporting started: " + appId);
		}
	}
}
