namespace General
{
    public enum EffectType
    {
        Burning
    }
}
