/*
 * Builds and runs one wave of enemies. Each constructor fills the list with randomly chosen enemy
 * types. Each enemy spawns at a fixed x and a random height, with a launch delay that grows with
 * its index. The targeted constructor picks types from a range set by difficulty and aims their
 * paths at the player. Update counts delays down, launches enemies, applies collisions with the
 * player and its clones, and drops dead enemies, and the wave stays alive while any enemy remains.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetalRain.Enemies;
using MetalRain.Paths;

namespace MetalRain.Waves
{
    public class Wave
    {
        public List<Enemy> enemies;
        private Player _player;
        /// <summary>
        /// Ten enemies for the parameterless wave; the other constructor overwrites this with its
        /// size.
        /// </summary>
        private int numOfEnemies = 10;

        /// <summary>
        /// ALWAYS OVERIDE DEFAULT CONSTRUCTOR
        /// This is a test wave.
        /// </summary>
        public Wave()
        {
            enemies = new List<Enemy>();
            Enemy newEnemy;
            for (int i = 0; i < numOfEnemies; i++)
            {
                // Picks an ID from 0 to 5, because Next excludes its upper bound.
                int newRand = Globals.Rand.Next(0, 6);
                newEnemy = GenerateEnemy(newRand);
                // Staggers launches: enemy i waits i times its own base delay, so with a base of
                // 30 the first enemy waits 0 Update calls and the fourth (i = 3) waits 90.
                newEnemy.LaunchDelay = i * newEnemy.LaunchDelay;
                enemies.Add(newEnemy);
            }
        }

        public Wave(Player target, int size, int difficulty)
        {
            _player = target;
            enemies = new List<Enemy>();
            numOfEnemies = size;

            int startLevel, endLevel;

            // Each difficulty selects a half-open ID range from startLevel up to but not including
            // endLevel, and higher difficulties either raise the top of the range or drop its
            // lowest IDs, in steps of 3. Example: difficulty 1 picks IDs 0 to 2, difficulty 21
            // picks 15 to 17, and any unlisted value, including 0 or a negative number, picks 0 to
            // 5.
            switch (difficulty)
            {
                case 1:
                    startLevel = 0;
                    endLevel = 3;
                    break;
                case 2:
                    startLevel = 0;
                    endLevel = 6;
                    break;
                case 3:
                    startLevel = 3;
                    endLevel = 6;
                    break;
                case 4:
                    startLevel = 0;
                    endLevel = 9;
                    break;
                case 5:
                    startLevel = 3;
                    endLevel = 9;
                    break;
                case 6:
                    startLevel = 6;
                    endLevel = 9;
                    break;
                case 7:
                    startLevel = 0;
                    endLevel = 12;
                    break;
                case 8:
                    startLevel = 3;
                    endLevel = 12;
                    break;
                case 9:
                    startLevel = 6;
                    endLevel = 12;
                    break;
                case 10:
                    startLevel = 9;
                    endLevel = 12;
                    break;
                case 11:
                    startLevel = 0;
                    endLevel = 15;
                    break;
                case 12:
                    startLevel = 3;
                    endLevel = 15;
                    break;
                case 13:
                    startLevel = 6;
                    endLevel = 15;
                    break;
                case 14:
                    startLevel = 9;
                    endLevel = 15;
                    break;
                case 15:
                    startLevel = 12;
                    endLevel = 15;
                    break;
                case 16:
                    startLevel = 0;
                    endLevel = 18;
                    break;
                case 17:
                    startLevel = 3;
                    endLevel = 18;
                    break;
                case 18:
                    startLevel = 6;
                    endLevel = 18;
                    break;
                case 19:
                    startLevel = 9;
                    endLevel = 18;
                    break;
                case 20:
                    startLevel = 12;
                    endLevel = 18;
                    break;
                case 21:
                    startLevel = 15;
                    endLevel = 18;
                    break;
                default:
                    startLevel = 0;
                    endLevel = 6;
                    break;
            }

            for (int i = 0; i < numOfEnemies; i++)
            {
                // Next excludes endLevel, so the highest ID that can be picked is endLevel - 1.
                int newRand = Globals.Rand.Next(startLevel, endLevel);
                enemies.Add(GenerateEnemy(newRand, target));
                // Same staggering as the parameterless wave: the index times the enemy's own base
                // delay.
                enemies[i].LaunchDelay = i * enemies[i].LaunchDelay;
            }
        }

        private Enemy GenerateEnemy(int ID, Primitive target)
        {
            // The height is a random 27 to 72 percent of the screen height, since Next excludes
            // 73, while x is fixed at 1056.
            float newHeight = Globals.Rand.Next(27, 73) * 0.01f * Globals.SCREEN_HEIGHT;
            float newWidth = 1056f;

            Vector2 pos = new Vector2(newWidth, newHeight);
            Enemy enemy;
            switch (ID)
            {
                case 0:
                    enemy = new Blaster1(pos);
                    break;
                case 1:
                    enemy = new Dominator1(pos);
                    break;
                case 2:
                    enemy = new Executor1(pos);
                    break;
                case 3:
                    enemy = new Blaster2(pos);
                    break;
                case 4:
                    enemy = new Dominator2(pos);
                    break;
                case 5:
                    enemy = new Executor2(pos);
                    break;
                case 6:
                    enemy = new Blaster3(pos);
                    break;
                case 7:
                    enemy = new Dominator3(pos);
                    break;
                case 8:
                    enemy = new Executor3(pos);
                    break;
                case 9:
                    enemy = new Blaster4(pos);
                    break;
                case 10:
                    enemy = new Dominator4(pos);
                    break;
                case 11:
                    enemy = new Executor4(pos);
                    break;
                case 12:
                    enemy = new Blaster5(pos);
                    break;
                case 13:
                    enemy = new Dominator5(pos);
                    break;
                case 14:
                    enemy = new Executor5(pos);
                    break;
                case 15:
                    enemy = new Blaster6(pos);
                    break;
                case 16:
                    enemy = new Dominator6(pos);
                    break;
                case 17:
                    enemy = new Executor6(pos);
                    break;
                // Any ID outside 0 to 17 falls back to the first type.
                default:
                    enemy = new Blaster1(pos);
                    break;
            }
            // The path is built toward the target using the enemy's own rate multiplier.
            enemy.GeneratePath(target, enemy._rateMultiplier);
            return enemy;
        }

        private Enemy GenerateEnemy(int ID)
        {
            float newHeight = Globals.Rand.Next(27, 73) * 0.01f * Globals.SCREEN_HEIGHT;
            float newWidth = 1056f;
            Vector2 pos = new Vector2(newWidth, newHeight);
            Enemy enemy;
            switch (ID)
            {
                case 0:
                    enemy = new Winger1(pos);
                    break;
                case 1:
                    enemy = new Blaster1(pos);
                    break;
                case 2:
                    enemy = new Destroyer1(pos);
                    break;
                case 3:
                    enemy = new Executor1(pos);
                    break;
                case 4:
                    enemy = new Predator1(pos);
                    break;
                case 5:
                    enemy = new Dominator1(pos);
                    break;
                default:
                    enemy = new Winger1(pos);
                    break;
            }
            // Enemies made by this overload get a path with no target.
            enemy.GeneratePath();
            return enemy;
        }

        public void Update()
        {
            // Walking backwards means that removing an enemy doesn't shift the ones still to be
            // visited.
            for (int i = enemies.Count - 1; i >= 0; i--)
            {
                enemies[i].LaunchDelay--;
                // An enemy is launched once its delay drops below zero, so one with delay 0
                // launches on the first Update. Enemies that are dead or still waiting are not
                // updated.
                if (enemies[i].IsAlive && !(enemies[i].LaunchDelay >= 0))
                {
                    // While the player is invincible, or the test wave has none, enemies pass
                    // through without dealing damage or being destroyed.
                    if (_player != null && !_player.Invincible)
                    {
                        if (Collision.CollisionHelper.CheckForCollision(enemies[i], _player))
                        {
                            // A direct hit costs the player twice the enemy's health and destroys
                            // the enemy. Example: an enemy with 10 health takes 20 from the
                            // player.
                            _player.Health -= enemies[i].Health * 2;
                            enemies[i].Health = 0;
                        }
                        if (_player.Clone1 != null && Collision.CollisionHelper.CheckForCollision(enemies[i], _player.Clone1))
                        {
                            // A clone hit charges the player only a fifth of the enemy's health.
                            // Because the enemy's health is already 0 after an earlier hit, any
                            // later checks in the same update subtract nothing.
                            _player.Health -= enemies[i].Health * 0.2f;
                            enemies[i].Health = 0;
                        }
                        if (_player.Clone2 != null && Collision.CollisionHelper.CheckForCollision(enemies[i], _player.Clone2))
                        {
                            _player.Health -= enemies[i].Health * 0.2f;
                            enemies[i].Health = 0;
                        }
                        if (_player.Clone3 != null && Collision.CollisionHelper.CheckForCollision(enemies[i], _player.Clone3))
                        {
                            _player.Health -= enemies[i].Health * 0.2f;
                            enemies[i].Health = 0;
                        }     
                    }
                    enemies[i].Update();
                }
                // Removal applies to any enemy that is no longer alive, whether or not it has
                // launched.
                if (!enemies[i].IsAlive)
                    enemies.Remove(enemies[i]);
            }
        }

        public bool IsAlive
        {
            // The wave ends once every enemy has been removed from the list.
            get { return enemies.Count > 0; }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // All remaining enemies are drawn, whether launched or still waiting.
            foreach (Enemy enemy in enemies)
                enemy.Draw(spriteBatch);       
        }
    }
}
