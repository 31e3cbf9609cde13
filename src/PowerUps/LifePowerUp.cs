using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using MetalRain.PowerUps;


namespace MetalRain.PowerUps
{
    /// <summary>
    /// Implements a single type a powerup in the game
    /// </summary>
    public class LifePowerUp : PowerUp
    {
      
        public LifePowerUp(Vector2 location)
            : base(location, Color.Green)
        {
        }

        public override PowerUpTypes Type
        {
            get { return (PowerUpTypes.Life); }
        }
    }
}
