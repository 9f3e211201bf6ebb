/*
 * Static wrappers that reach the running Unity Android activity through JNI and pass calls on to
 * Java methods named by string, returning any result to C#. Most methods follow the same steps:
 * attach the current thread to the Java VM, load com.unity3d.player.UnityPlayer, read its static
 * currentActivity field, then call a method on that object. GetVersionCode and GetVersionName
 * instead read versionCode and versionName through the Android PackageManager, and they skip the
 * attach step. A renamed Java method breaks only at run time, since the names are plain strings.
 */
using UnityEngine;
using System;

public  class Native_Brige  {

	
	public static void SaveImageFile(byte[] data)  
	{
		// Attaching registers the calling thread with the Java VM, which JNI calls from a thread
		// Unity did not start need before they run.
		AndroidJNI.AttachCurrentThread();
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The C# byte array is handed to the activity's Save_Image method as a Java byte array;
		// what gets written, and where, is decided on the Java side.
		currentActivity.Call("Save_Image",data);
	}

    public static void ShareFuntion() {

        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("Share_Function");

    }
    public static string GetPhoneNumber()
    {

        string phoneNumber = string.Empty;
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Whatever string the activity returns replaces the empty initial value, so the result is
        // whatever the Java side yields.
        phoneNumber = currentActivity.Call<string>("GetPhoneNumber");
        return phoneNumber;
    }
    public static int GetVersionCode()
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        String packageName = currentActivity.Call<string>("getPackageName");
        // A flags value of 0 asks for the basic PackageInfo only, which already carries
        // versionCode and versionName.
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo",packageName, 0);
        return packageInfo.Get<int>("versionCode");
    
    }
    public static string GetVersionName()
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        String packageName = currentActivity.Call<string>("getPackageName");
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);
        return packageInfo.Get<string>("versionName");

    }
    public static bool CheckLootingPhone()
	{
		bool value = false;
		AndroidJNI.AttachCurrentThread();
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		value = currentActivity.Call<bool>("execCmd");
		return value;
	}

    public static void Firebase_FCM() {

        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // CallStatic on an object still invokes a static Java method of the activity class, not an
        // instance method.
        currentActivity.CallStatic("FirebaseMessing");

    }

    public static int GetLanguage() {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return currentActivity.CallStatic<int>("GetLanguage");
    }
    /// <summary>
    /// Unlike the static wrappers, this needs an instance; it tags plugin text with a "Plugin : "
    /// prefix in the Unity log.
    /// </summary>
    public void PluginLog(string text)
    {
        Debug.Log("Plugin : " + text);
    }

}
