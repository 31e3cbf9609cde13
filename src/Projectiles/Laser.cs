/*
 * A projectile with three power tiers. It is built standing still and starts moving only when
 * FireLaser gives it a straight path in a direction at 8 units per step. FireLaser also turns the
 * sprite to face that way and plays the sound for its tier. Each Update moves the laser along its
 * path and enlarges it, and Damage maps the tier to a fixed amount.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using MetalRain.Projectiles;
using MetalRain.Paths;
using MetalRain.Helpers;


namespace MetalRain.Projectiles
{
     public class Laser : Projectile
    {
         public const int laserDamage1 = 5;
         public const int laserDamage2 = 10;
         public const int laserDamage3 = 20;
         //0 is none, 1 is small, 2 is medium, 3 is high
         private int LaserState;


        public Laser(Texture2D texture, Vector2 center, int Lstate)
            : base(texture, center, new StraightPath(Vector2.Zero)) 
        {
            LaserState = Lstate;

        }

         
        public override void Draw(SpriteBatch spriteBatch)
        {
           
           base.Draw(spriteBatch);
         }

        public void FireLaser(Vector2 direction)
        {
            _path = new StraightPath(direction, 8f);
            // Turns the sprite from its default +X facing toward the firing direction.
            _rotation = ConversionHelper.CalculateRotationAngle(Vector2.UnitX, direction);
            if (LaserState == 1)
            {
                MetalRainGame.Global.SmallLaserBeamSoundEffect.Play();
                
            }
            else if (LaserState == 2)
            {
                MetalRainGame.Global.MediumLaserBeamSoundEffect.Play();
               
            }
            else if (LaserState == 3)
            {
                MetalRainGame.Global.LargeLaserBeamSoundEffect.Play();
               
            }
        }

        /// <summary>
        /// Moves only through the path. base.Update is not called, so neither the frame animation
        /// nor the velocity movement runs.
        /// </summary>
        public override void Update()
        {
            _path.CalculatePath(this);
            if (Scale <= 10)
            {
                // Scale starts at 1 and grows by 0.1 per update until it passes 10, which takes
                // about 91 updates.
                Scale += .1f;
            }
        }
      
        public override float Damage
        {
            get
            {
                if (LaserState == 1)
                {
                    return laserDamage1;
                }
                else if (LaserState == 2)
                {
                    return laserDamage2;
                }
                else if (LaserState == 3)
                {
                    return laserDamage3;
                }
                else
                {
                    // Any state other than 1 to 3, including 0, deals no damage.
                    return 0;
                }
            }
        }
    }
}
