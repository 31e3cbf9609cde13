using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Projectiles;
using MetalRain.Helpers;
using MetalRain.Collision;

namespace MetalRain
{
    /// <summary>
    /// Used to represent the three types of possible clones
    /// </summary>
    public enum CloneType 
    {
        /// <summary>
        /// Denotes the top clone
        /// </summary>
        Top,
        
        /// <summary>
        /// Denotes the bottom clone
        /// </summary>
        Bottom,

        /// <summary>
        /// Denotes the clone behind the player
        /// </summary>
        Behind
    }

    /// <summary>
    /// Represents a clone used by the player in Metal Rain
    /// </summary>
    public class Clone : AnimatedPrimitive, ICollidable
    {
        //Fields        
        private Player _player;
        private CloneType _type;
        private Rectangle _boundingBox;
        private Color[,] _textureColors;

        //Constructors        

        /// <summary>
        /// Initializes a new instance of the <see cref="Clone"/> class.
        /// </summary>
        /// <param name="player">The player.</param>
        /// <param name="type">The type.</param>
        /// <param name="hitbox">The hitbox.</param>
        /// <param name="texture">The texture.</param>
        public Clone(Player player, CloneType type, Texture2D hitbox, Texture2D texture)
            : base(hitbox.Width, hitbox.Height, texture)
        {
            // Drawn at half size. BoundingBox stays at full hitbox size, so collision code has to
            // apply Scale itself.
            this.Scale = .5f;
            _player = player;            
            this._type = type;
            // Rotation is copied once here. Update only moves Center, so later turns of the player
            // are not followed.
            this.Rotation = player.Rotation;

            //Initialize Collision Detection Properties
            _textureColors = ConversionHelper.GetCollorArray(hitbox);
            // The box is in the hitbox's own pixel space at 0,0. Position, origin, scale and
            // rotation come from the other ICollidable members.
            _boundingBox = new Rectangle(0, 0, hitbox.Width, hitbox.Height);
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        public override void Update()
        {
            // The clone has no motion of its own; each update places it where the player reports
            // for this clone's type.
            this.Center = _player.GetCloneCenter(this._type);
            this.Animate();
        }

        /// <summary>
        /// Draws the specified sprite batch.
        /// </summary>
        /// <param name="spriteBatch">The sprite batch.</param>
        public override void Draw(SpriteBatch spriteBatch)
        {            
            base.Draw(spriteBatch);
        }

        /// <summary>
        /// Fires the specified projectile set.
        /// </summary>
        /// <param name="projectileSet">The projectile set.</param>
        public void Fire(ProjectileSet projectileSet)
        {
            // No delay is checked here; the caller decides when a clone fires and which set
            // receives the bullet.
            Bullet CenterBullet = new Bullet(MetalRainGame.Global.PlayerBulletTexture, this._center);
            // Tinted GhostWhite so clone shots share the player bullet texture but still look
            // different from the player's own.
            CenterBullet.OverlayColor = Color.GhostWhite;
            CenterBullet.Rotation = this.Rotation;
            CenterBullet.Direction = this.FrontDirection;
            CenterBullet.Center = this.CenterFireLocation;
            projectileSet.Add(CenterBullet);
        }

        /// <summary>
        /// Defines the property Center Fire Location. Used to calculate off of the middle
        /// in the forward direction
        /// </summary>
        private Vector2 CenterFireLocation
        {
            get 
            {
                // FrontDirection is not normalized here, so the 52 scales with its length: a unit
                // direction gives a point 52 units ahead.
                return Center + this.FrontDirection * 52;
            }
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <value>
        /// The bounding box.
        /// </value>
        public Rectangle BoundingBox
        {
            get { return _boundingBox; }
        }
        
        /// <summary>
        /// Gets the texture color.
        /// </summary>
        /// <value>
        /// The texture color.
        /// </value>
        public Color[,] TextureColor
        {
            get { return this._textureColors; }
        }
        
        /// <summary>
        /// Gets the origin.
        /// </summary>
        /// <value>
        /// The origin.
        /// </value>
        public Vector2 Origin
        {
            get { return this._origin; }
        }
        
        /// <summary>
        /// Gets the draw position.
        /// </summary>
        /// <value>
        /// The draw position.
        /// </value>
        public Vector2 DrawPosition
        {
            // Center serves as the collision draw position, paired with Origin.
            get { return this.Center; }
        }
        
        /// <summary>
        /// Gets the rotation angle.
        /// </summary>
        /// <value>
        /// The rotation angle.
        /// </value>
        public float RotationAngle
        {
            get { return this.Rotation; }
        }
    }
}
