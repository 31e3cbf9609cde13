/*
 * A zero-damage projectile that stays in place until fired and then flies straight. After a hit,
 * it turns black and moves two path steps per update if nothing was captured. If an enemy was
 * captured, it hands that enemy's textures to the player and dies.
 */
using System;
using MetalRain.Paths;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Projectiles
{
    public class CaptureBall : Projectile
    {
        #region Constants
        public const int DAMAGE = 0;
        #endregion

        #region Fields
        private Player _player;
        private bool _hasCapturedEnemy;
        private bool _isDead;
        private Texture2D _capturedTexture;
        private Texture2D _capturedHitbox;
        #endregion

        #region Properties
        public bool HasCapturedEnemy
        {
            get { return _hasCapturedEnemy; }
            set { _hasCapturedEnemy = value; }
        }

        public Texture2D CapturedTexture
        {
            get { return _capturedTexture; }
            set { _capturedTexture = value; }
        }

        public Texture2D CapturedHitbox
        {
            get { return _capturedHitbox; }
            set { _capturedHitbox = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The zero-vector path holds the ball still until FireCaptureBall replaces it.
        /// </summary>
        public CaptureBall(Texture2D texture, Vector2 center, Player p)
            : base(texture, center, new StraightPath(Vector2.Zero))
        {
            _player = p;
            _isDead = false;
        }
        #endregion

        #region Methods
        public void FireCaptureBall(Vector2 direction)
        {
            _path = new StraightPath(direction, 8f);

            Vector2 ahead = Vector2.UnitX;
            Vector2 normalizedDirection = Vector2.Normalize(direction);

            // Rotation is the direction's angle from +X in degrees; ahead is +X, so theta is 0,
            // and a direction of (0, 1) gives 90.
            float directionAngle = (float)Math.Atan2(normalizedDirection.Y, normalizedDirection.X);
            float theta = (float)Math.Atan2(ahead.Y, ahead.X);

            _rotation = (MathHelper.ToDegrees(directionAngle - theta));
        }

        public override void Update()
        {
            _path.CalculatePath(this);

            if (HasHit)
            {
                if (!HasCapturedEnemy)
                {
                    OverlayColor = Color.Black;
                    // A second path step in the same update.
                    _path.CalculatePath(this);
                }
                else
                {
                    // Marks the ball dead right after passing the captured textures to the player.
                    _player.Upgrade(_capturedHitbox, _capturedTexture);
                    _isDead = true;
                }
            }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// True when flagged, or once the center leaves X -1000 to 1960 or Y -1000 to 1720.
        /// </summary>
        public override bool IsDead
        {
            get
            {
                //had to modify this to have it die correctly with respect to the new screensize
                return _isDead || _center.X < -1000 || _center.Y < -1000 || _center.X > 1960f || _center.Y > 1720f;
            }
        }

        public override float Damage
        {
            get { return DAMAGE; }
        }
        #endregion
    }
}
