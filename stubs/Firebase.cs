// Stand-in for Firebase Analytics: prints each event and keeps the list of events logged so a check can read it.
using System;
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		/// <summary>The events logged so far, in order.</summary>
		public static readonly List<string> Events = new List<string>();

		public static void LogEvent(string name)
		{
			Events.Add(name);
			Console.WriteLine("[Firebase event] " + name);
		}
	}
}
