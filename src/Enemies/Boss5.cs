/*
 * Defines a stronger boss that reuses the Boss update loop but aims everything at the player. It
 * follows player-tracking paths. When it leaves the screen during a teleport, it jumps to a fixed
 * start position. It fires missiles that take the player as target instead of bullets, in the same
 * one-to-seven pattern.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Paths;

namespace MetalRain.Enemies
{
    class Boss5 : Boss
    {
        /// <summary>
        /// Target for every path and missile; set once in the constructor.
        /// </summary>
        private readonly Player _player;

        public Boss5(Player player, Vector2 center)
            : base(MetalRainGame.Global.EndBossHitBox, MetalRainGame.Global.EndBossTexture, center)
        {
            _player = player;

            // Second run of Initialize. The base constructor already reached this override through
            // the virtual call before _player was assigned, so that first path was built with a
            // null target. Calling again rebuilds the path and resets every timer with the real
            // player.
            Initialize();
        }

        /// <summary>
        /// Replaces Boss.Initialize entirely. With 15000 health, the 85%, 65% and 35% thresholds
        /// fall at 12750, 9750 and 5250.
        /// </summary>
        protected override void Initialize()
        {
            _bulletFire = MetalRainGame.Global.BossFireBullet.CreateInstance();
            _bulletFire.Volume = 0.4f;

            _chargingUp = MetalRainGame.Global.LaserCharging.CreateInstance();
            _chargingUp.Volume = 1.0f;

            Rotation = 180f;
            _bulletState = BossBulletState.One;

            _updateCounter = 0;

            _currentHealth = _maxHealth = 15000f;

            //Set Default bool values
            teleportCountDown = 800;
            laserCountDown = 1500;
            right = true;
            charging = false;
            exitingScreen = false;
            laserStructureDelay = 200;
            exiting = false;

            SetPath(new RandomPathLockOn(_player, -4f));

            laserColor = Color.DarkMagenta;
        }

        protected override void teleport()
        {
            if (teleportCountDown == 0)
            {
                teleportCountDown = 800;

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

            // Same timing and edge checks as Boss.teleport. At an edge, the boss is also moved to
            // a stored start position rather than turning where it stands.
            if (right && exitingScreen)
            {
                if (Center.X >= 1056f)
                {
                    Rotation = 0;
                    Center = MetalRainGame.Global.BossLeftStartPos;
                    SetPath(new RandomPathLeftLockOn(_player, 4f));
                    right = false;
                    exitingScreen = false;
                }
            }

            if (!right && exitingScreen)
            {
                if (Center.X <= -96)
                {
                    Rotation = 180f;
                    Center = MetalRainGame.Global.BossStartPos;

                    SetPath(new RandomPathLockOn(_player, -4f));
                    right = true;
                    exitingScreen = false;
                }
            }
            teleportCountDown--;
        }

        /// <summary>
        /// Same sound gate and goto cascade as Boss.Fire, giving 7, 5, 3 or 1 missiles. Each takes
        /// the player as target, and every pair, the middle wings included, launches along
        /// FrontDirection.
        /// </summary>
        public override void Fire()
        {
            if (_bulletFire.State == SoundState.Stopped)
            {
                if (MetalRainGame.Global.PlayAudio)
                {
                    _bulletFire.Play();
                }

                switch (_bulletState)
                {
                    case BossBulletState.Seven:
                        Projectiles.Missile projG = new Projectiles.Missile(MetalRainGame.Global.EnemyBulletTexture, _center,_player);
                        // Fire is called before Center is set, so each missile is placed at its
                        // wing spot after launch.
                        projG.Fire(FrontDirection);
                        projG.Center = LeftWingOutsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projG);

                        Projectiles.Missile projH = new Projectiles.Missile(MetalRainGame.Global.EnemyBulletTexture, _center,_player);
                        projH.Fire(FrontDirection);
                        projH.Center = RightWingOutsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projH);

                        goto case BossBulletState.Five;
                    case BossBulletState.Five:
                        Projectiles.Missile projD = new Projectiles.Missile(MetalRainGame.Global.EnemyBulletTexture, _center,_player);
                        projD.Fire(FrontDirection);
                        projD.Center = LeftWingMiddleFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projD);

                        Projectiles.Missile projE = new Projectiles.Missile(MetalRainGame.Global.EnemyBulletTexture, _center,_player);
                        projE.Fire(FrontDirection);
                        projE.Center = RightWingMiddleFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projE);

                        goto case BossBulletState.Three;

                    case BossBulletState.Three:
                        Projectiles.Missile projB = new Projectiles.Missile(MetalRainGame.Global.EnemyBulletTexture, _center, _player);
                        projB.Fire(FrontDirection);
                        projB.Center = LeftWingInsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projB);

                        Projectiles.Missile projC = new Projectiles.Missile(MetalRainGame.Global.EnemyBulletTexture, _center,_player);
                        projC.Fire(FrontDirection);
                        projC.Center = RightWingInsideFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projC);

                        goto case BossBulletState.One;
                    case BossBulletState.One:
                        Projectiles.Missile projA = new Projectiles.Missile(MetalRainGame.Global.EnemyBulletTexture, _center,_player);
                        projA.Fire(FrontDirection);
                        projA.Center = CenterFireLocation;
                        MetalRainGame.Global.EnemyProjectiles.Add(projA);

                        break;
                }
            }
        }
    }
}
