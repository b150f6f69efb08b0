/*
 * Maps legacy task names to task types found by reflection, and builds a new task object each time
 * one is asked for. A single lazily created instance holds the map, which is filled once in the
 * private constructor and then only read by GetLegacyTaskFor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using ModelProcessorControls;

namespace BraleNia.Converter
{
    internal sealed class LegacyTasks
    {
        private Dictionary<string, Type> _tasks;
        private static LegacyTasks instance;

        private LegacyTasks()     {
            this._tasks = new Dictionary<string, Type>();
            // Only types in the assembly of AbsLegacyTask that carry LegacyTaskAttribute are
            // registered, keyed by the attribute's LegacyName.
            foreach(var task in System
                .Reflection
                .Assembly
                .GetAssembly(typeof(AbsLegacyTask))
                .GetTypes()
                .Select(t => (Type: t, Attr: t.GetCustomAttribute<LegacyTaskAttribute>()))
                .Where(t => t.Attr != null)
            )
            {
                // Duplicate names overwrite: the last type enumerated wins.
                this._tasks[task.Attr.LegacyName] = task.Type;
            }
        }
        public static LegacyTasks GetInstance()
        {
            if (instance == null)
            {
                instance = new LegacyTasks();
            }
            return instance;
        }

        public ILegacyTask GetLegacyTaskFor(string key)
        {
            if (this._tasks.TryGetValue(key, out Type foundType))
            {
                var constructor = foundType.GetConstructor(Type.EmptyTypes);
                if(constructor == null)
                {
                    throw new Exception($"The legacy type {foundType.Name} must have a public argument-less constructor!");
                }
                // The as cast gives null when the created object does not implement ILegacyTask,
                // which the check below turns into an exception.
                var inst = constructor.Invoke(null) as ILegacyTask ;
                if(inst == null)
                {
                    throw new Exception($"The legacy type {foundType.Name} must inherit from {nameof(ILegacyTask)}!");
                }
                return inst;
            }
            // Unknown keys return null, so callers must check.
            return null;
        }
    }
}
