/// <summary>
/// Shows broadcast text and red-packet offers while enabled: OnEnable attaches handlers to the
/// manager events and OnDisable removes the same six. Each text message gets its own coroutine,
/// which waits until DialogMgr.AutoQueuePop is true and then starts rollingBoard with a type chosen
/// by the message source. Red-packet offers and claim results go to redPacket.
/// </summary>
public class BoardBar : UnityEngine.MonoBehaviour {
  public NoticeBoard rollingBoard;
  public RedPacketBoard redPacket;

  public void OnEnable() {
    UserManager.rollingMessageReceived += OnRollingMessage;
    ActivityManager.LotteryMsg += OnRollingMessage;
    TalkManager.LabaMessage += OnPriorityMessage;
    AntiAddictionSystem.TimeUp += OnRemindMessage;
    ActivityManager.RedPacket += OnRedPacketMsg;
    ActivityManager.RedPacketRet += OnRedPacketRet;
    AntiAddictionSystem.CheckTimeOn();
  }

  public void OnDisable() {
    UserManager.rollingMessageReceived -= OnRollingMessage;
    ActivityManager.LotteryMsg -= OnRollingMessage;
    TalkManager.LabaMessage -= OnPriorityMessage;
    AntiAddictionSystem.TimeUp -= OnRemindMessage;
    ActivityManager.RedPacket -= OnRedPacketMsg;
    ActivityManager.RedPacketRet -= OnRedPacketRet;
  }

  private void OnRollingMessage(string message) {
    if (gameObject.activeInHierarchy) {
      StartCoroutine(Rolling(message, NoticeBoard.Type.Common));
    }
  }

  private void OnPriorityMessage(string message) {
    if (gameObject.activeInHierarchy) {
      StartCoroutine(Rolling(message, NoticeBoard.Type.Laba));
    }
  }

  private void OnRemindMessage(string message) {
    if (gameObject.activeInHierarchy) {
      StartCoroutine(Rolling(message, NoticeBoard.Type.Remind));
    }
  }

  private System.Collections.IEnumerator Rolling(string msg, NoticeBoard.Type type) {
    // Polls once per fixed step, so messages held back while the flag is false all reach the board
    // in the step where it turns true.
    while (!DialogMgr.AutoQueuePop) {
      yield return new UnityEngine.WaitForFixedUpdate();
    }
    rollingBoard.Startup(msg, type);
  }

  private void OnRedPacketMsg(HongbaoData brd) {
    if (!GameOptions.IsRedPack) {
      return;
    }
    // Text 650 is used when the sender name is empty and takes only the ticket sum; otherwise text
    // 646 takes the name and the sum.
    var text = string.IsNullOrEmpty(brd.data.name) ? TextPool.Get(650, brd.data.sumticket) : TextPool.Get(646, brd.data.name, brd.data.sumticket);
    redPacket.Startup(brd.data.hongbaoid, text, brd.Remain);
  }

  private void OnRedPacketRet(int amount) {
    // A positive amount shows text 648 with the amount and passes true to Finish; zero or a
    // negative amount shows 649 and passes false.
    var text = amount > 0 ? TextPool.Get(648, amount) : TextPool.Get(649);
    redPacket.Finish(text, amount > 0);
  }
}
