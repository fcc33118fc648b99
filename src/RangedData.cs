/// <summary>
/// Window over a sequence addressed by absolute index. start is the absolute index of the first
/// held item and the indexer subtracts it. Prepend lowers start by count, and Append raises it by
/// any overflow past range: with range 10 holding 8 items, appending 5 gives start 3.
/// </summary>
public class RangedData<T>
{
    private readonly int range;
    private int start;

    private readonly CycleList<T> data;


    public RangedData(int range)
    {
        this.range = range;
        start = 0;
        data = new CycleList<T>(range);
    }

    public void Reset()
    {
        data.Clear();
        start = 0;
    }

    public void Prepend(T[] newData, int from, int count)
    {
        for (int i = from + count - 1; i >= from; i--) data.Prepend(newData[i]);
        start -= count;
    }

    public void Append(T[] newData, int from, int count)
    {
        var toCut = data.Count;

        for (int i = from; i < from + count; i++) data.Append(newData[i]);

        // update
        if (toCut + count > range) start += toCut + count - range;
    }

    public T this[int index]
    {
        get { return data[index - start]; }
    }

    public int Start
    {
        get { return start; }
    }

    public int Length
    {
        get { return data.Count; }
    }
}
