/*
 * Destroyer enemy: each constructor hands the destroyer hitbox and texture, plus whatever
 * position, motion, scale and rotation it was given, to Level1Enemy, then calls Initialize.
 */
using Microsoft.Xna.Framework;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    public class Destroyer1 : Level1Enemy
    {
        public Destroyer1()
            : base(Global.DestroyerHitbox, Global.DestroyerTexture)
        {
            Initialize();
        }
        public Destroyer1(Vector2 center)
            : base(Global.DestroyerHitbox, Global.DestroyerTexture, center)
        {
            Initialize();
        }
        public Destroyer1(Vector2 center, Vector2 velocity)
            : base(Global.DestroyerHitbox, Global.DestroyerTexture, center, velocity)
        {
            Initialize();
        }
        public Destroyer1(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(Global.DestroyerHitbox, Global.DestroyerTexture, center, velocity, scale, rotation)
        {
            Initialize();
        }
        public Destroyer1(Vector2 center, Vector2 direction, float speed)
            : base(Global.DestroyerHitbox, Global.DestroyerTexture, center, direction, speed)
        {
            Initialize();
        }
        public Destroyer1(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(Global.DestroyerHitbox, Global.DestroyerTexture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// Runs after the base constructor, so its values replace any the base set for the same
        /// members; Rotation becomes 180 even when a constructor was given another rotation.
        /// </summary>
        private void Initialize()
        {
            _bulletFire = Global.BossFireBullet;
            Rotation = 180.0f;
            _updateCounter = 0;
            // Current and maximum health both start at 1.
            _currentHealth = _maxHealth = 1;
            // _launchDelay is set to 100 for every destroyer, whichever constructor made it.
            _launchDelay = 100;
        }

    }
}
