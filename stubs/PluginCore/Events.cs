// Stand-in for the host program's API (PluginCore): the events the host and the plug-ins send each other.
using System;

namespace PluginCore
{
    /// <summary>Event kinds; a handler subscribes to one or more of them (flags).</summary>
    [Flags]
    public enum EventType
    {
        Command = 1,
        UIRefresh = 2,
        Keys = 4,
        Initializing = 8,
        ApplySettings = 16,
        Startup = 32,
        Settings = 64
    }

    public enum HandlingPriority
    {
        Normal
    }

    public class NotifyEvent
    {
        public NotifyEvent(EventType type)
        {
            Type = type;
        }

        public EventType Type { get; }
    }

    /// <summary>A named command with a payload.</summary>
    public class DataEvent : NotifyEvent
    {
        public DataEvent(EventType type, string action, object data) : base(type)
        {
            Action = action;
            Data = data;
        }

        public string Action { get; }
        public object Data { get; }
    }
}
