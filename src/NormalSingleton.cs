/*
 * Lazily made single instance of a plain class. Singleton<T> is the same thing under a second
 * name: it only derives, so NormalSingleton<T>.Instance and Singleton<T>.Instance are one object.
 */

/// <summary>
/// 普通单例（懒汉式）
/// </summary>
public class NormalSingleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}

/// <summary>
/// 单例，与NormalSingleton相同
/// </summary>
public class Singleton<T> : NormalSingleton<T> where T : class, new()
{
}
