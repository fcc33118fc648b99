using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Shows the currencies and experience a finished daily task paid out; an amount of zero hides
/// its row.
/// </summary>
public class AccountRewardDialog : BaseRewardDialog<RewardMoney>
{
    public UILabel gem;
    public UILabel honor;
    public UILabel gold;
    public UILabel exp;
    public UILabel point;

    protected override IEnumerator PrepareResources()
    {
        // The amounts are shown with the icons already in the prefab, so nothing is loaded.
        yield break;
    }

    protected override void Draw()
    {
        RewardMoney money = curData;
        if (money == null)
        {
            return;
        }

        SetAmount(gem, money.gem);
        SetAmount(honor, money.honor);
        SetAmount(gold, money.gold);
        SetAmount(exp, money.exp);
        SetAmount(point, money.point);
    }

    /// <summary>
    /// A prefab may leave out the label of an amount it does not show.
    /// </summary>
    private static void SetAmount(UILabel label, int amount)
    {
        if (label == null)
        {
            return;
        }

        label.text = amount.ToString(CultureInfo.InvariantCulture);
        label.gameObject.SetActive(amount > 0);
    }
}
