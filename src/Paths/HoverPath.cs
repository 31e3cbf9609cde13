/*
 * Moves a sprite in three phases: a first call places it to one side of the hover zone, a straight
 * approach runs until X reaches the left intersection, and then an endless swing follows two
 * parabolas that join at X 800 and 840. The three booleans carry the phase between calls, and
 * CalculatePath both writes the new position to the sprite and returns it.
 */
using Microsoft.Xna.Framework;
using static MetalRain.MetalRainGame;

namespace MetalRain.Paths
{
    /// <summary>
    /// Moves an enemy object into a start position, then lets it hover back and forth along two opposed parabolic arcs.
    /// </summary>
    class HoverPath : Path
    {
        protected bool inStartPos = false;
        protected bool movingUp = false;
        protected bool movingDown = false;

        /// <summary>
        /// These are the vertex heights of the two parabolas. With a = 0.5, the arcs cross where
        /// 0.5d² + 100 = -0.5d² + 500, so d = 20, which puts the intersections 20 either side of
        /// transformX.
        /// </summary>
        protected float vertexHeight = 500;
        protected float lowerVertexHeight = 100;

        protected const float intersectionLeft = 800;
        protected const float intersectionRight = intersectionLeft + 40;

        protected const float a = .5f;

        //# Constructors
        public HoverPath()
        {
            // transformX is the midpoint 820, the shared axis of both parabolas.
            transformX = (intersectionLeft + intersectionRight) / 2;
        }
        public HoverPath(float _rate)
        {
            rate = _rate;
            transformX = (intersectionLeft + intersectionRight) / 2;
        }
        public HoverPath(Primitive _target)
        {
            transformX = (intersectionLeft + intersectionRight) / 2;
            target = _target;
        }
        public HoverPath(Primitive _target, float _rate)
        {
            rate = _rate;
            transformX = (intersectionLeft + intersectionRight) / 2;
            target = _target;
        }

        //# Path object
        public override Vector2 CalculatePath(Primitive theSprite)
        {
            //### Initialization
            Vector2 newCenter = theSprite.Center;

            // With a negative rate such as -4, X starts at 800 + 480 = 1280 and Y at 250, and the
            // approach below takes 120 calls to reach 800.
            if (firstTime)
            {
                // do nothing but initialize on the first time path is used (vertex is top of parabola)
                newCenter.X = intersectionLeft + ((-rate) * 60) * 2;
                newCenter.Y = vertexHeight / 2;
                firstTime = false;
                theSprite.Rotation = 180;
            }

            if (!inStartPos)
            {
                newCenter.X = newCenter.X + rate;
                // Reaching the left intersection switches to the upward arc within this same call,
                // because that block is checked next.
                if (newCenter.X <= intersectionLeft)
                {
                    inStartPos = true;
                    movingUp = true;
                }
            }

            if (movingUp)
            {
                // Subtracting a negative rate/8 moves X right at an eighth of the approach speed.
                // Y follows 0.5(x-820)² + 100, which is 300 at 800, 100 at 820 and 300 at 840.
                newCenter.X = newCenter.X - rate / 8;
                newCenter.Y = GetYValueUp(newCenter.X);
                if (newCenter.X >= intersectionRight)
                {
                    movingUp = false;
                    movingDown = true;
                }
            }

            if (movingDown)
            {
                newCenter.X = newCenter.X + rate / 8;
                // The lower arc gives 300 at both ends and 500 at 820, so the switch at 840 has no
                // jump. Because this block follows the upward one, the switch to down takes effect
                // in the same call, but the return to up waits for the next call.
                newCenter.Y = GetYValueDown(newCenter.X);
                if (newCenter.X <= intersectionLeft)
                {
                    movingUp = true;
                    movingDown = false;
                }
            }

            theSprite.Center = newCenter;
            return newCenter;
        }
        protected float GetYValueUp(float x)
        {
            float y = a * (float)System.Math.Pow(x - transformX, 2) + lowerVertexHeight;
            return y;
        }
        protected float GetYValueDown(float x)
        {
            float y = -a * (float)System.Math.Pow(x - transformX, 2) + vertexHeight;
            return y;
        }
    }
}
