/*
 * Events a timed effect raises per tick and at its end.
 */
using System;

namespace General
{
    public interface ITimer
    {
        event Action<Effect> OnTickEvent;
        event Action<Effect> OnEndEvent;
    }
}
