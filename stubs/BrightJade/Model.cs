// Stands in for the maker's library BrightJade (not in the repo): keyed object collections.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrightJade
{
    /// <summary>An object that carries its own key.</summary>
    public interface IModelKey<K>
    {
        K ID { get; }
    }

    /// <summary>
    /// Objects kept by their ID. Adding an object whose key is taken replaces the old one.
    /// </summary>
    public class Model<K, V> where V : IModelKey<K>
    {
        protected Dictionary<K, V> Data = new Dictionary<K, V>();

        public event EventHandler<DataEventArgs<V>> ObjectAdded;
        public event EventHandler<DataEventArgs<K>> ObjectRemoved;

        public int Count
        {
            get { return Data.Count; }
        }

        public V[] Objects
        {
            get { return Data.Values.ToArray(); }
        }

        public K[] Keys
        {
            get { return Data.Keys.ToArray(); }
        }

        public V this[K key]
        {
            get { return Data[key]; }
        }

        public virtual void Add(V value)
        {
            Data[value.ID] = value;
            ObjectAdded?.Invoke(this, new DataEventArgs<V>(value));
        }

        /// <summary>Adds each object; null (an object list not made yet) adds nothing.</summary>
        public void AddRange(V[] values)
        {
            if (values == null)
            {
                return;
            }
            foreach (V value in values)
            {
                Add(value);
            }
        }

        public bool Exist(K key)
        {
            return key != null && Data.ContainsKey(key);
        }

        public void Remove(K key)
        {
            if (Exist(key) && Data.Remove(key))
            {
                ObjectRemoved?.Invoke(this, new DataEventArgs<K>(key));
            }
        }

        public void RemoveAll()
        {
            foreach (K key in Keys)
            {
                Remove(key);
            }
            // Emptied afresh, so objects added next are listed in the order they are added (a
            // dictionary would fill the freed places last-freed first, reversing a reloaded list).
            Data.Clear();
        }
    }

    /// <summary>
    /// The key of objects whose place in a list matters: Key names the object, Order its place.
    /// Two ModelKeys are equal when their Keys are equal, so a key built from Key alone finds the
    /// object wherever it stands.
    /// </summary>
    public class ModelKey
    {
        public ModelKey()
        {
        }

        public ModelKey(int key)
        {
            Key = key;
        }

        public ModelKey(int key, int order)
        {
            Key = key;
            Order = order;
        }

        /// <summary>0 means not yet given.</summary>
        public int Key { get; set; }

        public int Order { get; set; }

        public override bool Equals(object obj)
        {
            ModelKey other = obj as ModelKey;
            return other != null && other.Key == Key;
        }

        public override int GetHashCode()
        {
            return Key;
        }

        public static bool operator ==(ModelKey a, ModelKey b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(ModelKey a, ModelKey b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return string.Format("{0}#{1}", Key, Order);
        }
    }

    /// <summary>
    /// Objects in a user-defined order. Add gives an object without a Key a new unique one, and
    /// an object without an Order the last place; an object that has its place keeps it.
    /// </summary>
    public class SortedModel<T> : Model<ModelKey, T> where T : IModelKey<ModelKey>
    {
        public T[] SortedObjects
        {
            get { return Data.Values.OrderBy(v => v.ID.Order).ToArray(); }
        }

        public override void Add(T value)
        {
            if (value.ID.Key == 0)
            {
                do
                {
                    value.ID.Key = RandomMaker.Next();
                }
                while (Exist(value.ID));
            }
            // Last place for a new object; adding the objects of a sorted list one by one keeps
            // their order. An object moved up or down keeps its place when its list is loaded
            // again (Ascend/Descend, then the list reloaded from the objects in their old order).
            if (value.ID.Order == 0)
            {
                value.ID.Order = Data.Count == 0 ? 1 : Data.Values.Max(v => v.ID.Order) + 1;
            }
            base.Add(value);
        }

        /// <summary>Whether an object with this Key exists, whatever its order.</summary>
        public bool ExistExcludeOrder(ModelKey key)
        {
            return key != null && Data.Keys.Any(k => k.Key == key.Key);
        }

        /// <summary>Moves the object one place up.</summary>
        public void Ascend(ModelKey key)
        {
            Swap(key, -1);
        }

        /// <summary>Moves the object one place down.</summary>
        public void Descend(ModelKey key)
        {
            Swap(key, 1);
        }

        public bool IsTop(ModelKey key)
        {
            T[] sorted = SortedObjects;
            return sorted.Length > 0 && sorted[0].ID.Equals(key);
        }

        public bool IsBottom(ModelKey key)
        {
            T[] sorted = SortedObjects;
            return sorted.Length > 0 && sorted[sorted.Length - 1].ID.Equals(key);
        }

        private void Swap(ModelKey key, int step)
        {
            T[] sorted = SortedObjects;
            int index = Array.FindIndex(sorted, v => v.ID.Equals(key));
            int other = index + step;
            if (index < 0 || other < 0 || other >= sorted.Length)
            {
                return;
            }
            int order = sorted[index].ID.Order;
            sorted[index].ID.Order = sorted[other].ID.Order;
            sorted[other].ID.Order = order;
        }
    }
}
