// Stand-in for the Google Analytics plug-in, an analytics service: a screen hit is printed.
using System;

public static class GoogleAnalytics
{
	public static class Client
	{
		public static void SendScreenHit(string screenName) => Console.WriteLine("analytics: " + screenName);
	}
}
