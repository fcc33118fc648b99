/*
 * Fixed-capacity ring buffer that keeps the most recent items. Append writes at the tail and, when
 * full, drops the oldest item; Prepend writes at the head and, when full, drops the newest.
 * startPos, nextPos and length describe the live range inside a backing list with one slot more
 * than the capacity. The enumerator walks from startPos to nextPos.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class CycleList<T> : IEnumerable<T>
{
    private readonly List<T> buffer;
    private int startPos;
    private int nextPos;
    private int length;

    public CycleList(int size)
    {
        // One spare slot keeps startPos different from nextPos whenever the list holds anything,
        // so the enumerator can tell an empty list from a full one.
        buffer = new List<T>(size+1);
        for (var i = 0; i < size+1; i++)
        {
            buffer.Add(default(T));
        }
        this.length = 0;
        this.nextPos = 0;
        this.startPos = 0;
    }

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}

    public T this[int i]
    {
        get {
            if (i >= length)
            {
                throw new IndexOutOfRangeException();
            }
            // Index 0 is the oldest element; indices wrap around the backing list.
            return buffer[(i + startPos) % buffer.Count];
        }
    }

    public int Count
    {
        get { return this.length; }
    }

    public T First
    {
        get
        {
            return length == 0 ? default(T) : buffer[startPos];
        }
    }

    public T Last
    {
        get
        {
            // Adding buffer.Count before the modulo keeps the index from going negative when
            // nextPos is 0.
            return length == 0 ? default(T) : buffer[(nextPos - 1 + buffer.Count) % buffer.Count];
        }
    }

    public IEnumerator<T> GetEnumerator()
    {
        return new Itr(this);
    }

    public void Clear()
    {
        startPos = nextPos = 0;
        length = 0;
    }

    /// <summary>
    /// Drops the first element without returning it; an empty list is left as it is.
    /// </summary>
    public void PeekFirst()
    {
        if (length <= 0)
            return;
        length--;
        startPos = (startPos + 1) % buffer.Count;
    }

    /// <summary>
    /// Example with size 2 (three slots): after appending a, b and c, length reaches 3, so startPos
    /// moves to 1, length returns to 2, nextPos wraps to 0, and the list reads b, c.
    /// </summary>
    public void Append(T val)
    {
        buffer[nextPos++] = val;
        length++;
        if (length == buffer.Count)
        {
            startPos = (startPos + 1) % buffer.Count;
            length--;
        }
        nextPos %= buffer.Count;
    }

    /// <summary>
    /// Example with the full list b, c (start 1, next 0): Prepend x moves startPos to 0, pulls
    /// nextPos back to 2 and gives x, b, dropping c.
    /// </summary>
    public void Prepend(T val)
    {
        startPos = (startPos + buffer.Count - 1) % buffer.Count;
        if (length == buffer.Count - 1)
        {
            nextPos = (nextPos + buffer.Count - 1) % buffer.Count;
        }
        else
        {
            length++;
        }
        buffer[startPos] = val;
    }

    /// <summary>
    /// Iterates the live range as it was when the enumerator was created or last Reset; later
    /// changes to the list are not tracked.
    /// </summary>
    private class Itr : System.Collections.Generic.IEnumerator<T>
    {
        private readonly CycleList<T> collection;
        private int cursor;
        private int lastRet;
        private bool started;

        public Itr(CycleList<T> collection)
        {
            this.collection = collection;
            this.cursor = collection.startPos;
            this.lastRet = collection.nextPos;
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// The first call stays on startPos and later calls advance one slot, so an empty list
        /// (startPos equal to nextPos) yields nothing.
        /// </summary>
        public bool MoveNext()
        {
            if (cursor == lastRet)
            {
                return false;
            }
            if (started)
                cursor = (cursor + 1)%collection.buffer.Count;
            started = true;
            return cursor != lastRet;
        }

        public void Reset()
        {
            cursor = this.collection.startPos;
            lastRet = this.collection.nextPos;
            started = false;
        }

        public T Current
        {
            get
            {
                if (this.cursor == this.lastRet)
                {
                    throw new IndexOutOfRangeException();
                }
                return this.collection.buffer[this.cursor];
            }
        }

		public void Dispose() { }
    }
}
