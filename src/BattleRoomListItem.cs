/*
 * Holds label and join-button references for a room row, with no behaviour of its own.
 */
using UnityEngine;

public class BattleRoomListItem : MonoBehaviour
{
    public UILabel batteMap;
    public UILabel battleMode;
    public UILabel creator;
    public UIImageButton joinButton;
    public UILabel playerNum;
    public UILabel roomCreator;
}
