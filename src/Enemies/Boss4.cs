/*
 * Fourth boss, a 7000-health enemy with a red laser colour that switches sides like the third boss
 * and also fires tiered volleys. The constructor stores the player and then calls Initialize,
 * which sets the sounds, timers and the starting right-hand side with a lock-on path. teleport
 * counts down to zero, records a laser-structure position and the current front direction, flies
 * the boss straight off its side, and later brings it back in from the other edge. Fire adds
 * projectiles to the shared enemy projectile list, picking how many from the current bullet state
 * and pacing itself on the firing sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace MetalRain.Enemies
{
    class Boss4 : Boss
    {
        Player player;
        int _currentLaser;
        List<Projectiles.Laser> _lasers;

        public Boss4(Player _player, Vector2 _center) : base(MetalRainGame.Global.BossHitBox, MetalRainGame.Global.Boss4Texture, _center) 
        {

            // The player must be set before Initialize, because the starting lock-on path and
            // every missile target it.
            player = _player;
            Initialize();
        }

        protected override void Initialize()
        {
            _bulletFire = MetalRainGame.Global.BossFireBullet.CreateInstance();
            _bulletFire.Volume = 0.4f;
            _chargingUp = MetalRainGame.Global.LaserCharging.CreateInstance();
            _chargingUp.Volume = 1.0f;

            Rotation = 180;
            _bulletState = BossBulletState.One;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 7000;
            teleportCountDown = 800;
            laserCountDown = 1500;

            right = true;
            charging = false;
            exitingScreen = false;
            laserStructureDelay = 200;
            exiting = false;

            SetPath(new Paths.RandomPathLockOn(player, -4));
            laserColor = Color.Red;
        }

        protected override void teleport() 
        {
            // The first teleport comes on call 801, because the check runs before the decrement.
            // After that, resetting and decrementing in the same call gives an 800-call gap.
            if (teleportCountDown == 0)
            {
                teleportCountDown = 800;
                if (right)
                {
                    // The structure is placed 100 units right of firingLocation on the right side
                    // and 100 units left of it on the left side. FrontDirection is copied into
                    // frontDir at this same moment.
                    laserStructureCenter = new Vector2(firingLocation.X + 100, firingLocation.Y);
                    SetPath(new Paths.StraightPath(4));
                    exitingScreen = true;
                    frontDir = FrontDirection;
                }
            
                if (!right)
                {
                    laserStructureCenter = new Vector2(firingLocation.X - 100, firingLocation.Y);
                    SetPath(new Paths.StraightPath(-4));
                    exitingScreen = true;
                    frontDir = FrontDirection;
                }
                exiting = true;
            }
            if (right && exitingScreen)
            {
                // Past the edge (X ≥ 1056 right, X ≤ -96 left), the boss moves to the opposite
                // start position, flips its rotation and takes that side's lock-on path. Clearing
                // exitingScreen ends these checks.
                if (Center.X >= 1056)
                {
                    Rotation = 0;
                    Center = MetalRainGame.Global.BossLeftStartPos;
                    SetPath(new Paths.RandomPathLeftLockOn(player, 4));
                    right = false;
                    exitingScreen = false;
                }
            }
            if (!right && exitingScreen)
            {
                if (Center.X <= -96)
                {
                    Rotation = 180;
                    Center = MetalRainGame.Global.BossStartPos;
                    SetPath(new Paths.RandomPathLockOn(player, -4));
                    right = true;
                    exitingScreen = false;
                }
            }
            // The countdown also runs during the exit flight, so that flight shortens the next
            // wait.
            teleportCountDown--;
        }


        public override void Fire()
        {
            // A volley spawns only when the previous firing sound has stopped, so the sound's
            // length sets the fire rate. With PlayAudio off, nothing here starts the sound, and
            // this gate passes on every call.
            if (_bulletFire.State == SoundState.Stopped)
            {
                if (MetalRainGame.Global.PlayAudio)
                    _bulletFire.Play();

                // The tiers are cumulative: each flag also turns on every tier below it. Seven
                // spawns seven projectiles (two outside missiles, two middle bullets, two inside
                // missiles and one centre bullet), Five spawns five, Three spawns three and One
                // spawns only the centre bullet. Any other state spawns nothing, although the
                // sound still plays.
                bool fireOutsideMissiles = _bulletState == BossBulletState.Seven;
                bool fireMiddleBullets = fireOutsideMissiles || _bulletState == BossBulletState.Five;
                bool fireInsideMissiles = fireMiddleBullets || _bulletState == BossBulletState.Three;
                bool fireCenterBullet = fireInsideMissiles || _bulletState == BossBulletState.One;

                if (fireOutsideMissiles)
                {
                    // Each missile is built at _center with the player as its target, then its
                    // Center is moved to the wing fire point. The outer pair travel along
                    // FrontDirection.
                    Projectiles.Missile leftOutSideMissle = new Projectiles.Missile(MetalRainGame.Global.EnemyMissileTexture, _center, player);
                    leftOutSideMissle.Rotation = Rotation;
                    leftOutSideMissle.Direction = FrontDirection;
                    leftOutSideMissle.Center = LeftWingOutsideFireLocation;
                    MetalRainGame.Global.EnemyProjectiles.Add(leftOutSideMissle);

                    Projectiles.Missile rightOutSideMissle = new Projectiles.Missile(MetalRainGame.Global.EnemyMissileTexture, _center, player);
                    rightOutSideMissle.Rotation = Rotation;
                    rightOutSideMissle.Direction = FrontDirection;
                    rightOutSideMissle.Center = RightWingOutsideFireLocation;
                    MetalRainGame.Global.EnemyProjectiles.Add(rightOutSideMissle);
                }

                if (fireMiddleBullets)
                {
                    // The middle bullets also take FrontDirection, each placed at its own wing
                    // fire point.
                    Projectiles.Bullet leftMiddleBullet = new Projectiles.Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                    leftMiddleBullet.Rotation = Rotation;
                    leftMiddleBullet.Direction = FrontDirection;
                    leftMiddleBullet.Center = LeftWingMiddleFireLocation;
                    MetalRainGame.Global.EnemyProjectiles.Add(leftMiddleBullet);

                    Projectiles.Bullet rightMiddleBullet = new Projectiles.Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                    rightMiddleBullet.Rotation = Rotation;
                    rightMiddleBullet.Direction = FrontDirection;
                    rightMiddleBullet.Center = RightWingMiddleFireLocation;
                    MetalRainGame.Global.EnemyProjectiles.Add(rightMiddleBullet);
                }

                if (fireInsideMissiles)
                {
                    // The inner missiles and the centre bullet use Direction rather than
                    // FrontDirection.
                    Projectiles.Missile leftInsideMissle = new Projectiles.Missile(MetalRainGame.Global.EnemyMissileTexture, _center, player);
                    leftInsideMissle.Rotation = Rotation;
                    leftInsideMissle.Direction = Direction;
                    leftInsideMissle.Center = LeftWingInsideFireLocation;
                    MetalRainGame.Global.EnemyProjectiles.Add(leftInsideMissle);

                    Projectiles.Missile rightInsideMissle = new Projectiles.Missile(MetalRainGame.Global.EnemyMissileTexture, _center, player);
                    rightInsideMissle.Rotation = Rotation;
                    rightInsideMissle.Direction = Direction;
                    rightInsideMissle.Center = RightWingInsideFireLocation;
                    MetalRainGame.Global.EnemyProjectiles.Add(rightInsideMissle);
                }

                if (fireCenterBullet)
                {
                    Projectiles.Bullet centerBullet = new Projectiles.Bullet(MetalRainGame.Global.EnemyBulletTexture, _center);
                    centerBullet.Rotation = Rotation;
                    centerBullet.Direction = Direction;
                    centerBullet.Center = CenterFireLocation;
                    MetalRainGame.Global.EnemyProjectiles.Add(centerBullet);
                }
            }
        }

    }

}
