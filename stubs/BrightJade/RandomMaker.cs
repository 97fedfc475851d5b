// Stands in for the maker's library BrightJade (not in the repo): random non-zero IDs.
using System;

namespace BrightJade
{
    public static class RandomMaker
    {
        private static readonly Random _random = new Random();

        /// <summary>A random positive (so non-zero) int.</summary>
        public static int Next()
        {
            lock (_random)
            {
                return _random.Next(1, int.MaxValue);
            }
        }
    }
}
