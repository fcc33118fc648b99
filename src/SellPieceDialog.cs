/*
 * Sells pieces of one kind for a chosen quantity. Set fixes the piece and how many are owned,
 * OnShowDialog fills the title and resets the quantity, plus and minus keep the quantity between 1
 * and the owned amount, and confirm sends one sell request at a time. Strengthener.PieceSell is
 * subscribed only while enabled; its callback lowers the owned amount and closes the dialog when
 * none are left.
 */
using UnityEngine;

public class SellPieceDialog : Dialog
{
    public GameObject confirm;
    public GameObject concel;

    public UILabel title;
    public UILabel gems;
    public UILabel honors;
    public UILabel golds;
    public UILabel amount;

    public GameObject plus;
    public GameObject minus;

    public UISprite priceIcon;

    int pieceId;
    int pieceAmount;
    int pieceCount = 1;
    com.syvanex.data.Fusion fusion;
    /// <summary>
    /// True from a confirm click until the matching PieceSell arrives or the dialog is cancelled;
    /// blocks repeated sell requests.
    /// </summary>
    bool requesting;
    
    public override void Awake()
    {
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(concel).onClick += OnConcel;
        UIEventListener.Get(plus).onClick += OnPlus;
        UIEventListener.Get(minus).onClick += OnMinus;

        if (priceIcon == null)
        {
            var sprite = transform.FindChild("Price/Honor");
            if (sprite != null)
                priceIcon = sprite.GetComponent<UISprite>();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        pieceCount = 1;
        Strengthener.PieceSell += OnPieceSell;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Strengthener.PieceSell -= OnPieceSell;
    }

    public void Set(int id, int num)
    {
        pieceId = id;
        pieceAmount = num;
        fusion = GameData.instance.GetFusion(id);
    }

    void OnPieceSell(int id, int num)
    {
        // The notice shows for any sold piece, but state changes only when the id matches this
        // dialog.
        Callboard.Show(660);
        if (pieceId == id)
        {
            requesting = false;
            pieceAmount -= num;
            if (pieceAmount < 1)
                DialogMgr.Hide(this);
            else
            {
                // Keeps the quantity within what remains: owning 5, choosing 4 and selling 4
                // leaves 1, and the quantity drops from 4 to 1.
                pieceCount = Mathf.Clamp(pieceCount, 0, pieceAmount);
                Invalidate();
            }
        }
    }

    void OnConfirm(GameObject go)
    {
        if (pieceAmount < 1)
        {
            Callboard.Show(661);
            return;
        }
        if (requesting)
            return;
        requesting = true;
        Strengthener.SellPiece(pieceId, pieceCount);
    }

    void OnConcel(GameObject go)
    {
        requesting = false;
        DialogMgr.Hide(this);
    }

    void OnPlus(GameObject go)
    {
        if (pieceCount < pieceAmount)
        {
            pieceCount++;
            Invalidate();
        }
    }

    void OnMinus(GameObject go)
    {
        if (pieceCount > 1)
        {
            pieceCount--;
            Invalidate();
        }
    }

    public void OnShowDialog()
    {
        com.syvanex.data.Item cfg = GameData.instance.getItem(pieceId);
        title.text = TextPool.Get(659, cfg.name);
        pieceCount = 1;
        Invalidate();

        priceIcon.spriteName = cfg.subType == 28 ? "Icon_whitegem" : "Icon_ResearchPoints";
    }

    void Invalidate()
    {
        amount.text = string.Format("{0}/{1}", pieceCount, pieceAmount);

        int price;
        if (fusion != null)
        {
            // Unit price comes from the fusion record when one exists, otherwise from the part
            // price, or 0 if neither exists; the total is unit price times quantity, so 20 times 3
            // gives 60.
            price = fusion.tP;
        }
        else
        {
            com.syvanex.data.Componet part;
            price = GameData.instance.partMap.TryGetValue(pieceId, out part) ? part.price : 0;
        }
        honors.text = (price * pieceCount).ToString();
    }
}
