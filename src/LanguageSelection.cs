/*
 * Fills an NGUI popup list with the names of the languages Localization offers and marks the
 * current one as selected. When the player picks another entry, it switches Localization to that
 * language.
 */
using UnityEngine;

/// <summary>
/// Language selection drop-down list.
/// Attaching this script to the drop-down list populates it with available localization languages.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
    UIPopupList mList;

    void Start ()
    {
        mList = GetComponent<UIPopupList>();
        UpdateList();
        // The popup sends its selection to this object's OnLanguageSelection method, so that name
        // must match the method below.
        mList.eventReceiver = gameObject;
        mList.functionName = "OnLanguageSelection";
    }

    void UpdateList ()
    {
        // The list is rebuilt only when at least one language exists; otherwise the popup keeps
        // its items. Null language entries are skipped.
        if (Localization.instance != null && Localization.instance.languages != null && Localization.instance.languages.Length > 0)
        {
            mList.items.Clear();

            for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
            {
                TextAsset asset = Localization.instance.languages[i];
                if (asset != null) mList.items.Add(asset.name);
            }

            mList.selection = Localization.instance.currentLanguage;
        }
    }

    void OnLanguageSelection (string language)
    {
        if (Localization.instance != null) Localization.instance.currentLanguage = language;
    }
}
