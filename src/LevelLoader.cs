/*
 * Loads scenes from asset bundles through one instance that persists across scene changes.
 * LoadLevel starts a coroutine that finds the bundle file and fetches it through the WWW cache,
 * with retries for web files. The coroutine then loads the scene asynchronously and unloads the
 * previous scene's bundle. progress blends download and scene-load progress, so a loading screen
 * can poll it every frame.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class LevelLoader : MonoBehaviour
{
    WWW loader;
    AsyncOperation asyncOper;
    static LevelLoader instance;
    bool isLoading = false;
    AssetBundle prevLevelBundle;
    
    public static LevelLoader Instance
    {
        get { return instance; }
    }
    
    public void Awake()
    {
        // Any later copy destroys itself, so Instance stays the first loader.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    
    bool isWebLoading = false;
    /// <summary>
    /// The weights are 0.7 and 0.3 for web downloads, and 0.2 and 0.8 otherwise. A missing WWW
    /// counts as a full download, so a local load reports 0.2 before anything starts and 0.2 + 0.8
    /// * 0.5 = 0.6 with the scene half loaded. A web download halfway through reports 0.35.
    /// </summary>
    public float progress
    {
        get 
        {
            float progress = 0;
            
            float loaderRatio;
            float asyncOperRatio;
            if (isWebLoading)
            {
                loaderRatio = 0.7f;
                asyncOperRatio = 0.3f;
            }
            else
            {
                loaderRatio = 0.2f;
                asyncOperRatio = 0.8f;
            }
                        
            if (loader != null)
                progress = loader.progress * loaderRatio;
            else
                progress = loaderRatio;
                
            if (asyncOper != null)
                progress += asyncOper.progress * asyncOperRatio;            
            
            return progress;
        }
    }

    public void LoadLevel(string name)
    {
        // The call is ignored while a download is in flight or when the scene is already loaded;
        // isLoading in the coroutine also covers the scene-loading phase.
        if (loader != null || name.Equals(Application.loadedLevelName))
            return;
        
        StartCoroutine(LoadLevelByCoroutine(name));
    }
    
    public IEnumerator LoadLevelByCoroutine(string name)
    {
        if (isLoading)
            yield break;
        isLoading = true;

        // Sources are tried in this order: a copy in persistentDataPath, then the web if
        // AssetLoader marks the file as web, otherwise streaming assets.
        string sceneFileName = name + ".unity3d";
        FileInfo sdcardResPath = new FileInfo(AssetLoader.persistentDataPath + '/' + sceneFileName);
        int retryIndex = 1;
        string url;
        if (sdcardResPath.Exists)
        {
            isWebLoading = false;
            url = "file://" + sdcardResPath.FullName.Replace('\\', '/');
        }
        else
        {
            if (AssetLoader.IsLevelFromWeb(sceneFileName))
            {
                isWebLoading = true;
                url = AssetLoader.WebResources + "/webRes/" + sceneFileName;
                // Web downloads get up to three attempts; the other sources get one.
                retryIndex = 3;
            }
            else
            {        
                isWebLoading = false;
                url = Application.streamingAssetsPath + '/' + sceneFileName;        
            }
        }
        
        AssetBundle bundle;
        bool success;
        do
        {
            loader = WWW.LoadFromCacheOrDownload(url, AssetLoader.version);
            yield return loader;
            
            WWW prevLoader = loader;
            bundle = null;
            success = prevLoader.error == null;
            if (success)
            {
                bundle = prevLoader.assetBundle;
            }
            // The WWW is disposed after each attempt; on failure bundle stays null, and the scene
            // load below still runs.
            prevLoader.Dispose();
            loader = null;
        }
        while (--retryIndex > 0 && !success);
        
        asyncOper = Application.LoadLevelAsync(name);        
        yield return asyncOper;
        asyncOper = null;
        isLoading = false;
        // The previous bundle is unloaded with its assets only after the new scene has loaded, and
        // this bundle is kept until the next load.
        if (prevLevelBundle != null)
        {
            prevLevelBundle.Unload(true);
        }
        prevLevelBundle = bundle;
    }
}
