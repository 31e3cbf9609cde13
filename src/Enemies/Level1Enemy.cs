/*
 * Implements the common first-level enemy: 1 health, a launch delay of 150, and one bullet every
 * 50 updates from a point ahead of its nose. Each Update advances the fire counter and handles a
 * crossing past either side by re-rolling the path toward the same target and turning the sprite
 * around. It then tries to fire, moves along the path, and finally runs Enemy.Update for damage
 * and death. Subclasses adjust the fields after this Initialize and may override Fire.
 */
using MetalRain.Projectiles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    /// <summary>
    /// Provides basic attributes and methods for a mob that appears in the first level.
    /// </summary>
    public class Level1Enemy : Enemy
    {
        // fire accessories
        internal SoundEffect _bulletFire;

        // misc
        internal int _updateCounter;

        // attributes
        protected float _maxHealth;
        /// <summary>
        /// Health and MaxHealth read and write these fields directly, so damage in Enemy.Update
        /// lowers _currentHealth.
        /// </summary>
        protected float _currentHealth;
        protected float _fireDelay;
        /// <summary>
        /// Counts updates since the last shot; incremented in Update and reset to 0 in Fire.
        /// </summary>
        protected float _currentFireValue;
        /// <summary>
        /// Set at each edge turnaround; this class does not read it.
        /// </summary>
        protected bool _travellingLeft;

        #region -- Properties --
        public override float Health { get { return _currentHealth; } set { _currentHealth = value; } }
        public override float MaxHealth { get { return _maxHealth; } set { _maxHealth = value; } }
        #endregion

        #region -- Constructors --
        public Level1Enemy(Texture2D hitbox, Texture2D texture)
            : base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Level1Enemy(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Level1Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Level1Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Level1Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Level1Enemy(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        #endregion

        #region -- Methods --
        /// <summary>
        /// provides the opportunity to set sub enemy attributes
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            _updateCounter = 0;
            
            // health stuff
            _currentHealth = _maxHealth = 1f;
            _launchDelay = 150;
            _fireDelay = 50f;
            _travellingLeft = true;
        }
        #endregion

        #region -- Core Methods --
        public override void Update()
        {
            // Incremented before Fire runs in the same update, so with a delay of 50 the first
            // shot leaves on the 50th update after construction.
            _currentFireValue++;

            // -96 and 1056 are the left and right turnaround lines; the enemy turns around when
            // its center passes either one.
            if (Center.X < -96)
            {
                // The enemy is snapped back to the edge at a random height only when it has also
                // drifted far above or below. Placing it at exactly -96 keeps the test above from
                // matching again on the next update.
                if (Center.Y > 900 || Center.Y < -100)
                    Center = new Vector2(-96, Globals.Rand.Next(50, 600));

                // Re-rolls toward the previous path's target with the stored multiplier, so
                // whatever target the first path held carries through every turnaround.
                GeneratePath(_path.target, _rateMultiplier);
                Rotation = 0f;
                _travellingLeft = false;

                // Enemy.GeneratePath draws negative speeds. For directional paths the sign is
                // flipped after a left exit, so -4.0 becomes 4.0; the right-edge branch keeps it
                // negative.
                if (_path.rateIsDirectional)
                    _path.rate = -_path.rate;
            }

            if (Center.X > 1056)
            {
                if (Center.Y > 900 || Center.Y < -100)
                    Center = new Vector2(1056, Globals.Rand.Next(50, 600));

                GeneratePath(_path.target, _rateMultiplier);
                Rotation = 180f;
                _travellingLeft = true;
            }

            // Fire comes before CalculatePath, so a shot leaves from where the enemy stood before
            // this update's path step.
            Fire();

            _path.CalculatePath(this);
            // Enemy.Update runs after the path step, applying collision damage and the death
            // check.
            base.Update();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        /// <summary>
        /// Virtual so subclasses such as Dominator3 can replace the volley while keeping this
        /// counter gate.
        /// </summary>
        public override void Fire()
        {
            if (_currentFireValue >= _fireDelay)
            {
                _currentFireValue = 0;
                _bulletFire.Play(.15f, 0, 0);
                // The bullet is built at _center and then moved to CenterFireLocation, 65 times
                // FrontDirection ahead. It copies the enemy's rotation and front direction.
                Bullet bullet = new Bullet(Global.EnemyBulletTexture, _center);
                bullet.Rotation = Rotation;
                bullet.Direction = FrontDirection;
                bullet.Center = CenterFireLocation;

                Global.EnemyProjectiles.Add(bullet);
            }
        }

        private Vector2 CenterFireLocation
        {
            get { return Center + (FrontDirection * 65); }
        }
        #endregion
    }
}
