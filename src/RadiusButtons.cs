/*
 * Lays out icon buttons on a circle around this object and animates them out from its center and
 * back. Bind builds the buttons from sprite names, Show spreads them by angle with scale and
 * position tweens, and Hide pulls them back. A click hides the ring and reports the index of the
 * clicked button through onButtonClicked.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;

public class RadiusButtons : MonoBehaviour {
    public int radius;
    public float startAngle;
    public float animDuration;
    public float borderSize;
    public UIAtlas backgroundAtlas;
    public string backgroundName;

    public UIAtlas iconAtlas;
    UIButton[] buttons;

    #region test
    public string[] testNames;
    #endregion

    public event Action<int> onButtonClicked;
  

    void ReleaseCurrent() {
        if(buttons != null) {
            foreach (UIButton btn in buttons) {
                DestroyImmediate(btn.gameObject);
            }
        }
        buttons = null;
    }

    /// <summary>
    /// Each button is a background sprite, enlarged by borderSize over the pixel-perfect icon, plus
    /// the icon drawn above it. A box collider the background's size takes clicks. Buttons start
    /// inactive until Show.
    /// </summary>
    public void Bind(string[] iconsNames) {
        ReleaseCurrent();
        buttons = new UIButton[iconsNames.Length];

        for(int i = 0; i < iconsNames.Length; ++i) {
            GameObject go = NGUITools.AddChild(gameObject);
            go.layer = gameObject.layer;

            UISprite sprite = NGUITools.AddChild<UISprite>(go);
            sprite.atlas = backgroundAtlas;
            sprite.spriteName = backgroundName;
            sprite.depth = 0;
            sprite.gameObject.layer = gameObject.layer;
            sprite.color = Color.white;

            UISprite icon = NGUITools.AddChild<UISprite>(go);
            icon.atlas = iconAtlas;
            icon.spriteName = iconsNames[i];
            icon.depth = 1;
            icon.gameObject.layer = gameObject.layer;
            icon.color = Color.white;
            icon.MakePixelPerfect();

            sprite.transform.localScale = icon.transform.localScale + new Vector3(borderSize, borderSize, 0);

            buttons[i] = go.AddComponent<UIButton>();
            UIEventListener.Get(go).onClick += OnBtnClicked;
            go.SetActive(false);

            BoxCollider boxCollider = buttons[i].gameObject.AddComponent<BoxCollider>();
            boxCollider.size = sprite.transform.localScale;
        }
    }

    public void Show() {
        if (buttons == null || buttons.Length == 0) return;
        float angle = startAngle;
        // Integer division spaces the buttons: with 4 buttons the step is 90 degrees, but with 7
        // it is 51, so the gap from the last button to the first is 54.
        int angleInterval = 360 / buttons.Length;
        for(int i = 0; i < buttons.Length; ++i) {
            NGUITools.SetActive(buttons[i].gameObject, true);

            TweenScale.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 1), new Vector3(1, 1, 1));
            // Rotates the up vector about z by angle and scales it by radius; at angle 90 and
            // radius 100 this gives about (-100, 0).
            Vector3 vec = Quaternion.Euler(0, 0, angle) * Vector3.up * radius;
            TweenPosition.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 0), vec);
            angle += angleInterval;
        }
    }

    public void Hide() {
        for(int i = 0; i < buttons.Length; ++i) {
            // Shrinks each button to zero at the center without deactivating it.
            TweenScale.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 0));
            TweenPosition.Begin(buttons[i].gameObject, animDuration, new Vector3(0, 0, 0));
        }
    }

    void OnBtnClicked(GameObject go) {
        Hide();
        if(onButtonClicked != null) {
            UIButton clickedBtn = go.GetComponent<UIButton>();
            // Matches the clicked UIButton against the array to find its index.
            for(int i = 0; i < buttons.Length; ++i) {
                if(clickedBtn == buttons[i]) {
                    onButtonClicked(i);
                    break;
                }
            }
        }
    }

    public void Start() {
        Bind(testNames);
    }

    public void OnGUI() {
        if (GUILayout.Button("Show")) {
            Show();
        }

        if (GUILayout.Button("Hide")) {
            Hide();
        }
    }
}
