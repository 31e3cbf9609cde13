/*
 * Defines five tiers of a Blaster enemy, each class subclassing the one before it and differing in
 * texture, health, launch and fire delays, and rate multiplier. Every constructor passes the
 * hitbox, the texture and any placement or motion arguments up the chain to Level1Enemy, then
 * calls its own tier's private Initialize. Initialize is private in each class and runs at the end
 * of that class's constructor, so building a Blaster5 runs the Initialize of Blaster1, 2, 3, 4 and
 * 5 in that order, and the most derived tier's values are the ones that remain. Blaster4 overrides
 * GeneratePath to pick a movement path at random, and Blaster5 inherits that choice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using static MetalRain.MetalRainGame;
using MetalRain.Enemies;
using MetalRain.Paths;

namespace MetalRain.Enemies
{
    /// <summary>
    /// First tier, with one point of health, the longest launch delay, and no fire delay or rate
    /// multiplier of its own.
    /// </summary>
    class Blaster1 : Level1Enemy
    {
        /// <summary>
        /// The first six overloads pair the shared Global.BlasterHitbox with this tier's texture.
        /// They differ only in which placement and motion arguments reach Level1Enemy.
        /// </summary>
        public Blaster1() :
            base(Global.BlasterHitbox, Global.BlasterTexture)
        { Initialize(); }
        public Blaster1(Vector2 center) :
            base(Global.BlasterHitbox, Global.BlasterTexture, center)
        { Initialize(); }
        /// <summary>
        /// Takes a velocity vector, whereas the overload with an added float speed treats its
        /// second vector as a direction. Apart from that extra float, the two are distinguished
        /// only by argument count.
        /// </summary>
        public Blaster1(Vector2 center, Vector2 velocity) :
            base(Global.BlasterHitbox, Global.BlasterTexture, center, velocity)
        { Initialize(); }
        public Blaster1(Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.BlasterTexture, center, velocity, scale, rotation)
        { Initialize(); }
        public Blaster1(Vector2 center, Vector2 direction, float speed) :
            base(Global.BlasterHitbox, Global.BlasterTexture, center, direction, speed)
        { Initialize(); }
        public Blaster1(Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.BlasterTexture, center, direction, speed, scale, rotation)
        { Initialize(); }

        /// <summary>
        /// These explicit-texture overloads are what the next tier's constructors chain into, so a
        /// derived tier can supply its own texture while reusing this setup.
        /// </summary>
        public Blaster1(Texture2D hitbox, Texture2D texture) :
            base(hitbox, texture)
        {
            // _hitbox is stored here in addition to being passed to the base constructor. When a
            // derived tier chains in, its own constructor assigns the same value again afterwards.
            _hitbox = hitbox;
            // Runs last, so its stats replace anything Level1Enemy set. For a derived tier it is
            // followed by that tier's Initialize, which replaces these values in turn.
            Initialize();
        }
        public Blaster1(Texture2D hitbox, Texture2D texture, Vector2 center) :
            base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) :
            base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) :
            base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Sets only what a Blaster1 needs. _fireDelay and _rateMultiplier are left untouched, so a
        /// plain Blaster1 keeps whatever values the base class gave them.
        /// </summary>
        private void Initialize()
        {
            // Every tier reassigns the same Global.BossFireBullet, so the fire sound does not
            // change from tier to tier.
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            // Each tier resets the update counter, so timing always starts from zero no matter how
            // many Initialize calls ran before it.
            _updateCounter = 0;
            // Health and maximum health are assigned together so the enemy starts at full health.
            // Across tiers the values are 1, 10, 20, 30 and 40.
            _currentHealth = _maxHealth = 1f;
            // Launch delay falls with each tier: 100, 75, 60, 50, then 40.
            _launchDelay = 100;
        }
    }

    /// <summary>
    /// Second tier. Each constructor first runs a Blaster1 constructor, including Blaster1's
    /// Initialize, and then Blaster2's Initialize overwrites those stats.
    /// </summary>
    class Blaster2 : Blaster1
    {
        /// <summary>
        /// Passes Blaster2Texture into Blaster1's explicit-texture overload, so the Blaster1
        /// texture is never used for this tier.
        /// </summary>
        public Blaster2() :
            base(Global.BlasterHitbox, Global.Blaster2Texture)
        { Initialize(); }
        public Blaster2(Vector2 center) :
            base(Global.BlasterHitbox, Global.Blaster2Texture, center)
        { Initialize(); }
        public Blaster2(Vector2 center, Vector2 velocity) :
            base(Global.BlasterHitbox, Global.Blaster2Texture, center, velocity)
        { Initialize(); }
        public Blaster2(Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster2Texture, center, velocity, scale, rotation)
        { Initialize(); }
        public Blaster2(Vector2 center, Vector2 direction, float speed) :
            base(Global.BlasterHitbox, Global.Blaster2Texture, center, direction, speed)
        { Initialize(); }
        public Blaster2(Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster2Texture, center, direction, speed, scale, rotation)
        { Initialize(); }

        /// <summary>
        /// These overloads are reached from Blaster3's constructors and forward the caller's
        /// textures unchanged.
        /// </summary>
        public Blaster2(Texture2D hitbox, Texture2D texture) :
            base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster2(Texture2D hitbox, Texture2D texture, Vector2 center) :
            base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) :
            base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) :
            base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster2(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Overwrites every stat Blaster1 set and adds fire delay and rate multiplier, which
        /// Blaster1 left alone.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            _updateCounter = 0;
            // Ten times the first tier's health.
            _currentHealth = _maxHealth = 10f;
            _launchDelay = 75;
            // Fire delay falls across tiers 2 to 5: 40, 30, 25, then 20.
            _fireDelay = 40f;
            // Rate multiplier rises across tiers 2 to 5: 1.3, 1.7, 2, then 2.5.
            _rateMultiplier = 1.3f;
        }
    }

    /// <summary>
    /// Third tier. Constructing it runs three Initialize methods in order (Blaster1, Blaster2,
    /// Blaster3), and only this class's values remain.
    /// </summary>
    class Blaster3 : Blaster2
    {
        /// <summary>
        /// Sends Blaster3Texture down through Blaster2 and Blaster1 to the base class.
        /// </summary>
        public Blaster3() :
            base(Global.BlasterHitbox, Global.Blaster3Texture)
        { Initialize(); }
        public Blaster3(Vector2 center) :
            base(Global.BlasterHitbox, Global.Blaster3Texture, center)
        { Initialize(); }
        public Blaster3(Vector2 center, Vector2 velocity) :
            base(Global.BlasterHitbox, Global.Blaster3Texture, center, velocity)
        { Initialize(); }
        public Blaster3(Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster3Texture, center, velocity, scale, rotation)
        { Initialize(); }
        public Blaster3(Vector2 center, Vector2 direction, float speed) :
            base(Global.BlasterHitbox, Global.Blaster3Texture, center, direction, speed)
        { Initialize(); }
        public Blaster3(Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster3Texture, center, direction, speed, scale, rotation)
        { Initialize(); }

        /// <summary>
        /// These overloads are the entry points for Blaster4's constructors.
        /// </summary>
        public Blaster3(Texture2D hitbox, Texture2D texture) :
            base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster3(Texture2D hitbox, Texture2D texture, Vector2 center) :
            base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) :
            base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) :
            base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Repeats every assignment Blaster2 makes, with stronger values, so nothing from the
        /// earlier tiers survives.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            _updateCounter = 0;
            // Twenty points of health, double the second tier's.
            _currentHealth = _maxHealth = 20f;
            _launchDelay = 60;
            _fireDelay = 30f;
            _rateMultiplier = 1.7f;
        }
    }

    /// <summary>
    /// Fourth tier, and the first tier to override GeneratePath. Its construction chain runs four
    /// Initialize methods.
    /// </summary>
    class Blaster4 : Blaster3
    {
        /// <summary>
        /// Sends Blaster4Texture down the chain through Blaster3, Blaster2 and Blaster1.
        /// </summary>
        public Blaster4() :
            base(Global.BlasterHitbox, Global.Blaster4Texture)
        { Initialize(); }
        public Blaster4(Vector2 center) :
            base(Global.BlasterHitbox, Global.Blaster4Texture, center)
        { Initialize(); }
        public Blaster4(Vector2 center, Vector2 velocity) :
            base(Global.BlasterHitbox, Global.Blaster4Texture, center, velocity)
        { Initialize(); }
        public Blaster4(Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster4Texture, center, velocity, scale, rotation)
        { Initialize(); }
        public Blaster4(Vector2 center, Vector2 direction, float speed) :
            base(Global.BlasterHitbox, Global.Blaster4Texture, center, direction, speed)
        { Initialize(); }
        public Blaster4(Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster4Texture, center, direction, speed, scale, rotation)
        { Initialize(); }

        /// <summary>
        /// These overloads are the entry points for Blaster5's constructors.
        /// </summary>
        public Blaster4(Texture2D hitbox, Texture2D texture) :
            base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster4(Texture2D hitbox, Texture2D texture, Vector2 center) :
            base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) :
            base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) :
            base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster4(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Replaces the Blaster3 values that ran just before it in the constructor chain.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 30f;
            _launchDelay = 50;
            _fireDelay = 25f;
            // The rate multiplier reaches 2 at this tier.
            _rateMultiplier = 2f;
        }

        /// <summary>
        /// Builds a new _path aimed at target, replacing the previous one. One random number picks
        /// the path type, and all speeds are scaled by the rateMultiplier argument, not by the
        /// _rateMultiplier field.
        /// </summary>
        internal override void GeneratePath(Primitive target, float rateMultiplier)
        {
            // Draws the path index from 0 up to the bound of 30. The three draws below happen on
            // every call, even when the chosen case does not use their values.
            int random = Globals.Rand.Next(0, 30);
            // Draws an integer between -7000 and -1500 and scales it by 0.001, so speed is
            // negative and about -7 to -1.5. For example, a draw of -4000 gives -4.0, and with a
            // rateMultiplier of 2.5 the path receives -10.0.
            float speed = (float)(0.001 * Globals.Rand.Next(-7000, -1500));
            // Draws between 25000 and 300000, so the amplitude lands between about 25 and 300. It
            // is used only by cases 7 and 20.
            float lissajousAmplitude = (float)(0.001 * Globals.Rand.Next(25000, 300000));
            // Draws between 10 and 4000, so the frequency multiplier lands between about 0.01 and
            // 4. Like the amplitude, it is read only by cases 7 and 20.
            float lissajousFreqMultiplier = (float)(0.001 * Globals.Rand.Next(10, 4000));

            // Each index is equally likely, so a path type listed under several cases is
            // proportionally more common. RandomPath and RandomPathLockOn have three cases each,
            // which together gives random paths 6 of 30 chances.
            switch (random)
            {
                // Case 0 passes FrontDirection, while case 6 builds a StraightPath without a
                // direction argument.
                case 0:
                    _path = new StraightPath(target, FrontDirection, speed * rateMultiplier);
                    break;
                case 1:
                    // Cases 1 to 6 construct each path type with its default shape and differ only
                    // in class.
                    _path = new SinePath(target, speed * rateMultiplier);
                    break;
                case 2:
                    _path = new QuadraticPath(target, speed * rateMultiplier);
                    break;
                case 3:
                    _path = new CubicPath(target, speed * rateMultiplier);
                    break;
                case 4:
                    _path = new HoverPath(target, speed * rateMultiplier);
                    break;
                case 5:
                    _path = new KamikazePath(target, speed * rateMultiplier);
                    break;
                case 6:
                    _path = new StraightPath(target, speed * rateMultiplier);
                    break;
                case 7:
                    // The only non-lock-on case that uses the random amplitude and frequency,
                    // giving a sine path of varying width and rate.
                    _path = new SinePath(target, lissajousAmplitude, lissajousFreqMultiplier, speed * rateMultiplier);
                    break;
                case 8:
                    // Cases 8 to 11 use fixed shape coefficients, and cases 19 and 21 to 24 repeat
                    // those same coefficient sets on the lock-on classes.
                    _path = new QuadraticPath(target, -8E-4f, 0.04f, 500, speed * rateMultiplier);
                    break;
                case 9:
                    _path = new QuadraticPath(target, -0.003f, 2.7f, -100, speed * rateMultiplier);
                    break;
                case 10:
                    _path = new QuadraticPath(target, 0.003f, -2.7f, 700, speed * rateMultiplier);
                    break;
                case 11:
                    _path = new CubicPath(target, 0.000006f, -0.001f, -0.7f, 360, speed * rateMultiplier);
                    break;
                case 12:
                    // Cases 12, 27 and 28 all build RandomPath, which gives it three chances in
                    // thirty.
                    _path = new RandomPath(target, speed * rateMultiplier);
                    break;
                case 13:
                    // Cases 13 to 26 mostly use the LockOn variants. QuadraticPathLockOn with
                    // default shape appears twice (13 and 15), and KamikazePath appears again at
                    // 18 after case 5.
                    _path = new QuadraticPathLockOn(target, speed * rateMultiplier);
                    break;
                case 14:
                    _path = new SinePathLockOn(target, speed * rateMultiplier);
                    break;
                case 15:
                    _path = new QuadraticPathLockOn(target, speed * rateMultiplier);
                    break;
                case 16:
                    _path = new CubicPathLockOn(target, speed * rateMultiplier);
                    break;
                case 17:
                    _path = new HoverPathLockOn(target, speed * rateMultiplier);
                    break;
                case 18:
                    _path = new KamikazePath(target, speed * rateMultiplier);
                    break;
                case 19:
                    // Uses the same coefficients as cases 11 and 24, so this cubic lock-on shape
                    // has two of the thirty chances.
                    _path = new CubicPathLockOn(target, 0.000006f, -0.001f, -0.7f, 360, speed * rateMultiplier);
                    break;
                case 20:
                    // The lock-on counterpart of case 7, using the same random amplitude and
                    // frequency multiplier.
                    _path = new SinePathLockOn(target, lissajousAmplitude, lissajousFreqMultiplier, speed * rateMultiplier);
                    break;
                case 21:
                    _path = new QuadraticPathLockOn(target, -8E-4f, 0.04f, 500, speed * rateMultiplier);
                    break;
                case 22:
                    _path = new QuadraticPathLockOn(target, -0.003f, 2.7f, -100, speed * rateMultiplier);
                    break;
                case 23:
                    _path = new QuadraticPathLockOn(target, 0.003f, -2.7f, 700, speed * rateMultiplier);
                    break;
                case 24:
                    _path = new CubicPathLockOn(target, 0.000006f, -0.001f, -0.7f, 360, speed * rateMultiplier);
                    break;
                case 25:
                    // Cases 25, 26 and 29 all build RandomPathLockOn.
                    _path = new RandomPathLockOn(target, speed * rateMultiplier);
                    break;
                case 26:
                    _path = new RandomPathLockOn(target, speed * rateMultiplier);
                    break;
                case 27:
                    _path = new RandomPath(target, speed * rateMultiplier);
                    break;
                case 28:
                    _path = new RandomPath(target, speed * rateMultiplier);
                    break;
                case 29:
                    _path = new RandomPathLockOn(target, speed * rateMultiplier);
                    break;
                // Builds the same straight path along FrontDirection as case 0.
                default:
                    _path = new StraightPath(target, FrontDirection, speed * rateMultiplier);
                    break;
            }
        }
    }

    /// <summary>
    /// Fifth and strongest tier. It does not override GeneratePath, so it uses Blaster4's random
    /// path selection, and its construction chain runs five Initialize methods.
    /// </summary>
    class Blaster5 : Blaster4
    {
        /// <summary>
        /// Sends Blaster5Texture down the whole chain of earlier tiers to the base class.
        /// </summary>
        public Blaster5() :
            base(Global.BlasterHitbox, Global.Blaster5Texture)
        { Initialize(); }
        public Blaster5(Vector2 center) :
            base(Global.BlasterHitbox, Global.Blaster5Texture, center)
        { Initialize(); }
        public Blaster5(Vector2 center, Vector2 velocity) :
            base(Global.BlasterHitbox, Global.Blaster5Texture, center, velocity)
        { Initialize(); }
        public Blaster5(Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster5Texture, center, velocity, scale, rotation)
        { Initialize(); }
        public Blaster5(Vector2 center, Vector2 direction, float speed) :
            base(Global.BlasterHitbox, Global.Blaster5Texture, center, direction, speed)
        { Initialize(); }
        public Blaster5(Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(Global.BlasterHitbox, Global.Blaster5Texture, center, direction, speed, scale, rotation)
        { Initialize(); }

        /// <summary>
        /// Explicit-texture overloads, kept in the same pattern as the other tiers even though no
        /// class in this file derives from Blaster5.
        /// </summary>
        public Blaster5(Texture2D hitbox, Texture2D texture) :
            base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster5(Texture2D hitbox, Texture2D texture, Vector2 center) :
            base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity) :
            base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation) :
            base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed) :
            base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Blaster5(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation) :
            base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Runs last in the chain, so these values are final for a Blaster5 and replace everything
        /// set by Blaster1 through Blaster4.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            _updateCounter = 0;
            // The highest health of the five tiers, forty times the first tier's.
            _currentHealth = _maxHealth = 40f;
            // The shortest launch delay of the five tiers.
            _launchDelay = 40;
            _fireDelay = 20f;
            // The largest rate multiplier of the five tiers.
            _rateMultiplier = 2.5f;
        }
    }
}
