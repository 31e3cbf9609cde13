/*
 * Defines the strongest dominator variant: the same hitbox, its own texture, 10 health, a launch
 * delay of 65 and a three-bullet volley every 40 updates. Its Initialize runs last in a chain of
 * five, after Enemy, Level1Enemy, Dominator1 and Dominator2. Level1Enemy.Update still drives
 * movement and calls Fire through virtual dispatch each update. The override here replaces the
 * single shot with bullets from the nose and from two wing points, all sent along the current
 * front direction.
 */
using MetalRain.Projectiles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    internal class Dominator3 : Dominator2
    {
        /// <summary>
        /// The parameterless and position-only forms pair Global.DominatorHitbox with
        /// Global.Dominator3Texture and route through Dominator2's two-texture constructors.
        /// </summary>
        public Dominator3()
            : base(Global.DominatorHitbox, Global.Dominator3Texture)
        {
            Initialize();
        }

        public Dominator3(Vector2 center)
            : base(Global.DominatorHitbox, Global.Dominator3Texture, center)
        {
            Initialize();
        }

        public Dominator3(Vector2 center, Vector2 velocity)
            : base(Global.DominatorHitbox, Global.Dominator3Texture, center, velocity)
        {
            Initialize();
        }

        public Dominator3(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator3Texture, center, velocity, scale, rotation)
        {
            Initialize();
        }

        public Dominator3(Vector2 center, Vector2 direction, float speed)
            : base(Global.DominatorHitbox, Global.Dominator3Texture, center, direction, speed)
        {
            Initialize();
        }

        public Dominator3(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.Dominator3Texture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        public Dominator3(Texture2D hitbox, Texture2D texture)
            : base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator3(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator3(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180f;
            _updateCounter = 0;

            // health stuff
            _currentHealth = _maxHealth = 10f;
            // Only the launch delay differs from Dominator2; health and fire delay repeat its
            // values.
            _launchDelay = 65;
            _fireDelay = 40;
        }

        public override void Fire()
        {
            // Uses the same gate as Level1Enemy.Fire: once _currentFireValue reaches _fireDelay
            // the counter resets, and a single sound at volume 0.15 plays for all three bullets.
            if (_currentFireValue >= _fireDelay)
            {
                _currentFireValue = 0;
                _bulletFire.Play(.15f, 0, 0);
                // Each bullet is created at the enemy center and then moved to its fire point. All
                // three copy the enemy's rotation and FrontDirection, so they travel in parallel.
                Bullet bulletI = new Bullet(Global.EnemyBulletTexture, _center);
                bulletI.Rotation = Rotation;
                bulletI.Direction = FrontDirection;
                bulletI.Center = CenterFireLocation;
                Global.EnemyProjectiles.Add(bulletI);
                Bullet bulletII = new Bullet(Global.EnemyBulletTexture, _center);
                bulletII.Rotation = Rotation;
                bulletII.Direction = FrontDirection;
                bulletII.Center = LeftWingMiddleFireLocation;
                Global.EnemyProjectiles.Add(bulletII);
                Bullet bulletIII = new Bullet(Global.EnemyBulletTexture, _center);
                bulletIII.Rotation = Rotation;
                bulletIII.Direction = FrontDirection;
                bulletIII.Center = RightWingMiddleFireLocation;
                Global.EnemyProjectiles.Add(bulletIII);
            }
        }

        /// <summary>
        /// Redeclared here because Level1Enemy's CenterFireLocation is private. FrontDirection is
        /// used without normalizing, so the offset is 65 times that vector's length.
        /// </summary>
        protected Vector2 CenterFireLocation
        {
            get { return Center + (FrontDirection * 65); }
        }

        protected Vector2 LeftWingMiddleFireLocation
        {
            get
            {
                // Normalizing fixes the offset at 40 forward and 28 sideways whatever
                // FrontDirection's length. (Y, -X) is the front vector turned a quarter turn; for
                // example, front (1, 0) gives side (0, -1) and a fire point at Center + (40, -28).
                Vector2 normFrontDir = Vector2.Normalize(FrontDirection);
                Vector2 normWingDir = Vector2.Normalize(new Vector2(normFrontDir.Y, -normFrontDir.X));
                return Center + (normFrontDir * 40) + (normWingDir * 28);
            }
        }

        protected Vector2 RightWingMiddleFireLocation
        {
            get
            {
                Vector2 normFrontDir = Vector2.Normalize(FrontDirection);
                // Negating the same perpendicular puts this point on the opposite side: front (1,
                // 0) gives side (0, 1) and a fire point at Center + (40, 28).
                Vector2 normWingDir = Vector2.Normalize(Vector2.Negate(new Vector2(normFrontDir.Y, -normFrontDir.X)));
                return Center + (normFrontDir * 40) + (normWingDir * 28);
            }
        }
    }
}
