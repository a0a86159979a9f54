// Stand-in for Unity's Java bridge and, behind it, the Zapr Android SDK: there is no Java here, so
// each native call is written to the console and kept in AndroidJavaObject.calls for a reader.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class NativeCall {
		public string className;
		public string methodName;
		public object[] args;

		/// <summary>
		/// The method and its arguments, e.g. "start(activity)"; null shows as "null".
		/// </summary>
		public override string ToString() {
			return methodName + "(" + string.Join(", ", args.Select(arg => arg ?? "null")) + ")";
		}
	}

	public class AndroidJavaObject {
		public static readonly List<NativeCall> calls = new List<NativeCall>();

		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
		}

		public void Call(string methodName, params object[] args) {
			NativeCall call = new NativeCall { className = className, methodName = methodName, args = args };
			calls.Add(call);
			Console.WriteLine(className + "." + call);
		}

		public override string ToString() {
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		private static readonly Dictionary<string, Dictionary<string, object>> staticFields = new Dictionary<string, Dictionary<string, object>>();

		public AndroidJavaClass(string className) : base(className) {
		}

		public T GetStatic<T>(string fieldName) {
			Dictionary<string, object> fields;
			object value;
			if (staticFields.TryGetValue(className, out fields) && fields.TryGetValue(fieldName, out value)) {
				return (T)value;
			}
			return default(T);
		}

		public void SetStatic<T>(string fieldName, T value) {
			if (!staticFields.ContainsKey(className)) {
				staticFields[className] = new Dictionary<string, object>();
			}
			staticFields[className][fieldName] = value;
		}
	}
}
