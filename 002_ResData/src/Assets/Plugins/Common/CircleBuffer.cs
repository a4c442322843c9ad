/*
 * Fixed-size FIFO ring. _head marks the oldest item and Count the number stored, so slot (_head +
 * i) mod capacity holds the i-th oldest item.
 */
namespace Assets.Plugins.Common
{
    /// <summary>
    /// 环形缓冲：定长，Push 放到末尾，Pop 取出最早的
    /// </summary>
    public class CircleBuffer<T>
    {
        private readonly T[] _items;
        private int _head;

        public CircleBuffer(int capacity)
        {
            _items = new T[capacity];
        }

        public int Count { get; private set; }

        public bool Full { get { return Count == _items.Length; } }

        /// <summary>
        /// 第 index 个（0 为最早）
        /// </summary>
        public T this[int index] { get { return _items[(_head + index) % _items.Length]; } }

        public void Push(T item)
        {
            // When the buffer is full, the new item is dropped and the existing items are kept.
            if (!Full)
            {
                // With capacity 4, head 3 and count 2, the item goes to slot (3 + 2) % 4 = 1.
                _items[(_head + Count++) % _items.Length] = item;
            }
        }

        public T Pop()
        {
            T item = _items[_head];
            // Clears the slot so the buffer no longer holds a reference to the removed item.
            _items[_head] = default(T);
            _head = (_head + 1) % _items.Length;
            Count--;
            return item;
        }

        public void Clear()
        {
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i] = default(T);
            }
            _head = 0;
            Count = 0;
        }
    }
}
