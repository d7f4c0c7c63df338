using System;
using UnityEngine;

/// <summary>
/// Small helpers shared by the managers and scenes.
/// </summary>
public static class UtilityLib
{
    /// <summary>
    /// Makes the manager, hangs it under the parent and initializes it.
    /// </summary>
    public static T CreateManager<T>(Manager parent, params object[] param) where T : Manager, new()
    {
        T manager = new T();
        manager.SetParent(parent);
        manager.Initialize(param);
        return manager;
    }

    public static void SafeDestroy(GameObject go)
    {
        if (go != null)
        {
            UnityEngine.Object.Destroy(go);
        }
    }

    public static void SafeSetActive(GameObject go, bool isActive)
    {
        if (go != null)
        {
            go.SetActive(isActive);
        }
    }

    /// <summary>
    /// Answers at once from the device's reachability.
    /// </summary>
    public static void CheckForInternetAvailability(Action<bool> callback)
    {
        if (callback != null)
        {
            callback(Application.internetReachability != NetworkReachability.NotReachable);
        }
    }
}
