using System.Collections.Generic;
using UnityEngine;

namespace Moon.EffectsFramework
{
    /// <summary>
    /// The modifier component that a variation adds to a spawned effect. It keeps the revert handle
    /// that it is initialised with and the timings registered on it.
    /// </summary>
    public class MoonEffectCustomModifier : MonoBehaviour, IMoonEffectModifierComponent, IIustralEffectComponent
    {
        public List<EventTime> Timings = new List<EventTime>();

        private MoonEffectRevertHandle m_revertHandle;

        private readonly List<EventTime> m_registeredTimings = new List<EventTime>();

        public MoonEffectRevertHandle RevertHandle => m_revertHandle;

        public List<EventTime> RegisteredTimings => m_registeredTimings;

        public bool Entered { get; private set; }

        public void Init(MoonEffectRevertHandle revertHandle)
        {
            m_revertHandle = revertHandle;
        }

        public void Register(EventTime timing)
        {
            m_registeredTimings.Add(timing);
        }

        public void OnEnter(MoonEffectRevertHandle effectHandle)
        {
            Entered = true;
        }
    }
}
