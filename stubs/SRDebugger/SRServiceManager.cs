// Stand-in for SRDebugger's service layer (SRF.Service): the service manager creates each service on
// its first request and returns that same instance afterwards.
using System;
using System.Collections.Generic;
using SRDebugger.Services;

namespace SRF.Service
{
    public static class SRServiceManager
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        private static readonly Dictionary<Type, Func<object>> Factories = new Dictionary<Type, Func<object>>
        {
            { typeof(IConsoleService), () => new ConsoleService() },
            { typeof(IDebugService), () => new DebugService() },
        };

        /// <summary>Null for a type that no service provides.</summary>
        public static T GetService<T>() where T : class
        {
            lock (Gate)
            {
                if (Services.TryGetValue(typeof(T), out var service)) return (T)service;
                if (!Factories.TryGetValue(typeof(T), out var create)) return null;
                service = create();
                Services[typeof(T)] = service;
                return (T)service;
            }
        }
    }
}
