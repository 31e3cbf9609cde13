/*
 * Enemy missile that follows a missile path toward its target and takes its collision pixels from
 * the shared missile hitbox texture. It counts its updates and is dead once the count passes
 * LIFE_SPAN, adding a half-scale explosion at that point.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MetalRain.Projectiles
{
    public class Missile : Projectile
    {
        private const int LIFE_SPAN = 130;  // How many ticks before a missle is destroyed

        public const int DAMAGE = 10;
        Texture2D hitbox;
        Primitive target;
        int _updatesOnScreen;
        public override bool IsDead { get { return base.IsDead || _updatesOnScreen > LIFE_SPAN; } }

        public Missile(Texture2D texture, Vector2 center, Primitive _target)
            : base(MetalRainGame.Global.MissileHitbox, texture, center, new Paths.MisslePath(_target, -8, .05f, 120))
        {
            target = _target;
            _isMissile = true;
            hitbox = MetalRainGame.Global.MissileHitbox;
            Scale = 1.5f;
            _updatesOnScreen = 0;
            _boundingBox = new Rectangle(0, 0, hitbox.Width, hitbox.Height);
            // Collision colours come from the hitbox texture, not from the texture that is drawn.
            _textureColor = Helpers.ConversionHelper.GetCollorArray(hitbox);
        }

        public void Fire(Vector2 direction)
        {
            Vector2 unit = Vector2.UnitX;
            Vector2 normalizedDirection = Vector2.Normalize(direction);
            // The rotation is the direction's angle from +X in degrees; for example, direction (0,
            // 5) gives 90. Calling Fire again also restarts the life count.
            float angle1 = (float)Math.Atan2(normalizedDirection.Y, normalizedDirection.X);
            float angle2 = (float)Math.Atan2(unit.Y, unit.X);
            _rotation = MathHelper.ToDegrees(angle1 - angle2);
            _updatesOnScreen = 0;
        }

        public override void Update()
        {
            _path.CalculatePath(this);
            Animate();

            // The explosion is first added on update 131, the same update on which IsDead turns
            // true, and again on any later Update made before the missile is removed.
            _updatesOnScreen++;

            if (_updatesOnScreen > LIFE_SPAN)
            {
                MetalRainGame.Global.Explosions.Add(new Explosions.Explosion(_center, 0.5f));
                
            }
        }

        public override float Damage { get { return DAMAGE; } }
    }
}
