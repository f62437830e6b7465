namespace Moon.Telemetria
{
    /// <summary>
    /// What a scene timing or a bake was made for.
    /// </summary>
    public enum Type
    {
        Scene,
        Prefab
    }
}
