using System;

/// <summary>
/// Announces that the split setting of a layout element changed; listeners lay out again the
/// element named by the title.
/// </summary>
public static class SpliterButton
{
    public static event Action<LTitle> Changed;
}
