using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;


namespace MetalRain.Paths
{
    /// <summary>
    /// Picks a random waypoint in one of four quadrants split at x=480 and y=300. It moves toward
    /// the waypoint at rate per call, while LockOn turns the chaser toward the target.
    /// </summary>
    class RandomPathLockOn : RandomPath
    {
        public RandomPathLockOn(Primitive _target, float _rate)
            : base(_target, _rate)
        {
            rotationRate = .02f;
            targetStartsLeft = true;
        }
        /// <summary>
        /// Returns a location in which allows a player to follow a 
        /// semi-random path. And uses the LockOn function to 
        /// stay "locked-on" to the player who may move in a sharp 
        /// angle or transition from left to right side.
        /// </summary>
        /// <param name="chaser">The chasing object</param>
        /// <returns>The chasing object's center</returns>
        public override Vector2 CalculatePath(Primitive chaser)
        {
            Vector2 targetDirection = target.Center - chaser.Center;
            targetDirection.Normalize();

            //This code is only called once on the initial transition
            //It sets the chaser's initial direction of travel
            if (firstTime)
            {
                // Runs only on the first call, aiming at the inherited newLocation.
                newDirection = newLocation - chaser.Center;
                newDirection.Normalize();
                firstTime = false;
            }

            //If the ball position is withing 5 pixel radius of it's 
            //Destintation then we need to generate a new Destintation

            if (newLocation.X - 5 < chaser.Center.X && chaser.Center.X < newLocation.X + 5 &&
                newLocation.Y - 5 < chaser.Center.Y && chaser.Center.Y < newLocation.Y + 5)
            {
                // Randomly select the next quadrant to hit.
                quadrantChooser = Globals.Rand.Next(1, 5);

                //Bounds for our x and y points
                randXLow = Globals.Rand.Next(50, 480);
                // The upper bound of Next is exclusive, so X is 50..479 or 480..909, and Y is
                // 50..299 or 300..549.
                randXHigh = Globals.Rand.Next(480, 910);
                randYLow = Globals.Rand.Next(50, 300);
                randYHigh = Globals.Rand.Next(300, 550);

                //Set new destination
                switch (quadrantChooser)
                {
                    // With screen Y pointing down: 1 is top-right, 2 top-left, 3 bottom-left, 4
                    // bottom-right. Next(1, 5) yields only 1..4, so one case always matches.
                    case 1:
                        newLocation = new Vector2(randXHigh, randYLow);
                        break;
                    case 2:
                        newLocation = new Vector2(randXLow, randYLow);
                        break;
                    case 3:
                        newLocation = new Vector2(randXLow, randYHigh);
                        break;
                    case 4:
                        newLocation = new Vector2(randXHigh, randYHigh);
                        break;
                }
                //Get a new direction to travel to the newLocation
                newDirection = newLocation - chaser.Center;
                newDirection.Normalize();

            }

            // Arrival counts only inside the open 10-by-10 box around the waypoint, so a step stops
            // at the waypoint rather than pass it.
            chaser.Center += newDirection * Math.Min(rate, Vector2.Distance(newLocation, chaser.Center));
            // The turn uses the target direction measured before this step.
            chaser = LockOn(chaser, targetDirection);
            return chaser.Center;
        }
    }
}
