namespace intelligence {
    public enum RangeType {
        Null,
        None,
        Cover,
        Vision,
        Reachable,
        Aiming,
        Ballistic,
    }
}
