/*
 * An asteroid projectile that starts at rest on a zero-direction straight path. On its first
 * Update it switches to a path heading left at speed 3 with a random vertical slant. Its damage is
 * always the fixed DAMAGE constant.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MetalRain.Paths;

namespace MetalRain.Projectiles
{
    public class Asteroid : Projectile
    {
        public const int DAMAGE = 9999999;
        bool firstTime;

        public Asteroid(Texture2D texture, Vector2 center)
            : base(texture, center, new StraightPath(Vector2.Zero))
        {
            firstTime = true;
        }

        /// <summary>
        /// The firstTime flag makes the path swap happen only once; later calls do nothing.
        /// </summary>
        public void Fire()
        {
            if (firstTime)
            {
                // The slant ranges from -0.25 to about 0.25. StraightPath normalises (-1, m), so m
                // = 0.2 moves the asteroid by about (-2.94, 0.59) per update at rate 3.
                float multiplier = Globals.Rand.Next(-25, 25) * .01f;
                _path = new StraightPath(new Vector2(-1, multiplier), 3);
                firstTime = false;
            }
        }

        public override void Update ()
        {
            // Fire runs before CalculatePath, so the first update already moves along the new path
            // instead of the zero one.
            Fire();
            _path.CalculatePath(this);
        }

        public override float Damage
        {
            get { return DAMAGE; }
        }
    }
}
