// Stand-in for the game engine's bridge to Android's Java classes: there is no Java runtime
// here, so a call is only logged.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string ClassName;

		public AndroidJavaObject(string className)
		{
			ClassName = className;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("[Android] " + ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
			return default(T);
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(ClassName + "." + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
