/*
 * Straight-moving projectile that deals 2 damage. It starts on a zero-direction path, and setting
 * Direction replaces that path with a new StraightPath built from the given direction and 8.
 */
using Microsoft.Xna.Framework;
using MetalRain.Paths;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Projectiles
{
    public class Bullet : Projectile
    {
        public const int DAMAGE = 2;

        public Bullet(Texture2D texture, Vector2 center)
            : base(texture, center, new StraightPath(Vector2.Zero))
        {

        }

        public override Vector2 Direction
        {
            get
            {
                return _path.direction;
            }
            set
            {
                // Setting a direction discards the old path rather than changing it, so any
                // progress along it is lost.
                _path = new StraightPath(value, 8f);
            }
        }

        public override void Update()
        {
            _path.CalculatePath(this);
        }

        public override float Damage
        {
            get { return DAMAGE; }
        }

    }
}
