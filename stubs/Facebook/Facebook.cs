// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service: init, login answering with the
// read permissions granted, logout and app invites answering with the link, each printed.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IAppInviteResult : IResult
	{
	}

	class Result : ILoginResult, IAppInviteResult
	{
		public string Error => null;
		public bool Cancelled => false;
		public string RawResult { get; set; }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static void Init()
		{
			IsInitialized = true;
			Console.WriteLine("facebook: init");
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			string granted = string.Join(",", permissions);
			Console.WriteLine("facebook: login " + granted);
			// The callback runs at once and always reports success. The real SDK shows a dialog,
			// calls back later, and can report an error or cancellation.
			callback(new Result { RawResult = "{\"granted_permissions\":\"" + granted + "\"}" });
		}

		public static void LogOut() => Console.WriteLine("facebook: logout");

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
			{
				Console.WriteLine("facebook: app invite " + appLinkUrl);
				callback(new Result { RawResult = appLinkUrl.ToString() });
			}
		}
	}
}
