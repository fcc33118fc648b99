/*
 * Keeps a static Instance of a panel that starts hidden unless the player is waiting to revive.
 * Show activates the panel and forces the top panel and the top-left group to be visible. ShowInfo
 * closes the game options if they are open, then sets both groups to the requested visibility.
 */
using UnityEngine;
using client;

using com.syvanex.io;
using com.syvanex.data;

public class StatePanel : MonoBehaviour {

    public GameOption options;
    public TopPanel topPanel;
    public GameObject topLeft;

    public static StatePanel Instance { get; private set; }

    public void Awake() {
        Instance = this;
    }

    public void Start() {
        if (!Status.WaitingRelive) {
            Hide();
        }
    }

    public void OnDestroy() {
        Instance = null;
    }

    public void Show() {
        gameObject.SetActive(true);
        ShowInfo(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void ShowInfo(bool visible) {
        // The options are closed whatever value of visible is passed.
        if (options.IsVisible) {
            options.Toggle();
        }
        if (topPanel.gameObject.activeSelf != visible) {
            topPanel.gameObject.SetActive(visible);
        }
        if (topLeft.activeSelf != visible) {
            topLeft.SetActive(visible);
        }
    }
}
