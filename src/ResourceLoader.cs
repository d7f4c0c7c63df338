/*
 * Loads groups of assets called resource packs one at a time and serves assets from packs that
 * have finished. All state is static, so the API can be called from anywhere. The collections
 * exist only after the instance's _Initialize has run, and loading only moves forward while that
 * instance is updated in the manager tree. LoadResourcePack queues and starts a pack manager. Each
 * update advances the first queued manager and, once it is ready, moves it into the dictionary,
 * where GetResource finds it by mapping an ID range to its pack.
 */
using System.Collections.Generic;
using UnityEngine;
using PRIRORA.Resource;

public class ResourceLoader : Manager {

    #region -- variables --

    /// <summary>
    /// Packs started but not yet ready, in request order.
    /// </summary>
    static List<ResourceManager> s_resourceManagerLoadingList;
    /// <summary>
    /// Finished packs, keyed by the pack each manager reports.
    /// </summary>
    static Dictionary<ResourcePack, ResourceManager> s_resourceManagerDictionary = null;
    bool m_isInitialized = false;

    /// <summary>
    /// Set when a started pack is not ready and cleared once the queue empties, so
    /// HasFinishedLoading is also true before any request.
    /// </summary>
    static bool s_isLoading = false;

    #endregion -- variables --

    #region -- procedures --

    protected override void _Initialize(params object[] param) {
        s_resourceManagerLoadingList = new List<ResourceManager>();
        s_resourceManagerDictionary = new Dictionary<ResourcePack, ResourceManager>();

        Shader.WarmupAllShaders();

        m_isInitialized = true;
    }

    protected override void _Update(float dt) {
        _UpdateResourceLoading(dt);
    }

    protected override bool _HasInitialized() {
        return (m_isInitialized == true);
    }

    #endregion -- procedures --

    #region -- private functions --

    static void _LoadResourcePack(ResourcePack pack) {
        ResourceManager manager = null;
        // Before _Initialize both collections are null and the request is dropped silently.
        if ((s_resourceManagerDictionary == null) ||
            (s_resourceManagerLoadingList == null)) {
            return;
        }
        // A pack that is already loaded, or still loading, is skipped.
        if (!(s_resourceManagerDictionary.ContainsKey(pack)) &&
            !s_resourceManagerLoadingList.Exists(m => m.GetResourcePack() == pack)) {
            // Only Sample and GameScene have managers; any other pack leaves manager null, and
            // nothing is queued or started.
            switch (pack) {
                case ResourcePack.Sample: {
                        manager = new SampleResourceManager();
                        break;
                    }
                case ResourcePack.GameScene: {
                        manager = new GameSceneResourceManager();
                        break;
                    }
                default: {
                        break;
                    }
            }
            if (manager != null) {
                s_resourceManagerLoadingList.Add(manager);
            }
        }
        if (manager != null) {
            // Readiness is read before Initialize runs, so a new manager counts as loading unless
            // it already reports ready.
            s_isLoading = s_isLoading || !manager.HasInitialized();
            manager.Initialize();
        }
    }

    static void _UnloadResourcePack(ResourcePack pack) {
        if (s_resourceManagerDictionary != null) {
            ResourceManager manager = null;
            // Only finished packs are disposed; a pack still queued keeps loading and lands in the
            // dictionary once ready.
            if (s_resourceManagerDictionary.TryGetValue(pack, out manager)) {
                if (manager != null) {
                    manager.Dispose();
                }
                s_resourceManagerDictionary.Remove(pack);
            }
        }
    }

    void _UpdateResourceLoading(float dt) {
        if ((s_resourceManagerLoadingList != null) &&
            (s_resourceManagerDictionary != null)) {
            // Only the first non-null entry is advanced per frame, so packs load in sequence; null
            // entries are skipped.
            for (int i = 0; i < s_resourceManagerLoadingList.Count; i++) {
                ResourceManager manager = s_resourceManagerLoadingList[i];
                if (manager != null) {
                    manager.Update(dt);
                    if (manager.HasInitialized()) {
                        // Dictionary.Add throws on an existing key; _LoadResourcePack skips packs
                        // found in either collection, which keeps one entry per pack.
                        s_resourceManagerDictionary.Add(manager.GetResourcePack(), manager);
                        // The break ends the pass either way, so the next queued pack starts on
                        // the following frame.
                        s_resourceManagerLoadingList.RemoveAt(i--);
                    }
                    break;
                }
            }
            if (s_isLoading && s_resourceManagerLoadingList.Count == 0) {
                s_isLoading = false;
            }
        }
    }

    #endregion -- private functions --

    #region -- getters/setters --

    public static bool HasFinishedLoading {
        get {
            return (s_isLoading == false);
        }
    }

    #endregion -- getters/setters --

    #region -- static functions --

    static ResourcePack _GetResourcePack(PrefabID id) {
        // Both bounds are exclusive, so the Begin and End markers belong to no pack; IDs outside
        // every range get ResourcePack.Size as a no-pack value.
        if (id > PrefabID.Sample_Begin && id < PrefabID.Sample_End) {
            return ResourcePack.Sample;
        }
        else if (id > PrefabID.GameScene_Begin && id < PrefabID.GameScene_End) {
            return ResourcePack.GameScene;
        }
        return ResourcePack.Size;
    }

    static ResourcePack _GetResourcePack(SpriteID id) {
        if (id > SpriteID.GameScene_Begin && id < SpriteID.GameScene_End) {
            return ResourcePack.GameScene;
        }
        return ResourcePack.Size;
    }

    /// <summary>
    /// Every spritesheet ID maps to ResourcePack.Size, so a spritesheet lookup succeeds only if a
    /// manager is stored under that value.
    /// </summary>
    static ResourcePack _GetResourcePack(SpritesheetID id) {
        return ResourcePack.Size;
    }

    public static void LoadResourcePack(ResourcePack pack) {
        _LoadResourcePack(pack);
    }

    public static void UnloadResourcePack(ResourcePack pack) {
        _UnloadResourcePack(pack);
    }

    /// <summary>
    /// Returns null while the pack for the ID is absent or still loading.
    /// </summary>
    public static GameObject GetResource(PrefabID id) {
        GameObject go = null;

        if (s_resourceManagerDictionary != null) {

            ResourcePack pack = _GetResourcePack(id);
            ResourceManager manager = null;

            if (s_resourceManagerDictionary.TryGetValue(pack, out manager)) {
                go = manager.GetResource(id);
            }

        }

        // A scene must be current whenever a prefab is found; setting transform.parent keeps the
        // object's world position.
        if (go != null) {
            // Add a parent to GameObject prefab
            Transform root = SceneManager.Instance.CurrentScene.Root.transform;
            go.transform.parent = root;
        }

        return go;
    }

    public static Sprite GetResource(SpriteID id) {
        Sprite sprite = null;

        if (s_resourceManagerDictionary != null) {

            ResourcePack pack = _GetResourcePack(id);
            ResourceManager manager = null;

            if (s_resourceManagerDictionary.TryGetValue(pack, out manager)) {
                sprite = manager.GetResource(id);
            }

        }

        return sprite;
    }

    public static Sprite[] GetResource(SpritesheetID id) {
        Sprite[] sprites = null;

        if (s_resourceManagerDictionary != null) {

            ResourcePack pack = _GetResourcePack(id);
            ResourceManager manager = null;

            if (s_resourceManagerDictionary.TryGetValue(pack, out manager)) {
                sprites = manager.GetResource(id);
            }

        }

        return sprites;
    }

    #endregion -- static functions --
}
