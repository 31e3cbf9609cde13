/*
 * Steers a chaser toward a target like a homing missile, recomputing its heading each call through
 * the base class's ComputeNewDirection until a life span of calls runs out. The shorter
 * constructors chain down to the full one with defaults of rate 0, rotation rate 0.005 and a life
 * span of 240 calls. The first call records which side of the target the chaser started on, and
 * that side decides how later calls move it.
 */
using System;
using Microsoft.Xna.Framework;

namespace MetalRain.Paths
{
    public class MisslePath : Path
    {

        private int _lifeSpan;

        public MisslePath(Primitive target) : this(target, 0f)
        {
        }

        public MisslePath(Primitive target, float rate): this(target, rate, 0.005f)
        {
        }

        public MisslePath(Primitive target, float rate, float rotationRate): this(target, rate, rotationRate, 240)
        {
        }

        public MisslePath(Primitive target, float rate, float rotationRate, int lifeSpan)
        {
            this.rotationRate = rotationRate;
            this.rate = rate;
            this.target = target;
            this._lifeSpan = lifeSpan;
            this.isKamikaze = true;
        }

            
        public override Vector2 CalculatePath(Primitive chaser)
        {
            Vector2 desiredVelocity = new Vector2();

            Vector2 vToTarget = target.Center - chaser.Center;
            vToTarget.Normalize();

            chaser.Velocity = vToTarget;

            // firstTime is shared with the other CalculatePath overload, so whichever runs first
            // records the starting side.
            if (firstTime)
            {
                if(chaser.Center.X > target.Center.X)
                    targetStartsLeft = true;
                else
                    targetStartsLeft = false;

                firstTime = false;

                // A chaser exactly level with the target is nudged by smallYComponent.
                if (chaser.Center.Y == target.Center.Y)
                    chaser.Center += smallYComponent;

            }
            // While _lifeSpan is not negative the heading is recomputed; after that Direction
            // keeps its last value and desiredVelocity stays zero.
            if (_lifeSpan >= 0)
            {
                desiredVelocity = ComputeNewDirection(chaser, vToTarget);

                // Scaling by -rate gives the stored Direction a length that follows rate.
                desiredVelocity.X *= -rate;
                desiredVelocity.Y *= -rate;
               
                chaser.Direction = desiredVelocity;       

            }
            _lifeSpan--;

            
            // If the chaser has crossed to the far side of the target from where it started, it
            // keeps moving along the stored Direction; otherwise it moves by this call's
            // desiredVelocity.
            if (chaser.Center.X < target.Center.X && targetStartsLeft)
            {
                    chaser.Center += (chaser.Direction * -rate);
            }
            else if (chaser.Center.X > target.Center.X && !targetStartsLeft)
                {
                    chaser.Center += (chaser.Direction * -rate);
                }
                else
                    
                    chaser.Center += desiredVelocity;

            
            
            return chaser.Center;
        }

        /// <summary>
        /// Updates Velocity and Direction toward theTarget like the override, but leaves Center
        /// unchanged, so moving the chaser is left to the caller.
        /// </summary>
        public Vector2 CalculatePath(Primitive chaser, Primitive theTarget)
        {
            Vector2 desiredVelocity = new Vector2();

            Vector2 vToTarget = theTarget.Center - chaser.Center;
            vToTarget.Normalize();

            chaser.Velocity = vToTarget;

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

            if (_lifeSpan >= 0)
            {                
                desiredVelocity = ComputeNewDirection(chaser, vToTarget);

                desiredVelocity.X *= -rate;
                desiredVelocity.Y *= -rate;

                chaser.Direction = desiredVelocity;

            }

            _lifeSpan--;

            return chaser.Center;
        }

        private bool targetOnLeft(Primitive chaser, Primitive target)
        {
            return chaser.Center.X > target.Center.X;
        }
    }
}
