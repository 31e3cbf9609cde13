/*
 * Defines a further executor tier that changes only stats: 30 health, launch delay 55 and fire
 * delay 35. It adds no Fire or GeneratePath of its own, so it shoots Executor3's three-bullet
 * spread and picks paths with Executor4's thirty-case draw.
 */
using MetalRain.Helpers;
using MetalRain.Paths;
using MetalRain.Projectiles;
using static MetalRain.MetalRainGame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MetalRain.Enemies
{
    /// <summary>
    /// Basic executor. This is the basic mook, but can potentially morph into a more threatening enemy.
    /// Has more health than Executor1 and 2 and slightly better firepower.
    /// Fires exactly three bullets, one forward and two moderately off angled at opposite sides.
    /// </summary>
    class Executor5 : Executor4
    {
        //# Constructors
        public Executor5() : base(Global.ExecutorHitbox, Global.Executor5Texture) { Initialize(); }
        /// <summary>
        /// Textureless constructors supply Executor5Texture with the shared hitbox; the Initialize
        /// methods of Executor3 and Executor4 both run during base construction, before this
        /// type's.
        /// </summary>
        public Executor5(Vector2 center) : base(Global.ExecutorHitbox, Global.Executor5Texture, center) { Initialize(); }
        public Executor5(Vector2 center, Vector2 velocity) : base(Global.ExecutorHitbox, Global.Executor5Texture, center, velocity) { Initialize(); }
        public Executor5(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor5Texture, center, velocity, scale, rotation) { Initialize(); }
        public Executor5(Vector2 center, Vector2 direction, float speed) : base(Global.ExecutorHitbox, Global.Executor5Texture, center, direction, speed) { Initialize(); }
        public Executor5(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor5Texture, center, direction, speed, scale, rotation) { Initialize(); }
        public Executor5(Texture2D hitbox, Texture2D texture) : base(hitbox, texture) { this._hitbox = hitbox; Initialize(); }
        public Executor5(Texture2D hitbox, Texture2D texture, Vector2 center) : base(hitbox, texture, center) { this._hitbox = hitbox; Initialize(); }
        public Executor5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) : base(hitbox, texture, center, velocity) { this._hitbox = hitbox; Initialize(); }
        public Executor5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) : base(hitbox, texture, center, velocity, scale, rotation) { this._hitbox = hitbox; Initialize(); }
        public Executor5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) : base(hitbox, texture, center, direction, speed) { this._hitbox = hitbox; Initialize(); }
        public Executor5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(hitbox, texture, center, direction, speed, scale, rotation) { this._hitbox = hitbox; Initialize(); }

        /// <summary>
        /// This runs last in construction, so its numbers override those set by Executor3 and
        /// Executor4. The fire delay of 35 means a shot needs a lower counter value after each
        /// reset than the 40 of the earlier tiers.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;

            _currentHealth = _maxHealth = 30;
            _launchDelay = 55;
            _fireDelay = 35f;
        }
    }
}
