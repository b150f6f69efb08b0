/*
 * Maps legacy filter names to filter types found by reflection, and builds a new filter object on
 * each lookup. The one shared instance scans the assembly on the first GetInstance call, and
 * GetLegacyFilterFor then only reads that map.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using ModelProcessorControls;

namespace BraleNia.Converter
{
    internal sealed class LegacyFilters
    {
        private Dictionary<string, Type> _tasks;
        private static LegacyFilters instance;

        private LegacyFilters()
        {
            this._tasks = new Dictionary<string, Type>();
            // Only the assembly that declares AbsLegacyFilter is scanned, and a type qualifies by
            // carrying LegacyFilterAttribute, whatever it inherits.
            foreach(var task in System
                .Reflection
                .Assembly
                .GetAssembly(typeof(AbsLegacyFilter))
                .GetTypes()
                .Select(t => (Type: t, Attr: t.GetCustomAttribute<LegacyFilterAttribute>()))
                .Where(t => t.Attr != null)
            )
            {
                // If a LegacyName repeats, the type that comes later in GetTypes order replaces
                // the earlier one.
                this._tasks[task.Attr.LegacyName] = task.Type;
            }
        }

        public static LegacyFilters GetInstance()
        {
            if (instance == null)
            {
                instance = new LegacyFilters();
            }
            return instance;
        }

        public ILegacyFilter GetLegacyFilterFor(string key)
        {
            if (this._tasks.TryGetValue(key, out Type foundType))
            {
                // Only a public parameterless instance constructor is found.
                var constructor = foundType.GetConstructor(Type.EmptyTypes);
                if(constructor == null)
                {
                    throw new Exception($"The legacy type {foundType.Name} must have a public argument-less constructor!");
                }
                var inst = constructor.Invoke(null) as ILegacyFilter;
                if(inst == null)
                {
                    throw new Exception($"The legacy type {foundType.Name} must inherit from {nameof(ILegacyFilter)}!");
                }
                return inst;
            }
            // An unregistered key gives null, not an exception.
            return null;
        }
    }
}
