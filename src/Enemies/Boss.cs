/*
 * Drives a boss enemy through three timers that all advance from Update. HandleStates counts
 * updates and calls Fire on a fixed stride. It also moves the fire pattern from one shot to three,
 * five and seven as health falls or time passes. A laser countdown starts a charge sound near its
 * end, then fires a growing Laser and records where the boss stood. A teleport countdown runs only
 * while the laser is far off; it sends the boss to a screen edge, turns it around there, and
 * queues a LaserStructure beside the last laser position. Subclasses replace Initialize, teleport
 * and Fire and keep this loop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using MetalRain.Paths;
using MetalRain.Projectiles;
using MetalRain.Resources;
using MetalRain.Explosions;

namespace MetalRain.Enemies
{
    public class Boss : Enemy
    {
        /// <summary>
        /// Updates between volleys. HandleStates fires whenever the counter is a multiple of this,
        /// so after a state change resets the counter to 0, shots come at 0, 15, 30 and so on;
        /// state Seven wraps the counter at 16, which changes that spacing.
        /// </summary>
        internal const int FIRE_DELAY = 15;
        /// <summary>
        /// Set by Explode so the death explosion is added once, even though Update calls Explode on
        /// every update after death.
        /// </summary>
        internal bool exploded;
        /// <summary>
        /// Current fire pattern, which picks how many bullets Fire spawns; it only moves forward,
        /// from One to Three to Five to Seven.
        /// </summary>
        internal BossBulletState _bulletState;

        /// <summary>
        /// Its Stopped state gates Fire: a volley is only spawned when this sound is not playing.
        /// </summary>
        internal SoundEffectInstance _bulletFire;
        internal SoundEffectInstance _chargingUp;

        /// <summary>
        /// Counts updates within the current bullet state; reset to 0 on each state change and kept
        /// within 0 to 15 in state Seven.
        /// </summary>
        internal int _updateCounter;

        #region TeleportingVariables
        //Variables for the teleporting
        protected int teleportCountDown;
        /// <summary>
        /// True while the boss uses its starting pose (rotation 180, HoverPath with rate -4); it
        /// also picks which side FireLaser and teleport place their projectiles on.
        /// </summary>
        protected bool right;
        /// <summary>
        /// True from the start of a teleport until the boss reaches the screen edge; while set, the
        /// laser countdown is frozen.
        /// </summary>
        protected bool exitingScreen;
        #endregion

        #region Laser Variables
        //Vairables for the firing
        protected int laserCountDown;
        /// <summary>
        /// Keeps the charge sound to one play per laser cycle.
        /// </summary>
        protected bool charging;
        /// <summary>
        /// Last laser fired, kept so Update can keep growing its scale after launch.
        /// </summary>
        protected Laser laser;
        protected Color laserColor;
        #endregion

        #region Laser Base Variables
        //Variables for the laser base firing
        protected LaserStructure laserStructure;
        /// <summary>
        /// Updates left before the queued LaserStructure spawns; it only counts down while exiting
        /// is set.
        /// </summary>
        protected int laserStructureDelay;
        /// <summary>
        /// Spawn point for the next LaserStructure, 100 units to one side of firingLocation.
        /// </summary>
        protected Vector2 laserStructureCenter;
        /// <summary>
        /// Set by teleport to queue one LaserStructure and cleared when it spawns, independently of
        /// exitingScreen.
        /// </summary>
        protected bool exiting;
        #endregion

        #region Firing Laser Variables
        //Varaibles for the fire laser method;
        protected Vector2 frontDir;
        /// <summary>
        /// Boss center at the last FireLaser call. The next teleport places the LaserStructure
        /// relative to it, so before any laser it is the zero vector.
        /// </summary>
        protected Vector2 firingLocation;
        #endregion

        //Health Variables
        protected float _maxHealth;
        /// <summary>
        /// Compared with _maxHealth in the state handlers to advance the bullet pattern.
        /// </summary>
        protected float _currentHealth;

        #region Constructors
        /// <summary>
        /// Uses the global boss textures; the hitbox is stored in _hitbox before Initialize runs.
        /// </summary>
        public Boss(Vector2 center)
            : base(MetalRainGame.Global.BossHitBox, MetalRainGame.Global.Boss1Texture, center)
        {
            _hitbox = MetalRainGame.Global.BossHitBox;
            Initialize();
        }

        /// <summary>
        /// Every constructor stores the hitbox and then calls the virtual Initialize, so a subclass
        /// override runs here, before the subclass constructor body.
        /// </summary>
        public Boss(Texture2D hitbox, Texture2D texture) :
            base(hitbox, texture)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Boss(Texture2D hitbox, Texture2D texture, Vector2 center) :
            base(hitbox, texture, center)
        {
            _hitbox = hitbox;
            Initialize();
        }
        public Boss(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity)
            : base(hitbox, texture, center, velocity)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Boss(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(hitbox, texture, center, velocity, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Boss(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(hitbox, texture, center, direction, speed)
        {
            _hitbox = hitbox;
            Initialize();
        }

        public Boss(Texture2D hitbox, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(hitbox, texture, center, direction, speed, scale, rotation)
        {
            _hitbox = hitbox;
            Initialize();
        }
        #endregion

        /// <summary>
        /// Sets the starting value of every timer and flag that Update relies on; an override that
        /// does not call this must set all of them itself, as Boss5 does.
        /// </summary>
        protected virtual void Initialize()
        {
            _bulletFire = MetalRainGame.Global.BossFireBullet.CreateInstance();
            _bulletFire.Volume = 0.4f;

            _chargingUp = MetalRainGame.Global.LaserCharging.CreateInstance();
            _chargingUp.Volume = 1.0f;

            Rotation = 180f;
            _bulletState = BossBulletState.One;

            _updateCounter = 0;

            // With 5000 health, the pattern thresholds of 0.85, 0.65 and 0.35 fall at 4250, 3250
            // and 1750.
            _currentHealth = _maxHealth = 5000f;

            //Set Default bool values
            teleportCountDown = 800;
            // 1500 counted updates until the first laser; the charge sound begins when the count
            // drops to 250.
            laserCountDown = 1500;
            right = true;
            charging = false;
            exitingScreen = false;
            laserStructureDelay = 200;
            exiting = false;

            SetPath(new HoverPath(-4f));

            laserColor = Color.Blue;
        }

        public override void Update()
        {
            if (IsAlive)
            {
                // Runs before the teleport and laser timers, so bullets keep firing while the boss
                // crosses the screen.
                HandleStates();

                // Set when a teleport starts. The first LaserStructure spawns 201 updates later
                // and later ones 200, because the decrement also runs on the spawning update. It
                // appears at laserStructureCenter and travels along the direction the boss faced
                // when it left.
                if (exiting)
                {
                    if (laserStructureDelay == 0)
                    {
                        laserStructure = new LaserStructure(MetalRainGame.Global.LaserFireStructure, laserStructureCenter);
                        laserStructure.Scale = .2f;
                        laserStructure.Fire(frontDir);
                        MetalRainGame.Global.EnemyProjectiles.Add(laserStructure);
                        exiting = false;
                        laserStructureDelay = 200;
                    }
                    laserStructureDelay--;
                }

                if (laser != null)
                {
                    // Grows by 0.1 per update from the 0 set in FireLaser; the check comes before
                    // the add, so growth stops just past 10, about 101 updates after firing.
                    if (laser.Scale <= 10.0f)
                        laser.Scale += .1f;
                }

                // Checked before the decrement below, so the laser fires on the update after the
                // count reaches 0; charging is cleared so the next cycle plays the sound again.
                if (laserCountDown == 0)
                {
                    FireLaser();
                    laserCountDown = 1500;
                    charging = false;
                }

                // Moves the boss along whichever path Initialize or teleport last set.
                _path.CalculatePath(this);

                // Teleport timing and the edge checks only advance while more than 250 laser
                // updates remain, so the boss holds its side during the charge and the shot.
                if (laserCountDown > 250)
                {
                    teleport();
                }

                // Freezing the laser timer during an exit also keeps it above 250, so teleport
                // keeps running until the edge is reached.
                if (!exitingScreen)
                {
                    if (laserCountDown <= 250 && !charging)
                    {
                        if (MetalRainGame.Global.PlayAudio)
                            _chargingUp.Play();
                        charging = true;
                    }

                    laserCountDown--;
                }

            }

            base.Update();

            // The big explosion marks the death, once the update above has applied the damage.
            if (!IsAlive)
                Explode();
        }

        /// <summary>
        /// This method is sued to teleport the boss throughout the level
        /// </summary>
        protected virtual void teleport()
        {
            // The timer is reset to 800 and the decrement at the end runs on the same call, so a
            // teleport starts every 800 teleport calls.
            if (teleportCountDown == 0)
            {
                teleportCountDown = 800;

                // Only one of these two blocks runs, since neither changes right. The structure
                // goes 100 units right of firingLocation when right is set, left otherwise, and
                // frontDir keeps the facing it will fire along.
                if (right)
                {
                    laserStructureCenter = new Vector2(firingLocation.X + 100, firingLocation.Y);
                    SetPath(new StraightPath(4f));
                    exitingScreen = true;
                    frontDir = FrontDirection;
                }

                if (!right)
                {
                    laserStructureCenter = new Vector2(firingLocation.X - 100, firingLocation.Y);
                    SetPath(new StraightPath(-4f));
                    exitingScreen = true;
                    frontDir = FrontDirection;
                }
                exiting = true;
            }

            // At X 1056 or beyond, the boss turns to rotation 0, switches to HoverPathLeft and
            // flips right; this ends the exit and unfreezes the laser timer.
            if (right && exitingScreen)
            {
                if (Center.X >= 1056f)
                {
                    Rotation = 0;
                    SetPath(new HoverPathLeft(4f));
                    right = false;
                    exitingScreen = false;
                }
            }

            // Mirror case: at X -96 or less, it returns to rotation 180 and HoverPath with rate
            // -4.
            if (!right && exitingScreen)
            {
                if (Center.X <= -96)
                {
                    Rotation = 180f;
                    SetPath(new HoverPath(-4f));
                    right = true;
                    exitingScreen = false;
                }
            }

            teleportCountDown--;
        }

        /// <summary>
        /// This method creates a Laser projectile and adds it to the enemy projectile list
        /// </summary>
        protected virtual void FireLaser()
        {
            // The laser is centered at twice the boss X when right is set, otherwise at minus
            // twice, and fired toward -X or +X. For a boss at X 700 that is 1400 or -1400. It
            // starts at scale 0, and Update grows it.
            laser = new Laser(MetalRainGame.Global.SmallLaserBeam, _center, 2);
            laser.OverlayColor = laserColor;
            if (right)
            {
                laser.Center = new Vector2(Center.X * 2, Center.Y);
                laser.FireLaser(Vector2.Negate(Vector2.UnitX));
            }
            else
            {
                laser.Center = new Vector2(Center.X * -2, Center.Y);
                laser.FireLaser(Vector2.UnitX);
            }
            laser.Scale = 0;
            MetalRainGame.Global.EnemyProjectiles.Add(laser);
            // Recorded for the next teleport's LaserStructure position.
            firingLocation = Center;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            //This is the basic function, kind of redundant, but it's good to have for inheritance
            base.Draw(spriteBatch);
            // Set after base.Draw, so it can only affect later draw calls.
            ShouldDraw = IsAlive;
        }

        #region StateHandlingMethods
        /// <summary>
        /// Called once per living update. A state handler may reset the counter to 0, which is a
        /// multiple of FIRE_DELAY, so a volley follows on the same update as each state change.
        /// </summary>
        protected void HandleStates()
        {
            _updateCounter++;
            switch (_bulletState)
            {
                case BossBulletState.One:
                    HandleBulletStateOne();
                    break;
                case BossBulletState.Three:
                    HandleBulletStateThree();
                    break;
                case BossBulletState.Five:
                    HandleBulletStateFive();
                    break;
                case BossBulletState.Seven:
                    HandleBulletStateSeven();
                    break;
            }

            if (_updateCounter % FIRE_DELAY == 0)
            {
                Fire();
            }
        }

        protected void HandleBulletStateSeven()
        {
            // The counter reaches 15 and then 0 on consecutive updates, both multiples of 15.
            // State Seven therefore tries two volleys back to back every 16 updates, and the
            // second is dropped if the fire sound is still playing.
            _updateCounter = _updateCounter % 16;
        }

        protected void HandleBulletStateFive()
        {
            // Moves to Seven after more than 3600 updates in this state or once health falls below
            // 35% of max. Seven has no exit.
            if (_updateCounter > 3600 || (_currentHealth / _maxHealth) < 0.35f)
            {
                _updateCounter = 0;

                _bulletState = BossBulletState.Seven;
            }
        }

        protected void HandleBulletStateThree()
        {
            // Moves to Five on time or once health falls below 65%; a big hit can skip straight
            // through to Seven on later updates.
            if (_updateCounter > 3600 || (_currentHealth / _maxHealth) < 0.65f)
            {
                _updateCounter = 0;

                _bulletState = BossBulletState.Five;
            }
        }

        protected void HandleBulletStateOne()
        {
            // Either trigger is enough. With 5000 max health, dropping to 4249 moves the pattern
            // to Three on the next update.
            if (_updateCounter > 3600 || (_currentHealth / _maxHealth) < 0.85f)
            {
                _updateCounter = 0;

                _bulletState = BossBulletState.Three;
            }
        }
        #endregion

        /// <summary>
        /// Skips the whole volley while the fire sound is playing, so with audio on the spacing
        /// also depends on the sound's length; with audio off the instance never plays and stays
        /// Stopped.
        /// </summary>
        public override void Fire()
        {
            if (_bulletFire.State == SoundState.Stopped)
            {
                if (MetalRainGame.Global.PlayAudio)
                {
                    _bulletFire.Play();
                }

                // Each case jumps with goto to the smaller ones, so Seven spawns 7 bullets, Five
                // 5, Three 3 and One 1, all sharing the boss rotation.
                switch (_bulletState)
                {
                    case BossBulletState.Seven:
                        Bullet projG = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                        projG.Rotation = Rotation;
                        projG.Direction = FrontDirection;
                        projG.Center = LeftWingOutsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projG);

                        Bullet projH = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                        projH.Rotation = Rotation;
                        projH.Direction = FrontDirection;
                        projH.Center = RightWingOutsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projH);

                        goto case BossBulletState.Five;
                    case BossBulletState.Five:
                        Bullet projD = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                        projD.Rotation = Rotation;
                        // This wing pair travels along Direction instead of FrontDirection.
                        projD.Direction = Direction;
                        projD.Center = LeftWingMiddleFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projD);

                        Bullet projE = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                        projE.Rotation = Rotation;
                        projE.Direction = Direction;
                        projE.Center = RightWingMiddleFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projE);

                        goto case BossBulletState.Three;

                    case BossBulletState.Three:
                        Bullet projB = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                        projB.Rotation = Rotation;
                        projB.Direction = FrontDirection;
                        projB.Center = LeftWingInsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projB);

                        Bullet projC = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                        projC.Rotation = Rotation;
                        projC.Direction = FrontDirection;
                        projC.Center = RightWingInsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projC);

                        goto case BossBulletState.One;
                    case BossBulletState.One:
                        Bullet projA = new Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                        projA.Rotation = Rotation;
                        projA.Direction = FrontDirection;
                        projA.Center = CenterFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projA);

                        break;
                }
            }
        }

        #region FireLocationProperties
        /// <summary>
        /// 65 units along FrontDirection from the center; unlike the wing spots, it does not
        /// normalize first.
        /// </summary>
        protected Vector2 CenterFireLocation
        {
            get
            {
                return Center + (FrontDirection * 65);
            }
        }

        protected Vector2 LeftWingInsideFireLocation
        {
            get
            {
                Vector2 normFront = Vector2.Normalize(FrontDirection);
                // The side vector (y, -x) is perpendicular to the front: for a front of (1, 0) it
                // is (0, -1), which puts this spot at Center + (62, -12).
                Vector2 normSide = Vector2.Normalize(new Vector2(normFront.Y, -normFront.X));
                return Center + (normFront * 62) + (normSide * 12);
            }
        }

        protected Vector2 LeftWingMiddleFireLocation
        {
            get
            {
                Vector2 normFront = Vector2.Normalize(FrontDirection);
                Vector2 normSide = Vector2.Normalize(new Vector2(normFront.Y, -normFront.X));
                return Center + (normFront * 40) + (normSide * 28);
            }
        }

        protected Vector2 LeftWingOutsideFireLocation
        {
            get
            {
                Vector2 normFront = Vector2.Normalize(FrontDirection);
                Vector2 normSide = Vector2.Normalize(new Vector2(normFront.Y, -normFront.X));
                // The outside spots sit 58 units aside and only 10 forward; the inside ones sit 62
                // forward and 12 aside.
                return Center + (normFront * 10) + (normSide * 58);
            }
        }

        protected Vector2 RightWingInsideFireLocation
        {
            get
            {
                Vector2 normFront = Vector2.Normalize(FrontDirection);
                // Negating the side vector mirrors the left spots; with a front of (1, 0) this one
                // is Center + (62, 12).
                Vector2 normSide = Vector2.Normalize(Vector2.Negate(new Vector2(normFront.Y, -normFront.X)));
                return Center + (normFront * 62) + (normSide * 12);
            }
        }

        /// <summary>
        /// Adds one explosion of scale 4 at the current center; later calls do nothing.
        /// </summary>
        public void Explode()
        {
            if (!exploded)
            {
                MetalRainGame.Global.Explosions.Add(new Explosion(Center, 4f));
                exploded = true;
            }
        }

        protected Vector2 RightWingMiddleFireLocation
        {
            get
            {
                Vector2 normFront = Vector2.Normalize(FrontDirection);
                Vector2 normSide = Vector2.Normalize(Vector2.Negate(new Vector2(normFront.Y, -normFront.X)));
                return Center + (normFront * 40) + (normSide * 28);
            }
        }

        protected Vector2 RightWingOutsideFireLocation
        {
            get
            {
                Vector2 normFront = Vector2.Normalize(FrontDirection);
                Vector2 normSide = Vector2.Normalize(Vector2.Negate(new Vector2(normFront.Y, -normFront.X)));
                return Center + (normFront * 10) + (normSide * 58);
            }
        }
        #endregion

        /// <summary>
        /// Backed by _currentHealth, so damage written through this property drives the bullet
        /// state changes.
        /// </summary>
        public override float Health
        {
            get
            {
                return _currentHealth;
            }
            set
            {
                _currentHealth = value;
            }
        }

        public override float MaxHealth
        {
            get
            {
                return _maxHealth;
            }
            set
            {
                _maxHealth = value;
            }
        }
    }
}
