using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Paths;
using MetalRain.Projectiles;

namespace MetalRain.Enemies
{
    /// <summary>
    /// Adds two outer wing fire points to the center and middle-wing points this class uses from
    /// its base chain, so each volley is five bullets.
    /// </summary>
    class Dominator6 : Dominator5
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Dominator6()
            : base(MetalRainGame.Global.DominatorHitbox, MetalRainGame.Global.Dominator6Texture)
        {
            // Every constructor calls Initialize last, after the base constructor has run, so the
            // values set there replace any the base gave the same fields.
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a modified center point to create a dominator
        /// at a specific center
        /// </summary>
        /// <param name="center">The modified center dominator is to be placed at</param>
        public Dominator6(Vector2 center)
            : base(MetalRainGame.Global.DominatorHitbox, MetalRainGame.Global.Dominator6Texture, center)
        {
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a modified center and velocity to create a 
        /// dominator at a specific center with a specific velocity
        /// </summary>
        /// <param name="center">The modified center dominator is to be placed at</param>
        /// <param name="velocity">The velocity the dominator is to move at</param>
        public Dominator6(Vector2 center, Vector2 velocity)
            : base(MetalRainGame.Global.DominatorHitbox, MetalRainGame.Global.Dominator6Texture, center, velocity)
        {
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a modified center and velocity to create a 
        /// dominator at a specific center with a specific velocity
        /// </summary>
        /// <param name="center">The modified center dominator is to be placed at</param>        
        /// <param name="velocity">The velocity the dominator is to move at</param>
        /// <param name="scale">Modified scale to change the size by a specific amount</param>
        /// <param name="rotation">The orientation the dominator is rotated by</param>
        public Dominator6(Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(MetalRainGame.Global.DominatorHitbox, MetalRainGame.Global.Dominator6Texture, center, velocity, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a modified center, direction, and speed to create a 
        /// dominator at a specific center with a direction and specific speed
        /// </summary>
        /// <param name="center">The modified center dominator is to be placed at</param>
        /// <param name="direction">The direction the dominator is to move at</param>
        /// <param name="speed">The amount of velocity the dominator should travel by</param>
        public Dominator6(Vector2 center, Vector2 direction, float speed)
            : base(MetalRainGame.Global.DominatorHitbox, MetalRainGame.Global.Dominator6Texture, center, direction, speed)
        {
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a modified center, direction, and speed to create a 
        /// dominator at a specific center with a direction and specific speed
        /// </summary>
        /// <param name="center">The modified center dominator is to be placed at</param>
        /// <param name="direction">The direction the dominator is to move at</param>
        /// <param name="speed">The amount of velocity the dominator should travel by</param>
        /// <param name="scale">Modify the scale to specify a different size</param>
        /// <param name="rotation">Modify the rotation to specify a different orientation</param>
        public Dominator6(Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(MetalRainGame.Global.DominatorHitbox, MetalRainGame.Global.Dominator6Texture, center, direction, speed, scale, rotation)
        {
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a hitbox and texture for the dominator to be sized and Drawings
        /// from rather than the default. Hitbox will determine size
        /// </summary>
        /// <param name="hitbox">Used to change the default hitbox thus changing the size of the dominator</param>
        /// <param name="texture">Changes the texture the dominator will draw as when rendering</param>
        public Dominator6(Texture2D hitbox, Texture2D texture)
            : base(hitbox, texture)
        {
            // The hitbox-taking constructors also store the caller's hitbox here before
            // Initialize, which leaves _hitbox alone.
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a hitbox and texture for the dominator to be sized and Drawings
        /// from rather than the default. Hitbox will determine size
        /// </summary>
        /// <param name="hitbox">Used to change the default hitbox thus changing the size of the dominator</param>
        /// <param name="texture">Changes the texture the dominator will draw as when rendering</param>
        /// <param name="center">The modified center dominator is to be placed at</param>
        public Dominator6(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a hitbox and texture for the dominator to be sized and Drawings
        /// from rather than the default. Hitbox will determine size
        /// </summary>
        /// <param name="hitbox">Used to change the default hitbox thus changing the size of the dominator</param>
        /// <param name="texture">Changes the texture the dominator will draw as when rendering</param>
        /// <param name="center">The modified center dominator is to be placed at</param>
        /// <param name="velocity">The velocity the dominator is to move at</param>
        public Dominator6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a hitbox and texture for the dominator to be sized and Drawings
        /// from rather than the default. Hitbox will determine size
        /// </summary>
        /// <param name="hitbox">Used to change the default hitbox thus changing the size of the dominator</param>
        /// <param name="texture">Changes the texture the dominator will draw as when rendering</param>
        /// <param name="center">The modified center dominator is to be placed at</param>
        /// <param name="velocity">The velocity the dominator is to move at</param>
        /// <param name="scale">Modify the scale to specify a different size</param>
        /// <param name="rotation">Modify the rotation to specify a different orientation</param>
        public Dominator6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a hitbox and texture for the dominator to be sized and Drawings
        /// from rather than the default. Hitbox will determine size
        /// </summary>
        /// <param name="hitbox">Used to change the default hitbox thus changing the size of the dominator</param>
        /// <param name="texture">Changes the texture the dominator will draw as when rendering</param>
        /// <param name="center">The modified center dominator is to be placed at</param>
        /// <param name="direction">The direction the dominator is to move at</param>
        /// <param name="speed">The amount of velocity the dominator should travel by</param>
        public Dominator6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Constructor taking in a hitbox and texture for the dominator to be sized and Drawings
        /// from rather than the default. Hitbox will determine size
        /// </summary>
        /// <param name="hitbox">Used to change the default hitbox thus changing the size of the dominator</param>
        /// <param name="texture">Changes the texture the dominator will draw as when rendering</param>
        /// <param name="center">The modified center dominator is to be placed at</param>
        /// <param name="direction">The direction the dominator is to move at</param>
        /// <param name="speed">The amount of velocity the dominator should travel by</param>
        /// <param name="scale">Modify the scale to specify a different size</param>
        /// <param name="rotation">Modify the rotation to specify a different orientation</param>
        public Dominator6(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        /// <summary>
        /// Used as a simple helper method for the constructors to assure all needed properties are initialized
        /// with their correct values. This method should always be called in the constructors
        /// </summary>
        private void Initialize()
        {
            // Called by every constructor; anything added here applies to all of them.
            _bulletFire = MetalRainGame.Global.BossFireBullet;
            this.Rotation = 180;
            _updateCounter = 0;
            // Both are set together so the ship starts at full health, 30 of 30.
            _currentHealth = _maxHealth = 30;
            _launchDelay = 45;
            // Fire only spawns a volley once _currentFireValue reaches 30.
            _fireDelay = 30f;
            _rateMultiplier = 1.5f;
        }

        /// <summary>
        /// Controls the behavior of the boss for firing bullets once the boss's firing event has been set off
        /// </summary>
        public override void Fire()
        {
            // A volley needs the counter to reach _fireDelay; below that the call does nothing.
            if (this._currentFireValue >= this._fireDelay)
            {
                // Reset to 0 before spawning, so any overshoot past 30 is dropped and the next
                // volley needs a full 30 again.
                this._currentFireValue = 0;

                //Play the sound effect
                _bulletFire.Play(0.15f, 0, 0);

                //Top Part of the ship
                Bullet CenterBullet = new Bullet(MetalRainGame.Global.EnemyBulletTexture, this._center);
                // Each bullet is built at _center and then moved to its fire point; Direction is
                // the same FrontDirection for all five, so the shots fly parallel rather than
                // spreading.
                CenterBullet.Rotation = this.Rotation;
                CenterBullet.Direction = this.FrontDirection;
                CenterBullet.Center = this.CenterFireLocation;
                // From here the bullet is tracked in the shared enemy projectile list, not by this
                // ship.
                MetalRainGame.Global.EnemyProjectiles.Add(CenterBullet);

                //Left Wing
                Bullet LeftWingMiddleBullet = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                LeftWingMiddleBullet.Rotation = this.Rotation;
                LeftWingMiddleBullet.Direction = this.FrontDirection;
                LeftWingMiddleBullet.Center = this.LeftWingMiddleFireLocation;
                MetalRainGame.Global.EnemyProjectiles.Add(LeftWingMiddleBullet);

                //Right Wing
                Bullet RightWingMiddleBullet = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                RightWingMiddleBullet.Rotation = this.Rotation;
                RightWingMiddleBullet.Direction = this.FrontDirection;
                RightWingMiddleBullet.Center = this.RightWingMiddleFireLocation;
                MetalRainGame.Global.EnemyProjectiles.Add(RightWingMiddleBullet);

                //Left Side
                Bullet LeftWingOutsideBullet = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                LeftWingOutsideBullet.Rotation = this.Rotation;
                LeftWingOutsideBullet.Direction = this.FrontDirection;
                LeftWingOutsideBullet.Center = this.LeftWingOutsideFireLocation;
                MetalRainGame.Global.EnemyProjectiles.Add(LeftWingOutsideBullet);

                //Right Side
                Bullet RightWingOutsideBullet = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                RightWingOutsideBullet.Rotation = this.Rotation;
                RightWingOutsideBullet.Direction = this.FrontDirection;
                RightWingOutsideBullet.Center = this.RightWingOutsideFireLocation;
                MetalRainGame.Global.EnemyProjectiles.Add(RightWingOutsideBullet);
            }
        }

        /// <summary>
        /// Defines the property Left Outside Wing Fire Location. Used to calculate off if from the middle
        /// both perpendicular and the forward direction
        /// </summary>
        protected Vector2 LeftWingOutsideFireLocation
        {
            get
            {
                // FrontDirection must be non-zero, since normalizing a zero vector gives NaN
                // components and the fire point with them.
                Vector2 forward = Vector2.Normalize(this.FrontDirection);
                // (forward.Y, -forward.X) is forward turned a quarter turn. For forward (0, 1) it
                // is (1, 0), so this point is Center + (0, 10) + (58, 0) = Center + (58, 10).
                Vector2 perpendicular = Vector2.Normalize(new Vector2(forward.Y, -forward.X));
                // These match the right side's offsets, which keeps the two outer shots mirrored
                // about the ship's centre line.
                float forwardOffset = 10;
                float perpenOffset = 58;
                return Center + forward * forwardOffset + perpendicular * perpenOffset;
            }
        }

        /// <summary>
        /// Defines the property Right Outside Wing Fire Location. Used to calculate off if from the middle
        /// both perpendicular and the forward direction
        /// </summary>
        protected Vector2 RightWingOutsideFireLocation
        {
            get
            {
                Vector2 forward = Vector2.Normalize(this.FrontDirection);
                // Negating the quarter-turned vector puts this point on the opposite side: for
                // forward (0, 1) it is Center + (-58, 10).
                Vector2 perpendicular = Vector2.Normalize(Vector2.Negate(new Vector2(forward.Y, -forward.X)));
                float forwardOffset = 10;
                float perpenOffset = 58;
                return Center + forward * forwardOffset + perpendicular * perpenOffset;
            }
        }

        /// <summary>
        /// Override the GeneratePath method to include a couple extra paths for the Dominator6
        /// </summary>
        /// <param name="target">The primitive that the dominator is to follow and target</param>
        internal override void GeneratePath(Primitive target, float rateMultiplier)
        {
            // Next's upper bound is exclusive, so this draws 0 to 12. RandomPathLockOn sits on 0,
            // 6 and 12, giving it 3 of 13 chances.
            int randomState = Globals.Rand.Next(0, 13);
            // Next(-7000, -1500) gives -7000 to -1501, so speed runs from -7.0 to -1.501 and is
            // always negative. Every path gets it scaled, e.g. -4 * 1.5 = -6.
            float speed = (float)(0.001 * Globals.Rand.Next(-7000, -1500));
            // Ranges from 25.0 to 299.999 and is read only by case 7, where it is not scaled by
            // rateMultiplier.
            float lissajousAmplitude = (float)(0.001 * Globals.Rand.Next(25000, 300000));
            // Ranges from 0.010 to 3.999 and is read only by case 7.
            float lissajousFreqMultiplier = (float)(0.001 * Globals.Rand.Next(10, 4000));
            switch (randomState)
            {
                case 0:
                    this._path = new RandomPathLockOn(target, speed * rateMultiplier);
                    break;
                case 1:
                    this._path = new SinePathLockOn(target, speed * rateMultiplier);
                    break;
                case 2:
                    this._path = new QuadraticPathLockOn(target, speed * rateMultiplier);
                    break;
                case 3:
                    this._path = new CubicPathLockOn(target, speed * rateMultiplier);
                    break;
                case 4:
                    this._path = new HoverPathLockOn(target, speed * rateMultiplier);
                    break;
                case 5:
                    this._path = new KamikazePath(target, speed * rateMultiplier);
                    break;
                case 6:
                    this._path = new RandomPathLockOn(target, speed * rateMultiplier);
                    break;
                case 7:
                    this._path = new SinePathLockOn(target, lissajousAmplitude, lissajousFreqMultiplier, speed * rateMultiplier);
                    break;
                // Cases 8 to 11 pass fixed curve coefficients, so only their speed varies from one
                // ship to the next.
                case 8:
                    this._path = new QuadraticPathLockOn(target, -0.0008f, 0.04f, 500, speed * rateMultiplier);
                    break;
                case 9:
                    this._path = new QuadraticPathLockOn(target, -0.003f, 2.7f, -100, speed * rateMultiplier);
                    break;
                case 10:
                    this._path = new QuadraticPathLockOn(target, 0.003f, -2.7f, 700, speed * rateMultiplier);
                    break;
                case 11:
                    this._path = new CubicPathLockOn(target, 0.000006f, -0.001f, -0.7f, 360, speed * rateMultiplier);
                    break;
                case 12:
                    this._path = new RandomPathLockOn(target, speed* rateMultiplier);
                    break;
                default:
                    this._path = new StraightPath(target, this.FrontDirection, speed * rateMultiplier);
                    break;
            }
        }
    }
}
