/*
 * Defines an enemy that derives from Dominator3, with its own texture, higher stats and a movement
 * path drawn at random. Every constructor forwards to the matching base constructor and then runs
 * the private Initialize, so the values set there replace whatever the base constructor left in
 * the shared fields. Constructors that take a hitbox and texture let a subclass such as Dominator5
 * supply its own art while still getting this class's setup. GeneratePath picks one of thirty path
 * variants with Globals.Rand, scales a random negative rate by the caller's multiplier, and stores
 * the result in the shared _path field.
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
    class Dominator4 : Dominator3
    {
        
        /// <summary>
        /// The constructors without texture parameters all use the shared dominator hitbox with
        /// this class's own texture.
        /// </summary>
        public Dominator4()
            : base(Global.DominatorHitbox, Global.Dominator4Texture)
        {
            Initialize();
        }
        public Dominator4(Vector2 center)
            : base(Global.DominatorHitbox, Global.Dominator4Texture, center)
        {
            Initialize();
        }
        public Dominator4(Vector2 center, Vector2 velocity)
            : base(Global.DominatorHitbox, Global.Dominator4Texture, center, velocity)
        {
            Initialize();
        }
        public Dominator4(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator4Texture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Dominator4(Vector2 center, Vector2 direction, float speed)
            : base(Global.DominatorHitbox, Global.Dominator4Texture, center, direction, speed)
        {
            Initialize();
        }
        public Dominator4(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator4Texture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// The constructors that take textures assign _hitbox again after the base constructor
        /// returns, so the field holds the hitbox passed in here whatever base construction set.
        /// </summary>
        public Dominator4(Texture2D hitbox, Texture2D texture)
            : base(hitbox, texture)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator4(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox, texture, center)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            this._hitbox = hitbox;
            Initialize();
        }
        public Dominator4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            this._hitbox = hitbox;
            Initialize();
        }




        /// <summary>
        /// This runs after the base constructor, so it overrides the base's health, delays and
        /// bullet. It is private and not virtual, so a subclass constructor runs this one through
        /// the base call and then runs its own Initialize, which replaces these values again.
        /// </summary>
        void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;
            // Current and maximum health are both set to 20, so the enemy starts at full health.
            _currentHealth = _maxHealth = 20.0f;
            _launchDelay = 55;
            _fireDelay = 35.0f;
        }
        /// <summary>
        /// Used to set the path of the movement of this enemy
        /// </summary>
        internal override void GeneratePath(Primitive target, float rateMultiplier)
        {
            // The selector chooses among the thirty numbered cases below; the default branch only
            // covers a value outside 0 to 29.
            int pathSelector = Globals.Rand.Next(0, 30);
            // The rate is always negative, from -7.0 up to about -1.5. For example, Next returning
            // -3000 gives -3.0; with a rateMultiplier of 1.5 that becomes -4.5 when passed to a
            // path.
            float pathRate = (float)(0.001 * Globals.Rand.Next(-7000, -1500));
            // lissajousAmplitude ranges over 25.0 to 300.0 and lissajousFreqMultiplier over 0.01 to
            // 4.0; they are used only by the parameterised sine paths in cases 7 and 20.
            float lissajousAmplitude = (float)(0.001 * Globals.Rand.Next(25000, 300000)), lissajousFreqMultiplier = (float)(0.001 * Globals.Rand.Next(10, 4000));
            // Several path types appear more than once, which weights the draw toward them.
            // RandomPath (12, 27, 28) and RandomPathLockOn (25, 26, 29) each take 3 of the 30
            // cases. KamikazePath (5, 18) takes 2. The same CubicPathLockOn coefficients appear at
            // 19 and 24.
            switch (pathSelector)
            {
                // Case 0 gives StraightPath a direction, so StraightPath takes Math.Abs of the
                // rate and the enemy moves 4.5 per step along FrontDirection for a rate of -4.5.
                // Case 6 passes only the target, so the signed rate sends it toward the target
                // instead.
                case 0: _path = new StraightPath(target, FrontDirection, pathRate * rateMultiplier); break;
                case 1: _path = new SinePath(target, pathRate * rateMultiplier); break;
                case 2: _path = new QuadraticPath(target, pathRate * rateMultiplier); break;
                case 3: _path = new CubicPath(target, pathRate * rateMultiplier); break;
                case 4: _path = new HoverPath(target, pathRate * rateMultiplier); break;
                case 5: _path = new KamikazePath(target, pathRate * rateMultiplier); break;
                case 6: _path = new StraightPath(target, pathRate * rateMultiplier); break;
                case 7: _path = new SinePath(target, lissajousAmplitude, lissajousFreqMultiplier, pathRate * rateMultiplier); break;
                case 8: _path = new QuadraticPath(target, -0.0008f, 0.04f, 500, pathRate * rateMultiplier); break;
                case 9: _path = new QuadraticPath(target, -0.003f, 2.7f, -100, pathRate * rateMultiplier); break;
                case 10: _path = new QuadraticPath(target, 0.003f, -2.7f, 700, pathRate * rateMultiplier); break;
                case 11: _path = new CubicPath(target, 0.000006f, -0.001f, -0.7f, 360f, pathRate * rateMultiplier ); break;
                case 12: _path = new RandomPath(target, pathRate * rateMultiplier); break;
                case 13: _path = new QuadraticPathLockOn(target, pathRate * rateMultiplier); break;
                case 14: _path = new SinePathLockOn(target, pathRate * rateMultiplier); break;
                case 15: _path = new QuadraticPathLockOn(target, pathRate * rateMultiplier); break;
                case 16: _path = new CubicPathLockOn(target, pathRate * rateMultiplier); break;
                case 17: _path = new HoverPathLockOn(target, pathRate * rateMultiplier); break;
                case 18: _path = new KamikazePath(target, pathRate * rateMultiplier); break;
                case 19: _path = new CubicPathLockOn(target, 0.000006f, -0.001f, -0.7f, 360f, pathRate * rateMultiplier); break;
                case 20: _path = new SinePathLockOn(target, lissajousAmplitude, lissajousFreqMultiplier, pathRate * rateMultiplier); break;
                case 21: _path = new QuadraticPathLockOn(target, -0.0008f, 0.04f, 500, pathRate * rateMultiplier); break;
                case 22: _path = new QuadraticPathLockOn(target, -0.003f, 2.7f, -100, pathRate * rateMultiplier); break;
                case 23: _path = new QuadraticPathLockOn(target, 0.003f, -2.7f, 700, pathRate * rateMultiplier); break;
                case 24: _path = new CubicPathLockOn(target, 0.000006f, -0.001f, -0.7f, 360f, pathRate * rateMultiplier); break;
                case 25: _path = new RandomPathLockOn(target, pathRate * rateMultiplier); break;
                case 26: _path = new RandomPathLockOn(target, pathRate * rateMultiplier); break;
                case 27: _path = new RandomPath(target, pathRate * rateMultiplier); break;
                case 28: _path = new RandomPath(target, pathRate * rateMultiplier); break;
                case 29: _path = new RandomPathLockOn(target, pathRate * rateMultiplier); break;

                // The default is the same as case 0, so an unexpected selector still yields a
                // straight path along FrontDirection.
                default: _path = new StraightPath(target, FrontDirection, pathRate * rateMultiplier); break;
            }
        }
    }
}
