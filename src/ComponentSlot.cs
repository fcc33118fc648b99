using UnityEngine;

/// <summary>
/// Row of slot marks showing how many components a weapon carries: the first Count marks are
/// shown and the rest hidden.
/// </summary>
public class ComponentSlot : MonoBehaviour
{
    public GameObject[] slots;

    public int Count { get; private set; }

    public void Asign(int count)
    {
        Count = Mathf.Clamp(count, 0, slots.Length);
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].SetActive(i < Count);
        }
    }

    public void Clear()
    {
        Asign(0);
    }
}
