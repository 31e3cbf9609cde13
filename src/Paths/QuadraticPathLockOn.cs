/*
 * Combines the parabolic step of QuadraticPath with the base class's LockOn turn toward a target.
 * Every constructor forwards to the matching QuadraticPath constructor and sets the rotation rate
 * to 0.02.
 */
using System;
using Microsoft.Xna.Framework;

namespace MetalRain.Paths
{
    class QuadraticPathLockOn : QuadraticPath
    {


        public QuadraticPathLockOn(Primitive _target) : base(_target)
        {
            this.rotationRate = 0.02f;
        }

        public QuadraticPathLockOn(Primitive _target, float _rate) : base(_target, _rate)
        {
            this.rotationRate = 0.02f;
        }

        public QuadraticPathLockOn(Primitive _target, float _transformX, float _transformY) : base(_target, _transformX, _transformY)
        {
            this.rotationRate = 0.02f;
        }

        public QuadraticPathLockOn(Primitive _target, float _rate, float _transformX, float _transformY): base(_target, _rate, _transformX, _transformY)
        {
            this.rotationRate = 0.02f;
        }

        public QuadraticPathLockOn(Primitive _target, float _a, float _b, float _c, float _rate) : base(_target, _a, _b, _c, _rate)
        {
            this.rotationRate = 0.02f;
        }

        public QuadraticPathLockOn(Primitive _target, float _a, float _b, float _c, float _rate, float _transformX) : base(_target, _a, _b, _c, _rate, _transformX)
        {
            this.rotationRate = 0.02f;
        }

        public override Vector2 CalculatePath(Primitive chaser)
        {
            
            
            

            // On the first call the starting side is recorded, and a chaser exactly level with the
            // target is nudged by smallYComponent, as in MisslePath.
            if (firstTime)
            {
                if (chaser.Center.X > target.Center.X)
                    targetStartsLeft = true;
                else
                    targetStartsLeft = false;

                firstTime = false;

                if (chaser.Center.Y == target.Center.Y)
                    chaser.Center += smallYComponent;

            }

            // The direction to the target is taken before the parabolic step, so LockOn gets the
            // heading from the previous position.
            Vector2 vToTarget = target.Center - chaser.Center;
            vToTarget.Normalize();

            {
                Vector2 vPos = chaser.Center;
                vPos.X += rate;
                vPos.Y = GetYValue(vPos.X);

                if (vPos.Y > 1200) vPos.Y = 1200; //set a floor for min and max values 
                if (vPos.Y < -300) vPos.Y = -300;

                chaser.Center = vPos;
            }

            // LockOn returns the primitive to use from here on, and its Center is what the caller
            // receives.
            chaser = LockOn(chaser, vToTarget);
            
            return chaser.Center;

        }       

    }
}
