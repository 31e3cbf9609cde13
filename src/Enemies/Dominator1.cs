/*
 * Configures a Level1Enemy variant that uses the dominator sprite and collision mask and launches
 * after a delay of 100 instead of 150. Every constructor first runs the Enemy and Level1Enemy
 * constructors, which build the collision data from the hitbox and set the Level1Enemy defaults.
 * It then runs this class's Initialize, which overwrites the firing sound, rotation, counter,
 * health and launch delay. Movement, edge turnaround and single-shot firing come unchanged from
 * Level1Enemy.
 */
using MetalRain.Projectiles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using static MetalRain.MetalRainGame;
namespace MetalRain.Enemies
{
    internal class Dominator1 : Level1Enemy
    {
        #region constructors
        /// <summary>
        /// Uses the shared dominator hitbox and texture; the two-texture overloads further down let
        /// subclasses such as Dominator2 pass their own texture through this same constructor
        /// chain.
        /// </summary>
        public Dominator1()
            : base(Global.DominatorHitbox, Global.DominatorTexture)
        {
            Initialize();
        }

        public Dominator1(Vector2 center)
            : base(Global.DominatorHitbox, Global.DominatorTexture, center)
        {
            Initialize();
        }

        public Dominator1(Vector2 center, Vector2 velocity)
            : base(Global.DominatorHitbox, Global.DominatorTexture, center, velocity)
        {
            Initialize();
        }
        public Dominator1(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.DominatorTexture, center, velocity, scale, rotation)
        {
            Initialize();
        }

        public Dominator1(Vector2 center, Vector2 direction, float speed)
            : base(Global.DominatorHitbox, Global.DominatorTexture, center, direction, speed)
        {
            Initialize();
        }

        public Dominator1(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(Global.DominatorHitbox, Global.DominatorTexture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// The base chain has already stored this hitbox and built the collision color array and
        /// bounding box from it before this assignment runs.
        /// </summary>
        public Dominator1(Texture2D hitbox, Texture2D texture)
            : base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator1(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Dominator1(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        #endregion

        /// <summary>
        /// Runs after Level1Enemy.Initialize; both run, base first, so only the fields assigned
        /// here change.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            // 180 is the same rotation Level1Enemy sets at the right-edge turnaround, where it
            // also marks the enemy as travelling left.
            Rotation = 180f;
            _updateCounter = 0;

            // health stuff
            _currentHealth = _maxHealth = 1f;
            // The fire delay stays at the 50 set by Level1Enemy.Initialize, and _travellingLeft
            // stays true, because neither is assigned here.
            _launchDelay = 100;
        }
    }
}
