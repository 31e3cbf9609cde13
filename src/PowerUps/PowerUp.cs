using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using MetalRain.Collision;
using MetalRain.Helpers;


namespace MetalRain.PowerUps
{
    /// <summary>
    /// An abstract class that contains a moviement
    /// algorithm, as well as other properties and methods
    /// that are common for all of the powerups
    /// </summary>
    public abstract class PowerUp : AnimatedPrimitive, ICollidable
    {
        internal Rectangle _boundingBox;
        internal Color[,] _textureColor;
        
        private Texture2D _hitbox;

        public virtual PowerUpTypes Type { get { return PowerUpTypes.None; } }

        internal PowerUp(Vector2 location, Color color)
            : base(MetalRainGame.Global.PowerUpHitBox.Width, MetalRainGame.Global.PowerUpHitBox.Height, MetalRainGame.Global.PowerUpTexture, location)
        {
            Initialize();
            // Set after base construction, replacing the white default colour.
            _overlayColor = color;
        }

        private void Initialize()
        {
            _hitbox = MetalRainGame.Global.PowerUpHitBox;
            _boundingBox = new Rectangle(0, 0, _hitbox.Width, _hitbox.Height);
            // Collision uses the shared hitbox, not the drawn texture.
            _textureColor = ConversionHelper.GetCollorArray(_hitbox);
        }

        /// <summary>
        /// Draws the powerup, based on new location
        /// inherited from the Primitive class
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Animation runs on each draw, so its speed follows the draw rate.
            Animate();

            base.Draw(spriteBatch);
        }

        #region ICollidable Members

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
            get { return Center ; }
            
        }

        public float RotationAngle
        {
            get { return _rotation; }
        }

        #endregion
    }
}
