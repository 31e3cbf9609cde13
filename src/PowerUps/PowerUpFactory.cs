/*
 * Creates one power-up of a randomly weighted kind at a random point in the play area. One draw
 * picks the kind and two more pick the X and Y position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace MetalRain.PowerUps
{
    public static class PowerUpFactory
    {
        /// <summary>
        /// Returns a power up with the appropriate probability
        /// </summary>
        /// <returns></returns>
        public static PowerUp GeneratePowerUp()
        {
            // The thresholds below split the draw: 45 or less gives a score power-up, 46 to 79 a
            // fire-rate power-up, 80 to 94 a health power-up, and 95 or more an extra life. For
            // example, 80 yields health.
            int generator = Globals.Rand.Next(1, 100);
            // The spawn X lies from 200 up to 720 and the Y from 150 up to 400, whatever power-up
            // is chosen.
            int destX = Globals.Rand.Next(200, 720);
            int destY = Globals.Rand.Next(150, 400);
            if (generator <= 45)
                return new ScorePowerUp(new Vector2(destX, destY));
            else if (generator < 80)
                return new FireRatePowerUp(new Vector2(destX, destY));
            else if (generator < 95)
                return new HealthPowerUp(new Vector2(destX, destY));
            else
                return new LifePowerUp(new Vector2(destX, destY));
        }
    }
}
