/*
 * Level-one winger enemy. Each constructor passes the winger hitbox and texture from Global to
 * Level1Enemy, together with its own mix of position, motion, scale and rotation, and then runs
 * the same Initialize.
 */
using Microsoft.Xna.Framework;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    public class Winger1 : Level1Enemy
    {
        public Winger1()
            : base(Global.WingerHitbox, Global.WingerTexture)
        {
            Initialize();
        }
        public Winger1(Vector2 center)
            : base(Global.WingerHitbox, Global.WingerTexture, center)
        {
            Initialize();
        }
        public Winger1(Vector2 center, Vector2 velocity)
            : base(Global.WingerHitbox, Global.WingerTexture, center, velocity)
        {
            Initialize();
        }
        public Winger1(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(Global.WingerHitbox, Global.WingerTexture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Winger1(Vector2 center, Vector2 direction, float speed)
            : base(Global.WingerHitbox, Global.WingerTexture, center, direction, speed)
        {
            Initialize();
        }
        public Winger1(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(Global.WingerHitbox, Global.WingerTexture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// Shared setup for all six constructors. It faces the enemy 180 degrees and assigns
        /// Global.BossFireBullet itself, where Boss2 stores a CreateInstance result. It starts with
        /// 1 health and a launch delay of 100.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180.0f;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 1;
            _launchDelay = 100;
        }

    }
}
