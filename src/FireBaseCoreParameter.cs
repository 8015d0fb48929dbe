/*
 * Sends a game event with one named parameter to Firebase Analytics: a number (pumpkins gained or
 * spent), or the death info of a stage joined into one text value.
 */
using Firebase.Analytics;

public class FireBaseCoreParameter {
    /// <summary>
    /// 记录带一个数值参数的事件
    /// </summary>
    public static void LogEvent(FireBaseEvents firebaseEvent, ParameterName parameterName, int value) {
        FirebaseAnalytics.LogEvent(firebaseEvent.ToString(), parameterName.ToString(), value);
    }

    /// <summary>
    /// 记录死亡信息：关卡名,剩余刀数,其他模式名
    /// </summary>
    public static void LogEvent(FireBaseEvents firebaseEvent, ParameterName parameterName, string stageName, int knifeLeft, string otherModeName) {
        FirebaseAnalytics.LogEvent(firebaseEvent.ToString(), parameterName.ToString(), stageName + "," + knifeLeft + "," + otherModeName);
    }
}
