// Stand-in for the calibration engine assembly: replaces its utility types (Complex, Set, LimitedQueue).
using System;
using System.Collections.Generic;

namespace Agilent.CTD.Utility
{
    public struct Complex
    {
        public double Real { get; set; }

        public double Imaginary { get; set; }
    }

    public class Set<T> : HashSet<T>
    {
        public Set(IEnumerable<T> items)
            : base(items)
        {
        }
    }

    public class LimitedQueue<T> : Queue<T>
    {
        public const int DefaultLimit = 100;

        private int limit = DefaultLimit;

        public int Limit
        {
            get
            {
                return limit;
            }
            set
            {
                limit = value;
                Trim();
            }
        }

        // Hides Queue<T>.Enqueue, so only calls made through this type are limited.
        public new void Enqueue(T item)
        {
            base.Enqueue(item);
            Trim();
        }

        private void Trim()
        {
            while (Count > limit)
            {
                Dequeue();
            }
        }
    }
}
