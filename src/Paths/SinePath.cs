/*
 * Moves a sprite along a sine wave. Each call shifts X by the rate and sets Y to a sine of X,
 * added to the Y the sprite had on the first call. The wave shape comes from amplitude and from
 * periods, which the constructors and ComputeFrequency turn into frequency. SinePathLockOn makes
 * the same sine move and then passes the sprite, with a unit vector toward its target, to the base
 * path's LockOn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Paths
{
    class SinePath : Path
    {
        public float Amplitude
        {
            get { return amplitude; }
            set { amplitude = value; }
        }

        public float Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        public float Rate
        {
            get { return rate; }
            set { rate = value; }
        }

        protected float amplitude;
        /// <summary>
        /// Periods only affects the path once it is turned into frequency, by a constructor or by
        /// ComputeFrequency; changing it alone leaves the motion unchanged.
        /// </summary>
        protected float periods;
        protected float frequency;
        /// <summary>
        /// Only Y is used. It holds the sprite's Y from the first CalculatePath call, and the sine
        /// swings around that baseline.
        /// </summary>
        protected Vector2 prevPosition = new Vector2();

        public SinePath()
        {
            amplitude = 144;
            periods = 5;
            // Fits periods full waves into 960 units of X. With 5 periods the frequency is
            // 5·2π/960 ≈ 0.0327 radians per unit, so one wave spans 192 units.
            frequency = periods * 2 * (float)System.Math.PI / 960f;
            rateIsDirectional = true;
        }

        public SinePath(Primitive _target)
        {
            amplitude = 144;
            periods = 5;
            frequency = periods * 2 * (float)System.Math.PI / 960f;
            rateIsDirectional = true;
            target = _target;
        }

        public SinePath(float _rate)
        {
            amplitude = 144;
            periods = 5;
            frequency = periods * 2 * (float)System.Math.PI / 960f;
            rate = _rate;
            rateIsDirectional = true;
        }

        public SinePath(Primitive _target, float _rate)
        {
            amplitude = 144;
            periods = 5;
            frequency = periods * 2 * (float)System.Math.PI / 960f;
            rate = _rate;
            rateIsDirectional = true;
            target = _target;
        }

        public SinePath(float _amplitude, float _periods, float _rate)
        {
            amplitude = _amplitude;
            periods = _periods;
            rate = _rate;
            frequency = periods * 2 * (float)System.Math.PI / 960f;
            rateIsDirectional = true;
        }

        public SinePath(Primitive _target, float _amplitude, float _periods, float _rate)
        {
            amplitude = _amplitude;
            periods = _periods;
            rate = _rate;
            frequency = periods * 2 * (float)System.Math.PI / 960f;
            rateIsDirectional = true;
            target = _target;
        }

        public override Vector2 CalculatePath(Primitive theSprite)
        {
            Vector2 newSpritePosition = theSprite.Center;

            if (firstTime)
            {
                // This clamp only affects the working copy, whose Y is overwritten below, and the
                // base Y is read from the unclamped centre.
                if (newSpritePosition.Y > 500)
                    newSpritePosition.Y = 500;
                if (newSpritePosition.Y < 100)
                    newSpritePosition.Y = 100;
                // Captures the baseline once; later calls skip this block because firstTime is
                // cleared.
                prevPosition.Y = theSprite.Center.Y;
                firstTime = false;
            }
            newSpritePosition.X = (newSpritePosition.X + rate);
            // Y is an absolute position, not a step: the baseline plus the sine of the X the
            // sprite had before this call's move. With amplitude 144 and 5 periods, X = 48 gives
            // 48·0.0327 ≈ π/2, so Y = baseline + 144.
            newSpritePosition.Y = (GetYValue(theSprite.Center.X)) + prevPosition.Y;
            theSprite.Center = newSpritePosition;
            return theSprite.Center;
        }

        protected float GetYValue(float x)
        {
            // The result lies between -amplitude and +amplitude.
            return amplitude * (float)System.Math.Sin(x * frequency);
        }

        protected void UpdateSinValues()
        {
            System.Random randomNum = new System.Random();
            // Next(1800, 2200) excludes its upper bound, so the factor runs from 0.18 to 0.2199
            // and the amplitude from about 129.6 to 158.3.
            float Randomizer = randomNum.Next(1800, 2200) * .0001f;
            amplitude = 720 * Randomizer;

            // Periods fall between 4.00 and 4.99. Frequency keeps its old value until
            // ComputeFrequency is called after this.
            periods = randomNum.Next(400, 500) * .01f;
        }

        protected void ComputeFrequency()
        {
            frequency = periods * 2 * (float)System.Math.PI / 960f;
        }
    }

    /// <summary>
    /// Follows the same sine motion, then lets LockOn from the base Path act on the sprite using a
    /// unit vector toward the target.
    /// </summary>
    class SinePathLockOn : SinePath
    {

        public SinePathLockOn(Primitive _target)
            : base(_target)
        {
            rotationRate = 0.02f;
        }

        public SinePathLockOn(Primitive _target, float _rate)
            : base(_target, _rate)
        {
            rotationRate = 0.02f;
        }

        public SinePathLockOn(Primitive _target, float _amplitude, float _periods, float _rate)
            : base(_target, _amplitude, _periods, _rate)
        {
            rotationRate = 0.02f;
        }

        public override Vector2 CalculatePath(Primitive theSprite)
        {
            Vector2 newSpritePosition = theSprite.Center;
            // The direction is measured from the sprite's position before this call's move.
            Vector2 direction = target.Center - theSprite.Center;
            direction.Normalize();

            if (firstTime)
            {
                if (newSpritePosition.Y > 500)
                    newSpritePosition.Y = 500;
                if (newSpritePosition.Y < 100)
                    newSpritePosition.Y = 100;
                prevPosition.Y = theSprite.Center.Y;
                firstTime = false;
                // On the first call, records which side of the target the sprite starts on, along
                // with the baseline.
                if (theSprite.Center.X > target.Center.X)
                    targetStartsLeft = true;
                else
                    targetStartsLeft = false;
                firstTime = false;
            }
            newSpritePosition.X = (newSpritePosition.X + rate);
            newSpritePosition.Y = (GetYValue(theSprite.Center.X)) + prevPosition.Y;
            theSprite.Center = newSpritePosition;
            // LockOn receives the sprite after the sine move, and the position returned is that of
            // the sprite LockOn hands back.
            theSprite = LockOn(theSprite, direction);
            return theSprite.Center;
        }
    }
}
