/*
 * Holds the state and behaviour shared by every drawn object: a texture, centre, unit direction
 * with speed, scale, rotation in degrees, tint colour and depth. Update moves Center by direction
 * times speed. Draw forwards everything to SpriteBatch, with SourceRectangle as a hook for
 * subclasses to draw only part of the texture. A reference point one unit right of the centre,
 * rotated by the current rotation, yields FrontDirection. The Center and Rotation setters keep
 * that point in step with the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using MetalRain.Helpers;

namespace MetalRain
{
    public class Primitive
    {
        internal readonly Texture2D _bitmap;
        internal Vector2 _origin;
        internal Vector2 _center, _direction;
        internal Color _overlayColor;
        internal float _speed;
        internal float _rotation;
        internal float _scale;
        internal bool _shouldDraw;

        internal float _depth;
        internal bool _isMissile;

        internal Vector2 _velocity;
        /// <summary>
        /// Rebuilt from the centre by the Center and Rotation setters. FrontDirection is the unit
        /// vector from the centre to this point.
        /// </summary>
        private Vector2 _rotationReference;


        #region ENCAPSULATION

        public bool ShouldDraw
        {
            get { return _shouldDraw; }
            set { _shouldDraw = value; }
        }
        public Texture2D Bitmap
        {
            get { return _bitmap; }
        }

        public int BitmapWidth
        {
            // Returns int.MinValue when no texture is set.
            get { return _bitmap == null ? int.MinValue : _bitmap.Width; }
        }

        public int BitmapHeight
        {
            get { return _bitmap == null ? int.MinValue : _bitmap.Height; }
        }

        public Vector2 Center
        {
            get { return _center; }
            set
            {
                _center = value;
                // Rebuilt on every move so the reference point travels with the sprite. Writing
                // _center directly skips this.
                _rotationReference = _center + Vector2.UnitX;

                _rotationReference = Rotate(_rotationReference, _rotation);
            }
        }

        public virtual Vector2 Direction
        {
            get { return _direction; }
            set { _direction = Vector2.Normalize(value); }
        }

        public float Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        public Vector2 Velocity
        {
            // Update moves by this product. Values given to the setter or to SetVelocity go to
            // _velocity, which this getter does not read.
            get { return _direction * _speed; }
            set { _velocity = value; }
        }

        public float Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public float Rotation
        {
            get { return _rotation; }
            set
            {
                // The C# remainder keeps the sign, so 450 becomes 90 and -90 stays -90.
                _rotation = value % 360;
                _rotationReference = _center + Vector2.UnitX;

                _rotationReference = Rotate(_rotationReference, _rotation);
            }
        }

        public Color OverlayColor
        {
            get { return _overlayColor; }
            set { _overlayColor = value; }
        }

        public Vector2 FrontDirection
        {
            get { return Vector2.Normalize(_rotationReference - _center); }
        }

        public bool IsMissile
        {
            get { return _isMissile; }
        }

        /// <summary>
        /// Null draws the whole texture; AnimatedPrimitive overrides this to pick one frame.
        /// </summary>
        protected virtual Rectangle? SourceRectangle
        {
            get { return null; }
        }

        #endregion

        public Primitive(Texture2D texture)
            : this(texture, Vector2.Zero)
        {
        }

        public Primitive(Texture2D texture, Vector2 center)
            : this(texture, center, Vector2.UnitX, 0)
        {
        }

        public Primitive(Texture2D texture, Vector2 center, Vector2 velocity)
            : this(texture, center, velocity, 1, 0)
        {
        }

        /// <summary>
        /// Splits the velocity into a unit direction and its length, which becomes the speed.
        /// </summary>
        public Primitive(Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : this(texture, center, Vector2.Normalize(velocity), velocity.Length(), scale, rotation)
        {

        }

        public Primitive(Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : this(texture, center, direction, speed, 1, 0)
        {
        }

        public Primitive(Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
        {
            _bitmap = texture;
            _center = center;
            _direction = direction;
            _speed = speed;
            _scale = scale;
            _rotation = rotation;

            // Reads the texture size, so the texture must be non-null here. The default pivot is
            // the texture centre.
            _origin = new Vector2(_bitmap.Width / 2f, _bitmap.Height / 2f);
            _overlayColor = Color.White;
            _shouldDraw = true;
            _depth = 0;
        }
       
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (_shouldDraw)
            {
              
                 // Rotation is kept in degrees and converted to radians only here. Depth matters
                 // only when the batch sorts by layer.
                 spriteBatch.Draw(_bitmap, _center, SourceRectangle, _overlayColor, MathHelper.ToRadians(_rotation), _origin, _scale, SpriteEffects.None,_depth);
            }

        }

        public virtual void Update()
        {
            // Goes through the Center setter so the rotation reference point follows the move.
            Center += Velocity;
        }

        public virtual void SetVelocity(Vector2 velocity)
        {
            _velocity = velocity;
        }

        internal Vector2 Rotate(Vector2 point, float degrees)
        {
            // Whole turns leave the point where it is, which skips the trigonometry.
            if (degrees % 360 == 0)
            {
                return point;
            }

            Vector2 rotation = point - _center;

            Vector2 returnValue = rotation;


            // Rotates the offset from the centre by _rotation; callers here pass that same value.
            // For 90 degrees, centre + (1,0) becomes centre + (0,1), so FrontDirection points
            // along +Y.
            returnValue.X = (float)(rotation.X * Math.Cos(MathHelper.ToRadians(_rotation))
                 - rotation.Y * Math.Sin(MathHelper.ToRadians(_rotation)));
            returnValue.Y = (float)(rotation.X * Math.Sin(MathHelper.ToRadians(_rotation))
                 + rotation.Y * Math.Cos(MathHelper.ToRadians(_rotation)));


            returnValue = returnValue + _center;

            return returnValue;
        }
    }
}
