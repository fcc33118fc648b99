/*
 * Brings the local resource set up to the server's latest version as a Unity coroutine.
 * StartUpdate reads the installed version number, seeding it from the bundled copy on first run,
 * and fetches the server's list of md5:version entries. It can download a language archive first,
 * then downloads each newer package in list order. Each archive is unpacked on a worker thread
 * after CheckEntryPaths has checked every entry path, and the version is recorded after each
 * package so a later run resumes from there. Outcomes go out through the public Action fields and
 * updateStatus, and OnExtractProgress passes worker-thread progress on through ThreadSyncher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Security.Cryptography;
using UnityEngine;
using Ionic.Zip;


public class Updater : MonoBehaviour {
    /// <summary>
    /// Values held in updateStatus. StartUpdate begins at FAILED_NET, and only the paths that
    /// assign SUCCESS or FAILED_EXTRACT change it, so a network failure leaves FAILED_NET.
    /// </summary>
    public const int SUCCESS = 0;
    public const int FAILED_NET = 1;
    public const int FAILED_EXTRACT = 2;

    int _localversion;

    #region -----------回调以及属性--------------
    public Action startUpdateResource;
    public Action failed;
    public Action finished;

    /// <summary>
    /// downloadProgress gets (step, step count, fraction of the current download); extractProgress
    /// gets (entries extracted, total entries), first as (0, 1) before each extraction.
    /// </summary>
    public Action<int, int, float> downloadProgress;
    public Action<int, int> extractProgress;

    /// <summary>
    /// Extra attempts per version package: with retryCount 2, the third consecutive failed download
    /// ends the update.
    /// </summary>
    public int retryCount;
    #endregion -----------回调---------------

    [HideInInspector]
    public string infoServer;
    [HideInInspector]
    public int localversion
    {
        get { return _localversion; }
        // Also sets AssetLoader.version, so the loader sees each package's version as soon as it
        // is applied.
        set { _localversion = AssetLoader.version = value; }
    }
    [HideInInspector]
    public int updateStatus;

    // NOTE: maybe code changed.
    [HideInInspector]
    public bool codeVersionChanged;

    public static Updater Instance { get; private set; }

    public void Awake() {
        Instance = this;

        // Keeps the object, and any StartUpdate coroutine it runs, alive across scene loads.
        DontDestroyOnLoad(this);
    }
    
    /// <summary>
    /// Highest EntriesExtracted already reported; reset to 0 before each extraction.
    /// </summary>
    int lastExtractLen = 0;

    /// <summary>
    /// Set when the package loop reaches an even version id; after finishing it triggers the file
    /// copy and the quit outside the Initialize scene.
    /// </summary>
    public bool forceRestart = false;

    public IEnumerator StartUpdate(bool updateLan) {
        forceRestart = false;
        updateStatus = FAILED_NET;
        
        // When the persistent version file does not exist yet, it is seeded from the
        // StreamingAssets copy.
        FileInfo versionInfoFile = new FileInfo(AssetLoader.persistentDataPath + "/localVersion");
        if (!versionInfoFile.Exists) {
            string url = Application.streamingAssetsPath + "/localVersion";
            WWW loader = new WWW(url);
            yield return loader;

            string internalVersion = loader.text;
            try {
                StreamWriter writer = versionInfoFile.CreateText();
                writer.Write(internalVersion);
                writer.Close();
            } catch (Exception e) {
                // If the seed cannot be written, the update is skipped and reported as SUCCESS
                // without calling finished.
                Debug.LogException(e);
                updateStatus = SUCCESS;
                yield break;
            }
        }
        StreamReader stream = versionInfoFile.OpenText();
        // Int32.Parse throws on non-numeric content, ending the coroutine with FAILED_NET.
        localversion = Int32.Parse(stream.ReadToEnd());
        stream.Close();

        BetterList<int> versionIds;
        BetterList<string> versionMd5s;
        // Ticks make every request URL unique so no cache returns an older list; reading stops at
        // the first empty line.
        using (WWW versionLoader = new WWW(infoServer + "/versionInfo?time=" + DateTime.Now.Ticks)) {
            yield return versionLoader;

            if (versionLoader.error != null) {
                if (failed != null) failed();
                yield break;
            }

            versionIds = new BetterList<int>();
            versionMd5s = new BetterList<string>();
            using (StringReader streamReader = new StringReader(versionLoader.text)) {
                string content = streamReader.ReadLine();
                while (!string.IsNullOrEmpty(content)) {
                    string[] args = content.Split(new char[]{':'});
                    // A line with no colon aborts the update via failed; an unparsable version
                    // becomes 0 through TryParse.
                    if (args.Length < 2) {
                        if (failed != null) failed();
                        yield break;
                    }
                    versionMd5s.Add(args[0]);

                    int version;
                    Int32.TryParse(args[1], out version);
                    versionIds.Add(version);

                    content = streamReader.ReadLine();
                }
                versionLoader.Dispose();
            }
        }

        // Finds the first id above the local version. Example: ids 10, 11, 12 with local 11 give
        // index 2, so only 12 is fetched.
        int versionCount = versionIds.size;
        int curVersionIdx = 0;
        while (curVersionIdx < versionCount) {
            if (versionIds[curVersionIdx] > localversion) {
                break;
            }
            curVersionIdx++;
        }

        // Nothing newer: if the last id equals the local version the update finishes at once;
        // otherwise packages are reapplied from index 1.
        if (curVersionIdx == versionCount && !updateLan) {
            if (versionIds[versionCount-1] == localversion) {
                updateStatus = SUCCESS;
                if (finished != null) finished();
                yield break;
            } else {
                curVersionIdx = 1;
            }
        }

        // clean unity cache
        Caching.CleanCache();

        if (startUpdateResource != null) startUpdateResource();

        int curRetry = 0;

        string code = InitializeSystem.GetSystemLanCode();
        // Up to three attempts; continue creates a new WWW, and break leaves after a successful
        // extraction.
        while (updateLan && curRetry < 3) {
            using (WWW downloader = new WWW(infoServer + "/" + code + ".zip")) {
                {
                    // The language archive is step 1 of one more step than the remaining packages.
                    int i = 1, c = versionCount - curVersionIdx + 1;
                    while (downloader.error == null && !downloader.isDone) {
                        if (downloadProgress != null) downloadProgress(i, c, downloader.progress);
                        yield return new WaitForFixedUpdate();
                    }
                }

                if (downloader.error != null) {
                    if (++curRetry >= 3) {
                        if (failed != null) failed();
                        downloader.Dispose();
                        updateStatus = FAILED_NET;
                        yield break;
                    } else {
                        continue;
                    }
                }

                // unzip
                if (extractProgress != null) extractProgress(0, 1);
                lastExtractLen = 0;
                bool extractFailed = false;

                byte[] bytes = downloader.bytes;
                string path = AssetLoader.persistentDataPath;
                // Extraction runs on its own thread while the coroutine polls every 0.2 s. Any
                // exception, including a rejected entry path, gives FAILED_EXTRACT.
                Thread extractThread = new Thread(() => {
                    try {
                        using (ZipFile zip = ZipFile.Read(new MemoryStream(bytes))) {
                            zip.ExtractProgress += OnExtractProgress;
                            CheckEntryPaths(zip, path);
                            zip.ExtractAll(path, ExtractExistingFileAction.OverwriteSilently);

                            StreamWriter writer = new FileInfo(path + "/lan").CreateText();
                            writer.Write(code);
                            writer.Close();

                            curRetry = 0;
                        }
                    } catch (Exception e) {
                        Debug.LogException(e);
                        extractFailed = true;
                    }
                });
                extractThread.Start();

                while (extractThread.IsAlive) {
                    yield return new WaitForSeconds(0.2f);
                }
                downloader.Dispose();
                if (extractFailed) {
                    updateStatus = FAILED_EXTRACT;
                    yield break;
                }
                break;
            }
        }

        // 当然，进度条箱可以没这么细的……
        curRetry = 0;
        // i advances only on the extraction thread after a package is applied, so a failed
        // download retries the same package.
        for (int i = curVersionIdx; i < versionCount; ) {
            String md5 = versionMd5s[i];

            // Entries with an empty md5 are skipped without changing the local version.
            if (string.IsNullOrEmpty(md5)) {
                i++;
                continue;
            }

            if (versionIds[i] % 2 == 0) {
                forceRestart = true;
            }

            using (WWW downloader = new WWW(infoServer + "/" + code + "/" + md5 + ".zip")) {
                {
                    int index = i - curVersionIdx + (updateLan ? 2 : 1), count = versionCount - curVersionIdx;
                    while (downloader.error == null && !downloader.isDone) {
                        if (downloadProgress != null) downloadProgress(index, count, downloader.progress);
                        yield return new WaitForFixedUpdate();
                    }
                }

                if (downloader.error != null) {
                    if (++curRetry > retryCount) {
                        if (failed != null) failed();
                        downloader.Dispose();
                        yield break;
                    } else {
                        continue;
                    }
                }

                // unzip
                if (extractProgress != null) extractProgress(0, 1);
                lastExtractLen = 0;
                bool extractFailed = false;

                byte[] bytes = downloader.bytes;
                string path = AssetLoader.persistentDataPath;
                Thread extractThread = new Thread(() => {
                    try {
                        using (ZipFile zip = ZipFile.Read(new MemoryStream(bytes))) {
                            zip.ExtractProgress += OnExtractProgress;
                            CheckEntryPaths(zip, path);
                            zip.ExtractAll(path, ExtractExistingFileAction.OverwriteSilently);

                            // Rewritten after each package, so an interrupted update resumes after
                            // the last one fully extracted.
                            StreamWriter writer = versionInfoFile.CreateText();
                            writer.Write(versionIds[i]);
                            writer.Close();

                            i++; curRetry = 0; localversion = versionIds[i - 1];
                        }
                    } catch (Exception e) {
                        Debug.LogException(e);
                        extractFailed = true;
                    }
                });
                extractThread.Start();

                while (extractThread.IsAlive) {
                    yield return new WaitForSeconds(0.2f);
                }
                downloader.Dispose();

                if (extractFailed) {
                    updateStatus = FAILED_EXTRACT;
                    yield break;
                }
            }
        }

        // On a restart, fightex3 and commonex3 are copied unless the persistent path already lies
        // under the data path; copy errors are ignored.
        string dataPath = GWPlugin.GetDataPath();

        if (forceRestart && !string.IsNullOrEmpty(dataPath)) { // restart app
            string source = AssetLoader.persistentDataPath + "/fightex3";
            if (!source.StartsWith(dataPath)) {
                try {
                    if (File.Exists(source)) {
                        File.Copy(source, dataPath + "fightex3", true);
                    }
                    // common.ex3 带了 不保证一定会被写入
                    source = AssetLoader.persistentDataPath + "/commonex3";
                    if (File.Exists(source)) {
                        File.Copy(source, dataPath + "commonex3", true);
                    }
                } catch (Exception) {
                }
            }
        }
        // 由于当前的设计，这里两个的顺序不能反
        updateStatus = SUCCESS;
        // A finished handler therefore already sees SUCCESS.
        if (finished != null) finished();

        if (!Application.loadedLevelName.Equals("Initialize") && forceRestart) {
            Application.Quit();
        }
    }

    /// <summary>
    /// Throws IOException before anything is written. Example: root /data/ with entry ../x resolves
    /// to /x and is rejected; an entry resolving to /data itself passes.
    /// </summary>
    private static void CheckEntryPaths(ZipFile zip, string baseDir) {
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
        string separator = Path.DirectorySeparatorChar.ToString();
        // The trailing separator stops a sibling such as /data2 from matching the prefix /data.
        if (!root.EndsWith(separator)) {
            root += separator;
        }
        foreach (ZipEntry entry in zip.Entries) {
            string target = Path.GetFullPath(Path.Combine(root, entry.FileName));
            if (!target.StartsWith(root, StringComparison.Ordinal) && target + separator != root) {
                throw new IOException("Zip entry outside target folder: " + entry.FileName);
            }
        }
    }

    /// <summary>
    /// Runs on the extraction thread, possibly several times per entry. Only increases are
    /// reported, and the callback is queued through ThreadSyncher rather than invoked on that
    /// thread.
    /// </summary>
    void OnExtractProgress(object sender, ExtractProgressEventArgs e) {
        if (lastExtractLen >= e.EntriesExtracted) {
            return;
        }
        lastExtractLen = e.EntriesExtracted;
        if (extractProgress == null) {
            return;
        }
        ThreadSyncher.Enqueue(() => {
            if (extractProgress != null) {
                extractProgress(e.EntriesExtracted, e.EntriesTotal);
            }
        });
    }
}
