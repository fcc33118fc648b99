/*
 * Modal showing a breakdown of the local player's PvE score, with a progress bar, grade markers,
 * per-term scores and medals. Everything is filled in OnEnable from CurrentRoom.PVESelfFightDetail
 * and the level's ChallengeMode. Rows that get no data are blanked, medal icons load in
 * coroutines, and OnDisable clears the textures and stops the grade effect.
 */
using GPVE = global::com.syvanex.fight;

using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Globalization;
using com.syvanex.fight;
using com.syvanex.data;

public class PvEResultModal : BaseModal {
    public GameObject close;
    public UISlider grade_prog;
    public PVEGradeItem[] grades;
    public UISprite gradeIcon;
    public UILabel totalscore;
    public UILabel[] terms;
    public UILabel[] scores;
    public UITexture[] medals;
    public UILabel[] medal_scores;
    public Transform left;
    public Transform right;
    public ParticleSystem[] gradeFXs;
    ParticleSystem gradeFX;

    /// <summary>
    /// Places a marker between the left and right anchors; a lerp of 0.5 gives their midpoint.
    /// </summary>
    public Vector3 GetPosition(float lerp) {
        return Vector3.Lerp(left.localPosition, right.localPosition, lerp);
    }

    public override void Awake() {
        base.Awake();
        UIEventListener.Get(close).onClick += OnClose;
    }

    void OnClose(GameObject go) {
        ModalMgr.Hide(this);
    }

    public override void OnEnable() {
        base.OnEnable();
        ScPVESelfFightDetail detail = CurrentRoom.PVESelfFightDetail;
        // Without a fight detail or a known level, nothing is updated.
        if (detail == null) return;
        ChallengeMode lvl = GameData.instance.GetChallengeMode(CurrentRoom.PVE_LevelId);
        if (lvl == null)
            return;

        totalscore.text = detail.sumscore.ToString(CultureInfo.InvariantCulture);
        grade_prog.sliderValue = GameData.instance.GetPVEProg(lvl, detail.sumscore);
        gradeIcon.spriteName = GameData.instance.GetPVEGradeIcon(lvl, detail.sumscore);
        // gradeProg values are percentages, so 40 gives 0.4 along the bar. The first marker is
        // labelled 0, and marker i shows the threshold gradeScore[i-1].
        grades[0].Render(GetPosition(lvl.gradeProg[0] * 0.01f), GameData.GradeIcons[0], 0);

        for (int i = 1; i < grades.Length; ++i) {
            grades[i].Render(GetPosition(lvl.gradeProg[i] * 0.01f), GameData.GradeIcons[i], lvl.gradeScore[i - 1]);
        }

        int count = 0;
        // Only score ids found in the game data fill a row. The row text takes the medal count for
        // the same id.
        foreach (KeyValuePair<int, int> pair in detail.scores) {
            ChallengeScore score = GameData.instance.GetChallengeScore(pair.Key);
            if (score != null) {
                terms[count].text = TextPool.Get(score.textid, detail.medals[pair.Key]);
                scores[count].text = TextPool.Get(677, pair.Value);
                count += 1;
            }
        }
        while (count < terms.Length) {
            terms[count].text = scores[count].text = string.Empty;
            count += 1;
        }

        count = 0;
        // Only entries flagged as medals that have an icon fill a medal slot, in the order they
        // are found.
        foreach (KeyValuePair<int, int> pair in detail.medals) {
            ChallengeScore score = GameData.instance.GetChallengeScore(pair.Key);
            if (score != null && score.isMedal > 0 && !string.IsNullOrEmpty(score.medalIcon)) {
                StartCoroutine(LoadTexture(medals[count], score.medalIcon));
                medal_scores[count].text = TextPool.Get(677, score.num);
                count += 1;
            }
        }

        while (count < medals.Length) {
            medals[count].mainTexture = null;
            medal_scores[count].text = string.Empty;
            count += 1;
        }

        // The grade decides which effect plays; it is clamped to the effects available.
        PlayEffect(GameData.instance.GetPVEGrade(lvl, detail.sumscore));
    }

    void PlayEffect(int grade) {
        gradeFX = gradeFXs[Mathf.Clamp(grade, 0, gradeFXs.Length - 1)];
        gradeFX.gameObject.SetActive(true);
        gradeFX.Play();
    }

    /// <summary>
    /// Converts the icon name to its medal asset path, waits for loading, then assigns the texture.
    /// </summary>
    IEnumerator LoadTexture(UITexture tex, string path) {
        path = GameData.GetPVEMedalPath(path);
        yield return loader.Load(path, true, true);
        tex.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public override void OnDisable() {
        base.OnDisable();

        for (int i = 0; i < medals.Length; ++i) {
            medals[i].mainTexture = null;
            medal_scores[i].text = string.Empty;
        }

        if (gradeFX != null) {
            gradeFX.Stop();
            gradeFX.Clear(true);
            gradeFX.gameObject.SetActive(false);
            gradeFX = null;
        }
    }
}
