// Stand-in for the engine's Java bridge (UnityEngine.AndroidJavaObject / AndroidJavaClass) on a
// plain model of the device, answering only the Java calls the game makes: the current activity,
// its package manager (no other app is installed: getLaunchIntentForPackage answers null), its
// content resolver, Settings.Secure "android_id" (derived from this machine's name), Uri.parse and
// GoogleApiAvailability.isGooglePlayServicesAvailable (answers AndroidDevice.PlayServicesStatus,
// 0 = SUCCESS by default). Any other call throws AndroidJavaException, as a missing Java method does.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal object value;   // the Java object's own state (a Uri's text, an Intent's package...)

        internal AndroidJavaObject(string className, object value, bool unused)
        {
            this.className = className;
            this.value = value;
        }

        public T Call<T>(string methodName, params object[] args) { return AndroidDevice.As<T>(AndroidDevice.Invoke(this, methodName, args)); }
        public void Call(string methodName, params object[] args) { AndroidDevice.Invoke(this, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return AndroidDevice.As<T>(AndroidDevice.InvokeStatic(className, methodName, args)); }
        public T GetStatic<T>(string fieldName) { return AndroidDevice.As<T>(AndroidDevice.GetStatic(className, fieldName)); }

        public void Dispose() { }

        public override string ToString() { return className + (value != null ? "(" + value + ")" : ""); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, null, false)
        {
            AndroidDevice.FindClass(className);
        }
    }

    /// <summary>The device behind the bridge.</summary>
    public static class AndroidDevice
    {
        /// <summary>TEST ONLY: what GoogleApiAvailability.isGooglePlayServicesAvailable answers;
        /// 0 (SUCCESS, the default) means Google Play services are there.</summary>
        public static int PlayServicesStatus = 0;

        private const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        private const string Activity = "com.unity3d.player.UnityPlayerActivity";
        private const string PackageManager = "android.content.pm.PackageManager";
        private const string ContentResolver = "android.content.ContentResolver";
        private const string Secure = "android.provider.Settings$Secure";
        private const string Uri = "android.net.Uri";
        private const string ApiAvailability = "com.google.android.gms.common.GoogleApiAvailability";

        private static readonly HashSet<string> classes = new HashSet<string> { UnityPlayer, Secure, Uri, ApiAvailability };
        private static AndroidJavaObject activity;
        private static readonly AndroidJavaObject packageManager = new AndroidJavaObject(PackageManager, null, false);
        private static readonly AndroidJavaObject contentResolver = new AndroidJavaObject(ContentResolver, null, false);
        private static readonly AndroidJavaObject apiAvailability = new AndroidJavaObject(ApiAvailability, null, false);

        internal static void FindClass(string className)
        {
            if (!classes.Contains(className))
                throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        internal static object GetStatic(string className, string field)
        {
            if (className == UnityPlayer && field == "currentActivity")
                return activity ?? (activity = new AndroidJavaObject(Activity, null, false));
            throw new AndroidJavaException("java.lang.NoSuchFieldError: " + className + "." + field);
        }

        internal static object InvokeStatic(string className, string method, object[] args)
        {
            if (className == Secure && method == "getString" && Arg(args, 0) == (object)contentResolver)
                return (string)Arg(args, 1) == "android_id" ? AndroidId() : null;
            if (className == Uri && method == "parse")
                return new AndroidJavaObject(Uri, Arg(args, 0), false);
            if (className == ApiAvailability && method == "getInstance")
                return apiAvailability;
            throw NoMethod(className, method);
        }

        internal static object Invoke(AndroidJavaObject obj, string method, object[] args)
        {
            if (obj is AndroidJavaClass)
                return InvokeStatic(obj.className, method, args);
            switch (obj.className + "." + method)
            {
                case Activity + ".getPackageManager": return packageManager;
                case Activity + ".getContentResolver": return contentResolver;
                case Activity + ".setData":
                case Activity + ".startActivity":
                    // The intent's own app would open; there is none on this device besides the game.
                    return null;
                case PackageManager + ".getLaunchIntentForPackage":
                    return null;   // no such app installed
                case ApiAvailability + ".isGooglePlayServicesAvailable":
                    return PlayServicesStatus;
            }
            throw NoMethod(obj.className, method);
        }

        internal static T As<T>(object result)
        {
            if (result == null) return default(T);
            if (result is T) return (T)result;
            return (T)Convert.ChangeType(result, typeof(T));
        }

        private static object Arg(object[] args, int i)
        {
            return args != null && args.Length > i ? args[i] : null;
        }

        private static Exception NoMethod(string className, string method)
        {
            return new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + method);
        }

        /// <summary>64-bit hex id, the same on every run on this machine.</summary>
        private static string AndroidId()
        {
            using (var sha = SHA256.Create())
            {
                byte[] h = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                var sb = new StringBuilder();
                for (int i = 0; i < 8; i++) sb.Append(h[i].ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
