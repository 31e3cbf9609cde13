/*
 * Projectile that deals no damage and is launched by Fire, which gives it a straight path and
 * turns the sprite to face the launch direction. Each update calls Rotate on its center before
 * advancing along the path.
 */
using System;
using Microsoft.Xna.Framework;
using MetalRain.Paths;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Projectiles
{
    public class LaserStructure : Projectile
    {
        public const int DAMAGE = 0;

        public LaserStructure(Texture2D texture, Vector2 center)
            : base(texture, center, new StraightPath(Vector2.Zero))
        {

        }

        public void Fire(Vector2 direction)
        {
            _path = new StraightPath(direction, 8f);
            // determine the rotation
            Vector2 v1 = Vector2.UnitX;
            Vector2 v2 = Vector2.Normalize(direction);

            // angle of the two vectors
            float angle2 = (float)Math.Atan2(v2.Y, v2.X);
            float angle1 = (float)Math.Atan2(v1.Y, v1.X);

            // This is the direction's angle from the positive X axis in degrees, since angle1 is
            // always 0. Example: direction (0, 1) gives atan2(1, 0) = π/2, which is 90.
            _rotation = MathHelper.ToDegrees(angle2 - angle1);
        }

        public override void Update()
        {
            Rotate(Center, 1f);
            _path.CalculatePath(this);
        }

        public override float Damage
        {
            get { return DAMAGE; }
        }

    }
}
