/*
 * Third boss, a 7000-health enemy that follows a lock-on path toward the player and periodically
 * flies straight off its current side of the screen, then re-enters from the opposite edge. The
 * constructor stores the player and then calls Initialize, which sets up the sounds, health,
 * timers and starting side. teleport runs on a countdown and changes the side flag, rotation,
 * spawn position and path together, so those four have to stay in step.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace MetalRain.Enemies
{
    class Boss3 : Boss
    {
        Player player;
        int _currentLaser;
        List<Projectiles.Laser> _lasers;

        public Boss3(Player _player, Vector2 _center) : base(MetalRainGame.Global.BossHitBox, MetalRainGame.Global.Boss3Texture, _center) 
        {

            // The player must be set before Initialize runs, because the starting path locks on to
            // it.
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
            laserColor = Color.Purple;
        }

        protected override void teleport() 
        {
            // The check comes before the decrement, so the first teleport happens on call 801.
            // After that, resetting to 800 and decrementing in the same call spaces later
            // teleports exactly 800 calls apart.
            if (teleportCountDown == 0)
            {
                teleportCountDown = 800;
                if (right)
                {
                    SetPath(new Paths.StraightPath(4));
                    exitingScreen = true;
                }
            
                if (!right)
                {
                    SetPath(new Paths.StraightPath(-4));
                    exitingScreen = true;
                }
                exiting = true;
            }
            // Once the boss is past the edge (X ≥ 1056 on the right, X ≤ -96 on the left), it is
            // moved to the opposite start position, turned round and given the matching lock-on
            // path. Clearing exitingScreen stops these checks until the next teleport.
            if (right && exitingScreen)
            {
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
            // The countdown keeps running while the boss is off screen, so the exit flight uses up
            // part of the next 800-call wait.
            teleportCountDown--;
        }


    }
}
