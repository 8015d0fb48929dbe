/*
 * Gathers device and app facts by reading Unity's Application and SystemInfo properties, turning
 * the system language into a short code, and asking Android's secure settings for the device id
 * through Unity's JNI wrapper classes. The methods keep no state and do not call each other, so
 * they can be used in any order, and each one reads fresh values on every call.
 */
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 设备信息.
/// </summary>
public class DeviceInfo
{
	public DeviceInfo ()
	{
		
	}

	/// <summary>
	/// 获取语言
	/// </summary>
	/// <returns>返回语言简写字符串.</returns>
	public string getLanguage ()
	{
		// Returned for SystemLanguage.Unknown, so callers get this fixed marker instead of the
		// enum name that the fallback below would give.
		string systemLanguageOverride = "default";
		string Language = string.Empty;
		// Maps each listed language to a lowercase code. Norwegian gives the Nynorsk code nn,
		// SerboCroatian gives sr, and the two Chinese script variants add an underscore suffix:
		// ChineseSimplified becomes zh_Hans, while plain Chinese stays zh.
		switch (Application.systemLanguage) {
		case SystemLanguage.Afrikaans: 
			Language = "af";
			break;
		case SystemLanguage.Arabic: 
			Language = "ar";
			break;
		case SystemLanguage.Basque: 
			Language = "eu";
			break;
		case SystemLanguage.Belarusian: 
			Language = "be";
			break;
		case SystemLanguage.Bulgarian: 
			Language = "bg";
			break;
		case SystemLanguage.Catalan: 
			Language = "ca";
			break;
		case SystemLanguage.Chinese: 
			Language = "zh";
			break;
		case SystemLanguage.Czech: 
			Language = "cs";
			break;
		case SystemLanguage.Danish: 
			Language = "da";
			break;
		case SystemLanguage.Dutch: 
			Language = "nl";
			break;
		case SystemLanguage.English: 
			Language = "en";
			break;
		case SystemLanguage.Estonian: 
			Language = "et";
			break;
		case SystemLanguage.Faroese: 
			Language = "fo";
			break;
		case SystemLanguage.Finnish: 
			Language = "fi";
			break;
		case SystemLanguage.French: 
			Language = "fr";
			break;
		case SystemLanguage.German: 
			Language = "de";
			break;
		case SystemLanguage.Greek: 
			Language = "el";
			break;
		case SystemLanguage.Hebrew: 
			Language = "he";
			break;
		case SystemLanguage.Hungarian: 
			Language = "hu";
			break;
		case SystemLanguage.Icelandic: 
			Language = "is";
			break;
		case SystemLanguage.Indonesian: 
			Language = "id";
			break;
		case SystemLanguage.Italian: 
			Language = "it";
			break;
		case SystemLanguage.Japanese: 
			Language = "ja";
			break;
		case SystemLanguage.Korean: 
			Language = "ko";
			break;
		case SystemLanguage.Latvian: 
			Language = "lv";
			break;
		case SystemLanguage.Lithuanian: 
			Language = "lt";
			break;
		case SystemLanguage.Norwegian: 
			Language = "nn";
			break;
		case SystemLanguage.Polish: 
			Language = "pl";
			break;
		case SystemLanguage.Portuguese: 
			Language = "pt";
			break;
		case SystemLanguage.Romanian: 
			Language = "ro";
			break;
		case SystemLanguage.Russian: 
			Language = "ru";
			break;
		case SystemLanguage.SerboCroatian: 
			Language = "sr";
			break;
		case SystemLanguage.Slovak: 
			Language = "sk";
			break;
		case SystemLanguage.Slovenian: 
			Language = "sl";
			break;
		case SystemLanguage.Spanish: 
			Language = "es";
			break;
		case SystemLanguage.Swedish: 
			Language = "sv";
			break;
		case SystemLanguage.Thai: 
			Language = "th";
			break;
		case SystemLanguage.Turkish: 
			Language = "tr";
			break;
		case SystemLanguage.Ukrainian: 
			Language = "uk";
			break;
		case SystemLanguage.Vietnamese: 
			Language = "vi";
			break;
		case SystemLanguage.ChineseSimplified: 
			Language = "zh_Hans";
			break;
		case SystemLanguage.ChineseTraditional: 
			Language = "zh_Hant";
			break;
		case SystemLanguage.Unknown: 
			Language = systemLanguageOverride;
			break;
		}
		// Only a language missing from the switch leaves the string empty. The enum's own name is
		// then returned, so the result is not always a short code.
		if (string.IsNullOrEmpty (Language))
			Language = Application.systemLanguage.ToString ();
		
		return Language;
	}
	/// <summary>
	/// 获取设备版本名.
	/// </summary>
	/// <returns>版本名.</returns>
	public string getVersionName ()
	{
		// The application version string from the player settings, as opposed to the OS or engine
		// version.
		string versionName = Application.version;
		return versionName;
	}
	/// <summary>
	/// 获取设备版本号.(数字)
	/// </summary>
	/// <returns>版本号.</returns>
	public string getVersionCode ()
	{
		string versionCode = string.Empty;
		return versionCode;
	}
	/// <summary>
	/// 获取unity版本.
	/// </summary>
	/// <returns>版本.</returns>
	public string getUnityVersion ()
	{
		return Application.unityVersion;
	}
	/// <summary>
	/// 获得包名.
	/// </summary>
	/// <returns>返回包名字符串.</returns>
	public string getPackageName ()
	{
		// Application.identifier is the bundle or package id the app was built with.
		string packageName = Application.identifier;
		return packageName;
	}
	/// <summary>
	/// 获取平台.
	/// </summary>
	/// <returns>返回平台.</returns>
	public string getOS ()
	{
        string OS = "unknown";

		OS = "android";

		return OS;
	}
	/// <summary>
	/// 获取操作系统版本.
	/// </summary>
	/// <returns>返回受支持的操作系统版本.</returns>
	public string getOSVersion ()
	{
		// A free-form platform description holding the OS name and version, not a bare number.
		string OSversion = SystemInfo.operatingSystem;
		return OSversion;
	}
	/// <summary>
	/// Gets the device model.
	/// </summary>
	/// <returns>The device model.</returns>
	public string getDeviceModel ()
	{
		string deviceModel = SystemInfo.deviceModel;
		return deviceModel;
	}
	/// <summary>
	/// Gets the name of the device.
	/// </summary>
	/// <returns>The device name.</returns>
	public string getDeviceName ()
	{
		// The user-set device name, distinct from the hardware model string above.
		string deviceName = SystemInfo.deviceName;
		return deviceName;
	}
	/// <summary>
	/// Gets the size of the graphics memory.
	/// </summary>
	/// <returns>The graphics memory size.</returns>
	public int getGraphicsMemorySize ()
	{
		// Reported in megabytes by Unity.
		int graphicsMemorySize = SystemInfo.graphicsMemorySize;
		return graphicsMemorySize;
	}
	/// <summary>
	/// Gets the size of the memory.
	/// </summary>
	/// <returns>The memory size.</returns>
	public int getMemorySize ()
	{
		// System RAM, also in megabytes.
		int memorySize = SystemInfo.systemMemorySize;
		return memorySize;
	}
	/// <summary>
	/// Gets the mcc.
	/// </summary>
	/// <returns>The mcc.</returns>
	public int getMcc ()
	{
		return 0;
	}
	/// <summary>
	/// Gets the android identifier.
	/// </summary>
	/// <returns>The android identifier.</returns>
	public string getAndroidId ()
	{
		string androidDeviceId = string.Empty;

		// Walks from Unity's player class to the current activity and its content resolver, which
		// Settings.Secure.getString needs as its first argument.
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject> ("getContentResolver");
		AndroidJavaClass secureClass = new AndroidJavaClass ("android.provider.Settings$Secure");
		//这里的"android_id"相当于SQL中的name='android_id'
		androidDeviceId = secureClass.CallStatic<string> ("getString", contentResolver, "android_id");
		// Each wrapper holds a JNI reference, and disposing releases it now rather than at garbage
		// collection, in reverse order of creation. The returned string is a managed C# copy, so
		// it stays usable afterwards.
		secureClass.Dispose ();
		contentResolver.Dispose ();
		currentActivity.Dispose ();
		unityPlayer.Dispose ();
		return androidDeviceId;
	}
}
