/// <summary>
/// Something that draws itself from a data object; set data, then call render.
/// </summary>
public interface IRender
{
    object data { get; set; }

    void render();
}
