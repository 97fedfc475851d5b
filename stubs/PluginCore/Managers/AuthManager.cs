// Stand-in for the host program's API (PluginCore.Managers.AuthManager): permissions of the single local user.
using System;
using System.Collections.Generic;

namespace PluginCore.Managers
{
    /// <summary>
    /// Keeps the permission groups and permissions the plug-ins register. There is one local user,
    /// and every registered permission is granted to that user.
    /// </summary>
    public static class AuthManager
    {
        static readonly object _lock = new object();
        static readonly Dictionary<string, string> _groups = new Dictionary<string, string>();
        static readonly Dictionary<string, string> _permissions = new Dictionary<string, string>();

        public static event Action PermissionChanged;

        public static bool IsPermission(string key)
        {
            lock (_lock)
            {
                return _permissions.ContainsKey(key);
            }
        }

        public static void RegisterPermissionGroup(string prefix, string caption)
        {
            bool changed;
            lock (_lock)
            {
                changed = Set(_groups, prefix, caption);
            }
            if (changed)
                PermissionChanged?.Invoke();
        }

        public static void RegisterPermission(string prefix, string key, string caption)
        {
            bool changed;
            lock (_lock)
            {
                if (!_groups.ContainsKey(prefix))
                    _groups[prefix] = prefix;
                changed = Set(_permissions, key, caption);
            }
            if (changed)
                PermissionChanged?.Invoke();
        }

        static bool Set(Dictionary<string, string> map, string key, string value)
        {
            string old;
            if (map.TryGetValue(key, out old) && old == value)
                return false;
            map[key] = value;
            return true;
        }
    }
}
