/*
 * Moves a sprite along a cubic curve centred on the point (430, 360). Each CalculatePath call
 * shifts the sprite's center X by rate, takes Y from GetYValue, clamps Y to between -300 and 1200,
 * then writes the point back to the sprite and returns it. The constructors differ only in which
 * of the coefficients, rate and target they set.
 */
using Microsoft.Xna.Framework;

namespace MetalRain.Paths
// An arbitrary Path to use for testing
{
    class CubicPath : QuadraticPath
	{
		private float d;

		public CubicPath()
		{
			this.transformY = 360; //Y-Intercept
			this.transformX = 430; //X-Intercept
			this.a = -0.000006f;
			this.b = .001f;
			this.c = .7f;
			this.d = this.transformY;
			this.rateIsDirectional = true;
		}

		public CubicPath(float _rate)
		{
			this.transformY = 360; //Y-Intercept
			this.transformX = 430; //X-Intercept
			this.a = -0.000006f;
			this.b = .001f;
			this.c = .7f;
			d = this.transformY;
			this.rate = _rate;
			this.rateIsDirectional = true;
		}

		public CubicPath(float _a, float _b, float _c, float _d, float _rate)
		{
			this.transformY = 360; //Y-Intercept
			this.transformX = 430; //X-Intercept
			this.a = _a;
			this.b = _b;
			this.c = _c;
			d = _d;
			this.rate = _rate;
			this.rateIsDirectional = true;
		}

		public CubicPath(Primitive _target)
		{
			this.transformY = 360; //Y-Intercept
			this.transformX = 430; //X-Intercept
			this.a = -0.000006f;
			this.b = .001f;
			this.c = .7f;
			d = this.transformY;
			this.rateIsDirectional = true;
			this.target = _target;
		}

		public CubicPath(Primitive _target, float _rate)
		{
			this.transformY = 360; //Y-Intercept
			this.transformX = 430; //X-Intercept
			this.a = -0.000006f;
			this.b = .001f;
			this.c = .7f;
			d = this.transformY;
			this.rate = _rate;
			this.rateIsDirectional = true;
			this.target = _target;
		}

		public CubicPath(Primitive _target, float _a, float _b, float _c, float _d, float _rate)
		{
			this.transformY = 360; //Y-Intercept
			this.transformX = 430; //X-Intercept
			this.a = _a;
			this.b = _b;
			this.c = _c;
			d = _d;
			this.rate = _rate;
			this.rateIsDirectional = true;
			this.target = _target;
		}

		/// <summary>
		/// Example with the default coefficients: a center X of 430 and a rate of 100 give X = 530
		/// and Y = 434, as traced in GetYValue. A negative rate moves the sprite to the left.
		/// </summary>
		public override Vector2 CalculatePath(Primitive theSprite)
		{
			// Position
			Vector2 pos = theSprite.Center;

			pos.X = pos.X + rate;
			pos.Y = this.GetYValue(pos.X);

			// Far from X = 430 the cubic term dominates: X = 1430 gives -3940, which is clamped to
			// -300.
			if (pos.Y > 1200)
				pos.Y = 1200;
			if (pos.Y < -300)
				pos.Y = -300;

			theSprite.Center = pos;
			return pos;
		}

		/// <summary>
		/// With x - 430 = 100 and the default coefficients: -0.000006 * 1,000,000 = -6, 0.001 *
		/// 10,000 = 10, 0.7 * 100 = 70, plus 360 gives 434.
		/// </summary>
		protected override float GetYValue(float x)
		{
			// Y(x) = a(x - transformX)^3 + b(x - transformX)^2 + c(x - transformX) + transformY
			float value = a * ((float)System.Math.Pow(x - transformX, 3.0)) +
						  b * ((float)System.Math.Pow(x - transformX, 2.0)) +
						  c * (x - transformX) +
						  transformY;

			return value;
		}
	}
    //http://www.mathsisfun.com/data/interactive-turtle-equations.html
}
