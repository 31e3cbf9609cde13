/*
 * The base for shots. Each projectile holds a movement path, a hit flag, and the bounding box and
 * per-pixel colour array that collision checks read through ICollidable. IsDead tells the owner
 * when to remove a shot. Lasers are removed only far off screen, while other projectiles are
 * removed when they hit something or leave a small margin around the play area. Setting HasHit
 * also hides the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Collision;
using MetalRain.Paths;
using MetalRain.Helpers;

namespace MetalRain.Projectiles
{
    public abstract class Projectile : AnimatedPrimitive, ICollidable
    {        
        internal bool _hasHit;
        internal Path _path;
        internal Rectangle _boundingBox;
        internal Color[,] _textureColor;

        public abstract float Damage
        {
            get;
        }

        internal Projectile(Texture2D hitbox, Texture2D texture, Vector2 center, Path path)
            : base(hitbox.Width, hitbox.Height, texture, center)
        {
            _hasHit = false;
            _path = path;
            // The bounding box and colour array come from the drawn texture, while the frame size
            // comes from the hitbox texture.
            _boundingBox = new Rectangle(0, 0, texture.Width, texture.Height);
            _textureColor = ConversionHelper.GetCollorArray(texture);
        }

        internal Projectile(Texture2D texture, Vector2 center, Path path)
            : this(texture, texture, center, path)
        {
        }

        /// <summary>
        /// determines if the Projectile should be destoryed/removed 
        /// </summary>
        public virtual bool IsDead
        {
            get
            {
                // An exact type check: a Laser ignores _hasHit and is removed only far outside
                // these bounds. A subclass of Laser would take the general rule below instead.
                if (GetType() == typeof(Laser))
                {
                    return _center.X < -1000 || _center.Y < -1000 || _center.X > 1960 || _center.Y > 1720;
                }

                // Other projectiles die on a hit or once the centre leaves the area from -25 to
                // 985 in X and -25 to 745 in Y.
                return _hasHit || _center.X < -25 || _center.Y < -25 || _center.X > 985 || _center.Y > 745;
            }
        }

        #region ICollidable

        public bool HasHit
        {
            get { return _hasHit; }
            set 
            {
                _hasHit = value;
                // A hit also hides the sprite; clearing the flag shows it again.
                _shouldDraw = !_hasHit;

            }
        }
      
        public Rectangle BoundingBox
        {
            get { return _boundingBox; }
        }

        public Color[,] TextureColor
        {
            get { return _textureColor; }
        }

        
        public Vector2 Origin
        {
            get { return _origin; }
        }
        public Vector2 DrawPosition
        {
            get { return Center; }
        }

        public float RotationAngle
        {
            get { return _rotation; }
        }


        #endregion

    }
}
