/*
 * Keeps the latest X/Y sample pairs in two fixed-size parallel arrays used as a ring. Add writes
 * at Head and overwrites the oldest pair once full. CopyOrdered unwraps the newest pairs, oldest
 * first, into caller arrays.
 */
using System;

namespace Jaltavik.Chart
{
    /// <summary>
    /// 循环缓冲区
    /// </summary>
    internal sealed class SeriesBuffer
    {
        public readonly double[] X;
        public readonly double[] Y;
        public int Count;   // 已填充数量（≤ Capacity）
        public int Head;    // 下一个写入位置
        public long Total;  // samples ever added; keeps growing once the ring is full
        public SeriesBuffer(int cap)
        {
            X = new double[cap];
            Y = new double[cap];
        }
        /// <summary>
        /// 添加元素
        /// </summary>
        public void Add(double x, double y)
        {
            X[Head] = x;
            Y[Head] = y;
            // Head wraps to 0 after the last slot, so with capacity 4, Head 3 becomes 0.
            Head = (Head + 1) % X.Length;
            if (Count < X.Length) Count++;
            Total++;
        }

        /// <summary>
        /// 返回循环队列中有序的元素
        /// </summary>
        public int CopyOrdered(double[] xo, double[] yo, int max)
        {
            int n = Math.Min(Count, Math.Min(max, X.Length));
            if (n <= 0) return 0;

            int cap = X.Length;
            // With capacity 5, Head 2 and n 4, start is 3 and first is 2, so slots 3 and 4 are
            // copied, then 0 and 1.
            int start = (Head - n + cap) % cap;
            int first = cap - start; // 到数组尾部的连续元素数

            if (n <= first)
            {
                Array.Copy(X, start, xo, 0, n);
                Array.Copy(Y, start, yo, 0, n);
            }
            else
            {
                Array.Copy(X, start, xo, 0, first);
                Array.Copy(X, 0, xo, first, n - first);
                Array.Copy(Y, start, yo, 0, first);
                Array.Copy(Y, 0, yo, first, n - first);
            }
            return n;
        }
    }
}
