using System;
using System.Collections.Generic;

namespace Toggling
{
    /// <summary>
    /// The program's toggles, each off until the program sets it at its start.
    /// </summary>
    public static class Configuration
    {
        private static readonly Dictionary<Type, bool> Toggles = new Dictionary<Type, bool>();

        public static void Set<T>(bool isEnabled)
        {
            Toggles[typeof(T)] = isEnabled;
        }

        public static bool IsEnabled<T>()
        {
            bool isEnabled;
            return Toggles.TryGetValue(typeof(T), out isEnabled) && isEnabled;
        }
    }
}
