// Plain stand-in for the OneSignal push service, which no registry serves: it writes its start to
// standard output and sends nothing.
using System;

public class OneSignal
{
	public static void Init(string appId, string googleProjectNumber)
	{
		Console.WriteLine("Push notifications started: " + appId);
	}
}
