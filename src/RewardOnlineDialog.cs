/*
 * Declares a dialog type with no members beyond those of Dialog.
 */
using UnityEngine;

public class RewardOnlineDialog : Dialog 
{
}
