using Microsoft.Xna.Framework;
using System;

namespace MetalRain.Paths
{
    /// <summary>
    /// Moves its chaser in straight lines toward random points, choosing a new point from one of
    /// four screen regions each time the chaser arrives.
    /// </summary>
    class RandomPath : Path
    {
        protected Vector2 newLocation;
        protected Vector2 newDirection;
        protected int quadrantChooser;

        protected float randXLow;
        protected float randXHigh;
        protected float randYLow;
        protected float randYHigh;

        /* *****
         * *** This function initializes the variables that determine what path the object inheriting it will
         * ** take, this one being a random path. There are four possible target quadrants on the boundary.
         * ** Upon reaching one, the numbers that correspond to the quadrant you can reach are changed
         * ** to select a new location. As such, there is a randomization factor when determining where
         * ** to move next.
         * * 
         * * Parameters:
         * * *_target: the enemy that you want to employ this robot specific movement on.
         * * *_rate: sets the rate of movement for the robot.
         * * ****/
        public RandomPath(Primitive _target, float _rate)
        {
            // Random.Next excludes its upper bound, so the chooser is 1 to 4 and every switch case
            // can occur; newLocation is always set.
            quadrantChooser = Globals.Rand.Next(1, 5);
            // X picks are 50 to 479 (left) or 480 to 909 (right); Y picks are 50 to 299 (upper) or
            // 300 to 549 (lower), since screen Y grows downward.
            randXLow = Globals.Rand.Next(50, 480);
            randXHigh = Globals.Rand.Next(480, 910);
            randYLow = Globals.Rand.Next(50, 300);
            randYHigh = Globals.Rand.Next(300, 550);


            switch (quadrantChooser)
            {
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
            target = _target;
            // Abs keeps a negative rate from driving the chaser away from the point it must reach.
            rate = Math.Abs(_rate);
        }


        /* *****
        * *** This function updates the robot's position every frame, executing a random path, where if the robot reaches a set quadrant,
        * ** the target location and it's corresponding values to get next random location.
        * * 
        * * Parameters:
        * * *chaser: The primitive to be executing this movement.
        * * ****/
        public override Vector2 CalculatePath(Primitive chaser)
        {
            if (firstTime)
            {
                // The direction needs the chaser's position, which is only known once the path is
                // first run.
                newDirection = newLocation - chaser.Center;
                newDirection.Normalize();
                firstTime = false;
            }

            // Arrival means the center is strictly within 5 units of the point on both axes. The
            // direction changes only here, so between arrivals the motion is a straight line.
            if (newLocation.X - 5 < chaser.Center.X && chaser.Center.X < newLocation.X + 5 && newLocation.Y - 5 < chaser.Center.Y && chaser.Center.Y < newLocation.Y + 5)
            {
                    quadrantChooser = Globals.Rand.Next(1, 5);
                    randXLow = Globals.Rand.Next(50, 480);
                    randXHigh = Globals.Rand.Next(480, 910);
                    randYLow = Globals.Rand.Next(50, 300);
                    randYHigh = Globals.Rand.Next(300, 550);

                    switch (quadrantChooser)
                    {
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
                    newDirection = newLocation - chaser.Center;
                    newDirection.Normalize();
            }
            // The direction is unit length, so the chaser moves rate units per call, but never past
            // the point, so a rate above the 10-unit arrival box still arrives. A rate of 3 moves it
            // 3 pixels per frame.
            chaser.Center += newDirection * Math.Min(rate, Vector2.Distance(newLocation, chaser.Center));
            return chaser.Center;
        }
    }
}
