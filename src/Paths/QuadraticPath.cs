/*
 * Moves a sprite along a parabola: each call steps its x by rate, sets y from a quadratic in x,
 * and writes the new point straight into the sprite's Center. The constructors differ only in
 * which coefficients, x shift, rate and target they set, falling back to a 0.0008, b 0.04 and c 5.
 * Subclasses can override GetYValue or reuse it, as the lock-on path does.
 */
using System;
using Microsoft.Xna.Framework;

namespace MetalRain.Paths
{
    class QuadraticPath : Path
    {
        /// <summary>
        /// Coefficients of y = a(x - transformX)^2 + b*x + c, as computed in GetYValue.
        /// </summary>
        protected float a;
        protected float b;
        protected float c;

        public QuadraticPath()
        {
            a = 0.0008f;
            b = 0.04f;
            c = 5;
            rateIsDirectional = true;
        }

        public QuadraticPath(float _rate)
        {
            a = 0.0008f;
            b = 0.04f;
            c = 5;
            rate = _rate;
            rateIsDirectional = true;
        }

        /// <summary>
        /// The y shift given here becomes c, the constant term.
        /// </summary>
        public QuadraticPath(float _transformX, float _transformY)
        {
            a = 0.0008f;
            b = 0.04f;
            c = _transformY;
            transformX = _transformX;
            rateIsDirectional = true;
        }

        public QuadraticPath(float _rate, float _transformX, float _transformY)
        {
            a = 0.0008f;
            b = 0.04f;
            c = _transformY;
            transformX = _transformX;
            rate = _rate;
            rateIsDirectional = true;
        }

        public QuadraticPath(float _a, float _b, float _c, float _rate)
        {
            a = _a;
            b = _b;
            c = _c;
            rate = _rate;
            rateIsDirectional = true;
        }

        public QuadraticPath(float _a, float _b, float _c, float _rate, float _transformX)
        {
            a = _a;
            b = _b;
            c = _c;
            rate = _rate;
            transformX = _transformX;
            // transformY mirrors c here; GetYValue itself reads c, not transformY.
            transformY = _c;
            rateIsDirectional = true;
        }

        public QuadraticPath(Primitive _target)
        {
            a = 0.0008f;
            b = 0.04f;
            c = 5f;
            rateIsDirectional = true;
            target = _target;
        }

        public QuadraticPath(Primitive _target, float _rate)
        {
            a = 0.0008f;
            b = 0.04f;
            c = 5f;
            rate = _rate;
            rateIsDirectional = true;
            target = _target;
        }

        public QuadraticPath(Primitive _target, float _transformX, float _transformY)
        {
            a = 0.0008f;
            b = 0.04f;
            c = _transformY;
            transformX = _transformX;
            rateIsDirectional = true;
            target = _target;
        }

        public QuadraticPath(Primitive _target, float _rate, float _transformX, float _transformY)
        {
            a = 0.0008f;
            b = 0.04f;
            c = _transformY;
            transformX = _transformX;
            rate = _rate;
            rateIsDirectional = true;
            target = _target;
        }

        public QuadraticPath(Primitive _target, float _a, float _b, float _c, float _rate)
        {
            a = _a;
            b = _b;
            c = _c;
            rate = _rate;
            rateIsDirectional = true;
            target = _target;
        }

        public QuadraticPath(Primitive _target, float _a, float _b, float _c, float _rate, float _transformX)
        {
            a = _a;
            b = _b;
            c = _c;
            rate = _rate;
            transformX = _transformX;
            transformY = _c;
            rateIsDirectional = true;
            target = _target;
        }



        public override Vector2 CalculatePath(Primitive theSprite)
        {

            Vector2 vPos = theSprite.Center;
            // The x step is rate, so a negative rate moves the sprite left; y is recomputed from
            // scratch each call rather than accumulated.
            vPos.X += rate;
            vPos.Y = GetYValue(vPos.X);

            // Clamping y to -300..1200 keeps steep curves from throwing the sprite far off screen.
            if (vPos.Y > 1200) vPos.Y = 1200; //set a floor for min and max values 
            if (vPos.Y < -300) vPos.Y = -300;

            theSprite.Center = vPos;

            return vPos;

        }

        protected virtual float GetYValue(float x)
        {
            float x2;
           
            
                // Only the squared term is shifted by transformX; b multiplies the raw x. With the
                // default coefficients, x 100 and transformX 0 give 8 + 4 + 5 = 17, while
                // transformX 100 gives 0 + 4 + 5 = 9.
                x2 = (float)Math.Pow(x - transformX, 2);
                return a * x2 + b * x + c;

        }

    }
}
