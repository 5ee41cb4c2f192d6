// Stand-ins for device services: Google Analytics screen hits and the share sheet of the
// UM_ShareUtility plug-in, each printing what it was asked.
using System;
using UnityEngine;

public static class GoogleAnalytics
{
	public static class Client
	{
		public static void SendScreenHit(string screenName) => Console.WriteLine("analytics: " + screenName);
	}
}

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture) =>
		Console.WriteLine("share: " + caption + " | " + message + " | image " + texture.width + "x" + texture.height);
}
