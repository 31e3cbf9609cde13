using System;
using Microsoft.Xna.Framework;


namespace MetalRain.Paths
{
    class FloatingPathLockOn : Path
    {
        /// <summary>
        /// This path moves the possesive the path is applied to toward the target left but not past him. this means that the distance between them will constantly dirihish.
        /// </summary>
        protected bool inStartPos;
        /// <summary>
        /// Moves left 1 unit per update until X is at most 800, then stays put while turning toward
        /// the target. Starting at X = 1000 that takes 200 updates.
        /// </summary>
        public FloatingPathLockOn(Primitive _target)
        {
            inStartPos = false;
            target = _target;
            rate = -1f;
            rotationRate = 0.02f;
        }

        public override Vector2 CalculatePath(Primitive shooter)
        {
            Vector2 heading = target.Center - shooter.Center;
            heading.Normalize();

            if (!inStartPos)
            {
                Vector2 pathPosition = shooter.Center;

                pathPosition.X = pathPosition.X + rate;

                shooter.Center = pathPosition;
                if (pathPosition.X <= 800)
                    inStartPos = true;


            }
            shooter = LockOn(shooter, heading);

            return shooter.Center;
        }
    }
}
