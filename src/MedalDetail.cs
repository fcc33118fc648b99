/*
 * Holds the two labels `MedalPanel` fills for the selected medal.
 */
using UnityEngine;

public class MedalDetail : MonoBehaviour
{
    public UILabel condition;
    public UILabel medalName;
}
