/*
 * Sends a game event to Firebase Analytics under the event's name.
 */
using Firebase.Analytics;

public class FireBaseCore {
    /// <summary>
    /// 记录一个不带参数的事件
    /// </summary>
    public static void logEvent(FireBaseEvents firebaseEvent) {
        FirebaseAnalytics.LogEvent(firebaseEvent.ToString());
    }
}
