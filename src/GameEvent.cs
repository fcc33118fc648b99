/// <summary>
/// Pairs an event name with an optional payload; Default leaves both fields null.
/// </summary>
public struct GameEvent {

    public IndexedString type;

    public object data;

    public GameEvent(IndexedString type, object data) {
        this.type = type;
        this.data = data;
    }

    public static readonly GameEvent Default = new GameEvent();
}
