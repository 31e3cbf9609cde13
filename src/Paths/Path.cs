/*
 * Abstract base for movement paths: each subclass turns a sprite's state into a movement vector
 * through CalculatePath, using the shared rate, direction, target and flags. ComputeNewDirection
 * and LockOn steer a chaser toward a target by turning it a fraction of the remaining angle on
 * each call. On their first call, they snap the chaser to face right or left.
 */
using System;
using Microsoft.Xna.Framework;

namespace MetalRain.Paths
{
    public abstract class Path
    {
        internal float transformX;
        internal float transformY;
        internal Vector2 direction;
        internal float rate;
        internal Primitive target;
        internal bool firstTime = true;

        internal bool isKamikaze = false;
        internal bool isStraightPath = false;
        internal bool rateIsDirectional = false;
        protected float rotationRate;
        protected bool targetStartsLeft;
        protected bool firstTimeComputeDirection = true;

        protected Vector2 smallYComponent = new Vector2(0, 0.3f);

        internal Path()
        {
            this.direction = Vector2.Zero;
            firstTime = true;
            // With no argument, a path starts at a rate of -5.
            rate = -5f;
        }
        internal Path(float _rate)
        {
            this.direction = Vector2.Zero;
            firstTime = true;
            rate = _rate;
        }
        public abstract Vector2 CalculatePath(Primitive theSprite);

        public Primitive Target
        {
            get { return target; }
            set { target = value; }
        }  

        protected Vector2 ComputeNewDirection(Primitive chaser, Vector2 toTarget)
        {
            // Missiles keep their own starting rotation here. LockOn does not make this exception.
            if (firstTimeComputeDirection && !chaser.IsMissile)
            {
                if (!targetStartsLeft)
                    chaser.Rotation = 0; // facing right
                else chaser.Rotation = 180; //  facing left
                firstTimeComputeDirection = false;
            }
            double dot = Vector2.Dot(toTarget, chaser.FrontDirection);
            // Acos expects both vectors to be unit length. A dot outside [-1, 1] gives NaN, which
            // fails the test below, so the chaser does not turn.
            float angle = MathHelper.ToDegrees((float)Math.Acos((float)dot));
            if (angle > 0.001f)
            {
                Vector3 start3f = new Vector3(chaser.FrontDirection, 0);
                Vector3 end3f = new Vector3(toTarget, 0);
                Vector3 cross = Vector3.Cross(start3f, end3f);
                // The sign of the cross product's Z picks the turning side. For example, with
                // angle 90 and rotationRate 0.1, rotation changes by 9 degrees toward the target.
                chaser.Rotation += Math.Sign(cross.Z) * rotationRate * angle;
                chaser.Direction = chaser.FrontDirection;
            }
            return chaser.Direction;
        }

        protected Primitive LockOn(Primitive chaser, Vector2 toTarget)
        {
            if (firstTimeComputeDirection)
            {
                if (!targetStartsLeft)
                    chaser.Rotation = 0; // facing right
                else chaser.Rotation = 180; //  facing left
                firstTimeComputeDirection = false;
            }
            double dot = Vector2.Dot(toTarget, chaser.FrontDirection);
            float angle = MathHelper.ToDegrees((float)Math.Acos((float)dot));
            if (angle > 0.001f)
            {
                Vector3 start3f = new Vector3(chaser.FrontDirection, 0);
                Vector3 end3f = new Vector3(toTarget, 0);
                Vector3 cross = Vector3.Cross(start3f, end3f);
                chaser.Rotation += Math.Sign(cross.Z) * rotationRate * angle;
                chaser.Direction = chaser.FrontDirection;
            }
            // Returns the chaser itself rather than its direction.
            return chaser;
        }
    }
}
