/*
 * Defines the first executor enemy, a Level1Enemy that fires the boss bullet, starts with 1 health
 * and uses a launch delay of 100. The constructors differ only in which Level1Enemy constructor
 * they call and whether the textures come from Global or from the caller. Each ends with
 * Initialize, so its values win over the base's. Executor2 builds on this class through the
 * texture-taking constructors.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MetalRain;
using MetalRain.Paths;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    class Executor1 : Level1Enemy
    {
        /// <summary>
        /// These six constructors use the executor hitbox and texture from Global.
        /// </summary>
        public Executor1() : base(Global.ExecutorHitbox, Global.ExecutorTexture)
        {
            Initialize();
        }
        public Executor1(Vector2 center) : base(Global.ExecutorHitbox, Global.ExecutorTexture, center)
        {
            Initialize();
        }
        public Executor1(Vector2 center, Vector2 velocity) : base(Global.ExecutorHitbox, Global.ExecutorTexture, center, velocity)
        {
            Initialize();
        }
        public Executor1(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.ExecutorHitbox, Global.ExecutorTexture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Executor1(Vector2 center, Vector2 direction, float speed) : base(Global.ExecutorHitbox, Global.ExecutorTexture, center, direction, speed)
        {
            Initialize();
        }
        public Executor1(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.ExecutorHitbox, Global.ExecutorTexture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// Executor2 calls these overloads to swap in its own texture while keeping the rest of
        /// this setup; they also store the given hitbox in _hitbox.
        /// </summary>
        public Executor1(Texture2D hitbox, Texture2D texture) : base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor1(Texture2D hitbox, Texture2D texture, Vector2 center) : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        /// <summary>
        /// It sets no fire delay or rate multiplier, so those stay at whatever Level1Enemy gives
        /// them.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 1f;
            _launchDelay = 100;

        }
    }
}
