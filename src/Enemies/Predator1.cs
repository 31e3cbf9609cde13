/*
 * Defines the first predator enemy, a Level1Enemy with the predator hitbox and texture that fires
 * the boss bullet, starts at 1 health and uses a launch delay of 100. Each constructor passes its
 * arguments straight to the matching Level1Enemy constructor and then runs Initialize.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using MetalRain;
using MetalRain.Paths;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    class Predator1 : Level1Enemy
    {
        public Predator1() : base(Global.PredatorHitbox, Global.PredatorTexture)
        {
            Initialize();
        }
        public Predator1(Vector2 center) : base(Global.PredatorHitbox, Global.PredatorTexture, center)
        {
            Initialize();
        }
        public Predator1(Vector2 center, Vector2 velocity) : base(Global.PredatorHitbox, Global.PredatorTexture, center, velocity)
        {
            Initialize();
        }
        public Predator1(Vector2 center, Vector2 velocity, float scale, float rotation) : base(Global.PredatorHitbox, Global.PredatorTexture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Predator1(Vector2 center, Vector2 direction, float speed) : base(Global.PredatorHitbox, Global.PredatorTexture, center, direction, speed)
        {
            Initialize();
        }
        public Predator1(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(Global.PredatorHitbox, Global.PredatorTexture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }
        /// <summary>
        /// Runs after the Level1Enemy constructor, so these values replace any the base set; the
        /// fire delay is left as the base has it.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 1f;
            _launchDelay = 100;

        }
    }
}
