/*
 * Forms the shared base for on-screen enemies. It sizes the primitive from a hitbox texture, keeps
 * a per-pixel color array and bounding box from that hitbox for collision, and holds the movement
 * path that subclasses advance. Each constructor stores the hitbox and runs Initialize, which
 * installs a stationary path, a zero launch delay and a rate multiplier of 1. Update applies
 * damage from player projectiles, adds an explosion once health is gone, then defers to
 * AnimatedPrimitive. The GeneratePath overloads replace _path, chosen at random or by ID, with a
 * random negative speed unless a rate is given.
 */
using MetalRain.Collision;
using MetalRain.Explosions;
using MetalRain.Helpers;
using MetalRain.Paths;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    /// <summary>
    /// Methods and attributes to define an on screen enemy that travels a path, fires bullets (maybe), and dies.
    /// Provides possible parameters to set an enemies position, direction, and path.
    /// </summary>
    public abstract class Enemy : AnimatedPrimitive, ICollidable, IDisposable
    {
        /// <summary>
        /// The source of both size and collision data; the drawn texture can differ, as the
        /// dominator subclasses show.
        /// </summary>
        internal Texture2D _hitbox;
        /// <summary>
        /// Set once in Initialize to (0, 0, hitbox width, hitbox height); this class never offsets
        /// it by Center.
        /// </summary>
        internal Rectangle _boundingBox;
        internal Color[,] _textureColor;
        internal Path _path;
        /// <summary>
        /// Read and written through LaunchDelay. Level1Enemy and the dominators overwrite the 0 set
        /// here during construction.
        /// </summary>
        internal int _launchDelay;
        /// <summary>
        /// Scales the speed in GeneratePath(target, rateMultiplier); Level1Enemy passes this field
        /// when it regenerates a path at a screen edge.
        /// </summary>
        internal float _rateMultiplier;

        #region -- Constructors --
        /// <summary>
        /// The hitbox's width and height become the primitive's size, so a null hitbox throws
        /// before the constructor body runs.
        /// </summary>
        internal Enemy(Texture2D hitbox, Texture2D texture)
            : base(hitbox.Width, hitbox.Height, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }

        internal Enemy(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox.Width, hitbox.Height, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }

        internal Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox.Width, hitbox.Height, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }

        internal Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox.Width, hitbox.Height, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        internal Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox.Width, hitbox.Height, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }

        internal Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox.Width, hitbox.Height, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Zero health counts as dead, matching the &lt;= 0 test in Update.
        /// </summary>
        public virtual bool IsAlive { get { return (Health > 0); } }
        public int LaunchDelay { get { return _launchDelay; } set { _launchDelay = value; } }
        public Rectangle BoundingBox { get { return _boundingBox; } }
        public Color[,] TextureColor { get { return _textureColor; } }
        public Vector2 Origin { get { return _origin; } }
        public Vector2 DrawPosition { get { return Center; } }
        public float RotationAngle { get { return Rotation; } }
        public abstract float Health { get; set; }
        public abstract float MaxHealth { get; set; }
        #endregion

        #region -- Methods --
        /// <summary>
        /// Initialize properties, defines instance color array.
        /// </summary>
        private void Initialize()
        {
            // Must run after _hitbox is assigned in the constructor body, since both the color
            // array and the bounding box are taken from it.
            _textureColor = ConversionHelper.GetCollorArray(_hitbox);
            _boundingBox = new Rectangle(0, 0, _hitbox.Width, _hitbox.Height);
            // A stationary path keeps _path non-null until GeneratePath or SetPath replaces it.
            // Level1Enemy.Update calls _path.CalculatePath and reads _path.target on every update.
            _path = new StationaryPath();
            _launchDelay = 0;
            _rateMultiplier = 1f;
        }

        /// <summary>
        /// Updates all properties, should be called each tick
        /// </summary>
        public override void Update()
        {
            // check for player projectile collision and update health accordingly
            Health -= Global.PlayerProjectiles.CheckForCollision(this);

            // check for death
            if (Health <= 0)
            {
                // add death explosion
                Global.Explosions.Add(new Explosion(_center));
            }

            // Damage is subtracted before the death check, and an explosion is queued at the
            // current center on each call that finds health at or below zero. The base update runs
            // afterwards either way.
            base.Update();
        }

        /// <summary>
        /// Called from Level1Enemy.Update on every update; implementations gate shots on their own
        /// fire counter.
        /// </summary>
        public abstract void Fire();

        public void Dispose()
        {
            // hook for clean up code at end of enemy lifetime
        }
        
        /// <summary>
        /// The new path is used from the next CalculatePath call in Level1Enemy.Update onward.
        /// </summary>
        public void SetPath(Path newPath)
        {
            _path = newPath;
        }

        /// <summary>
        /// Generates a randomly chosen path with a random velocity
        /// </summary>
        public void GeneratePath()
        {
            // The speed draw, scaled by 0.001, falls between about -7.0 and -1.5; for example, a
            // draw of -3000 gives -3.0.
            int pathID = Globals.Rand.Next(0, 6);
            float velocity = (float)((0.001 * Globals.Rand.Next(-7000, -1500)));

            switch (pathID)
            {
                case 0:
                    // Only this straight path negates the draw, so it gets a positive speed (3.0
                    // for a -3000 draw) while the curved paths get the negative value.
                    _path = new StraightPath(this.FrontDirection, -(velocity));
                    break;
                case 1:
                    _path = new SinePath(velocity);
                    break;
                case 2:
                    _path = new QuadraticPath(velocity);
                    break;
                case 3:
                    _path = new CubicPath(velocity);
                    break;
                case 4:
                    _path = new HoverPath(velocity);
                    break;
                // ID 5 leaves the current path in place, so the enemy keeps moving as before.
                case 5:
                    break;
                default:
                    _path = new StraightPath();
                    break;
            }
        }

        /// <summary>
        /// Generates a randomly chosen path towards the target
        /// </summary>
        public void GeneratePath(Primitive target)
        {
            // Uses the same negative speed draw as the parameterless overload. It adds a Lissajous
            // amplitude between 25 and 300 (a draw of 120000 gives 120) and a frequency multiplier
            // between 0.01 and 4, both used only by case 7.
            int pathID = Globals.Rand.Next(0, 12);
            float velocity = (float)((0.001 * Globals.Rand.Next(-7000, -1500)));
            float lissajousAmplitude = (float)((0.001 * Globals.Rand.Next(25000, 300000)));
            float lissajousFreqMultiplier = (float)((0.001 * Globals.Rand.Next(10, 4000)));

            switch (pathID)
            {
                case 0:
                    // Unlike the parameterless overload, the straight path here gets the negative
                    // draw unchanged.
                    _path = new StraightPath(target, this.FrontDirection, velocity);
                    break;
                case 1:
                    _path = new SinePath(target, velocity);
                    break;
                case 2:
                    _path = new QuadraticPath(target, velocity);
                    break;
                case 3:
                    _path = new CubicPath(target, velocity);
                    break;
                case 4:
                    _path = new HoverPath(target, velocity);
                    break;
                case 5:
                    _path = new KamikazePath(target, velocity);
                    break;
                case 6:
                    _path = new StraightPath(target, velocity);
                    break;
                case 7:
                    _path = new SinePath(target, lissajousAmplitude, lissajousFreqMultiplier, velocity);
                    break;
                case 8:
                    // Cases 8 to 11 pass fixed curve coefficients along with the target; only the
                    // speed is random.
                    _path = new QuadraticPath(target, -0.0008f, 0.04f, 500, velocity);
                    break;
                case 9:
                    _path = new QuadraticPath(target, -0.003f, 2.7f, -100, velocity);
                    break;
                case 10:
                    _path = new QuadraticPath(target, 3.0f / 1000, -2.7f, 700, velocity);
                    break;
                case 11:
                    _path = new CubicPath(target, 6f / 1000000, -1f / 1000, -7f / 10, 360, velocity);
                    break;
                case 12:
                    _path = new CubicPathLockOn(target, velocity);
                    break;
                case 13:
                    _path = new RandomPath(target, velocity);
                    break;
                default:
                    _path = new FloatingPathLockOn(target);
                    break;
            }
        }

        /// <summary>
        /// Offers the same choices as the targeted overload, but every speed is multiplied by
        /// rateMultiplier, so -4.0 with a multiplier of 1.5 becomes -6.0. Because it is virtual,
        /// subclasses can replace the set that Level1Enemy.Update uses at screen edges.
        /// </summary>
        internal virtual void GeneratePath(Primitive target, float rateMultiplier)
        {
            int pathID = Globals.Rand.Next(0, 13);
            float velocity = (float)((0.001 * Globals.Rand.Next(-7000, -1500)));
            float lissajousAmplitude = (float)((0.001 * Globals.Rand.Next(25000, 300000)));
            float lissajousFreqMultiplier = (float)((0.001 * Globals.Rand.Next(10, 4000)));

            switch (pathID)
            {
                case 0:
                    _path = new StraightPath(target, FrontDirection, velocity * rateMultiplier);
                    break;
                case 1:
                    _path = new SinePath(target, velocity * rateMultiplier);
                    break;
                case 2:
                    _path = new QuadraticPath(target, velocity * rateMultiplier);
                    break;
                case 3:
                    _path = new CubicPath(target, velocity * rateMultiplier);
                    break;
                case 4:
                    _path = new HoverPath(target, velocity * rateMultiplier);
                    break;
                case 5:
                    _path = new KamikazePath(target, velocity * rateMultiplier);
                    break;
                case 6:
                    _path = new StraightPath(target, velocity * rateMultiplier);
                    break;
                case 7:
                    _path = new SinePath(target, lissajousAmplitude, lissajousFreqMultiplier, velocity * rateMultiplier);
                    break;
                case 8:
                    _path = new QuadraticPath(target, -0.0008f, 0.04f, 500, velocity * rateMultiplier);
                    break;
                case 9:
                    _path = new QuadraticPath(target, -0.003f, 2.7f, -100, velocity * rateMultiplier);
                    break;
                case 10:
                    _path = new QuadraticPath(target, 3.0f / 1000, -2.7f, 700, velocity * rateMultiplier);
                    break;
                case 11:
                    _path = new CubicPath(target, 1f / 100000, -1f / 1000, -7f / 10, 360, velocity * rateMultiplier);
                    break;
                case 12:
                    _path = new RandomPath(target, velocity * rateMultiplier);
                    break;
                default:
                    _path = new StraightPath(target, FrontDirection, velocity * rateMultiplier);
                    break;
            }
        }

        /// <summary>
        /// Generates a path based on ID with a random velocity
        /// </summary>
        public void GeneratePath(int ID)
        {
            // Uses the same speed draw as the random overload, but the caller picks the path; any
            // ID outside 0 to 4 gives a default StraightPath.
            float velocity = (float)((0.001 * Globals.Rand.Next(-7000, -1500)));

            switch (ID)
            {
                case 0:
                    _path = new StraightPath(this.FrontDirection, -(velocity));
                    break;
                case 1:
                    _path = new SinePath(velocity);
                    break;
                case 2:
                    _path = new QuadraticPath(velocity);
                    break;
                case 3:
                    _path = new CubicPath(velocity);
                    break;
                case 4:
                    _path = new HoverPath(velocity);
                    break;
                default:
                    _path = new StraightPath();
                    break;
            }
        }

        /// <summary>
        /// Generates a path based on ID
        /// </summary>
        public void GeneratePath(int ID, float rate)
        {
            // Nothing here is random. The rate reaches the path unchanged, including the straight
            // path, which GeneratePath(int ID) negates; IDs outside 0 to 4 give a default
            // StraightPath.
            switch (ID)
            {
                case 0:
                    _path = new StraightPath(this.FrontDirection, rate);
                    break;
                case 1:
                    _path = new SinePath(rate);
                    break;
                case 2:
                    _path = new QuadraticPath(rate);
                    break;
                case 3:
                    _path = new CubicPath(rate);
                    break;
                case 4:
                    _path = new HoverPath(rate);
                    break;
                default:
                    _path = new StraightPath();
                    break;
            }
        }
        #endregion
    }
}
