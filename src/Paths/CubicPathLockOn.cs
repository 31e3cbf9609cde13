using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;


namespace MetalRain.Paths
{
    /// <summary>
    /// The chaser advances rate pixels in X per call, with Y read from the GetYValue curve, while
    /// turning toward the target.
    /// </summary>
    class CubicPathLockOn : CubicPath
    {
        public CubicPathLockOn(Primitive _target, float _rate)
            : base(_target, _rate)
        {
            rotationRate = .02f;
        }
        public CubicPathLockOn(Primitive _target, float _a, float _b, float _c, float _d, float _rate)
            : base(_target, _a, _b, _c, _d, _rate)
        {
            rotationRate = .02f;
        }

        /// <summary>
        /// Returns the center vector of the chasing object which 
        /// emulates a swimming to position the chasing object in, 
        /// as well as lock on to the target object.
        /// </summary>
        /// <param name="chaser">The chasing object.</param>
        /// <returns>An updated center vector.</returns>
        public override Vector2 CalculatePath(Primitive chaser)
        {
            if (firstTime)
            {
                // Set on the first call only: true when the chaser starts to the right of the
                // target.
                if (chaser.Center.X > target.Center.X)
                    targetStartsLeft = true;
                else
                    targetStartsLeft = false;
                firstTime = false;
                // Nudges the chaser off the target's exact height before the first direction is
                // taken.
                if (chaser.Center.Y == target.Center.Y)
                    chaser.Center += smallYComponent;
            }
            Vector2 targetDirection = target.Center - chaser.Center;
            targetDirection.Normalize();

            Vector2 center = chaser.Center;
            center.X += rate;
            center.Y = GetYValue(center.X);
            // Keeps the curve's Y within -300..1200.
            if (center.Y > 1200)
                center.Y = 1200;
            if (center.Y < -300)
                center.Y = -300;

            chaser = LockOn(chaser, targetDirection);
            // Set after LockOn so the curve position holds, whatever LockOn does to the centre.
            chaser.Center = center;
            return chaser.Center;
        }
    }
}
