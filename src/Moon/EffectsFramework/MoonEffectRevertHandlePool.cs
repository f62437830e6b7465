/*
 * Pool contract for revert handles: CreateNewInstance always builds a new handle, and Instances is
 * a stack assigned from outside that Clear empties.
 */
using System.Collections.Generic;

namespace Moon.EffectsFramework
{
    public class MoonEffectRevertHandlePool : IMoonEffectPool<MoonEffectRevertHandle>
    {
        private Stack<MoonEffectRevertHandle> m_instances;

        public Stack<MoonEffectRevertHandle> Instances
        {
            get { return m_instances; }
            set { m_instances = value; }
        }

        public MoonEffectRevertHandle CreateNewInstance()
        {
            return new MoonEffectRevertHandle();
        }

        public void Clear()
        {
            Instances.Clear();
        }
    }
}
