// Stands in for the maker's library BrightJade (not in the repo): event data carrying one value.
using System;

namespace BrightJade
{
    public class DataEventArgs<T> : EventArgs
    {
        public DataEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
