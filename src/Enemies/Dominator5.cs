/*
 * Defines a stronger enemy derived from Dominator4 that differs only in its texture and in the
 * stats its own Initialize sets. Every constructor calls a Dominator4 constructor that takes a
 * hitbox and texture, so Dominator4's Initialize runs first and this class's Initialize then
 * overwrites the bullet, health and delays. GeneratePath is inherited unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MetalRain.Projectiles;
using MetalRain.Paths;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    class Dominator5 : Dominator4
    {
        
        /// <summary>
        /// The constructors without texture parameters pass the shared dominator hitbox and this
        /// class's texture to Dominator4's texture-taking constructors.
        /// </summary>
        public Dominator5()
            : base(Global.DominatorHitbox, Global.Dominator5Texture)
        {
            Initialize();
        }
        public Dominator5(Vector2 center)
            : base(Global.DominatorHitbox, Global.Dominator5Texture, center)
        {
            Initialize();
        }
        public Dominator5(Vector2 center, Vector2 velocity)
            : base(Global.DominatorHitbox, Global.Dominator5Texture, center, velocity)
        {
            Initialize();
        }
        public Dominator5(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator5Texture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Dominator5(Vector2 center, Vector2 direction, float speed)
            : base(Global.DominatorHitbox, Global.Dominator5Texture, center, direction, speed)
        {
            Initialize();
        }
        public Dominator5(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator5Texture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// The hitbox is assigned to _hitbox again after the base constructor, matching what
        /// Dominator4 does.
        /// </summary>
        public Dominator5(Texture2D hitbox, Texture2D texture)
            : base(hitbox, texture)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator5(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox, texture, center)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            this._hitbox = hitbox;
            Initialize();
        }




        /// <summary>
        /// This runs after Dominator4's Initialize has already run through the base constructor, so
        /// every field set here replaces Dominator4's value.
        /// </summary>
        void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;
            // Health is 30 here against 20 in Dominator4, and both current and maximum health
            // start equal.
            _currentHealth = _maxHealth = 30.0f;
            // The launch delay of 45 and fire delay of 30 are lower than Dominator4's 55 and 35.
            _launchDelay = 45;
            _fireDelay = 30.0f;
            // _rateMultiplier is set only here; Dominator4's Initialize leaves it unchanged.
            _rateMultiplier = 1.5f;
        }
    }
}
