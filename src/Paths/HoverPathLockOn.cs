using Microsoft.Xna.Framework;
using System;

namespace MetalRain.Paths
{
    /// <summary>
    /// Starts to the right of the hover arc, slides left into it, then sweeps back and forth while
    /// LockOn keeps the chaser turned toward the target.
    /// </summary>
    class HoverPathLockOn : HoverPath
    {
        /// <summary>
        /// This path is designed to circle above the player, flying back and forth.
        /// </summary>
        /// <param name="_target">the main character</param>
        /// <param name="_rate">speed</param>
        public HoverPathLockOn(Primitive _target, float _rate) : base(_target, _rate) {
            rotationRate = 0.02f;
            targetStartsLeft = true;
        }
        public override Vector2 CalculatePath(Primitive chaser)
        {
            Vector2 pathPosition = chaser.Center;

            // The heading is taken from the positions before this update's move, so the turn lags
            // the movement by one update.
            Vector2 heading = target.Center - chaser.Center;
            heading.Normalize();

            //New START PATH if firsttime
            if (firstTime)
            {
                // With a rate of -4 this places the chaser 480 units right of intersectionLeft.
                // The start phase then needs about 120 updates to reach it.
                pathPosition.X = intersectionLeft + (-rate * 120);
                pathPosition.Y = vertexHeight / 2;
                firstTime = false;
                chaser.Rotation = 180;

                //hack to keep the boss from getting stuck if it spawns on the exact height as the player
                if (chaser.Center.Y == target.Center.Y)
                    chaser.Center += smallYComponent;
            }

            //Start Path
            if (!inStartPos)
            {
                pathPosition.X = pathPosition.X + rate;
                if (pathPosition.X <= intersectionLeft)
                {
                    inStartPos = true;
                    movingUp = true;
                }
            }

            //Move up
            if (movingUp)
            {
                // The up and down phases only reach their end checks when rate is negative. With
                // -4, X grows by 0.5 per update going up and shrinks by 0.5 going down.
                pathPosition.X = pathPosition.X - (rate / 8);
                pathPosition.Y = GetYValueUp(pathPosition.X);

                //Check to see if moving up is done and shoudl go down
                if (pathPosition.X >= intersectionRight)
                {
                    movingUp = false;
                    movingDown = true;
                }
            }

            // This is a separate if, so on the update the up phase ends the down step also runs.
            if (movingDown)
            {
                pathPosition.X = pathPosition.X + (rate / 8);
                pathPosition.Y = GetYValueDown(pathPosition.X);

                //Check to see if moving down is done and should go up
                if (pathPosition.X <= intersectionLeft)
                {
                    movingUp = true;
                    movingDown = false;
                }
            }

            //Update chaser's position to the calculated path position
            chaser.Center = pathPosition;

            //After updating the path position, lock the chaser onto the target
            chaser = LockOn(chaser, heading);

            return chaser.Center;
        }
    }
}
