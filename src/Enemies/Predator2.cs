/*
 * Defines a tougher predator that reuses Predator1's look. Each constructor calls the matching
 * Predator1 constructor, whose Initialize sets 1 health and a delay of 100, and then this class's
 * Initialize raises health to 10 and cuts the launch delay to 75.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MetalRain;
using MetalRain.Paths;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    class Predator2 : Predator1
    {
        /// <summary>
        /// With no explicit base call, this runs Predator1's parameterless constructor, so it also
        /// gets the predator hitbox and texture.
        /// </summary>
        public Predator2()
        {
            Initialize();
        }
        public Predator2(Vector2 center) : base(center)
        {
            Initialize();
        }
        public Predator2(Vector2 center, Vector2 velocity) : base(center, velocity)
        {
            Initialize();
        }
        public Predator2(Vector2 center, Vector2 velocity, float scale, float rotation) : base(center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Predator2(Vector2 center, Vector2 direction, float speed) : base(center, direction, speed)
        {
            Initialize();
        }
        public Predator2(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(center, direction, speed, scale, rotation)
        {
            Initialize();
        }
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 10f;
           
            _launchDelay = 75;

        }
    }
}
