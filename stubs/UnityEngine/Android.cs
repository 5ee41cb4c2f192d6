// Stand-in for the Android runtime reached through AndroidJavaClass and AndroidJavaObject: objects
// keep what is set on them, java.io.File's exists looks at the file, android.net.Uri.fromFile makes
// a file URI, and startActivity prints the intent's action, type and extras.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;
		readonly object[] args;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		public override string ToString() => args.Length > 0 ? string.Join(",", args) : className;

		public T Call<T>(string methodName, params object[] args)
		{
			if (className == "java.io.File" && methodName == "exists")
				return (T)(object)File.Exists((string)this.args[0]);
			values[methodName == "putExtra" ? (string)args[0] : methodName] = args.Last();
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "startActivity" && args[0] is AndroidJavaObject intent)
				Console.WriteLine("start activity: " + string.Join(" ", intent.values.Select(p => p.Key + "=" + p.Value)));
		}

		public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject("android.net.Uri", "file://" + args[0]);

		public T GetStatic<T>(string fieldName) => typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(fieldName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
