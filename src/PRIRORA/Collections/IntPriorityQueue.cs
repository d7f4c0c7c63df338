/*
 * A priority queue kept as a list sorted by ascending integer priority, where Dequeue removes the
 * entry with the smallest number. Enqueue finds each item's sorted position with a linear scan and
 * inserts it there, and Dequeue takes the front entry.
 */
using System.Collections.Generic;

namespace PRIRORA.Collections
{
    public class IntPriorityQueue<T>
    {
        protected struct PriorityNode
        {
            public PriorityNode(T content, int priority)
            {
                this.priority = priority;
                this.content = content;
            }

            public int priority;
            public T content;
        }

        protected List<PriorityNode> m_contents;

        public IntPriorityQueue()
        {
            this.m_contents = new List<PriorityNode>();
        }

        public int Count
        {
            get { return this.m_contents == null ? 0 : this.m_contents.Count; }
        }

        /// <summary>
        /// Indexes follow priority order, with index 0 being the next item Dequeue would return.
        /// </summary>
        public T this[int index]
        {
            get
            {
                if (this.m_contents == null)
                {
                    return default(T);
                }
                return this.m_contents[index].content;
            }
        }

        public void Enqueue(T value, int priority = int.MaxValue)
        {
            // Negative priorities are dropped without error, and the default of int.MaxValue
            // places an item after all others.
            if (priority < 0 || this.m_contents == null)
            {
                return;
            }

            PriorityNode node = new PriorityNode(value, priority);

            // The strict less-than puts equal priorities after existing ones: with priorities 1
            // and 3 already queued, enqueuing A and then B at priority 3 gives the order 1, 3, A,
            // B, so ties leave in arrival order.
            for (int i = 0; i < this.m_contents.Count; ++i)
            {
                // 1, 2, 10
                // node = 5

                if (node.priority < this.m_contents[i].priority)
                {
                    this.m_contents.Insert(i, node);
                    return;
                }
            }

            this.m_contents.Add(node);
        }

        public T Dequeue()
        {
            if (this.m_contents == null || this.m_contents.Count == 0)
            {
                // An empty queue returns default(T), which cannot be told apart from a stored
                // default value, so callers should check Count first.
                return default(T);
            }

            PriorityNode node = this.m_contents[0];
            this.m_contents.RemoveAt(0);

            return node.content;
        }

        public void Clear()
        {
            if (this.m_contents == null || this.m_contents.Count == 0)
            {
                return;
            }

            this.m_contents.Clear();
        }
    }
}
