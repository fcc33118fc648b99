using UnityEngine;

/// <summary>
/// Role selection row with buy and confirm buttons for its actor.
/// </summary>
public class RoleSelectorItem : MonoBehaviour
{

    public UIImageButton buyButton;

    public UIImageButton confirmButton;

    public UISprite roleSprite;

    [HideInInspector]
    public int actorId;


    public void Awake()
    {
        UIEventListener.Get(buyButton.gameObject).onClick += buyRole;
        UIEventListener.Get(confirmButton.gameObject).onClick += confirmRole;
    }

    private void buyRole(GameObject sender)
    {
        EquipManager.BuyActor(actorId);
    }

    private void confirmRole(GameObject sender)
    {
        EquipManager.GoChooseActor(actorId);
    }
}
