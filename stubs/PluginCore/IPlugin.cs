// Stand-in for the host program's API (PluginCore): the plug-in contract the host loads.
using System;

namespace PluginCore
{
    /// <summary>A plug-in the host loads from its folder, initializes and disposes.</summary>
    public interface IPlugin : IDisposable
    {
        int Api { get; }
        string Name { get; }
        string Guid { get; }
        string Version { get; }
        string Help { get; }
        string Author { get; }
        string Description { get; }
        /// <summary>Settings object the host shows in a property grid.</summary>
        object Settings { get; }
        void Initialize();
    }

    /// <summary>Receives the events it subscribed to in EventManager.</summary>
    public interface IEventHandler
    {
        void HandleEvent(object sender, NotifyEvent e, HandlingPriority priority);
    }
}
