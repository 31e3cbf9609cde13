/*
 * Holds the live projectiles of one side, drawing and advancing them each frame and testing them
 * against a collidable target. Update first gathers projectiles that report IsDead, then awards
 * score to the attached Player for the qualifying ones and removes them from the active list.
 * CheckForCollision sums the damage of every projectile touching the target and sets HasHit on
 * non-laser projectiles, a flag Update later reads when scoring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Collision;

namespace MetalRain.Projectiles
{
    public class ProjectileSet
    {
        /// <summary>
        /// _dead is only per-Update scratch space; it is cleared at the end of every Update, so
        /// nothing carries over between frames.
        /// </summary>
        private List<Projectile> _active, _dead;
        private Player _player;
        /// <summary>
        /// Chooses which deaths score: when true, projectiles that hit something; when false,
        /// projectiles that died without hitting.
        /// </summary>
        private bool _isPlayers;

        public int Count { get { return _active.Count; } }
        public Player Player { get { return _player; } set { _player = value; } }
        public bool IsPlayers { get { return _isPlayers; } set { _isPlayers = value; } }

        public ProjectileSet() : this(null, false) { }
        public ProjectileSet(Player player, bool isPlayers)
        {
            // These capacities are only starting sizes; both lists grow as needed.
            _active = new List<Projectile>(150);
            _dead = new List<Projectile>(50);

            _player = player;
            _isPlayers = isPlayers;
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Projectile i in _active)
                i.Draw(spriteBatch);
        }


        public void Update()
        {
            foreach (Projectile i in _active)
            {
                i.Update();
                if (i.IsDead)
                    _dead.Add(i);
            }

            // Removal waits for this second pass because changing _active inside the foreach above
            // would make its enumerator throw.
            foreach (Projectile i in _dead)
            {
                // Scoring matches exact types, so subclasses score nothing; for example, a dead
                // Missile with HasHit true in a player set adds 100. The parameterless constructor
                // leaves _player null, so Player must be set before any scoring death.
                if (i.HasHit == _isPlayers)
                {
                    if (i.GetType() == typeof(Bullet)) _player.Score += 5;
                    else if(i.GetType() == typeof(Missile)) _player.Score += 100;
                    else if (i.GetType() == typeof(CaptureBall)) _player.Score += 250;
                    else if (i.GetType() == typeof(Laser)) _player.Score += 1000;
                }
                _active.Remove(i);
            }
            _dead.Clear();
        }

        public void Add(Projectile projectile)
        {
            // Adding a projectile already present does nothing; the check is a linear scan.
            if (!_active.Contains(projectile)) 
                _active.Add(projectile);
        }

        public float CheckForCollision(ICollidable toCheck)
        {
            // For example, two overlapping projectiles of damage 3 and 5 return 8; the capture
            // bonus below is added to the same total.
            float returnval = 0;
            foreach (Projectile projectile in _active)
            {
                if (CollisionHelper.CheckForCollision(projectile, toCheck))
                {
                    returnval += projectile.Damage;
                    
                    // lasers are persistent and should not be killed
                    if (projectile.GetType() != typeof(Laser) && projectile.GetType() != typeof(LaserStructure))
                    {
                        projectile.HasHit = true;
                        // Hiding it here takes it off screen at once, before Update removes it.
                        projectile.ShouldDraw = false;

                        // A CaptureBall hitting any non-boss casts toCheck to Enemies.Enemy, so
                        // such targets must be enemies or the cast throws.
                        if (projectile.GetType() == typeof(CaptureBall) && toCheck.GetType() != typeof(Enemies.Boss) && toCheck.GetType() != typeof(Enemies.Boss2) && toCheck.GetType() != typeof(Enemies.Boss3) && toCheck.GetType() != typeof(Enemies.Boss4) && toCheck.GetType() != typeof(Enemies.Boss5))
                        {
                            ((CaptureBall)projectile).HasCapturedEnemy = true;
                            ((CaptureBall)projectile).CapturedHitbox = ((Enemies.Enemy)toCheck)._hitbox;
                            ((CaptureBall)projectile).CapturedTexture = ((Enemies.Enemy)toCheck)._bitmap;

                            // capturing an enemy is worth a million points
                            returnval += 1000000;
                        }
                    }
                }
            }
            return returnval;
        }

        public void Clear()
        {
            _active.Clear();
            _dead.Clear();
        }
    }
}
