using System;
using System.Linq;
using System.Reflection;
using Moon.Core;
using UnityEngine;

namespace Moon.EffectsFramework
{
    public class MoonEffectsResolver
    {
        private static Type[] m_componentTypes;

        /// <summary>
        /// Spawns the effect (override prefab when set), applies every variation, optionally
        /// records it, then attaches and initialises modifier components.
        /// </summary>
        public static GameObject Resolve(IInstantiationHandler instantiationHandler,
            IMoonEffectComposition effectComposition, Vector3 position, Quaternion rotation,
            MoonEffectRevertHandle revertHandle, bool record = false)
        {
            GameObject gameObject =
                (!(effectComposition is MoonEffectOverride moonEffectOverride) ||
                 moonEffectOverride.Override == null)
                    ? UnityEngine.Object.Instantiate(effectComposition.Prefab, position, rotation).gameObject
                    : UnityEngine.Object.Instantiate(moonEffectOverride.Override, position, rotation).gameObject;
            MoonEffectComponentCache moonEffectComponentCache = new MoonEffectComponentCache(gameObject);
            foreach (MoonEffectVariantionInstance variantion in effectComposition.Variantions)
            {
                variantion.Variation.Apply(moonEffectComponentCache, revertHandle);
            }

            // Recording happens after variations are applied but before modifier components are
            // added.
            if (record)
            {
                MoonMonoSingleton<MoonEffectsHandler>.Instance.RecordEffect(effectComposition, gameObject,
                    revertHandle);
            }

            foreach (MoonEffectVariantionInstance variantion2 in effectComposition.Variantions)
            {
                // Adds a component of the modifier's type; it is initialised and registered for
                // its timings only when the add succeeds.
                if (gameObject.TryAddComponent(variantion2.CustomModifier.GetType(), out Component component))
                {
                    IMoonEffectModifierComponent moonEffectModifierComponent =
                        (IMoonEffectModifierComponent)component;
                    moonEffectModifierComponent.Init(revertHandle);
                    component.TryGetComponent(out IIustralEffectComponent component2);
                    MoonEffectRevertHandle effecthandle = revertHandle;
                    component2?.OnEnter(effecthandle);
                    foreach (EventTime timing in variantion2.CustomModifier.Timings)
                    {
                        moonEffectModifierComponent.Register(timing);
                    }
                }
            }

            // The reflection scan over all loaded assemblies runs once and is cached for later
            // spawns.
            if (m_componentTypes == null)
            {
                m_componentTypes = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany((Assembly assembly) => assembly.GetTypes()).Where((Type type) =>
                        typeof(IMoonEffectModifierComponent).IsAssignableFrom(type) && type.IsClass)
                    .ToList().ToArray();
            }

            Type[] componentTypes = m_componentTypes;
            // Initialises every modifier component found on the spawned object and its active
            // children, including ones added just above, so those may be initialised a second
            // time.
            foreach (Type type in componentTypes)
            {
                foreach (Component componentsInChild in gameObject.GetComponentsInChildren(type))
                {
                    ((IMoonEffectModifierComponent)componentsInChild).Init(revertHandle);
                    if (componentsInChild.TryGetComponent(out IIustralEffectComponent component3))
                    {
                        MoonEffectRevertHandle effecthandle2 = revertHandle;
                        component3.OnEnter(effecthandle2);
                    }
                }
            }

            return gameObject;
        }
    }
}
