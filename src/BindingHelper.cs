/*
 * Wraps one COM object so its members can be read, written and called by name at run time through
 * the type obtained from a class ID. Each call goes through Type.InvokeMember on that type, with
 * the wrapped object as the target.
 */
using System;
using System.Reflection;

namespace Bridarex {
	/// <summary>
	/// 型不明のインスタンスをバインドするために使われるクラス
	/// </summary>
	class BindingHelper {
		public String clsId;
		public Guid guid;
		public object comObject;
		public Type objectType;
		public BindingHelper(string aCLSID, object aComObject) {
			clsId = aCLSID;
			// The class ID string must be in a format that the Guid constructor accepts, or
			// construction throws before any field after clsId is set.
			guid = new Guid(clsId);
			objectType = Type.GetTypeFromCLSID(guid);
			comObject = aComObject;
		}

		public object getProperty(String propertyName) {
			// This is late binding: the member name is resolved only when the call is made, so a
			// misspelled name fails at run time, not at compile time.
			return objectType.InvokeMember(propertyName, BindingFlags.GetProperty, null, comObject, null);
		}

		/// <summary>
		/// バインドされた型が持つプロパティにアクセスする
		/// </summary>
		/// <param name="propertyName">アクセスしたいプロパティの名前</param>
		/// <param name="value">propertyNameに代入される値</param>
		public void setProperty(String propertyName, object value) {
			objectType.InvokeMember(propertyName, BindingFlags.SetProperty, null, comObject, new object[] { value });
		}

		/// <summary>
		/// This overload wraps the single argument in a one-element array. The overload below
		/// passes its array through unchanged.
		/// </summary>
		public object Invoke(String methodName, object argument) {
			return objectType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, comObject, new object[] { argument });
		}

		public object Invoke(String methodName, object[] arguments) {
			return objectType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, comObject, arguments);
		}
	}
}
