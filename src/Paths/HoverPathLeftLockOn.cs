using Microsoft.Xna.Framework;


namespace MetalRain.Paths
{
    /// <summary>
    /// Follows the same hover loop as HoverPathLeft and also turns the chaser toward its target.
    /// </summary>
    class HoverPathLeftLockOn : HoverPathLeft 
    {
        /* *********
        * * This method is identical to the base inherited constructor.
        * * 
        * * _target: The target for this path
        * ************/
        public HoverPathLeftLockOn(Primitive _target)
        : base(_target)
        {
            // Settings read by LockOn.
            rotationRate = .02f;
            targetStartsLeft = false;
            rate = System.Math.Abs(rate);
        }
        /* *********
        * * This method is identical to the base inherited constructor
        * * 
        * * _target: The target for this path
        * * _rate: The rate of object movement
        * *************/
        public HoverPathLeftLockOn(Primitive _target, float _rate)
            : base(_target, _rate)
        {
            rotationRate = .02f;
            targetStartsLeft = false;
            rate = System.Math.Abs(_rate);
        }
        /* *********
        * * This method is identical to the inherited method, with the addition of lock on
        * * functionality to make the robot "look" at its target.
        * * 
        * * chaser: the primitive to be executing this movement
        * ***********/
        public override Vector2 CalculatePath(Primitive chaser)
        {
            // The movement below repeats HoverPathLeft.CalculatePath step for step, so a change to
            // one loop must be made in both.
            Vector2 position = chaser.Center;
            // Measured from the chaser's position before this call's move, so the facing is based
            // on the previous frame's position.
            Vector2 direction = (target.Center - chaser.Center);
            direction.Normalize();

            if (firstTime)
            {
                position.X = intersectionRight + -rate * (intersectionLeft);
                position.Y = vertexHeight / 2;
                firstTime = false;
                chaser.Rotation = 0f;
                if (chaser.Center.Y == target.Center.Y)
                    chaser.Center += smallYComponent;
            }

            if (!inStartPos)
            {
                position.X += rate;
                if (position.X >= intersectionRight)
                {
                    inStartPos = true;
                    movingUp = true;
                }
            }
            // This uses the same sequential-if stepping as the base: a phase change lets the next
            // block move in the same call.
            if (movingUp)
            {
                position.X -= rate / 8.0f;
                position.Y = GetYValueUp(position.X);
                if (position.X <= intersectionLeft)
                {
                    movingUp = false;
                    movingDown = true;
                }
            }
            if (movingDown)
            {
                position.X += rate / 8.0f;
                position.Y = GetYValueDown(position.X);
                if (position.X >= intersectionRight)
                {
                    movingUp = true;
                    movingDown = false;
                }
            }
            chaser.Center = position;
            // Rotation is applied after the new position is stored, using the direction taken at
            // the start of the call.
            chaser = LockOn(chaser, direction);
            return chaser.Center;
        }
    }
}
