/*
 * Moves a chaser in a straight line, either along a fixed direction or toward a target Primitive.
 * Each constructor chooses one of two modes by setting usingDirection or usingPrimitive.
 * CalculatePath then either adds direction times rate to the chaser's center on each call, or, in
 * homing mode, fixes a heading on the first call and keeps moving along it. The path changes the
 * chaser's Center directly (and also its Velocity and Direction when homing) and returns the new
 * center.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MetalRain.Paths
{
    class StraightPath : Path
    {
        /// <summary>
        /// Each constructor shown sets exactly one of these flags. CalculatePath checks direction
        /// mode first, and if neither flag is set it returns the center unchanged.
        /// </summary>
        protected bool usingDirection = false, usingPrimitive = false;
        public StraightPath()
        {
            this.direction = new Vector2(1, 0);
            usingDirection = true;
            isStraightPath = true;
        }
        /// <summary>
        /// The default direction is +X, so a positive rate moves right.
        /// </summary>
        public StraightPath(float _rate)
        {
            this.direction = new Vector2(1, 0);
            this.rate = _rate;
            usingDirection = true;
            isStraightPath = true;
        }
        public StraightPath(Vector2 _direction)
        {
            this.direction = _direction;
            // Normalize makes the step length equal to rate alone; a zero vector is kept, so the
            // asteroid's placeholder path carries no movement.
            if (this.direction != Vector2.Zero)
                this.direction.Normalize();
            usingDirection = true;
            // No rate is passed here, so this takes the absolute value of whatever rate the field
            // already holds.
            this.rate = Math.Abs(this.rate);
            isStraightPath = true;
        }
        public StraightPath(Vector2 _direction, float _rate)
        {
            this.direction = _direction;
            // Math.Abs makes direction mode ignore the sign of the rate. A rate of -4.5 still
            // moves 4.5 along the normalised direction on each call.
            this.direction.Normalize();
            this.rate = Math.Abs(_rate);
            usingDirection = true;
            isStraightPath = true;
        }
        /// <summary>
        /// Homing mode: the rate stays signed because the direction is scaled by -rate, so callers
        /// pass a negative rate to move toward the target.
        /// </summary>
        public StraightPath(Primitive _target, float _rate)
        {
            this.target = _target;
            this.rate = _rate;
            usingPrimitive = true;
            rotationRate = 1.0f;
            isStraightPath = true;
        }
        /// <summary>
        /// Although this constructor takes a target, it uses direction mode along +X, and
        /// CalculatePath's direction branch never reads the stored target.
        /// </summary>
        public StraightPath(Primitive _target)
        {
            this.direction = new Vector2(1, 0);
            usingDirection = true;
            this.target = _target;
        }
        public StraightPath(Primitive _target, Vector2 _direction)
        {
            this.direction = _direction;
            this.direction.Normalize();
            usingDirection = true;
            // As in the Vector2-only constructor, no rate is passed, so the existing rate is made
            // non-negative.
            this.rate = Math.Abs(this.rate);
            this.target = _target;
            isStraightPath = true;
        }
        public StraightPath(Primitive _target, Vector2 _direction, float _rate)
        {
            this.direction = _direction;
            this.direction.Normalize();
            this.rate = Math.Abs(_rate);
            usingDirection = true;
            this.target = _target;
            isStraightPath = true;
        }

        public override Vector2 CalculatePath(Primitive chaser)
        {
            // In direction mode, a direction of (3, 4) normalises to (0.6, 0.8); with rate 5 the
            // center moves by (3, 4) on each call.
            if (usingDirection)
            {
                chaser.Center += direction * rate;
                return chaser.Center;
            }
            else if (usingPrimitive)
            {
                Vector2 temp, vecDistance;
                temp = new Vector2(0, 0);
                vecDistance = target.Center - chaser.Center;
                vecDistance.Normalize();
                // Velocity is reset on every call to the unit vector toward the target's current
                // position. Movement, however, uses the Direction fixed on the first call.
                chaser.Velocity = vecDistance;
                // The heading is computed only once, so after the first call the chaser keeps its
                // line and does not follow a moving target. targetStartsLeft records whether the
                // chaser's X was greater than the target's X at that moment.
                if (firstTime)
                {
                    if (chaser.Center.X > target.Center.X)
                        targetStartsLeft = true;
                    else
                        targetStartsLeft = false;
                    firstTime = false;
                    // When the chaser and target share the same Y, the center is offset by
                    // smallYComponent before the heading is computed.
                    if (chaser.Center.Y == target.Center.Y)
                        chaser.Center += smallYComponent;
                    temp = ComputeNewDirection(chaser, vecDistance);
                    temp.X *= -rate;
                    temp.Y *= -rate;
                    chaser.Direction = temp;
                }
                // The Direction setter normalises, so the direction keeps only the sign of -rate and
                // each step moves the size of rate along it (rate -3 moves 3 toward the target).
                chaser.Center += chaser.Direction * Math.Abs(rate);
                return chaser.Center;
            }
            else
                return chaser.Center;
        }
    }
}
