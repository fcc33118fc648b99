/*
 * Hides every child in Awake, then in Start waits until the room's randType is a valid child index
 * and activates only that child.
 */
using System.Collections;
using UnityEngine;

public class ShowChild : MonoBehaviour {
    private GameObject[] childs;

    public void Awake() {
        Transform tran = transform;
        childs = new GameObject[tran.childCount];
        for (var i = 0; i < tran.childCount; i ++) {
            childs[i] = tran.GetChild(i).gameObject;
            childs[i].SetActive(false);
        }
    }
    
    public IEnumerator Start() {
        var idx = CurrentRoom.instance.randType;
        while (idx < 0 || idx >= childs.Length) {
            yield return new WaitForSeconds(idx);
            idx = CurrentRoom.instance.randType;
        }
        childs[idx].SetActive(true);
    }
}
