/*
 * A modifier component that takes a revert handle and registers timings on itself.
 */
namespace Moon.EffectsFramework
{
    public interface IMoonEffectModifierComponent
    {
        void Init(MoonEffectRevertHandle revertHandle);
        void Register(EventTime timing);
    }
}
