// Stand-in for the Everyplay recording SDK, a device service: always ready to record; starting and
// stopping are printed, and the metadata is kept and shown with the last recording and the sharing
// modal.
using System;
using System.Collections.Generic;
using System.Linq;

public static class Everyplay
{
	static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

	public static bool IsReadyForRecording() => true;

	public static void StartRecording() => Console.WriteLine("everyplay: recording started");

	public static void StopRecording() => Console.WriteLine("everyplay: recording stopped");

	public static void SetMetadata(string key, object value) => metadata[key] = value;

	public static void PlayLastRecording() => Console.WriteLine("everyplay: play last recording" + Metadata());

	public static void ShowSharingModal() => Console.WriteLine("everyplay: sharing modal" + Metadata());

	static string Metadata() => string.Concat(metadata.Select(p => " " + p.Key + "=" + p.Value));
}
