namespace client
{
    /// <summary>
    /// 倒计时模式
    /// </summary>
    public enum CountDownMode
    {
        /// <summary>
        /// Run is the first member, so it is the enum's default value.
        /// </summary>
        Run,
        Pause,
        AddAndRun,
        PauseAndRun,
        LoadUI,
    }
}
