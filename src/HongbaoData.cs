/// <summary>
/// Stores a broadcast and turns its remaintime into a deadline on the game clock, so Remain counts
/// down and goes negative once that deadline has passed.
/// </summary>
public class HongbaoData
{
    public HongbaoData(com.syvanex.shop.ScHongbaoBrd brd)
    {
        data = brd;
        expireTime = UnityEngine.Time.time + brd.remaintime;
    }
    
    public com.syvanex.shop.ScHongbaoBrd data { get; private set; }
    
    private float expireTime;
    public float Remain { get {return expireTime - UnityEngine.Time.time;} }
}
