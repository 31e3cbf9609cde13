/*
 * Defines a tougher executor that keeps Executor3's three-bullet Fire but has 20 health, a launch
 * delay of 65 and a wider choice of movement paths. Constructors chain to Executor3 with this
 * type's texture and then run Initialize to override the inherited stats. GeneratePath draws a
 * random category and a random negative rate, then builds one of many Path types aimed at target
 * and stores it in _path.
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
    class Executor4 : Executor3
    {
        //# Constructors
        public Executor4() : base(Global.ExecutorHitbox, Global.Executor4Texture) { Initialize(); }
        /// <summary>
        /// As in Executor3, textureless constructors use the shared hitbox with Executor4Texture;
        /// Executor3's Initialize runs during base construction, and this type's runs after it.
        /// </summary>
        public Executor4(Vector2 center) : base(Global.ExecutorHitbox, Global.Executor4Texture, center) { Initialize(); }
        public Executor4(Vector2 center, Vector2 velocity) : base(Global.ExecutorHitbox, Global.Executor4Texture, center, velocity) { Initialize(); }
        public Executor4(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor4Texture, center, velocity, scale, rotation) { Initialize(); }
        public Executor4(Vector2 center, Vector2 direction, float speed) : base(Global.ExecutorHitbox, Global.Executor4Texture, center, direction, speed) { Initialize(); }
        public Executor4(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.ExecutorHitbox, Global.Executor4Texture, center, direction, speed, scale, rotation) { Initialize(); }
        public Executor4(Texture2D hitbox, Texture2D texture) : base(hitbox, texture) { this._hitbox = hitbox; Initialize(); }
        public Executor4(Texture2D hitbox, Texture2D texture, Vector2 center) : base(hitbox, texture, center) { this._hitbox = hitbox; Initialize(); }
        public Executor4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) : base(hitbox, texture, center, velocity) { this._hitbox = hitbox; Initialize(); }
        public Executor4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) : base(hitbox, texture, center, velocity, scale, rotation) { this._hitbox = hitbox; Initialize(); }
        public Executor4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) : base(hitbox, texture, center, direction, speed) { this._hitbox = hitbox; Initialize(); }
        public Executor4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(hitbox, texture, center, direction, speed, scale, rotation) { this._hitbox = hitbox; Initialize(); }

        /// <summary>
        /// Because Executor3's Initialize has already run in the base constructor, the 20 health,
        /// 65 launch delay and 40 fire delay set here are what an Executor4 ends with.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;

            _currentHealth = _maxHealth = 20;
            _launchDelay = 65;
            _fireDelay = 40f;
        }
        /// <summary>
        /// Replaces _path with a newly chosen path. rateMultiplier scales the random rate in every
        /// case, so a multiplier of 2 doubles the rate handed to the path.
        /// </summary>
        internal override void GeneratePath(Primitive target, float rateMultiplier)
        {
            int category;
            float rate;
            float lissajousAmplitude;
            float lissajousFreqMultiplier;

            // Next's upper bound is exclusive, so category is 0 to 29 and every value has a case;
            // this draw never reaches the default branch.
            category = Globals.Rand.Next(0, 30);
            // Next gives -7000 to -1501, so rate lies between -7.0 and -1.501 and is always
            // negative; for example, a draw of -3000 gives -3.0.
            rate = (float)(.001 * Globals.Rand.Next(-7000, -1500));
            
            // lissajousAmplitude covers 25.0..299.999 and lissajousFreqMultiplier covers 0.01..3.999.
            // Both are used only by the explicit SinePath cases 7 and 20.
            lissajousAmplitude = (float)(.001 * Globals.Rand.Next(25000, 300000));
            lissajousFreqMultiplier = (float)(.001 * Globals.Rand.Next(10, 4000));

            // Repeated paths weight the draw: RandomPath and RandomPathLockOn each fill three of
            // the thirty cases, while KamikazePath and the parameterless QuadraticPathLockOn each
            // fill two.
            switch (category)
            {
                // Cases 0 to 6 build paths from target and rate alone, and case 0 also passes the
                // current FrontDirection.
                case 0: _path = new StraightPath(target, FrontDirection, rate * rateMultiplier); break;
                case 1: _path = new SinePath(target, rate * rateMultiplier); break;
                case 2: _path = new QuadraticPath(target, rate * rateMultiplier); break;
                case 3: _path = new CubicPath(target, rate * rateMultiplier); break;
                case 4: _path = new HoverPath(target, rate * rateMultiplier); break;
                case 5: _path = new KamikazePath(target, rate * rateMultiplier); break;
                case 6: _path = new StraightPath(target, rate * rateMultiplier); break;

                case 7: _path = new SinePath(target, lissajousAmplitude, lissajousFreqMultiplier, rate * rateMultiplier); break;
                // Cases 8 to 11 pass fixed coefficients to the quadratic and cubic paths, and
                // cases 21 to 24 reuse the same numbers with the LockOn variants.
                case 8: _path = new QuadraticPath(target, -.0008f, .04f, 500, rate * rateMultiplier); break;
                case 9: _path = new QuadraticPath(target, -.003f, 2.7f, -100, rate * rateMultiplier); break;
                case 10: _path = new QuadraticPath(target, .003f, -2.7f, 700, rate * rateMultiplier); break;
                case 11: _path = new CubicPath(target, 6e-6f, -.001f, -.7f, 360, rate * rateMultiplier); break;
                case 12: _path = new RandomPath(target, rate * rateMultiplier); break;

                // From case 13 on, every case builds a LockOn variant except KamikazePath in case
                // 18 and RandomPath in cases 27 and 28.
                case 13: _path = new QuadraticPathLockOn(target, rate * rateMultiplier); break;
                case 14: _path = new SinePathLockOn(target, rate * rateMultiplier); break;
                case 15: _path = new QuadraticPathLockOn(target, rate * rateMultiplier); break;
                case 16: _path = new CubicPathLockOn(target, rate * rateMultiplier); break;
                case 17: _path = new HoverPathLockOn(target, rate * rateMultiplier); break;
                case 18: _path = new KamikazePath(target, rate * rateMultiplier); break;
                case 19: _path = new CubicPathLockOn(target, 6e-6f, -.001f, -.7f, 360, rate * rateMultiplier); break;
                case 20: _path = new SinePathLockOn(target, lissajousAmplitude, lissajousFreqMultiplier, rate * rateMultiplier); break;
                case 21: _path = new QuadraticPathLockOn(target, -.0008f, .04f, 500, rate * rateMultiplier); break;
                case 22: _path = new QuadraticPathLockOn(target, -.003f, 2.7f, -100, rate * rateMultiplier); break;
                case 23: _path = new QuadraticPathLockOn(target, .003f, -2.7f, 700, rate * rateMultiplier); break;
                case 24: _path = new CubicPathLockOn(target, 6e-6f, -.001f, -.7f, 360, rate * rateMultiplier); break;
                case 25: _path = new RandomPathLockOn(target, rate * rateMultiplier); break;
                case 26: _path = new RandomPathLockOn(target, rate * rateMultiplier); break;
                case 27: _path = new RandomPath(target, rate * rateMultiplier); break;
                case 28: _path = new RandomPath(target, rate * rateMultiplier); break;
                case 29: _path = new RandomPathLockOn(target, rate * rateMultiplier); break;
                default: _path = new StraightPath(target, FrontDirection, rate * rateMultiplier); break;
            }
        }
    }
}
