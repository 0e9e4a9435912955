/*
 * Effect kinds; None is the default zero value.
 */
namespace General
{
    public enum EffectType
    {
        None,
        Burning
    }
}
