namespace intelligence {
    public enum StateType {
        Idle,
        Patrol,
        Pursue,
        Locate,
        Orient,
        Attack,
        Escape,
        Faint,
    }
}
