/*
 * Modal that lists every VIP gift. On enable it hands GameData's gift collection to the list and
 * starts the list's render coroutine; the close object hides the modal.
 */
using UnityEngine;

public class VipGiftModal : BaseModal {
    public VipGiftList gifts;
    public GameObject close;

    public override void Awake() {
        base.Awake();

        UIEventListener.Get(close).onClick += OnClose;
    }

    private void OnClose(GameObject go) {
        ModalMgr.Hide(this);
    }

    public override void OnEnable() {
        base.OnEnable();

        gifts.SetDataSouce(GameData.instance.VipGifts);

        StartCoroutine(gifts.RenderTask());
    }
}
