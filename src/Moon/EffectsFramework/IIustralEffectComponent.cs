/*
 * A component of a spawned effect that is given the effect's revert handle on entry.
 */
namespace Moon.EffectsFramework
{
    public interface IIustralEffectComponent
    {
        void OnEnter(MoonEffectRevertHandle effectHandle);
    }
}
