/*
 * An enemy's health, 100 by default, reduced by each damage amount with no floor.
 */
using UnityEngine;

namespace Game.Enemy
{
    public class EnemyHealth : MonoBehaviour, IEnemy
    {
        [SerializeField] private int _health = 100;

        public int Health { get => _health; }

        public void ApplyDamage(DamageData damageData)
        {
            _health -= damageData.Damage;
        }
    }
}
