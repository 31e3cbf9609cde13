using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using MetalRain.PowerUps;


namespace MetalRain.PowerUps
{
    /// <summary>
    /// Implements a single type a powerup in the game
    /// </summary>
    public class FireRatePowerUp : PowerUp
    {
      
        public FireRatePowerUp(Vector2 location)
            : base(location, Color.Red)
        {
        }

        public override PowerUpTypes Type
        {
            get { return (PowerUpTypes.FireRate); }
        }
    }
}
