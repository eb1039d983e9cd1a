// Stand-in for Unity's Android calls: there is no Java here. It records each call, keeps the fields
// set with Set and SetStatic, hands back a stand-in object for an object field never set, and runs a
// runnable passed to Call at once, as an activity's UI thread would.
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		// "class.method(arguments)" for each call, constructors as "class.new(arguments)".
		public static List<string> Calls = new List<string>();
		internal static Dictionary<string, object> statics = new Dictionary<string, object>();
		Dictionary<string, object> fields = new Dictionary<string, object>();
		protected string className;

		protected AndroidJavaObject() { }

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Record("new", args);
		}

		void Record(string methodName, object[] args) => Calls.Add(className + "." + methodName + "(" + string.Join(",", args) + ")");

		public void Call(string methodName, params object[] args)
		{
			Record(methodName, args);
			foreach (object arg in args) (arg as AndroidJavaRunnable)?.Invoke();
		}

		public void CallStatic(string methodName, params object[] args) => Record(methodName, args);

		public void Set<FieldType>(string fieldName, FieldType val) => fields[fieldName] = val;

		public void SetStatic<FieldType>(string fieldName, FieldType val) => statics[className + "." + fieldName] = val;

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			string key = className + "." + fieldName;
			if (!statics.ContainsKey(key))
				statics[key] = typeof(FieldType) == typeof(AndroidJavaObject) ? new AndroidJavaObject { className = key } : default(FieldType);
			return (FieldType)statics[key];
		}

		public override string ToString() => className;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { this.className = className; }
	}
}
