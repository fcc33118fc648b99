/*
 * Gives each target one HUDText, created on first use beside this object's transform and made to
 * follow the target at defaultOffset. Plain and rich text are queued on it for a given time. A
 * once-a-second task destroys HUDTexts that are no longer visible and forgets their targets.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIChatBoardManager : MonoBehaviour {
    public Object ChatBoardPrefab;
    public Object HudTextPrefab;
    public float defaultDelay;
    public Vector3 defaultOffset;
    
    private readonly Dictionary<GameObject, HUDText> hudMap = new Dictionary<GameObject, HUDText>(); 
    public static UIChatBoardManager Instance {
        get;
        private set;
    }

    public void OnEnable() {
        Instance = this;
        StartCoroutine(ClearTask());
    }

    private IEnumerator ClearTask() {
        while(true) {
            yield return new WaitForSeconds(1);
            // Ends the loop once the component is disabled.
            if(!enabled) break;
            // Copies the keys first, since removing from a Dictionary while enumerating it throws.
            GameObject[] keys = hudMap.Keys.ToArray();
            foreach (GameObject hudKey in keys) {
                HUDText hud = hudMap[hudKey];
                if(!hud.isVisible) {
                    Destroy(hud.gameObject);
                    hudMap.Remove(hudKey);
                }
            }
        }
    }

    public void OnDisable() {
        StopCoroutine("ClearTask");
        Instance = null;
    }

    public void AddText(GameObject target, string text, Color color, float stayDuration = -1) {
        HUDText hud = GetHudText(target);
        // A negative stayDuration, the default, means defaultDelay.
        hud.Add(text, color, stayDuration < 0 ? defaultDelay : stayDuration);
    }

    private HUDText GetHudText(GameObject target) {
        HUDText hud;
        if(!hudMap.TryGetValue(target, out hud)) {
            // The new HUDText takes this object's parent and unit scale and is keyed by target, so
            // later text for the same target reuses it.
            GameObject txtObj = (GameObject) Instantiate(HudTextPrefab, transform.position, transform.rotation);
            txtObj.transform.parent = transform.parent;
            txtObj.transform.localScale = Vector3.one;
            hud = txtObj.GetComponent<HUDText>();
            hudMap.Add(target, hud);
            UIFollowTarget follow = txtObj.AddComponent<UIFollowTarget>();
            follow.target = target.transform;
            follow.offset = defaultOffset;
        }
        return hud;
    }
    
    public void AddRichText(GameObject target, string text, float stayDuration = -1) {
        HUDText hud = GetHudText(target);
        GameObject chatBoardObj = (GameObject)Instantiate(ChatBoardPrefab, transform.position, transform.rotation);
        UIChatBoard chatBoard = chatBoardObj.GetComponent<UIChatBoard>();
        chatBoard.ContentText = text;
        hud.Add(chatBoardObj, stayDuration < 0 ? defaultDelay : stayDuration);
    }
}
