/*
 * Keeps a persistent singleton that polls connection liveness once a second and runs the asset
 * loader's bundle-release coroutine. Polling skips while ThreadSyncher.Pause is set. It passes the
 * game server 70 during online games and 50 otherwise, and passes the room server 10.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class AssetGC : MonoBehaviour {
    public static AssetGC instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        StartCoroutine(CheckNetworkConnection());
        StartCoroutine(AssetLoader.ReleaseUnUsedAssetBundle());
    }

    private IEnumerator CheckNetworkConnection()
    {
        while (enabled) {
            if (!ThreadSyncher.Pause) {
                GsServer.Instance.CheckAlive(CurrentRoom.isInOnlineGame ? 70 : 50);
                RoomServer.Instance.CheckAlive(10f);
            }

            yield return new WaitForSeconds(1f);
        }
    }
}
