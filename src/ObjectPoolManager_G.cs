/*
 * Keeps inactive GameObjects grouped by prefab name and hands them back before making new ones.
 * SpawnObject takes the first pooled object for a name; if there is none, it loads and caches the
 * prefab from Resources and instantiates it. RecycleObject deactivates an object and files it
 * under its name with "(Clone)" removed, which matches the name used to spawn it. GetInstance
 * creates the one shared instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池模式
/// C#特点3：数据结构
/// </summary>
public class ObjectPoolManager_G
{
    //单例模式
    private static ObjectPoolManager_G instance;
    /// <summary>
    /// 对象字典 <对象名， 对象列表 >
    /// </summary>
    private Dictionary<string, List<GameObject>> pool; 

    private Dictionary<string, GameObject> prefabs;

    private string loadPrefabPath;
    // 委托声明
    public ObjectOperation objOperation;

    /// <summary>
    /// Leaves loadPrefabPath null. Concatenating null with a name gives just the name, so prefabs
    /// then load from the Resources root.
    /// </summary>
    private ObjectPoolManager_G() 
    {
        pool = new Dictionary<string, List<GameObject>>();
        prefabs = new Dictionary<string, GameObject>();
    }
    private ObjectPoolManager_G(string prefabPath)
    {
        loadPrefabPath = prefabPath;
        pool = new Dictionary<string, List<GameObject>>();
        prefabs = new Dictionary<string, GameObject>();
    }

    /// <summary>
    /// 单例模式约束该类实例数量只有一个
    /// </summary>
    public static ObjectPoolManager_G GetInstance(string loadPath = "")
    {
        if (instance == null)
        {
            // Only the first call chooses the path; later calls return the existing instance and
            // ignore loadPath.
            if(loadPath != string.Empty)
            {
                instance = new ObjectPoolManager_G(loadPath);
            }
            else
            {
                instance = new ObjectPoolManager_G();
            }
        }
        return instance;
    }
    /// <summary>
    /// 回收物品
    /// </summary>
    /// <param name="obj"></param>
    public void RecycleObject(GameObject obj)
    {
        obj.SetActive(false);

        // Instantiate names copies like "ShootKnife(Clone)". Stripping the suffix files the copy
        // under "ShootKnife", the key SpawnObject looks up.
        string objName = obj.name.Replace("(Clone)", string.Empty);
        if(pool.ContainsKey(objName))
        {
            pool[objName].Add(obj);
        }
        else
        {
            pool.Add(objName, new List<GameObject> { obj});
        }
    }
    /// <summary>
    /// 利用对象预设名生成一个实例对象
    /// </summary>
    /// <param name="objName">预设对象名，与预设名相同便可</param>
    /// <returns></returns>
    public GameObject SpawnObject(string objName)
    {
        GameObject obj = null;
        if (pool.ContainsKey(objName) && pool[objName].Count !=0)
        {
            // The oldest recycled object is handed out first.
            obj = pool[objName][0];
            pool[objName].RemoveAt(0);
        }
        if(obj == null)
        {
            if (!prefabs.ContainsKey(objName))
            {
                // With the path "Prefabs/", "Apple" loads from "Prefabs/Apple". The prefab is
                // cached, so each one is loaded only once.
                prefabs.Add(objName, Resources.Load<GameObject>(loadPrefabPath + objName));
            }
            obj = GameObject.Instantiate(prefabs[objName]);
        }
        obj.SetActive(true);
        // The callback runs on every spawn, pooled or new, after activation.
        if (objOperation != null)
        {
            objOperation(obj);
        }
        return obj;
    }

    public GameObject SpawnObject(string objName, Vector3 pos)
    {
        GameObject obj = SpawnObject(objName);
        // The position is set after activation and after the callback, so it overrides any
        // position they set.
        obj.transform.position = pos;
        return obj;
    }
}
