/*
 * Defines a tougher dominator that keeps the dominator hitbox but swaps in its own texture, with
 * 10 health, a launch delay of 75 and a shot every 40 updates. Construction runs four Initialize
 * methods: Enemy, Level1Enemy, Dominator1 and then this one. Each runs in its own class's
 * constructor body after the base constructor returns, so the values set here are the ones that
 * remain. Firing, movement and edge handling are inherited from Level1Enemy, so each volley is a
 * single bullet.
 */
using MetalRain.Projectiles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    internal class Dominator2 : Dominator1
    {
        /// <summary>
        /// Routes through Dominator1's two-texture constructor, so only the texture differs from
        /// what Dominator1's parameterless form would produce.
        /// </summary>
        public Dominator2()
            : base(Global.DominatorHitbox, Global.Dominator2Texture)
        {
            Initialize();
        }

        public Dominator2(Vector2 center)
            : base(Global.DominatorHitbox, Global.Dominator2Texture, center)
        {
            Initialize();
        }

        public Dominator2(Vector2 center, Vector2 velocity)
            : base(Global.DominatorHitbox, Global.Dominator2Texture, center, velocity)
        {
            Initialize();
        }

        public Dominator2(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator2Texture, center, velocity, scale, rotation)
        {
            Initialize();
        }

        public Dominator2(Vector2 center, Vector2 direction, float speed)
            : base(Global.DominatorHitbox, Global.Dominator2Texture, center, direction, speed)
        {
            Initialize();
        }

        public Dominator2(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator2Texture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// Subclasses such as Dominator3 enter here to supply their own texture; the hitbox
        /// assignment repeats the value the Enemy constructor already stored.
        /// </summary>
        public Dominator2(Texture2D hitbox, Texture2D texture)
            : base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator2(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            _updateCounter = 0;

            // health stuff
            _currentHealth = _maxHealth = 10f;
            _launchDelay = 75;
            // Level1Enemy.Update increments the fire counter once per update and Fire resets it to
            // 0 on each shot. With 40, a shot leaves on every 40th update, against every 50th for
            // Dominator1.
            _fireDelay = 40;
        }
    }
}
