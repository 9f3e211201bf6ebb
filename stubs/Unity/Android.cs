// Stand-in for Unity's Android bridge (AndroidJNI, AndroidJavaClass, AndroidJavaObject): there is no
// device behind it, so every call is answered with the default value of its type, and a Java object
// asked for is a bridge object of its own whose calls are answered the same way.
namespace UnityEngine
{
    public static class AndroidJNI
    {
        /// <summary>0 is JNI_OK: the thread is attached.</summary>
        public static int AttachCurrentThread() { return 0; }
    }

    public class AndroidJavaObject
    {
        internal AndroidJavaObject() { }

        internal static ReturnType Answer<ReturnType>()
        {
            return typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)new AndroidJavaObject() : default(ReturnType);
        }

        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(); }
        public FieldType Get<FieldType>(string fieldName) { return Answer<FieldType>(); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Answer<FieldType>(); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
