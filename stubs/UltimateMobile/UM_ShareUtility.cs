// Stand-in for the share sheet of the Ultimate Mobile plug-in (UM_ShareUtility), a device service:
// the caption, the message and the image's size are printed.
using System;
using UnityEngine;

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture) =>
		Console.WriteLine("share: " + caption + " | " + message + " | image " + texture.width + "x" + texture.height);
}
