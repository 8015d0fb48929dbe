/*
 * Device checks made through the Java bridge.
 */
using UnityEngine;

public class CommonUtil {
    //ConnectionResult.SUCCESS
    private const int PLAY_SERVICES_SUCCESS = 0;

    /// <summary>
    /// 设备上的Google Play服务是否可用
    /// </summary>
    public static bool IsPlayServicesConnectSuccess() {
        try {
            // The using blocks dispose each Java reference once the check returns.
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            using (AndroidJavaClass availabilityClass = new AndroidJavaClass("com.google.android.gms.common.GoogleApiAvailability"))
            using (AndroidJavaObject availability = availabilityClass.CallStatic<AndroidJavaObject>("getInstance")) {
                // isGooglePlayServicesAvailable returns a status code. Only the success code
                // counts as available, and every other code gives false.
                return availability.Call<int>("isGooglePlayServicesAvailable", currentActivity) == PLAY_SERVICES_SUCCESS;
            }
        } catch (System.Exception e) {
            // Any exception thrown by the Java calls ends here and is reported as unavailable
            // rather than rethrown.
            Debug.Log("Google Play services unavailable: " + e.Message);
            return false;
        }
    }
}
