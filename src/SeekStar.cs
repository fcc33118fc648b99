/*
 * Lights one star per point in HideSeek.Point. On enable, the first Point stars are shown with
 * their particles stopped, and the rest are hidden with their particles playing. Each PointChanged
 * lights the star for the new point, moves the focus effect onto it and plays a sound.
 */
using UnityEngine;

public class SeekStar : MonoBehaviour 
{
    public GameObject[] stars;
    public ParticleSystem[] normals;
    public EffectController focus;

    protected void OnEnable()
    {
        InitPoint();
        HideSeek.PointChanged += OnPointChanged;
    }

    protected void OnDisable()
    {
        HideSeek.PointChanged -= OnPointChanged;
    }

    private void OnPointChanged()
    {
        if (HideSeek.Point < 1)
        {
            return;
        }
        // The point is 1-based and clamped to the array, e.g. Point 7 with 5 stars lights index 4.
        var index = Mathf.Clamp(HideSeek.Point - 1, 0, stars.Length - 1);
        stars[index].SetActive(true);
        normals[index].Stop(true);
        focus.transform.localPosition = stars[index].transform.localPosition;
        focus.Play(true, 2, 1, 0);
        AudioTools.PlayAudio(55, true, false);
    }

    private void InitPoint()
    {
        var min = Mathf.Min(stars.Length, HideSeek.Point);
        for (var i = 0; i < min; i++)
        {
            stars[i].SetActive(true);
            normals[i].Stop(true);
        }
        for (; min < stars.Length; min++)
        {
            stars[min].SetActive(false);
            normals[min].Play(true);
        }
    }
}
