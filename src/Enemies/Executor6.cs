/*
 * Defines an executor with 40 health, launch delay 45 and fire delay 30 that fires a five-bullet
 * spread and moves almost only on LockOn paths. Constructors chain to Executor5 with
 * Executor6Texture, and Initialize runs after every inherited one, so its stats stand. Fire reads
 * FrontDirection at four temporary rotations to get the side directions. When the counter allows,
 * it spawns the forward bullet, the two wing bullets at Executor3's positions, and two inner
 * bullets from positions defined here.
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
using System.Linq;

namespace MetalRain.Enemies
{
    /// <summary>
    /// Basic executor. This is the basic mook, but can potentially morph into a more threatening enemy.
    /// Besides the forward bullet and the two wing bullets, this executor fires two extra bullets
    /// from the inner side of each wing, angled less widely than the wing bullets.
    /// This means that it fires five bullets at once.
    /// </summary>
    class Executor6 : Executor5
    {
        //# Constructors
        public Executor6() : base(Global.ExecutorHitbox, Global.Executor6Texture) { Initialize(); }
        /// <summary>
        /// Textureless constructors pair the shared hitbox with Executor6Texture; each constructor
        /// ends with Initialize after the base chain has run its own.
        /// </summary>
        public Executor6(Vector2 center) : base(Global.ExecutorHitbox, Global.Executor6Texture, center) { Initialize(); }
        public Executor6(Vector2 center, Vector2 velocity) : base(Global.ExecutorHitbox, Global.Executor6Texture, center, velocity) { Initialize(); }
        public Executor6(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor6Texture, center, velocity, scale, rotation) { Initialize(); }
        public Executor6(Vector2 center, Vector2 direction, float speed) : base(Global.ExecutorHitbox, Global.Executor6Texture, center, direction, speed) { Initialize(); }
        public Executor6(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor6Texture, center, direction, speed, scale, rotation) { Initialize(); }
        public Executor6(Texture2D hitbox, Texture2D texture) : base(hitbox, texture) { this._hitbox = hitbox; Initialize(); }
        public Executor6(Texture2D hitbox, Texture2D texture, Vector2 center) : base(hitbox, texture, center) { this._hitbox = hitbox; Initialize(); }
        public Executor6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) : base(hitbox, texture, center, velocity) { this._hitbox = hitbox; Initialize(); }
        public Executor6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) : base(hitbox, texture, center, velocity, scale, rotation) { this._hitbox = hitbox; Initialize(); }
        public Executor6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) : base(hitbox, texture, center, direction, speed) { this._hitbox = hitbox; Initialize(); }
        public Executor6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(hitbox, texture, center, direction, speed, scale, rotation) { this._hitbox = hitbox; Initialize(); }

        /// <summary>
        /// Overrides the stats set by the Executor3 to Executor5 Initialize calls made during base
        /// construction.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;

            _currentHealth = _maxHealth = 40;
            _launchDelay = 45;
            _fireDelay = 30f;
        }
        /// <summary>
        /// Replaces Executor4's draw with thirteen cases. The rate is computed the same way, so it
        /// again falls between -7.0 and -1.501 before scaling by rateMultiplier.
        /// </summary>
        internal override void GeneratePath(Primitive target, float rateMultiplier)
        {
            int category;
            float rate;
            float lissajousAmplitude;
            float lissajousFreqMultiplier;

            // Category is 0 to 12 and each value has a case, so the StraightPath default is not
            // reached. Every case except KamikazePath in case 5 builds a LockOn path, and
            // RandomPathLockOn fills three of the thirteen.
            category = Globals.Rand.Next(0, 13);
            rate = (float)(.001 * Globals.Rand.Next(-7000, -1500));
            
            // The amplitude (25.0 to 299.999) and frequency multiplier (0.01 to 3.999) are drawn
            // on every call but used only in case 7.
            lissajousAmplitude = (float)(.001 * Globals.Rand.Next(25000, 300000));
            lissajousFreqMultiplier = (float)(.001 * Globals.Rand.Next(10, 4000));

            switch (category)
            {
                case 0: _path = new RandomPathLockOn(target, rate * rateMultiplier); break;
                case 1: _path = new SinePathLockOn(target, rate * rateMultiplier); break;
                case 2: _path = new QuadraticPathLockOn(target, rate * rateMultiplier); break;
                case 3: _path = new CubicPathLockOn(target, rate * rateMultiplier); break;
                case 4: _path = new HoverPathLockOn(target, rate * rateMultiplier); break;
                case 5: _path = new KamikazePath(target, rate * rateMultiplier); break;
                case 6: _path = new RandomPathLockOn(target, rate * rateMultiplier); break;

                case 7: _path = new SinePathLockOn(target, lissajousAmplitude, lissajousFreqMultiplier, rate * rateMultiplier); break;
                // Cases 8 to 11 use the same fixed coefficients as Executor4's cases 21 to 24.
                case 8: _path = new QuadraticPathLockOn(target, -.0008f, .04f, 500, rate * rateMultiplier); break;
                case 9: _path = new QuadraticPathLockOn(target, -.003f, 2.7f, -100, rate * rateMultiplier); break;
                case 10: _path = new QuadraticPathLockOn(target, .003f, -2.7f, 700, rate * rateMultiplier); break;
                case 11: _path = new CubicPathLockOn(target, 6e-6f, -.001f, -.7f, 360, rate * rateMultiplier); break;
                case 12: _path = new RandomPathLockOn(target, rate * rateMultiplier); break;
                default: _path = new StraightPath(target, FrontDirection, rate * rateMultiplier); break;
            }
        }
        public override void Fire()
        {
            // The steps +22, +23, -90, +23 and +22 sum to zero, which restores the heading. The
            // directions are read at +22 (inner right), +45 (outer right), -45 (outer left) and
            // -22 (inner left); for a heading of 180, that is 202, 225, 135 and 158.
            Rotation += 22;
            Vector2 rightDir2 = FrontDirection;

            Rotation += 23;
            Vector2 rightDir1 = FrontDirection;

            Rotation -= 90;
            Vector2 leftDir = FrontDirection;

            Rotation += 23;
            Vector2 leftDir1 = FrontDirection;

            Rotation += 22;

            // The gate works as in Executor3: one sound plays and all five bullets spawn together,
            // then the counter restarts from 0.
            if (_currentFireValue >= _fireDelay)
            {
                _currentFireValue = 0;
                _bulletFire.Play(.15f, 0f, 0f);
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
                // The outer right bullet uses the +45 direction, matching Executor3's right wing,
                // while the inner pair below use the ±22 directions.
                pRight.Rotation = ConversionHelper.CalculateRotationAngle(Vector2.UnitX, rightDir1);
                pRight.Direction = rightDir1;
                pRight.Center = RightWingMiddleFireLocation;
                Global.EnemyProjectiles.Add(pRight);

                Bullet pRight1 = new Bullet(Global.EnemyBulletTexture, _center);
                pRight1.Rotation = ConversionHelper.CalculateRotationAngle(Vector2.UnitX, rightDir2);
                pRight1.Direction = rightDir2;
                // The inner bullets start from the points defined below, which lie closer to the
                // center line than the wing-middle points.
                pRight1.Center = RightWingInsideFireLocation;
                Global.EnemyProjectiles.Add(pRight1);

                Bullet pLeft1 = new Bullet(Global.EnemyBulletTexture, _center);
                pLeft1.Rotation = ConversionHelper.CalculateRotationAngle(Vector2.UnitX, leftDir1);
                pLeft1.Direction = leftDir1;
                pLeft1.Center = LeftWingInsideFireLocation;
                Global.EnemyProjectiles.Add(pLeft1);
            }
        }
        protected Vector2 LeftWingInsideFireLocation
        {
            get
            {
                Vector2 frontDirectionNorm = Vector2.Normalize(FrontDirection);
                Vector2 leftOffset = Vector2.Normalize(new Vector2(frontDirectionNorm.Y, -frontDirectionNorm.X));
                // Uses the same perpendicular as the wing-middle point but goes 62 forward and 12
                // sideways instead of 50 and 28; for front (0, 1) this is Center + (12, 62).
                return Center + (frontDirectionNorm * 62) + (leftOffset * 12);
            }
        }
        protected Vector2 RightWingInsideFireLocation
        {
            get
            {
                Vector2 frontDirectionNorm = Vector2.Normalize(FrontDirection);
                Vector2 rightOffset = Vector2.Normalize(Vector2.Negate(new Vector2(frontDirectionNorm.Y, -frontDirectionNorm.X)));
                // Mirrors the left inner point; for front (0, 1) it gives Center + (-12, 62).
                return Center + (frontDirectionNorm * 62) + (rightOffset * 12);
            }
        }
    }
}
