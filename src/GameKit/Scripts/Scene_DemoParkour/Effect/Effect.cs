/*
 * Models a timed status effect that counts down whenever Tick is called with elapsed time. Each
 * live tick raises OnTickEvent before the decrement, and OnEndEvent fires once the remaining time
 * reaches zero. Subclasses hook in through the virtual OnTick, OnTickEnd and OnRestart.
 * EffectDamagable spreads Value damage over Duration, carrying fractional damage between ticks,
 * and hands whole points to the enemy given to Init, which must be called before damage is
 * applied. EffectBurning only sets its type.
 */
using FishNet.Object;
using General;
using System;
using Game.Enemy;
using UnityEngine;

[Serializable]
public class Effect : ITimer
{
    [SerializeField] protected EffectType _type;
    public NetworkObject EnemyWhoInvoke { get; private set; }
    public EffectType Type { get => _type; }
    public float Duration { get; private set; }
    public int Value { get; private set; }
    public EffectData Data { get => GeneralFunc.Instance.Const.Effects.Find(x => x.EffectType == _type)?.EffectData; }
    public float DurationCurrent { get; private set; }

    //ITimer
    public event Action<Effect> OnTickEvent;
    public event Action<Effect> OnEndEvent;

    public Effect(int value, float duration)
    {
        Value = value;
        Duration = duration;
        DurationCurrent = Duration;
    }

    public Effect(int value, float duration, NetworkObject enemyWhoInvoke)
    {
        Value = value;
        Duration = duration;
        DurationCurrent = Duration;
        EnemyWhoInvoke = enemyWhoInvoke;
    }

    public void Tick(float time)
    {
        // Once expired, further calls do nothing, so the end event fires once until Restart
        // refills DurationCurrent.
        if(DurationCurrent <= 0f) return;

        OnTickEvent?.Invoke(this);
        DurationCurrent -= time;

        OnTick();

        if (DurationCurrent <= 0f)
        {
            OnEndEvent?.Invoke(this);
            OnTickEnd();
        }
    }

    public virtual void OnTick() { }
    public virtual void OnTickEnd() { }

    public void Restart()
    {
        DurationCurrent = Duration;
        OnRestart();
    }

    protected virtual void OnRestart() { }
}

public abstract class EffectDamagable : Effect
{
    private IEnemy _enemy;
    private float _accumulatedDamage = 0f;

    public EffectDamagable(int value, float duration) : base(value, duration){}

    public void Init(IEnemy enemy)
    {
        _enemy = enemy;
    }

    public override void OnTick()
    {
        float tickRate = 0.1f;
        // Assumes a tick every 0.1 s: Value 10 over Duration 2 gives 20 ticks of 0.5 damage each,
        // regardless of the time actually passed to Tick.
        float damageThisTick = Value / (Duration / tickRate);
        _accumulatedDamage += damageThisTick;

        // Truncation keeps the fraction in _accumulatedDamage, so 0.5 per tick lands as 1 damage
        // on every second tick.
        int fullDamageToApply = (int)_accumulatedDamage;
        _accumulatedDamage -= fullDamageToApply;

        if (fullDamageToApply > 0)
        {
            DamageData damageData = new DamageData(fullDamageToApply, null);
            if(EnemyWhoInvoke != null)
            {
                damageData.EnemyObject = EnemyWhoInvoke;
            }

            _enemy.ApplyDamage(damageData);
        }
    }
}

public class EffectBurning : EffectDamagable
{
    public EffectBurning(int value, float duration) : base(value, duration)
    {
        _type = EffectType.Burning;
    }
}
