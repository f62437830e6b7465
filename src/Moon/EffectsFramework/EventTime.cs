using System;

namespace Moon.EffectsFramework
{
    /// <summary>
    /// A timing that a variation registers on its modifier component.
    /// </summary>
    [Serializable]
    public struct EventTime
    {
    }
}
