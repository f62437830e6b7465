/*
 * Lazily collects and caches, per component type, every component under a target GameObject,
 * including inactive children, so each hierarchy walk happens once per type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Moon.EffectsFramework
{
    public class MoonEffectComponentCache : IMoonEffectComponentCache
    {
        private GameObject m_target;

        private Dictionary<Type, List<Component>> m_componentCache;

        public GameObject Target => m_target;

        public MoonEffectComponentCache(GameObject target)
        {
            m_target = target;
            m_componentCache = new Dictionary<Type, List<Component>>();
        }

        /// <summary>
        /// Components added or removed after the first lookup of a type are not reflected; the
        /// cached list itself is returned, so a caller's edits change the cache.
        /// </summary>
        public List<Component> GetAllComponentsOfType(Type type)
        {
            if (!m_componentCache.ContainsKey(type))
            {
                m_componentCache.Add(type, Target.GetComponentsInChildren(type, true).ToList());
            }

            return m_componentCache[type];
        }

        public List<T> GetAllComponentsOfType<T>() where T : Component
        {
            if (!m_componentCache.ContainsKey(typeof(T)))
            {
                m_componentCache.Add(typeof(T), Target.GetComponentsInChildren<T>(true).Cast<Component>()
                    .ToList());
            }

            // Both overloads share one dictionary, but this one returns a fresh cast copy on each
            // call.
            return m_componentCache[typeof(T)].Cast<T>().ToList();
        }
    }
}
