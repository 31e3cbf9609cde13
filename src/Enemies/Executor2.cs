/*
 * Defines the second executor, which has its own texture, is tougher than Executor1 and adds a
 * fire delay. Each constructor goes through an Executor1 texture-taking overload, which runs
 * Executor1's Initialize, and then runs this class's Initialize. As a result a new Executor2 ends
 * with 10 health, a launch delay of 75 and a fire delay of 40, instead of 1 health and a delay of
 * 100. Both Initialize methods are private, so neither hides the other; they simply run one after
 * the other.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MetalRain;
using MetalRain.Paths;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    class Executor2 : Executor1
    {
        /// <summary>
        /// Passes the shared executor hitbox with the Executor2 texture into Executor1, whose
        /// constructor also copies the hitbox into _hitbox.
        /// </summary>
        public Executor2() : base(Global.ExecutorHitbox, Global.Executor2Texture)
        {
            Initialize();
        }
        public Executor2(Vector2 center) : base(Global.ExecutorHitbox, Global.Executor2Texture, center)
        {
            Initialize();
        }
        public Executor2(Vector2 center, Vector2 velocity) : base(Global.ExecutorHitbox, Global.Executor2Texture, center, velocity)
        {
            Initialize();
        }
        public Executor2(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor2Texture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Executor2(Vector2 center, Vector2 direction, float speed) : base(Global.ExecutorHitbox, Global.Executor2Texture, center, direction, speed)
        {
            Initialize();
        }
        public Executor2(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor2Texture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// On these overloads the hitbox is written to _hitbox twice, once inside Executor1's
        /// constructor and again here, both times with the same value.
        /// </summary>
        public Executor2(Texture2D hitbox, Texture2D texture) : base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor2(Texture2D hitbox, Texture2D texture, Vector2 center) : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Executor2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 10f;

            _launchDelay = 75;
            // Executor1 never sets _fireDelay, so besides health and launch delay this is the
            // field that sets Executor2 apart.
            _fireDelay = 40;


        }
    }
}
