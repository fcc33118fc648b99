/*
 * A tab panel with no content of its own; it uses the empty base `Render`.
 */
using UnityEngine;

public class BattleRecord : TPanel
{

}
