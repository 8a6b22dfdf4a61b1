// Stands in for Unity's bridge to Android's Java classes: there is no Android here, so each call is printed.
using System;

namespace UnityEngine {

	public class AndroidJavaObject {
		protected string className;

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public void Call(string method, params object[] args) {
			Console.WriteLine(className + "." + method + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T CallStatic<T>(string method) where T : AndroidJavaObject {
			return (T)new AndroidJavaObject(className);
		}
	}
}
