/*
 * The damage contract enemies implement, and the damage passed to it: an amount fixed at
 * construction plus a settable network object.
 */
using FishNet.Object;

namespace Game.Enemy
{
    public interface IEnemy
    {
        void ApplyDamage(DamageData damageData);
    }

    public class DamageData
    {
        public int Damage { get; private set; }
        public NetworkObject EnemyObject { get; set; }

        public DamageData(int damage, NetworkObject enemyObject)
        {
            Damage = damage;
            EnemyObject = enemyObject;
        }
    }
}
