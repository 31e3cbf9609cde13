/*
 * Steers a chaser toward a target until it crosses the target's X position, then sends it on
 * without further steering. Each call recomputes the direction to the target, records on the first
 * call which side the target lies on, and compares X positions on later calls to detect the
 * crossing. That side, the first-call flag and passedTarget are kept on the path object, so one
 * instance follows one chaser. Both CalculatePath overloads share this state.
 */
using System;
using Microsoft.Xna.Framework;

namespace MetalRain.Paths
{
    public class KamikazePath : Path
    {

        /// <summary>
        /// Once this is true it never resets, so steering stops for good after the first crossing.
        /// </summary>
        bool passedTarget = false;

        /// <summary>
        /// This overload leaves rate at whatever Path starts it with; the other two constructors
        /// set it.
        /// </summary>
        public KamikazePath(Primitive _target)
        {
            rotationRate = 0.005f;
            target = _target;
            isKamikaze = true;
        }


        public KamikazePath(Primitive _target, float _rate)
        {
            rotationRate = 0.005f;
            rate = _rate;
            target = _target;
            isKamikaze = true;
        }

        public KamikazePath(Primitive _target, float _rate, float _rotationRate)
        {
            rotationRate = _rotationRate;
            rate = _rate;
            target = _target;
            isKamikaze = true;
        }

        public override Vector2 CalculatePath(Primitive chaser)
        {
            Vector2 newDirection = new Vector2();
            // The normalized direction goes into Velocity on every call, even after steering has
            // stopped.
            Vector2 directionToTarget = target.Center - chaser.Center;
            directionToTarget.Normalize();
            chaser.Velocity = directionToTarget;

            if (firstTime)
            {
                // targetStartsLeft is true when the chaser begins to the right of the target, that
                // is, with the target on its left.
                if (chaser.Center.X > target.Center.X)
                    targetStartsLeft = true;
                else
                    targetStartsLeft = false;

                firstTime = false;
                // A chaser that starts exactly level with the target is shifted by smallYComponent
                // before steering begins.
                if (chaser.Center.Y == target.Center.Y)
                    chaser.Center += smallYComponent;

            }

            if (!passedTarget)
            {
                // The steering result is scaled by -rate, so a rate of -3 gives a step three times
                // the computed direction, and that step is also kept as chaser.Direction.
                newDirection = ComputeNewDirection(chaser, directionToTarget);
                newDirection.X = newDirection.X * -rate;
                newDirection.Y = newDirection.Y * -rate;
                chaser.Direction = newDirection;
            }
            // A crossing is detected on X only: a chaser that began right of the target has passed
            // once its X falls below the target's. On that frame and every later one, the step is
            // the stored Direction times -rate, not the newly computed one.
            if (chaser.Center.X < target.Center.X && targetStartsLeft)
            {
                passedTarget = true;
                chaser.Center += chaser.Direction * -rate;
            }
            else if (chaser.Center.X > target.Center.X && !targetStartsLeft)
            {
                passedTarget = true;
                chaser.Center += chaser.Direction * -rate;
            }
            else
                chaser.Center += newDirection;

            return chaser.Center;

        }
        /// <summary>
        /// Chases the given target instead of the path's own target.
        /// </summary>
        /// <param name="chaser">The primitive chasing the target.</param>
        /// <param name="theTarget">The target to chase</param>
        /// <returns>The chaser's new center.</returns>
        public Vector2 CalculatePath(Primitive chaser, Primitive theTarget)
        {
            Vector2 newDirection = new Vector2();
            Vector2 directionToTarget = theTarget.Center - chaser.Center;
            directionToTarget.Normalize();
            chaser.Velocity = directionToTarget;

            // This is the same latching logic as the other overload, but it reads theTarget.
            // Because firstTime, targetStartsLeft and passedTarget are shared, mixing targets on
            // one path object keeps the side recorded for whichever target came first.
            if (firstTime)
            {
                if (chaser.Center.X > theTarget.Center.X)
                    targetStartsLeft = true;
                else
                    targetStartsLeft = false;

                firstTime = false;
                if (chaser.Center.Y == theTarget.Center.Y)
                    chaser.Center += smallYComponent;

            }

            if (!passedTarget)
            {
                newDirection = ComputeNewDirection(chaser, directionToTarget);
                newDirection.X = newDirection.X * -rate;
                newDirection.Y = newDirection.Y * -rate;
                chaser.Direction = newDirection;
            }
            if (chaser.Center.X < theTarget.Center.X && targetStartsLeft)
            {
                passedTarget = true;
                chaser.Center += chaser.Direction * -rate;
            }
            else if (chaser.Center.X > theTarget.Center.X && !targetStartsLeft)
            {
                passedTarget = true;
                chaser.Center += chaser.Direction * -rate;
            }
            else
                chaser.Center += newDirection;

            return chaser.Center;

        }

        /// <summary>
        /// Returns true when the chaser is to the right of the target, the same test the first call
        /// uses.
        /// </summary>
        private bool targetOnLeft(Primitive chaser, Primitive target)
        {
            if (chaser.Center.X > target.Center.X)
                return true;
            else
                return false;
        }
    }
}
