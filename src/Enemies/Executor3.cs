/*
 * Defines an executor enemy that, once its fire counter reaches the delay, spawns three enemy
 * bullets: one along its heading from a point ahead of its center, and one from each wing turned
 * 45 rotation units to either side. Every constructor chains to the matching Executor2 constructor
 * and then runs Initialize, which sets the sound, starting rotation, health and delays. Fire reads
 * FrontDirection at temporarily changed rotations, and the fire-location properties place each
 * bullet relative to Center and FrontDirection.
 */
using MetalRain.Helpers;
using MetalRain.Paths;
using MetalRain.Projectiles;
using static MetalRain.MetalRainGame;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace MetalRain.Enemies
{
    /// <summary>
    /// Basic executor. This is the basic mook, but can potentially morph into a more threatening enemy.
    /// Has more health than Executor1 and 2 and slightly better firepower.
    /// Fires exactly three bullets, one forward and two moderately off angled at opposite sides.
    /// </summary>
    class Executor3 : Executor2
    {
        //# Constructors
        public Executor3() : base(Global.ExecutorHitbox, Global.Executor3Texture) { Initialize(); }
        /// <summary>
        /// Constructors that take no textures supply the shared executor hitbox and this type's
        /// texture; those that take textures pass them up and also store the hitbox in _hitbox.
        /// </summary>
        public Executor3(Vector2 center) : base(Global.ExecutorHitbox, Global.Executor3Texture, center) { Initialize(); }
        public Executor3(Vector2 center, Vector2 velocity) : base(Global.ExecutorHitbox, Global.Executor3Texture, center, velocity) { Initialize(); }
        public Executor3(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor3Texture, center, velocity, scale, rotation) { Initialize(); }
        public Executor3(Vector2 center, Vector2 direction, float speed) : base(Global.ExecutorHitbox, Global.Executor3Texture, center, direction, speed) { Initialize(); }
        public Executor3(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor3Texture, center, direction, speed, scale, rotation) { Initialize(); }
        /// <summary>
        /// _hitbox is assigned after the base constructor returns, so the hitbox given here is what
        /// the object holds afterwards.
        /// </summary>
        public Executor3(Texture2D hitbox, Texture2D texture) : base(hitbox, texture) { this._hitbox = hitbox; Initialize(); }
        public Executor3(Texture2D hitbox, Texture2D texture, Vector2 center) : base(hitbox, texture, center) { this._hitbox = hitbox; Initialize(); }
        public Executor3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) : base(hitbox, texture, center, velocity) { this._hitbox = hitbox; Initialize(); }
        public Executor3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) : base(hitbox, texture, center, velocity, scale, rotation) { this._hitbox = hitbox; Initialize(); }
        public Executor3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) : base(hitbox, texture, center, direction, speed) { this._hitbox = hitbox; Initialize(); }
        public Executor3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(hitbox, texture, center, direction, speed, scale, rotation) { this._hitbox = hitbox; Initialize(); }

        /// <summary>
        /// C# runs this after the whole base constructor chain, so these values replace any that
        /// Executor2 set; being private, it is not the method that Executor4 or later types call.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;

            // Chained assignment starts the executor at full health, with both fields set to 10.
            _currentHealth = _maxHealth = 10;
            _launchDelay = 75;
            _fireDelay = 40f;
        }

        //# Fire control
        public override void Fire()
        {
            // The steps +45, -90 and +45 net to zero, so the heading is restored; in between,
            // FrontDirection is read at +45 for the right bullet and -45 for the left. This
            // happens on every call, even when the delay check below fails.
            Rotation += 45;
            Vector2 rightDir = FrontDirection;
            Rotation -= 90;
            Vector2 leftDir = FrontDirection;
            Rotation += 45;

            // A shot happens only once the counter has reached the delay, and resetting it to 0
            // starts the next wait; with _fireDelay 40, that is the call where the counter first
            // reaches 40 or more.
            if (_currentFireValue >= _fireDelay)
            {
                _currentFireValue = 0;
                _bulletFire.Play(.15f, 0f, 0f);
                // Each bullet is built at _center and then moved to its firing point; the forward
                // bullet reuses the executor's Rotation, while the side bullets get an angle
                // computed from UnitX to their direction.
                Bullet proj = new Bullet(Global.EnemyBulletTexture, _center);
                proj.Rotation = Rotation;
                proj.Direction = FrontDirection;
                proj.Center = CenterFireLocation;
                Global.EnemyProjectiles.Add(proj);

                Bullet pLeft = new Bullet(Global.EnemyBulletTexture, _center);
                pLeft.Rotation = ConversionHelper.CalculateRotationAngle(Vector2.UnitX, leftDir);
                pLeft.Direction = leftDir;
                pLeft.Center = LeftWingMiddleFireLocation;
                Global.EnemyProjectiles.Add(pLeft);

                Bullet pRight = new Bullet(Global.EnemyBulletTexture, _center);
                pRight.Rotation = ConversionHelper.CalculateRotationAngle(Vector2.UnitX, rightDir);
                pRight.Direction = rightDir;
                pRight.Center = RightWingMiddleFireLocation;
                Global.EnemyProjectiles.Add(pRight);
            }
        }
        protected Vector2 CenterFireLocation
        {
            get {
                // FrontDirection is not normalized here, so the point is 75 units ahead only when
                // FrontDirection has unit length; the wing points normalize first.
                return Center + (FrontDirection * 75);
            }
        }
        protected Vector2 LeftWingMiddleFireLocation
        {
            get
            {
                Vector2 frontDirectionNorm = Vector2.Normalize(FrontDirection);
                // (Y, -X) turns the front a quarter turn to give a sideways unit vector; for front
                // (0, 1) it is (1, 0), so the point is Center + (28, 50).
                Vector2 leftOffset = Vector2.Normalize(new Vector2(frontDirectionNorm.Y, -frontDirectionNorm.X));
                return Center + (frontDirectionNorm * 50) + (leftOffset * 28);
            }
        }
        protected Vector2 RightWingMiddleFireLocation
        {
            get
            {
                Vector2 frontDirectionNorm = Vector2.Normalize(FrontDirection);
                // Negating the same perpendicular mirrors the left point: for front (0, 1) this
                // gives Center + (-28, 50).
                Vector2 rightOffset = Vector2.Normalize(Vector2.Negate(new Vector2(frontDirectionNorm.Y, -frontDirectionNorm.X)));
                return Center + (frontDirectionNorm * 50) + (rightOffset * 28);
            }
        }
    }
}
