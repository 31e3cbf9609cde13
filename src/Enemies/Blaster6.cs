/*
 * Sets up the sixth blaster enemy, a Blaster5 with its own texture, more health and shorter
 * delays, and picks a random movement path toward a target. Every constructor first runs the
 * chosen Blaster5 constructor and then Initialize, so the values set here replace whatever the
 * base set for the same fields. GeneratePath draws one random case and stores a new path object in
 * _path. It scales every randomized start rate by the rateMultiplier argument it is given.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MetalRain;
using MetalRain.Paths;
using static MetalRain.MetalRainGame;


namespace MetalRain.Enemies
{
    class Blaster6 : Blaster5
    {
        /// <summary>
        /// These six constructors supply the shared blaster hitbox and the Blaster6 texture from
        /// Global, so callers give only position and motion.
        /// </summary>
        public Blaster6() : base(Global.BlasterHitbox, Global.Blaster6Texture)
        {
            Initialize();
        }
        public Blaster6(Vector2 center) : base(Global.BlasterHitbox, Global.Blaster6Texture, center)
        {
            Initialize();
        }
        public Blaster6(Vector2 center, Vector2 velocity) : base(Global.BlasterHitbox, Global.Blaster6Texture, center, velocity)
        {
            Initialize();
        }
        public Blaster6(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.BlasterHitbox, Global.Blaster6Texture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Blaster6(Vector2 center, Vector2 direction, float speed) : base(Global.BlasterHitbox, Global.Blaster6Texture, center, direction, speed)
        {
            Initialize();
        }
        public Blaster6(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.BlasterHitbox, Global.Blaster6Texture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// These six take the hitbox and texture from the caller and also write the hitbox into
        /// _hitbox after the base constructor has finished.
        /// </summary>
        public Blaster6(Texture2D hitbox, Texture2D texture) : base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster6(Texture2D hitbox, Texture2D texture, Vector2 center) : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        /// <summary>
        /// Runs last in every constructor, after all base constructor code, so these are the values
        /// the enemy starts with.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;

            _currentHealth = _maxHealth = 50f;
            _launchDelay = 30;
            _fireDelay = 15;
            _rateMultiplier = 3.5f;

        }
        /// <summary>
        /// Each call replaces _path with a fresh object, so nothing from the previous path carries
        /// over.
        /// </summary>
        internal override void GeneratePath(Primitive target, float rateMultiplier)
        {

            // Case labels 0, 6 and 12 all build RandomPathLockOn, so that shape comes up more
            // often than any other single choice.
            int pathRand = Globals.Rand.Next(0, 13);
            // The integer draw is scaled by 0.001 to a float between about -7.0 and -1.5. For
            // example, -3200 becomes -3.2, and with rateMultiplier 2 the path gets a rate of -6.4.
            float randRateStart = ((float)(Globals.Rand.Next(-7000, -1500) * 0.001));
            // Scaled the same way, this gives an amplitude of about 25 to 300; only case 7 reads
            // it.
            float lissajousAmplitude = ((float)(Globals.Rand.Next(25000, 300000) * 0.001));
            // This is about 0.01 to 4.0 after scaling, and like the amplitude it is read only by
            // case 7.
            float lissajousFreqMultiplier = ((float)(Globals.Rand.Next(10, 4000) * 0.001));

            switch (pathRand)
            {

                case 0:
                    _path = new RandomPathLockOn(target, randRateStart * rateMultiplier);
                    break;
                case 1:
                    _path = new SinePathLockOn(target, randRateStart * rateMultiplier);
                    break;
                case 2:
                    _path = new QuadraticPathLockOn(target, randRateStart * rateMultiplier);
                    break;
                case 3:
                    _path = new CubicPathLockOn(target, randRateStart * rateMultiplier);
                    break;
                case 4:
                    _path = new HoverPathLockOn(target, randRateStart * rateMultiplier);
                    break;
                case 5:
                    // KamikazePath multiplies its steps by -rate, so the negative start rate drawn
                    // above becomes a positive step size when rateMultiplier is positive.
                    _path = new KamikazePath(target, randRateStart * rateMultiplier);
                    break;
                case 6:
                    _path = new RandomPathLockOn(target, randRateStart * rateMultiplier);
                    break;
                case 7:
                    // This is the one case that passes the randomized amplitude and frequency
                    // multiplier into the sine path.
                    _path = new SinePathLockOn(target, lissajousAmplitude, lissajousFreqMultiplier, randRateStart * rateMultiplier);
                    break;
                case 8:
                    // Cases 8 to 11 use fixed coefficients, so only their rate is random; cases 9
                    // and 10 mirror the sign of their first two coefficients.
                    _path = new QuadraticPathLockOn(target, -0.0008f, 0.04f, 500f, randRateStart * rateMultiplier);
                    break;
                case 9:
                    _path = new QuadraticPathLockOn(target, -0.003f, 2.7f, -100f, randRateStart * rateMultiplier);
                    break;
                case 10:
                    _path = new QuadraticPathLockOn(target, 0.003f, -2.7f, 700f, randRateStart * rateMultiplier);
                    break;
                case 11:
                    _path = new CubicPathLockOn(target, 0.000006f, -0.001f, -0.7f, 360f, randRateStart * rateMultiplier);
                    break;
                case 12:
                    _path = new RandomPathLockOn(target, randRateStart * rateMultiplier);
                    break;
                default:
                    this._path = new StraightPath(target, this.FrontDirection, randRateStart * rateMultiplier);
                    break;
            }

        }
    }
}
