using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using MetalRain.PowerUps;


namespace MetalRain.PowerUps
{
    /// <summary>
    /// Implements a single type a powerup in the game
    /// </summary>
    public class ScorePowerUp : PowerUp
    {
      
        public ScorePowerUp(Vector2 location)
            : base(location, Color.Yellow)
        {
        }

        public override PowerUpTypes Type
        {
            get { return (PowerUpTypes.Score); }
        }
    }
}
