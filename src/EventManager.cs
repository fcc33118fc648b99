/*
 * Routes game events by name: listeners are kept per name id in a static dictionary, and Dispatch
 * wraps the name and data in a GameEvent and calls every listener on that id. Only AddListener
 * creates entries, so removing or dispatching an unheard name does nothing.
 */
using System;
using System.Collections.Generic;

public static class EventManager {

    private class EventIdentity {
        /// <summary>
        /// Goes back to null once every callback is removed, which invoke checks before calling.
        /// </summary>
        internal event Action<GameEvent> action;

        internal void invoke(GameEvent e) {
            if (action != null) {
                action(e);
            }
        }
    }

    private static readonly Dictionary<int, EventIdentity> eventIdentities = new Dictionary<int, EventIdentity>();

    /// <summary>
    /// Creates the entry on first use; later calls with the same id get the existing one.
    /// </summary>
    private static EventIdentity Register(IndexedString name) {
        EventIdentity eventIdentify;
        if (!eventIdentities.TryGetValue(name.id, out eventIdentify)) {
            eventIdentify = new EventIdentity();
            eventIdentities.Add(name.id, eventIdentify);
        }

        return eventIdentify;
    }

    /// <summary>
    /// Returns null when no listener was ever added under this id.
    /// </summary>
    private static EventIdentity Get(IndexedString name) {
        EventIdentity eventIdentity;
        eventIdentities.TryGetValue(name.id, out eventIdentity);
        return eventIdentity;
    }

    public static void AddListener(IndexedString type, Action<GameEvent> callback) {
        var eventIdentifier = Register(type);
        eventIdentifier.action += callback;
    }

    public static void RemoveListener(IndexedString type, Action<GameEvent> callback) {
        var eventIdentifier = Get(type);
        if (eventIdentifier != null) {
            eventIdentifier.action -= callback;
        }
    }

    public static void Dispatch(IndexedString type, object data=null) {
        var eventIdentifier = Get(type);
        if (eventIdentifier != null) {
            eventIdentifier.invoke(new GameEvent(type, data));
        }
    }
}
