/*
 * Holds inspector references to three pair views and a winner display, with no logic.
 */
using UnityEngine;

using com.syvanex.society;

public class MatchFourToOne : MonoBehaviour
{
    public MatchPair pair01;
    public MatchPair pair02;
    public MatchPair pair11;
    public GameObject winner;
    public UILabel winnerLbl;
}
