/*
 * Second boss: it hovers while locked on to the player and from time to time flies off one edge,
 * then returns from the other side. The constructor stores the player before calling Initialize,
 * which needs it for the first path. teleport runs the exit-and-return cycle through the shared
 * countdown and the right and exitingScreen flags.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Collision;
using MetalRain.Resources;
using MetalRain.Paths;
using static MetalRain.MetalRainGame;

namespace MetalRain.Enemies
{
    class Boss2:Boss
    {
        Player player;
        public Boss2(Player _player, Vector2 _center)
            : base(Global.BossHitBox, Global.Boss2Texture, _center)
        {
            // Must be set before Initialize, which hands the player to the first lock-on path.
            player = _player;
            Initialize();
        }
        protected override void Initialize()
        {
            _bulletFire = Global.BossFireBullet.CreateInstance();
            _bulletFire.Volume = 0.4f;
            _chargingUp = Global.LaserCharging.CreateInstance();
            _chargingUp.Volume = 1;
            Rotation = 180;
            _bulletState = BossBulletState.One;
            _updateCounter = 0;
            _currentHealth = _maxHealth = 7000;
            teleportCountDown = 800;
            laserCountDown = 750;
            right = true;
            charging = false;
            exitingScreen = false;
            laserStructureDelay = 200;
            exiting = false;
            SetPath(new HoverPathLockOn(player, -4f));
            laserColor = Color.Gold;
        }
        protected override void teleport()
        {
            // On the call where the countdown is 0, the timer resets. The laser structure is
            // placed 100 px past the firing location on the side of travel, and a straight path of
            // speed 4 or -4 starts the exit.
            if (teleportCountDown == 0)
            {
                teleportCountDown = 800;
                if (right)
                {
                    laserStructureCenter = new Vector2(firingLocation.X + 100, firingLocation.Y);
                    SetPath(new StraightPath(4));
                    exitingScreen = true;
                    frontDir = FrontDirection;
                }
                if (!right)
                {
                    laserStructureCenter = new Vector2(firingLocation.X - 100, firingLocation.Y);
                    SetPath(new StraightPath(-4));
                    exitingScreen = true;
                    frontDir = FrontDirection;
                }
                exiting = true;
            }
            if (right && exitingScreen)
            {
                // Once the boss passes X 1056 (or goes below -96 in the other branch), it faces
                // the other way and switches to the hover path for that side.
                if (Center.X >= 1056)
                {
                    Rotation = 0;
                    SetPath(new HoverPathLeftLockOn(player, 4f));
                    right = false;
                    exitingScreen = false;
                }
            }
            if (!right && exitingScreen)
            {
                if (Center.X <= -96)
                {
                    Rotation = 180;
                    SetPath(new HoverPathLockOn(player, -4f));
                    right = true;
                    exitingScreen = false;
                }
            }

            // Decremented after the check, so after a reset to 800 the next trigger comes 800
            // calls later.
            teleportCountDown--;
        }
    }

}
