// Stand-in for the host program's API (PluginCore.Managers.EventManager): dispatches events to the subscribed handlers.
using System.Collections.Generic;

namespace PluginCore.Managers
{
    /// <summary>
    /// Calls each subscribed handler once per event of its types, synchronously on the caller's thread.
    /// Safe to use from any thread; handlers added or removed during a dispatch take effect from the next one.
    /// </summary>
    public static class EventManager
    {
        static readonly object _lock = new object();
        static readonly List<KeyValuePair<IEventHandler, EventType>> _handlers = new List<KeyValuePair<IEventHandler, EventType>>();

        public static void AddEventHandler(IEventHandler handler, EventType types)
        {
            lock (_lock)
            {
                int i = _handlers.FindIndex(p => p.Key == handler);
                if (i < 0)
                    _handlers.Add(new KeyValuePair<IEventHandler, EventType>(handler, types));
                else
                    _handlers[i] = new KeyValuePair<IEventHandler, EventType>(handler, _handlers[i].Value | types);
            }
        }

        public static void RemoveEventHandler(IEventHandler handler)
        {
            lock (_lock)
            {
                _handlers.RemoveAll(p => p.Key == handler);
            }
        }

        public static void DispatchEvent(object sender, NotifyEvent e)
        {
            KeyValuePair<IEventHandler, EventType>[] handlers;
            lock (_lock)
            {
                handlers = _handlers.ToArray();
            }
            foreach (var p in handlers)
            {
                if ((p.Value & e.Type) != 0)
                    p.Key.HandleEvent(sender, e, HandlingPriority.Normal);
            }
        }
    }
}
