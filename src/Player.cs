/*
 * Models the player's ship. Each Update reads player one's gamepad and keyboard, moves and rotates
 * the ship inside the world bounds, drives up to three clones, fires bullets, lasers and capture
 * balls into the ship's own ProjectileSet, and takes damage from the global enemy projectiles.
 * Upgrade adds clones in the order _c1, _c2, _c3 and sets _laserState to the clone count.
 * FireLaser and useShadows spend those clones, trading them for a laser or for invincibility and
 * health. When health reaches zero, Death resets the firing state and clones, and invincibility
 * makes the sprite blink by toggling ShouldDraw every frame until its timer runs out.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Projectiles;
using MetalRain.Collision;
using MetalRain.Helpers;
#endregion

namespace MetalRain
{
    public class Player : AnimatedPrimitive, ICollidable
    {
        /// <summary>
        /// Per-frame movement in pixels for a fully deflected stick or a held arrow key. It is also
        /// the per-frame rotation step for the Z/X keys and the triggers.
        /// </summary>
        private const float MOVEMENT_MAGNIFIER = 6f;
        public Clone Clone1
        {
            get { return _c1; }
        }
        public Clone Clone2
        {
            get { return _c2; }
        }
        public Clone Clone3
        {
            get { return _c3; }
        }
        /// <summary>
        /// Returns/Sets the player's score
        /// </summary>
        public int Score
        {
            get { return _score; }
            // Negative scores are stored as zero, so setting -5 leaves Score at 0.
            set { _score = value < 0 ? 0 : value; }
        }

        /// <summary>
        /// Returns the player's missle target
        /// </summary>
        public Primitive MissleTarget
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// Returns/sets the number of times the player has died
        /// </summary>
        public int NumberOfDeaths
        {
            get { return _playerDeaths; }
            set { _playerDeaths = value; }
        }

        /// <summary>
        /// Gets/Sets the player health
        /// </summary>
        public float Health
        {
            get
            {
                return _currentHealth;
            }
            set
            {
                _currentHealth = value;
                // Health may rise above _maxHealth, up to twice it. With the default 250, health
                // 400 plus a bonus of 125 is capped at 500, and any overkill is floored at 0.
                _currentHealth = MathHelper.Clamp(_currentHealth, 0, _maxHealth * 2);
            }
        }

        public bool Invincible
        {
            get { return _invincible; }
        }

        public float MaxHealth
        {
            get { return _maxHealth; }
            set { _maxHealth = value; }
        }

        /// <summary>
        /// Equals the number of clones present, from 0 to 3. Upgrade raises it, while FireLaser,
        /// useShadows and Death reset it to 0. FireLaser picks the laser's size from it.
        /// </summary>
        private int _laserState = 0;
        /// <summary>
        /// Counts down once per live frame and may go negative. Firing a capture ball sets it back
        /// to 50.
        /// </summary>
        private int _captureBallDelay = 0;

        /// <summary>
        /// Holds last frame's pad state, so a left-stick click resets rotation only on the frame it
        /// goes from released to pressed.
        /// </summary>
        GamePadState _previous;

        private ProjectileSet _projectiles;
        private Primitive _target;

        private int _playerDeaths;
        private int _score;
        /// <summary>
        /// Starts at 100000 and drops by one per capture ball. A capture ball can only be fired
        /// while it is above zero.
        /// </summary>
        private int _numCaptureBalls;

        /// <summary>
        /// Frames of invincibility left. While it is positive and _invincible is set,
        /// UpdateProjectiles skips damage and blinks the sprite.
        /// </summary>
        private int _invincibleTime;

        private bool _invincible;

        private Clone _c1;
        private Clone _c2;
        private Clone _c3;
        /// <summary>
        /// _fireRate is the minimum number of frames between shots, and _fireDelay counts the
        /// frames since the last shot. The rate starts at 20 and can be lowered to 10 in the
        /// five-bullet state.
        /// </summary>
        private int _fireRate;
        private int _fireDelay;

        private SoundEffect _bulletFire;
        private PlayerBulletState _bulletState;

        /// <summary>
        /// The hitbox texture sets the frame size passed to the base and supplies the per-pixel
        /// colours used for collision.
        /// </summary>
        private readonly Texture2D _hitbox;
        private Color[,] _textureColor;

        private Rectangle _boundingBox;

        private float _maxHealth;
        private float _currentHealth;
        
        #region Constructors
        /// <summary>
        /// Every constructor reads hitbox.Width and hitbox.Height in its base call, so hitbox must
        /// not be null.
        /// </summary>
        public Player(Texture2D hitbox, Texture2D texture)
            : base(hitbox.Width, hitbox.Height, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Player(Texture2D hitbox, Texture2D texture, Vector2 center)
            : base(hitbox.Width, hitbox.Height, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Player(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox.Width, hitbox.Height, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Player(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox.Width, hitbox.Height, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Player(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox.Width, hitbox.Height, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();

        }
        public Player(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox.Width, hitbox.Height, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        #endregion

        /// <summary>
        /// Sets the default parameters for a player
        /// </summary>
        private void Initialize()
        {
            // Seeding from the live pad means a left stick already held down at creation is not
            // read as a new press on the first Update.
            _previous = GamePad.GetState(PlayerIndex.One);

            _bulletFire = MetalRainGame.Global.PlayerFireBullet;

            _projectiles = new ProjectileSet(this, true);
            _bulletState = PlayerBulletState.One;
            _boundingBox = new Rectangle(0, 0, _frameWidth, _frameHeight);
            _textureColor = ConversionHelper.GetCollorArray(_hitbox);
            // Full health and the maximum are both 250, so the Health setter caps health at 500.
            _currentHealth = _maxHealth = 250;
            // Publishing the set globally gives other code access to the player's shots.
            MetalRainGame.Global.PlayerProjectiles = _projectiles;
            _score = 0;
            _numCaptureBalls = 100000;
            _playerDeaths = 0;
            _invincible = false;
            _invincibleTime = 200;
            _fireRate = 20;
            _fireDelay = 0;
            _c1 = null;
            _c2 = null;
            _c3 = null;
        }

        /// <summary>
        /// Steps the spread from One to Three to Five. Once at Five, each call cuts _fireRate by 2
        /// while it is at least 12, so the rate goes 20, 18, 16, 14, 12, 10 and then stays at 10.
        /// </summary>
        public void IncreaseBulletFireRate()
        {
            switch (_bulletState)
            {
                case PlayerBulletState.One:
                    _bulletState = PlayerBulletState.Three;
                    break;
                case PlayerBulletState.Three:
                    _bulletState = PlayerBulletState.Five;
                    break;
                case PlayerBulletState.Five:
                    if (_fireRate >= 12)
                        _fireRate -= 2;
                    break;
            }
        }

        /// <summary>
        /// Undoes one step. Leaving Five restores the base rate of 20, so the next climb starts
        /// over. At One it does nothing.
        /// </summary>
        public void DecreaseBulletFireRate()
        {
            switch (_bulletState)
            {
                case PlayerBulletState.Five:
                    _fireRate = 20;
                    _bulletState = PlayerBulletState.Three;
                    break;
                case PlayerBulletState.Three:
                    _bulletState = PlayerBulletState.One;
                    break;
            }
        }

        #region Overrides
        /// <summary>
        /// Overrides the base Update method
        /// 
        /// Animates the Player ship,
        /// Updates fire delay,
        /// Updates health,
        /// Allows the player to move,
        /// Rotate,
        /// turn shields on and off,
        /// Fire orbital guns and lasers,
        /// Fire capture ball,
        /// 
        /// </summary>
        public override void Update()
        {
            // Counts frames on every Update, including death frames, so Fire can compare it with
            // _fireRate.
            _fireDelay++;
            // On a death frame Death restores health and input is skipped, so play resumes on the
            // next frame.
            if (Health <= 0)
            {
                Death();
            }
            else
            {
                // Once invincibility ends, this shows the ship again in case the last blink toggle
                // left it hidden.
                if (!Invincible)
                {
                    if (ShouldDraw == false)
                    {
                        ShouldDraw = true;
                    }
                }

                if (_c1 != null)
                    _c1.Update();
                if (_c2 != null)
                    _c2.Update();
                if (_c3 != null)
                    _c3.Update();
                Animate();

                GamePadState state = GamePad.GetState(PlayerIndex.One);

                Vector2 newCenter = Center;
                // Thumbstick Y is positive when pushed up, while screen Y grows downward, so Y is
                // subtracted.
                newCenter.Y -= state.ThumbSticks.Left.Y * MOVEMENT_MAGNIFIER;
                newCenter.X += state.ThumbSticks.Left.X * MOVEMENT_MAGNIFIER;

                // Keyboard allows player to move with keyboard
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Up))
                    newCenter.Y -= MOVEMENT_MAGNIFIER;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Down))
                    newCenter.Y += MOVEMENT_MAGNIFIER;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Left))
                    newCenter.X -= MOVEMENT_MAGNIFIER;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Right))
                    newCenter.X += MOVEMENT_MAGNIFIER;

                // Keeps the ship's center 60 pixels inside the left and right edges. It may go 10
                // pixels above the top but stops 120 pixels short of the bottom. For example, with
                // a world from 0 to 1000 wide, X stays within 60 to 940.
                newCenter.X = MathHelper.Clamp(newCenter.X, MetalRainGame.Global.WorldBound.Left + 60, MetalRainGame.Global.WorldBound.Right - 60);
                newCenter.Y = MathHelper.Clamp(newCenter.Y, MetalRainGame.Global.WorldBound.Top - 10, MetalRainGame.Global.WorldBound.Bottom - 120);

                Center = newCenter;

                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Z))
                    Rotation -= MOVEMENT_MAGNIFIER;
                if (Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.X))
                    Rotation += MOVEMENT_MAGNIFIER;

                // Trigger pressure runs from 0 to 1, so a half-pulled trigger turns the ship by
                // half a step per frame.
                Rotation = Rotation + state.Triggers.Right * MOVEMENT_MAGNIFIER;
                Rotation = Rotation - state.Triggers.Left * MOVEMENT_MAGNIFIER;
                // Clones follow the ship's rotation every frame. The rear clone adds 180 so it
                // faces the opposite way.
                if (_c1 != null)
                {
                    _c1.Rotation = Rotation;
                }
                if (_c2 != null)
                {
                    _c2.Rotation = Rotation;
                }
                if (_c3 != null)
                {
                    _c3.Rotation = Rotation + 180;
                }
                // Only the released-to-pressed transition counts, so holding the stick click does
                // not keep zeroing the rotation.
                if (_previous.Buttons.LeftStick == ButtonState.Released && state.Buttons.LeftStick == ButtonState.Pressed)
                    Rotation = 0;
                // Y is checked every frame it is held, but useShadows removes the clones it
                // spends, so the frames after the first do nothing until clones return.
                if (state.Buttons.Y == ButtonState.Pressed || Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Y))
                    useShadows();

                // Fire is called every frame the button is held, and Fire enforces the rate itself
                // through _fireDelay.
                if (state.Buttons.A == ButtonState.Pressed || Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Space))
                    Fire();
                // The laser needs at least one clone, since _laserState is zero without one.
                if (state.Buttons.B == ButtonState.Pressed || Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.Q))
                    if (_laserState != 0)
                        FireLaser();
                // The delay counts down before the check, so a shot 50 frames after the last one
                // is allowed.
                _captureBallDelay--;
                // Capture balls need a free clone slot and a 50-frame cooldown, since the delay
                // counts down every frame.
                if ((state.Buttons.X == ButtonState.Pressed || Keyboard.GetState(PlayerIndex.One).IsKeyDown(Keys.W)) 
                    && (_numCaptureBalls > 0 && _captureBallDelay <= 0) && _c3 == null)
                {
                    _captureBallDelay = 50;
                    FireCaptureBall();
                }
                // Besides updating shots, this also runs the invincibility countdown and applies
                // incoming damage.
                UpdateProjectiles();

                // This runs only while alive, so after a death frame the older state is kept for
                // edge detection.
                _previous = state;
            }
        }

        /// <summary>
        /// Spends every clone for invincibility and health, and more clones give more. Three clones
        /// give 1000 frames and half of max health (125 at 250), two give 500 frames and a quarter
        /// (62.5), and one gives 200 frames and an eighth (31.25). With no clones nothing happens,
        /// and the Health setter still caps the result.
        /// </summary>
        private void useShadows()
        {
            if (_c3 != null)
            {
                _invincible = true;
                _invincibleTime = 1000;
                Health += MaxHealth / 2;
                _c3 = null;
                _c2 = null;
                _c1 = null;
                _laserState = 0;
            }
            else if (_c2 != null)
            {
                _invincibleTime = 500;
                _invincible = true;
                Health += MaxHealth / 4;
                _c2 = null;
                _c1 = null;
                _laserState = 0;
            }
            else if (_c1 != null)
            {
                _invincibleTime = 200;
                _invincible = true;
                Health += MaxHealth / 8;
                _c1 = null;
                _laserState = 0;
            }
        }

        /// <summary>
        /// Sets all values to a death state
        /// </summary>
        public void Reset()
        {
            // Death adds one to the death count, so subtracting it here leaves the count as it
            // was.
            Death();
            _playerDeaths--;
        }
        /// <summary>
        /// Sets all values to a death state
        /// </summary>
        private void Death()
        {
            // The bullet spread, fire rate and health go back to their defaults and all clones are
            // lost. Invincibility lasts for whatever _invincibleTime holds, and UpdateProjectiles
            // resets that to 200 whenever invincibility ends.
            _bulletState = PlayerBulletState.One;
            _c1 = null; _c2 = null; _c3 = null; _laserState = 0;
            _playerDeaths++;
            _invincible = true;
            Health = _maxHealth;
            _fireRate = 20;
        }

        public bool isInvincible()
        {
            return _invincible;
        }

        /// <summary>
        /// Updates the playerProjectiles
        /// Is a seperate function incase we 
        /// decide to utilize different set
        /// </summary>
        private void UpdateProjectiles()
        {
            // While invincible, this flips visibility each frame to blink the ship and takes no
            // damage. When the timer reaches zero, it clears the flag, resets the timer to 200 for
            // next time, and applies hits. Hits on clones cost the player a quarter, so 40 clone
            // damage removes 10 health.
            _projectiles.Update();
            if (_invincible && _invincibleTime > 0)
            {
                ShouldDraw = !ShouldDraw;
                _invincibleTime--;
            }
            else
            {
                _invincible = false;
                _invincibleTime = 200;
                Health -= MetalRainGame.Global.EnemyProjectiles.CheckForCollision(this);
                float cloneDamage = 0f;
                if ( _c1 != null )
                {
                    cloneDamage += MetalRainGame.Global.EnemyProjectiles.CheckForCollision(_c1);
                }
                if ( _c2 != null )
                {
                    cloneDamage += MetalRainGame.Global.EnemyProjectiles.CheckForCollision(_c2);
                }
                if ( _c3 != null )
                {
                    cloneDamage += MetalRainGame.Global.EnemyProjectiles.CheckForCollision(_c3);
                }

                Health -= cloneDamage * .25f;
            }

        }

        /// <summary>
        /// Calls the draw the projectile set
        /// </summary>
        /// <param name="spriteBatch"></param>
        private void DrawProjectiles(SpriteBatch spriteBatch)
        {
            _projectiles.Draw(spriteBatch);
        }

        /// <summary>
        /// Overrides the base Draw method
        /// 
        /// Draws the player sprite to the screen
        /// </summary>
        /// <param name="spriteBatch">The spritebatch drawing mechanism</param>
        public override void Draw(SpriteBatch spriteBatch)
        {
             // Projectiles are drawn first and the ship last, so the ship appears above its clones
             // and shots.
             DrawProjectiles(spriteBatch);

            if (_c1 != null)
            {
                _c1.Draw(spriteBatch);
            }
            if (_c2 != null)
            {
                _c2.Draw(spriteBatch);
            }
            if (_c3 != null)
            {
                _c3.Draw(spriteBatch);
            }

            base.Draw(spriteBatch);
        }
        #endregion

        public void FireCaptureBall()
        {
            // The ball is created at the ship's center, then moved to the nose after its direction
            // is set.
            CaptureBall high = new CaptureBall(MetalRainGame.Global.CaptureBall, _center, this);
            high.FireCaptureBall(FrontDirection);
            high.Center = CenterFireLocation;
            _projectiles.Add(high);
            _numCaptureBalls--;
        }

        /// <summary>
        /// Fills the first empty slot, in the order Top, Bottom, Behind, and sets _laserState to
        /// the new clone count. With all three slots full it does nothing. The Behind clone starts
        /// turned 180 from the ship.
        /// </summary>
        public void Upgrade(Texture2D hitbox, Texture2D texture)
        {

            if (_c1 == null)
            {
                _c1 = new Clone(this, CloneType.Top, hitbox, texture);
                _c1.Rotation = Rotation;
                _laserState = 1;
            }
            else if (_c2 == null)
            {
                _c2 = new Clone(this, CloneType.Bottom, hitbox, texture);
                _c2.Rotation = Rotation;
                _laserState = 2;
            }
            else if (_c3 == null)
            {
                _c3 = new Clone(this, CloneType.Behind, hitbox, texture);
                _c3.Rotation = 180;
                _c3.Rotation += Rotation;
                _laserState = 3;
            }
        }

        /// <summary>
        /// Spends the clones that _laserState counts. State 1 fires a yellow beam at default scale
        /// and removes _c1. State 2 fires a scale-10 beam and removes _c1 and _c2. State 3 fires a
        /// scale-40 beam and removes all three. Each removed clone is hidden before its reference
        /// is dropped. This depends on _laserState matching the clones present, which Upgrade,
        /// useShadows and Death keep in step.
        /// </summary>
        public void FireLaser()
        {
            switch (_laserState)
            {
                case 0:
                    break;
                case 1:
                    Laser fire1 = new Laser(MetalRainGame.Global.SmallLaserBeam, _center, _laserState);
                    fire1.OverlayColor = Color.Yellow;
                    fire1.FireLaser(FrontDirection);
                    fire1.Center = CenterFireLocationForLaserState1;
                    _projectiles.Add(fire1);
                    _laserState = 0;
                    _c1.ShouldDraw = false;
                    _c1 = null;
                    break;
                case 2:
                    Laser fire2 = new Laser(MetalRainGame.Global.SmallLaserBeam, _center, _laserState);
                    fire2.OverlayColor = Color.AliceBlue;
                    fire2.FireLaser(FrontDirection);
                    fire2.Center = CenterFireLocationForLaserState2;
                    fire2.Scale = 10f;
                    _projectiles.Add(fire2);
                    _laserState = 0;
                    _c1.ShouldDraw = false;
                    _c1 = null;
                    _c2.ShouldDraw = false;
                    _c2 = null;
                    break;
                case 3:
                default:
                    Laser fire3 = new Laser(MetalRainGame.Global.SmallLaserBeam, _center, _laserState);
                    fire3.OverlayColor = Color.Yellow;
                    fire3.FireLaser(FrontDirection);
                    fire3.Center = CenterFireLocationForLaserState3;
                    fire3.Scale = 40f;
                    _laserState = 0;
                    _projectiles.Add(fire3);
                    _c1.ShouldDraw = false;
                    _c2.ShouldDraw = false;
                    _c3.ShouldDraw = false;
                    _c1 = null;
                    _c2 = null;
                    _c3 = null;
                    break;
            }
        }

        /// <summary>
        /// Finds the fire location
        /// depending on the states of the player bullet.
        /// 
        /// 1: Fire 1 bullet from nose
        /// 3: Fire a bullet or missile from each inside wing,
        ///     and 1 bullet from the nose
        /// 5: Additionally fire two bullets from the outside
        ///     of the wings.
        /// 
        /// </summary>
        public void Fire()
        {
            // Check the fire delay
            if (_fireDelay >= _fireRate)
            {
                // Reset the delay
                _fireDelay = 0;
                // Play the sound
                _bulletFire.Play();

                #region Clone fire
                // Fire clone bullets
                if (_c1 != null)
                {
                    // Clones fire into the player's own set and share the player's fire delay, so
                    // they shoot on the same frames.
                    _c1.Fire(_projectiles);
                }
                if (_c2 != null)
                {
                    _c2.Fire(_projectiles);
                }
                if (_c3 != null)
                {
                    _c3.Fire(_projectiles);
                }
                #endregion

                #region Fire 5
                // Only the Five state adds the two outer-wing bullets, giving 5 shots per volley
                // against 3 for Three and 1 for One, plus any clone shots.
                if (_bulletState == PlayerBulletState.Five)
                {
                    // Send 2 bullets from the Outside of the wings
                    Bullet newBullet5 = new Bullet(MetalRainGame.Global.PlayerBulletTexture, _center);
                    newBullet5.Rotation = Rotation;
                    newBullet5.Direction = FrontDirection;
                    newBullet5.Center = LeftWingOutsideFireLocation;
                    _projectiles.Add(newBullet5);

                    Bullet newBullet5_1 = new Bullet(MetalRainGame.Global.PlayerBulletTexture, _center);
                    newBullet5_1.Rotation = Rotation;
                    newBullet5_1.Direction = FrontDirection;
                    newBullet5_1.Center = RightWingOutsideFireLocation;
                    _projectiles.Add(newBullet5_1);
                }
                #endregion

                #region Fire 3 or 5
                // The inner wing shots become homing missiles while MissleTarget is set, and plain
                // bullets otherwise.
                if (_bulletState == PlayerBulletState.Five || _bulletState == PlayerBulletState.Three)
                {
                    // Determines whether to fire a bullet or a missile from the inside wings
                    // Send a projectile from the Inside of the wings

                    // if there is no target, shoot a bullet
                    Projectile bulletOrMissleLeft;
                    if (_target == null)
                    {
                        bulletOrMissleLeft = new Bullet(MetalRainGame.Global.PlayerBulletTexture, _center);
                    }
                    else
                    {
                        bulletOrMissleLeft = new Missile(MetalRainGame.Global.PlayerMissileTexture, _center, _target);
                    }
                    bulletOrMissleLeft.Rotation = Rotation;
                    bulletOrMissleLeft.Direction = FrontDirection;
                    bulletOrMissleLeft.Center = LeftWingInsideFireLocation;
                    _projectiles.Add(bulletOrMissleLeft);

                    Projectile bulletOrMissleRight;
                    if (_target == null)
                    {
                        bulletOrMissleRight = new Bullet(MetalRainGame.Global.PlayerBulletTexture, _center);
                    }
                    else
                    {
                        bulletOrMissleRight = new Missile(MetalRainGame.Global.PlayerMissileTexture, _center, _target);
                    }

                    bulletOrMissleRight.Rotation = Rotation;
                    bulletOrMissleRight.Direction = FrontDirection;
                    bulletOrMissleRight.Center = RightWingInsideFireLocation;
                    _projectiles.Add(bulletOrMissleRight);
                }
                #endregion

                #region Fire bullet from Center (1, 3 or 5)
                // In each of the three states the nose bullet fires.
                if (_bulletState == PlayerBulletState.Five || _bulletState == PlayerBulletState.Three
                    || _bulletState == PlayerBulletState.One)
                {
                    Bullet newBullet = new Bullet(MetalRainGame.Global.PlayerBulletTexture, _center);
                    newBullet.Direction = FrontDirection;
                    newBullet.Rotation = Rotation;
                    newBullet.Center = CenterFireLocation;
                    _projectiles.Add(newBullet);
                }
                #endregion
            }
        }

        #region Fire Locations
        /// <summary>
        /// Returns the center of the left hand side of the ship
        /// </summary>
        private Vector2 LeftOfShip
        {
            get
            {
                return new Vector2(Center.X, Center.Y + 20);
            }
        }

        /// <summary>
        /// Returns a vector2 that defines where the nose bullet is fired from
        /// </summary>
        private Vector2 CenterFireLocation
        {
            get
            {
                // Sits 52 units along FrontDirection. Unlike the wing locations it is not
                // normalized first, so the offset scales with FrontDirection's length.
                return Center + FrontDirection * 52;
            }
        }
        private Vector2 CenterFireLocationForLaserState1
        {
            get
            {
                // All three laser states spawn the beam 130 units ahead of the center.
                return Center + FrontDirection * 130;
            }
        }
        private Vector2 CenterFireLocationForLaserState2
        {
            get
            {
                return Center + FrontDirection * 130;
            }
        }
        private Vector2 CenterFireLocationForLaserState3
        {
            get
            {
                return Center + FrontDirection * 130;
            }
        }
        private Vector2 LeftWingInsideFireLocation
        {
            get
            {
                // (dir.Y, -dir.X) turns the heading by 90 degrees toward the ship's left. Facing
                // (1,0) from center (100,100), perp is (0,-1), so the shot starts at (114,68).
                Vector2 dir = Vector2.Normalize(FrontDirection);
                Vector2 perp = Vector2.Normalize(new Vector2(dir.Y, -dir.X));
                return Center + dir * 14 + perp * 32;
            }
        }
        private Vector2 LeftWingOutsideFireLocation
        {
            get
            {
                Vector2 dir = Vector2.Normalize(FrontDirection);
                Vector2 perp = Vector2.Normalize(new Vector2(dir.Y, -dir.X));
                // Facing (1,0) from center (100,100), this gives (110,55), wider and slightly
                // further back than the inner point.
                return Center + dir * 10 + perp * 45;
            }
        }
        private Vector2 RightWingOutsideFireLocation
        {
            get
            {
                Vector2 dir = Vector2.Normalize(FrontDirection);
                // Negating perp mirrors the left offset. Facing (1,0) from center (100,100), this
                // gives (110,145).
                Vector2 perp = Vector2.Normalize(Vector2.Negate(new Vector2(dir.Y, -dir.X)));
                return Center + dir * 10 + perp * 45;
            }
        }
        private Vector2 RightWingInsideFireLocation
        {
            get
            {
                Vector2 dir = Vector2.Normalize(FrontDirection);
                Vector2 perp = Vector2.Normalize(Vector2.Negate(new Vector2(dir.Y, -dir.X)));
                // Uses 13.5 forward and 30 sideways, so facing (1,0) from center (100,100) it
                // gives (113.5,130).
                return Center + dir * 13.5f + perp * 30;
            }
        } 
        #endregion

        #region ICollidable Members

        public Rectangle BoundingBox
        {
            get { return _boundingBox; }
        }

        /// <summary>
        /// Per-pixel colours of the hitbox texture, built once in Initialize for pixel-level
        /// collision tests.
        /// </summary>
        public Color[,] TextureColor
        {
            get { return _textureColor; }
        }
        #endregion


        #region IPrimitive Members

        public Vector2 Origin
        {
            get { return _origin; }
        }

        /// <summary>
        /// Reports Center rather than a corner, so drawing is placed around the ship's center using
        /// Origin.
        /// </summary>
        public Vector2 DrawPosition
        {
            get { return Center; }
        }

        public float RotationAngle
        {
            get { return Rotation; }
        }



        #endregion

        
        /// <summary>
        /// Places each clone 75 units from the center: behind along -X, below along +Y, or above
        /// along -Y. It then rotates that point about the center by Rotation. For center (200,300),
        /// the unrotated points are Behind (125,300), Bottom (200,375) and Top (200,225). Any other
        /// type returns Vector2.Zero.
        /// </summary>
        public Vector2 GetCloneCenter(CloneType type)
        {
            switch (type)
            {
                case CloneType.Behind:
                    return ConversionHelper.RotatePoint(Center -( Vector2.UnitX * 75), Center, Rotation);
                case CloneType.Bottom:
                    return ConversionHelper.RotatePoint(Center + (Vector2.UnitY * 75), Center, Rotation);
                case CloneType.Top:
                    return ConversionHelper.RotatePoint(Center - (Vector2.UnitY * 75), Center, Rotation);
            }
            return Vector2.Zero;
        }


    }
}
