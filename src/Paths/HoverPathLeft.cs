using Microsoft.Xna.Framework;

namespace MetalRain.Paths
{
    /// <summary>
    /// Brings the sprite in from the left, then loops forever around a closed path made of two
    /// parabolas joined at x = 120 and x = 160.
    /// </summary>
    class HoverPathLeft : Path
    {
        protected const float intersectionLeft = 120f;
        protected const float intersectionRight = 160f;
        protected const float a = .5f;

        protected bool inStartPos = false;

        protected bool movingUp = false;
        protected bool movingDown = false;

        protected float vertexHeight = 500f;
        protected float lowerVertexHeight = 100f;
        /* *********
        * * This method is for acquiring the specific point on the hover path that the robot is currently at
        * * using the x value to determine the y.
        * * 
        * * x: The X value inputted for a given point along the path.
        * ***********/
        protected float GetYValueUp(float x)
        {
            // Upper arc: y = 0.5(x - 140)^2 + 100. At x = 140 it is 100; at x = 120 or 160 it is
            // 0.5 * 400 + 100 = 300.
            float y = .5f * (float) System.Math.Pow(x - transformX, 2) + lowerVertexHeight;
            return y;
        }
        /* *********
        * * This method is for acquiring the specific point on the hover path that the robot is currently at
        * * using the x value to determine the y.
        * * 
        * * x: The X value inputted for a given point along the path.
        * * **********/
        protected float GetYValueDown(float x)
        {
            // Lower arc: y = -0.5(x - 140)^2 + 500. At x = 140 it is 500; at x = 120 or 160 it is
            // 300, matching the upper arc, so switching arcs at the ends keeps Y continuous.
            float y = -.5f * (float)System.Math.Pow(x - transformX, 2) + vertexHeight;
            return y;
        }

        /* *****
        * *** This default constructor initializes the necessary variables for a flies, where the pivot point
        * ** is always 140 on the parabola.
        * * ****/
        public HoverPathLeft()
        {
            // 140 is the shared axis of both arcs, midway between the two joins.
            transformX = (intersectionLeft + intersectionRight) / 2;
            rate = System.Math.Abs(rate);
        }
        /* *****
        * *** This constructor takes the rate of movement for the robot, but the pivot point is set to 140 by default.
        * * Parameters:
        * * *_rate: The rate of movement for the robot
        * ****/
        public HoverPathLeft(float _rate)
        {
            transformX = (intersectionLeft + intersectionRight) / 2;
            rate = System.Math.Abs(_rate);
        }
        /* *****
        * *** This constructor takes the specific robot to execute this movement upon.
        * * Parameters:
        * * *_target: The specific memebr of the Player's enemy class to execute this robot movement on
        * ****/
        public HoverPathLeft(Primitive _target)
        {
            transformX = (intersectionLeft + intersectionRight) / 2;
            target = _target;
            rate = System.Math.Abs(rate);
        }
        /* *****
        * *** This constructor takes a rate of movement and a robot that this movement style should execute on.
        * *  Parameters:
        * * *_target: The specific memebr of the Player's enemy class to execute this robot movement on
        * * *_rate: The rate the target should move
        * ****/
        public HoverPathLeft(Primitive _target, float _rate)
        {
            rate = System.Math.Abs(_rate);
            transformX = (intersectionLeft + intersectionRight) / 2;
            target = _target;
        }

        /* *****
        * *** This function updates the robot's position every frame, executing a hover path.
        * * 
        * * Parameters:
        * * *theSprite: The primitive to be executing this movement.
        * ****/
        public override Vector2 CalculatePath(Primitive theSprite)
        {
            Vector2 position = theSprite.Center;

            if (firstTime)
            {
                // Starts off to the left, farther for higher rates. A rate of 2 gives x = 160 -
                // 240 = -80, at y = 250.
                position.X = intersectionRight + -rate * (intersectionLeft);
                position.Y = vertexHeight / 2;
                firstTime = false;
                theSprite.Rotation = 0f;
            }

            // The entry phase moves rate units right per call until it reaches x = 160.
            if (!inStartPos)
            {
                position.X += rate;
                if (position.X >= intersectionRight)
                {
                    inStartPos = true;
                    movingUp = true;
                }
            }
            // These are separate ifs, not else-ifs, so a flag set in one block lets the next block
            // run in the same call.
            if (movingUp)
            {
                // Loop steps are one eighth of the entry speed. At rate 2 each step is 0.25, so
                // one 40-unit arc takes 160 calls.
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
            
            theSprite.Center = position;
            return position;
        }
    }
}
