/*
 * Loads Unity asset bundles by relative path and shares them across every loader instance through
 * a static path-keyed table with reference counts. Each instance records the paths it holds in its
 * own set. Release on a path, or Release of the whole instance when it is destroyed, drops only
 * those references and disposes an entry once its count reaches zero. The _Load coroutine builds a
 * URL from persistent storage or streaming assets, downloads with retries, extracts the main
 * asset, texture or audio clip, and reports through the item's OnLoaded or OnFailed;
 * CreateFromFile does the same synchronously. getResource reads the shared table first, then
 * objects that PreLoad registered under their names.
 */
using System.Text;
using System;
using com.syvanex.data;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetLoader : MonoBehaviour
{
    /// <summary>
    /// WWW loaders parked by path until they finish. _Load takes one over when it needs the same
    /// path; otherwise ReleaseUnUsedAssetBundle disposes it.
    /// </summary>
    static readonly Dictionary<string, WWW> unusedBundles = new Dictionary<string, WWW>();

    /// <summary>
    /// Shared by all instances; an entry's refCount is meant to count the holders of that path, and
    /// the entry is disposed and removed when it reaches zero.
    /// </summary>
    protected static Dictionary<string, BundleItem> globalLoadingBundles = new Dictionary<string, BundleItem>();

    public const int NativeVersionCode = 101;

    public static void AddUnusedBundle(string path, WWW www)
    {
        WWW tmp;
        // Only one loader is kept per path, so an earlier one under the same key is disposed
        // before being replaced.
        if (unusedBundles.TryGetValue(path, out tmp))
        {
            tmp.Dispose();
        }
        unusedBundles[path] = www;
    }

    /// <summary>
    /// Endless coroutine that removes at most one finished, failed or null loader per pass and then
    /// starts a new enumeration, because the dictionary cannot be enumerated further after a
    /// Remove.
    /// </summary>
    public static IEnumerator ReleaseUnUsedAssetBundle()
    {
        for (; ; )
        {
            bool deleted = false;

            foreach (var itr in unusedBundles)
            {
                var www = itr.Value;

                if(www != null)
                {
                    if (www.isDone || www.error != null)
                    {
                        www.Dispose();
                        unusedBundles.Remove(itr.Key);
                        deleted = true;
                    }
                }
                else
                {
                    unusedBundles.Remove(itr.Key);
                    deleted = true;
                }

                if (deleted)  // rebuild iterator
                    break;
            }
            // It waits two seconds only after a full pass removes nothing, so several finished
            // loaders are cleared within the same frame.
            if (!deleted)
                yield return new WaitForSeconds(2);
        }
    }

    /// <summary>
    /// Filled by PreLoad and keyed by object name rather than bundle path; getResource checks it
    /// only when no bundle entry matches.
    /// </summary>
    internal static readonly Dictionary<string, UnityEngine.Object> preloadedResources = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Bundle paths that PreLoad has already started; Clean skips disposing these.
    /// </summary>
    private static readonly HashSet<string> prloadedAssets = new HashSet<string>();
    private const string fpsGunPath = "model/fps/";

    public const string Path_FP = "model/fpsrole/m01";
    public const string Path_FPObserve = "model/fpsrole/fpobserve";

    public static string WebResources
    {
        get;
        private set;
    }

    private static string _streamingPath;
    public static string streamingPath
    {
        get
        {
            // Cached on first use; strips the jar URL prefix and the "!/" separator so the path
            // can be passed to AssetBundle.CreateFromFile.
            return _streamingPath ?? (_streamingPath = Application.streamingAssetsPath
               .Replace("jar:file://", string.Empty).Replace("!/", "!"));
        }
    }

    private static string _persistentDataPath;
    public static string persistentDataPath
    {
        get
        {
            if (_persistentDataPath == null)
            {
                _persistentDataPath = Application.persistentDataPath;
                // The fallback applies only when the platform reports an empty path or the root
                // "/"; the result is cached, so the checks run once.
                if (string.IsNullOrEmpty(_persistentDataPath) || _persistentDataPath.Equals("/"))
                {
                    if (File.Exists("/mnt/sdcard"))
                    {
                        if (!Directory.Exists("/mnt/sdcard/com.crisisfire.android"))
                        {
                            Directory.CreateDirectory("/mnt/sdcard/com.crisisfire.android");
                        }
                        _persistentDataPath = "/mnt/sdcard/com.crisisfire.android";
                    }
                    else
                    {
                        _persistentDataPath = Application.temporaryCachePath;
                    }
                }
            }
            return _persistentDataPath;
        }
    }

    public static int version;
    public static HashSet<string> apkResources;
    public static void EnableWebLoad(HashSet<string> apkResources, string webSite)
    {
        WebResources = webSite;
        AssetLoader.apkResources = apkResources;
    }

    public static bool IsResFromWeb(string res)
    {
        return false;
    }

    public static bool IsLevelFromWeb(string res)
    {
        return false;
    }

    /// <summary>
    /// True once EnableWebLoad has stored a non-empty site.
    /// </summary>
    public static bool IsWebLoadEnabled
    {
        get { return !string.IsNullOrEmpty(WebResources); }
    }

    /// <summary>
    /// Returns null when the path is in neither table or the stored object is not a T, since the
    /// cast uses as.
    /// </summary>
    public static T getResource<T>(string path) where T : UnityEngine.Object
    {
        BundleItem bi;

        if (globalLoadingBundles.TryGetValue(path, out bi))
        {
            return bi.getResource<T>();
        }
        else
        {
            UnityEngine.Object res;
            if (preloadedResources.TryGetValue(path, out res))
            {
                return res as T;
            }
        }
        return null;
    }

    public static int getResourceRefCount(string path)
    {
        BundleItem bi;
        if (globalLoadingBundles.TryGetValue(path, out bi))
        {
            return bi.refCount;
        }
        return 0;
    }

    /// <summary>
    /// Adds a reference only to an entry that already exists and does not record the path in any
    /// instance's set, so the count must later be dropped with a forced Release; it returns 0 for
    /// unknown paths.
    /// </summary>
    public static int IncRef(string path)
    {
        BundleItem bi;
        if (globalLoadingBundles.TryGetValue(path, out bi))
        {
            return ++bi.refCount;
        }
        return 0;
    }

    public static GameObject getPreviwerGun(string name)
    {
        return getResource<GameObject>(fpsGunPath + name + "_gun");
    }

    public void ReleasePreviwerGun(string name)
    {
        string path = fpsGunPath + name + "_gun";
        Release(path);
    }

    public static GameObject getRoleResource(Role role, bool fps)
    {
        string path;
        if (fps)
            path = "model/fpsrole/" + role.fp;
        else
            path = "model/tps/" + role.tp;
        return getResource<GameObject>(path);
    }

    public static GameObject getFpsResource(string gunName, int bodyId = 0)
    {
        string path = fpsGunPath + gunName + "_fps";
        GameObject body = getResource<GameObject>(path);
        return body;
    }

    public static void ApplyFpsResource(GameObject go, string gunName, int bodyId)
    {
        GameObject preloaded_body = getResource<GameObject>("model/fps/body" + bodyId);
        if (preloaded_body != null)
        {
            FpsBodyHolder bodyHolder = preloaded_body.GetComponent<FpsBodyHolder>();
            bodyHolder.Apply(go);
        }
    }

    public static void Report()
    {
        Debug.Log("--assetloader report--");
        foreach (var entry in globalLoadingBundles)
        {
            Debug.Log(entry.Key + ": " + entry.Value.refCount);
        }
        Debug.Log("--assetloader finish--");
    }

    #region Global Bundle Management

    protected HashSet<string> selfLoadings = new HashSet<string>();

    /// <summary>
    /// Without force it does nothing unless this instance recorded the path. With force it can drop
    /// a reference added by IncRef. For example, refCount 2 becomes 1 and returns false; a second
    /// call reaches 0, disposes and returns true.
    /// </summary>
    public bool Release(string path, bool force = false)
    {
        bool contains = selfLoadings.Remove(path);
        if (!contains && !force)
            return false;
        BundleItem bi;
        if (!globalLoadingBundles.TryGetValue(path, out bi))
            return false;
        if (--bi.refCount > 0)
            return false;

        bi.Dispose(true);

        globalLoadingBundles.Remove(path);

        return true;
    }

    public static float LastAccessLoadedResTime { get; private set; }

    /// <summary>
    /// StopAllCoroutines first halts this instance's pending _Load runs before their references are
    /// dropped.
    /// </summary>
    public void Release()
    {
        StopAllCoroutines();

        // The set is swapped for an empty one before iterating, so the instance can be reused
        // after the release with no stale paths.
        var selfList = selfLoadings;
        selfLoadings = new HashSet<string>();
        foreach (string path in selfList)
        {
            BundleItem bi;
            if (!globalLoadingBundles.TryGetValue(path, out bi))
                continue;

            if (--bi.refCount > 0)
                continue;
            // release resource
            bi.Dispose(true);

            globalLoadingBundles.Remove(path);
        }
    }

    /// <summary>
    /// Clears the shared table entirely. Entries whose path was preloaded are removed from the
    /// table but not disposed, and every instance's own set is left unchanged.
    /// </summary>
    public static void Clean()
    {
        // clean all none preloaded assets
        var old = globalLoadingBundles;
        globalLoadingBundles = new Dictionary<string, BundleItem>();

        foreach (var item in old.Values)
        {
            if (prloadedAssets.Contains(item.assetPath))
                continue;
            item.Dispose(true);
        }
    }

    public void OnDestroy()
    {
        Release();
    }

    #endregion

    #region Finding Item
    public static string FindingItem(string name)
    {
        return string.Format("model/Finding_Item/{0}", name);
    }
    #endregion

    #region Fps Character

    public IEnumerator LoadFPObserver()
    {
        yield return Load(Path_FPObserve, false, true);
    }

    /// <summary>
    /// Adds references without loading. The role path is "model/fpsrole/" plus role.fp in first
    /// person or "model/tps/" plus role.tp, and the death path is always built from role.tp.
    /// </summary>
    public static void RefRole(bool fps, Role role)
    {
        string rolePath = fps ?
            new StringBuilder("model/fpsrole/").Append(role.fp).ToString() :
            new StringBuilder("model/tps/").Append(role.tp).ToString();
        string deathPath = new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();
        IncRef(rolePath);
        IncRef(deathPath);
    }

    public static int GetRefRole(bool fps, Role role)
    {
        string rolePath = fps ?
            new StringBuilder("model/fpsrole/").Append(role.fp).ToString() :
            new StringBuilder("model/tps/").Append(role.tp).ToString();
        return getResourceRefCount(rolePath);
    }

    /// <summary>
    /// The animation bundle is chosen by prefix: a role.tp starting with "CH_W" loads
    /// "model/tpsAnim/W", any other loads "model/tpsAnim/M". It is loaded without a managed
    /// reference.
    /// </summary>
    public IEnumerator LoadRole(bool fps, Role role)
    {
        string rolePath = fps ?
            new StringBuilder("model/fpsrole/").Append(role.fp).ToString() :
            new StringBuilder("model/tps/").Append(role.tp).ToString();
        string deathPath = new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();
        yield return Load(role.tp.StartsWith("CH_W") ? "model/tpsAnim/W" : "model/tpsAnim/M", false, false);

        // The death and role bundles take a managed reference only in first person; in third
        // person this instance still records the path but adds no count.
        yield return Load(deathPath, false, fps);
        yield return Load(rolePath, false, fps);
    }

    /// <summary>
    /// Removes the three role paths from this instance's set, so this instance's Release leaves
    /// their counts untouched.
    /// </summary>
    public void KeepRole(bool fps, Role role)
    {
        string rolePath = fps ?
            new StringBuilder("model/fpsrole/").Append(role.fp).ToString() :
            new StringBuilder("model/tps/").Append(role.tp).ToString();
        string deathPath = new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();

        KeepResource(role.tp.StartsWith("CH_W") ? "model/tpsAnim/W" : "model/tpsAnim/M");
        KeepResource(deathPath);
        KeepResource(rolePath);
    }

    /// <summary>
    /// Records the paths so that Release on this instance will decrement them, without adding any
    /// count here.
    /// </summary>
    public void ManageRole(bool fps, Role role)
    {
        string rolePath = fps ?
            new StringBuilder("model/fpsrole/").Append(role.fp).ToString() :
            new StringBuilder("model/tps/").Append(role.tp).ToString();
        string deathPath = new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();

        ManageResource(deathPath);
        // The animation bundle is recorded only for third person.
        if (!fps)
            ManageResource(role.tp.StartsWith("CH_W") ? "model/tpsAnim/W" : "model/tpsAnim/M");
        ManageResource(rolePath);
    }

    /// <summary>
    /// Forced releases, so the counts drop whether or not this instance recorded the paths.
    /// </summary>
    public void Release(Role role, bool fps)
    {
        string rolePath = fps ?
            new StringBuilder("model/fpsrole/").Append(role.fp).ToString() :
            new StringBuilder("model/tps/").Append(role.tp).ToString();
        Release(rolePath, true);

        string deathPath = new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();
        Release(deathPath, true);
    }
    #endregion

    #region Decals
    public IEnumerator LoadDecal(string decalName)
    {
        string path = "model/decals/" + decalName;
        yield return Load(path, false, true);

    }
    public Texture2D GetDecalTexure(string decalName)
    {
        return getResource<Texture2D>("model/decals/" + decalName);
    }
    #endregion

    #region Fps Prefab and Texture
    public static void RefFpsPrefab(string gunName, int texId, int bodyId = 0)
    {
        string gunAssetPath = fpsGunPath + gunName + "_fps";

        string gunTexAssetPath = fpsGunPath + gunName + "_fex_" + texId;
        IncRef(gunAssetPath);
        IncRef(gunTexAssetPath);
    }

    public static void RefFpsTex(string gunName, int texId)
    {
        string gunTexAssetPath = fpsGunPath + gunName + "_fex_" + texId;
        IncRef(gunTexAssetPath);
    }

    /// <summary>
    /// The texture bundle ("_fex_" plus texId) is skipped for names starting with "Grenade" and is
    /// loaded keeping its AssetBundle. The body bundle is the only one loaded with a managed
    /// reference.
    /// </summary>
    public IEnumerator LoadFpsPrefab(string gunName, int texId = 0, int bodyId = 0)
    {
        string gunAssetPath = fpsGunPath + gunName + "_fps";

        string gunTexAssetPath = fpsGunPath + gunName + "_fex_" + texId;

        // This check uses StartsWith, while the third-person LoadGunPrefab and RefGunPrefab
        // compare the whole name with Equals.
        if (!gunName.StartsWith("Grenade"))
            yield return Load(gunTexAssetPath, true, false);

        yield return Load(gunAssetPath, false, false);

        yield return Load("model/fps/body" + bodyId, false, true);
    }

    public static GunMaterialHolder GetFpsMaterialHolder(string gunName, int id = 0)
    {
        string gunFexPath = fpsGunPath + gunName + "_fex_" + id;
        var holderObj = getResource<GameObject>(gunFexPath);
        return holderObj != null ? holderObj.GetComponent<GunMaterialHolder>() : null;
    }

    public static GunMaterialHolder GetTpsMaterialHolder(string gunName, int id = 0)
    {
        string gunFexPath = "model/gun/" + gunName + "_tex_" + id;
        var holderObj = getResource<GameObject>(gunFexPath);
        return holderObj != null ? holderObj.GetComponent<GunMaterialHolder>() : null;
    }
    #endregion

    #region Tps Prefab
    public IEnumerator LoadGunPrefab(string gunName, int texId = 0)
    {
        string gunAssetPath = "model/gun/" + gunName;

        if (!gunName.Equals("Grenade"))
        {
            string gunTexAssetPath = "model/gun/" + gunName + "_tex_" + texId;
            yield return Load(gunTexAssetPath, true, false);
        }

        yield return Load(gunAssetPath, false, false);
    }


    public static void RefGunPrefab(string gunName, int texId = 0)
    {
        string gunAssetPath = "model/gun/" + gunName;
        IncRef(gunAssetPath);
        if (!gunName.Equals("Grenade"))
            RefGunTex(gunName, texId);

    }

    public static GameObject GetTpsGunPrefab(string gunName)
    {
        string gunAssetPath = "model/gun/" + gunName;
        return getResource<GameObject>(gunAssetPath);
    }

    public void ReleaseGunPrefab(string gunName, int texId = 0)
    {
        string gunAssetPath = "model/gun/" + gunName;
        ReleaseGunTex(gunName, texId);
        Release(gunAssetPath, true);
    }

    public void ReleaseGunTex(string gunName, int texId = 0)
    {
        string gunTexAssetPath = "model/gun/" + gunName + "_tex_" + texId;
        Release(gunTexAssetPath, true);
    }

    public static void RefGunTex(string gunName, int texId = 0)
    {
        string gunTexAssetPath = "model/gun/" + gunName + "_tex_" + texId;
        IncRef(gunTexAssetPath);
    }
    #endregion

    #region Release Fps Prefab

    /// <summary>
    /// Only the gun and texture references are dropped; bodyId and disposeLoadedResource are not
    /// used here.
    /// </summary>
    public void ReleaseFpsPrefab(string gunName, int texId = 0, int bodyId = 0, bool disposeLoadedResource = false)
    {
        string gunAssetPath = fpsGunPath + gunName + "_fps";
        string gunTexAssetPath = fpsGunPath + gunName + "_fex_" + texId;
        Release(gunTexAssetPath, true);
        Release(gunAssetPath, true);
    }

    public void ReleaseFpsTex(string gunName, int texId = 0)
    {
        string gunTexAssetPath = fpsGunPath + gunName + "_fex_" + texId;
        Release(gunTexAssetPath, true);
    }

    #endregion

    /// <summary>
    /// The coroutine runs on holder, so stopping or destroying holder cancels it; an inactive or
    /// disabled holder starts nothing and no callback is ever called.
    /// </summary>
    public void Load(MonoBehaviour holder, string assetPath, Action<BundleItem> onSuccess, bool release = true, Action<BundleItem> onFailed = null)
    {
        if (holder.enabled && holder.gameObject.activeInHierarchy)
        {
            holder.StartCoroutine(_Load(assetPath, release, onSuccess, onFailed));
        }
    }

    public void Load(string assetPath, Action<BundleItem> onSuccess, bool release = true, Action<BundleItem> onFailed = null)
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            StartCoroutine(_Load(assetPath, release, onSuccess, onFailed));
        }
    }

    /// <summary>
    /// Returns the Coroutine so callers can yield until loading finishes. With releaseBundle true,
    /// the AssetBundle is unloaded after its main asset is taken.
    /// </summary>
    public Coroutine Load(string assetPath, bool releaseBundle = true, bool managedRef = true)
    {
        return StartCoroutine(_Load(assetPath, releaseBundle, null, null, managedRef));
    }

    /// <summary>
    /// Each bundle name is preloaded at most once per run, because the HashSet rejects a repeat and
    /// the coroutine exits at once.
    /// </summary>
    public IEnumerator PreLoad(string preloadAssetBundle, bool forceWWWLoading = false)
    {
        if (!prloadedAssets.Add(preloadAssetBundle))
            yield break;

        // isPreload skips main-asset extraction and releaseAsset false keeps the AssetBundle,
        // which the named load below needs.
        yield return StartCoroutine(_Load(preloadAssetBundle, false, null, null, true, forceWWWLoading, true));
        BundleItem bundle;
        if (!globalLoadingBundles.TryGetValue(preloadAssetBundle, out bundle))
            yield break;

        // The bundle must contain a GameObject named "PreloadResources" whose ResourceHolder lists
        // the objects to register.
        var req = bundle.assetBundle.LoadAsync("PreloadResources", typeof(GameObject));
        yield return req;
        GameObject preloadHolder = req.asset as GameObject;
        bundle.resource = preloadHolder;
        if (preloadHolder != null)
        {
            var resourceHolder = preloadHolder.GetComponent<ResourceHolder>();
            if (resourceHolder != null)
            {
                UnityEngine.Object[] holded = resourceHolder.holdedResource;
                for (int i = 0; i < holded.Length; i++)
                {
                    UnityEngine.Object obj = holded[i];
                    // Dictionary.Add throws on a name already registered, and a null slot throws
                    // on obj.name; either way that slot is nulled and the rest continue.
                    try
                    {
                        preloadedResources.Add(obj.name, obj);
                    }
                    catch (Exception)
                    {
                        holded[i] = null;
                    }
                    bundle.preloadedObjs = holded;
                }
            }

            // Passing true allows the loaded asset object itself to be destroyed, not just a scene
            // instance.
            DestroyImmediate(preloadHolder, true);
        }
    }

    /// <summary>
    /// Adds the path to this instance's set without changing refCount; paired with KeepResource,
    /// which removes it.
    /// </summary>
    public void ManageResource(string name)
    {
        selfLoadings.Add(name);
    }

    public void KeepResource(string path)
    {
        selfLoadings.Remove(path);
    }

    /// <summary>
    /// Drops an entry that finished loading but produced no resource, whatever its refCount, so the
    /// next load of that path starts over.
    /// </summary>
    public void ReleaseIfNotExists(string assetPath)
    {
        BundleItem b;
        if (globalLoadingBundles.TryGetValue(assetPath, out b))
        {
            if (b.loaded && b.resource == null)
            {
                selfLoadings.Remove(assetPath);
                b.Dispose(true);
                globalLoadingBundles.Remove(assetPath);
            }
        }
    }

    /// <summary>
    /// Synchronous; the callback runs only when a clip is found, so on failure the caller hears
    /// nothing.
    /// </summary>
    public void LoadAudioClip(string assetPath, Action<AudioClip> callback)
    {
        ReleaseIfNotExists(assetPath);
        LoadAudioClip(assetPath);
        AudioClip clip = getResource<AudioClip>(assetPath);
        if (clip != null)
            callback(clip);
    }

    public AudioClip LoadAudioClip(string assetPath)
    {
        ReleaseIfNotExists(assetPath);
        CreateFromFile(assetPath);
        return getResource<AudioClip>(assetPath);
    }

    /// <summary>
    /// Synchronous form of _Load. For an existing entry it adds at most one reference per instance
    /// and returns even if that entry is still loading.
    /// </summary>
    public void CreateFromFile(string assetPath, bool releaseAsset = true)
    {
        BundleItem b;
        if (globalLoadingBundles.TryGetValue(assetPath, out b))
        {
            if (!selfLoadings.Contains(assetPath))
            {
                selfLoadings.Add(assetPath);
                b.refCount++;
            }
            return;
        }

        string url;
        if (IsInPersistentPath(assetPath))
        {
            string fullPath = persistentDataPath + "/" + assetPath;
            url = fullPath.Replace('\\', '/');
        }
        else
        {
            url = streamingPath + "/" + assetPath;
        }
        AssetBundle assetBundle = AssetBundle.CreateFromFile(url);
        // On failure nothing is recorded, so a later call tries again.
        if (assetBundle == null)
            return;
        selfLoadings.Add(assetPath);
        BundleItem bundleItem = new BundleItem(assetPath);
        globalLoadingBundles.Add(assetPath, bundleItem);
        bundleItem.loaded = true;
        bundleItem.resource = assetBundle ? assetBundle.mainAsset : null;
        // Unload(false) frees the bundle data while keeping the main asset already read into
        // resource.
        if (releaseAsset)
        {
            assetBundle.Unload(false);
        }
        else
        {
            bundleItem.assetBundle = assetBundle;
        }
        bundleItem.OnLoaded();
    }

    bool IsInPersistentPath(string assetPath)
    {
        FileInfo fi = new FileInfo(persistentDataPath + "/" + assetPath);
        return fi.Exists;
    }

    /// <summary>
    /// Coroutine behind every Load overload; at most one is meant to download a path at a time,
    /// because later callers find the table entry and wait on it.
    /// </summary>
    protected virtual IEnumerator _Load(string assetPath, bool releaseAsset, Action<BundleItem> onSuccess = null, Action<BundleItem> onFailed = null, bool manageRef = true, bool forceWWWLoading = false, bool isPreload = false)
    {
        BundleItem ret;
        if (globalLoadingBundles.TryGetValue(assetPath, out ret))
        {
            // Each instance adds at most one reference. With manageRef false no reference is
            // added and the path is not recorded, so this instance's Release leaves it alone.
            if (manageRef && !selfLoadings.Contains(assetPath))
            {
                selfLoadings.Add(assetPath);
                ret.refCount++;
            }
            // A finished entry answers at once; LastAccessLoadedResTime is updated only for
            // unmanaged requests.
            if (ret.loaded)
            {
                if (onSuccess != null)
                    onSuccess(ret);
                if (!manageRef)
                    LastAccessLoadedResTime = Time.time;
                yield break;
            }
            else
            {
                if (onSuccess != null)
                    ret.loadedEvent += onSuccess;
                if (onFailed != null)
                    ret.failedEvent += onFailed;
                // Polls once per frame until another coroutine marks the entry loaded; callbacks
                // were attached to the item's events instead of being called here.
                while (!ret.loaded)
                {
                    yield return 0;
                }
                yield break;
            }
        }

        // The path is recorded even when manageRef is false, so this instance's Release still
        // decrements it.
        selfLoadings.Add(assetPath);

        BundleItem bundleItem = new BundleItem(assetPath);
        // An unmanaged load starts at count 0, so the disposal check after the download treats
        // only managed loads as cancelled.
        if (!manageRef)
            bundleItem.refCount = 0;
        bundleItem.loadedEvent += onSuccess;
        bundleItem.failedEvent += onFailed;
        globalLoadingBundles.Add(assetPath, bundleItem);

        // Number of download attempts: 1 for local files, 3 for web resources.
        int retryIndex = 1;

        string url;
        if (IsInPersistentPath(assetPath))
        {
            string fullPath = persistentDataPath + "/" + assetPath;
            url = "file://" + fullPath.Replace('\\', '/');
        }
        else if (IsResFromWeb(assetPath))
        {
            retryIndex = 3;
            url = WebResources + "/webRes/" + assetPath;
        }
        else
        {
            url = Application.streamingAssetsPath + "/" + assetPath;
        }

        WWW loader;
        for (; ; )
        {
            // On a retry no parked loader exists, and TryGetValue then sets loader to null, so the
            // failed loader is replaced by a new one below.
            if (unusedBundles.TryGetValue(assetPath, out loader))
            {
                if (loader != null)
                {
                    bundleItem.loader = loader;
                }
                unusedBundles.Remove(assetPath);
            }
            if (loader == null)
            {
                var item = bundleItem;

                // A plain WWW is used when the bundle is released after use or forcing is
                // requested; otherwise the cache is used. The version is NativeVersionCode while
                // retryIndex is above 1, so a web load's first two attempts (3 and 2) use it and
                // the last uses version.
                var newLoader = releaseAsset || forceWWWLoading ?
                    new WWW(url) :
                    WWW.LoadFromCacheOrDownload(url, retryIndex > 1 ? NativeVersionCode : version);

                item.loader = newLoader;
                loader = newLoader;
            }

            loader.threadPriority = ThreadPriority.Low;
            yield return loader;

            // A managed load whose count fell to zero, or an item whose loader was cleared, is
            // reported as failed without removing its entry.
            if ((bundleItem.refCount <= 0 && manageRef) || bundleItem.loader == null)
            {
                // bundle has been disposed while loading, it is invalid;
                bundleItem.OnFailed();
                yield break;
            }

            // Example with retryIndex 3: the first error leaves 2 and retries, the second leaves 1
            // and retries, the third leaves 0 and gives up.
            if (loader.error != null)
            {
                retryIndex--;
                if (retryIndex > 0)
                {
                    loader.Dispose();
                    continue;
                }
                // The entry is removed from the table and this instance's set, so a later load of
                // the path starts from scratch.
                Debug.LogError("Failed Loading " + assetPath + ":" + loader.error);
                bundleItem.OnFailed();
                loader.Dispose();
                selfLoadings.Remove(assetPath);
                globalLoadingBundles.Remove(assetPath);
                yield break;
            }
            break;
        }

        // Tries the main asset, then the texture, then the audio clip; any accessor that throws
        // for the wrong content type is ignored.
        if (!isPreload)
        {
            bundleItem.resource = loader.assetBundle ? loader.assetBundle.mainAsset : null;
            if (bundleItem.resource == null)
            {
                try
                {
                    bundleItem.resource = loader.texture;
                }
                catch { }
                if (bundleItem.resource == null)
                {
                    try
                    {
                        bundleItem.resource = loader.audioClip;
                    }
                    catch { }
                }

            }
        }
        // When the bundle is kept, assetBundle is stored even if the download held none, in which
        // case it is null.
        if (releaseAsset && loader.assetBundle)
        {
            loader.assetBundle.Unload(false);
        }
        else
        {
            bundleItem.assetBundle = loader.assetBundle;
        }

        // The bundle is read from the loader before the loader is disposed, and loaded is set only
        // after that, just before OnLoaded.
        loader.Dispose();
        bundleItem.loader = null;

        bundleItem.loaded = true;
        bundleItem.OnLoaded();
    }
}
