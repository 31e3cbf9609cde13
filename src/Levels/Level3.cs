/*
 * Builds and runs a level derived from Level1 with a Boss3, waves whose difficulty climbs from 8
 * to a cap of 15, and a pool of asteroids. The constructor assigns a new boss and empty lists,
 * then runs this class's Initialize to fill them. ResetLevel clears the same lists, makes a fresh
 * Boss3 and runs Initialize again, so a reset rebuilds the level from its starting values. Update
 * counts down _levelDelay before it updates asteroids, waves and the boss on each call.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MetalRain.Enemies;
using MetalRain.Waves;
using MetalRain.Projectiles;
using static MetalRain.MetalRainGame;

namespace MetalRain.Levels
{
    class Level3 : Level1
    {
        public Level3(Player target, int numOfWaves, int enemiesPerWave)
            : base(target, numOfWaves, enemiesPerWave)
        {
            // The lists are created here before Initialize runs, because Initialize inserts into
            // _bosses, _waves and _asteroids.
            _boss = new Boss3(target, Global.BossStartPos);
            _waves = new List<Wave>();
            _asteroids = new List<Asteroid>();
            _bosses = new List<Boss>();

            Initialize();
        }


        //special initialize based on the inputs
        protected override void Initialize()
        {
            _bossWaveDelay = 500;
            _levelDelay = 200;		//3.33 second delay
            _currentDifficulty = 8;
            _maxDifficulty = 15;
            _difficultyCounter = 0;
            _asteroidCounter = 0;
            _asteroidNumber = 0;
            _asteroidCollided = false;
            _asteroidDeathDelay = 200;
            _currentWave = 1;
            _levelComplete = false;
            // The boss is put into _bosses here, so every Initialize call (including one from
            // ResetLevel) registers the current boss.
            _bosses.Insert(0, _boss);

            for(int i = 0; i < _numOfWaves; i++)	//populate the waves
            {         
                // Each wave is inserted at index 0, so the first wave built, which has the lowest
                // difficulty, ends up last in the list.
                _waves.Insert(0, new Wave(_player, _sizeOfWaves, _currentDifficulty));
                _difficultyCounter++;
                // This uses integer division. With 30 waves, 30/15 is 2, so difficulty rises by
                // one every 2 waves from 8 and stops at 15. With fewer than 15 waves the quotient
                // is 0, so difficulty rises after every wave.
                if (_difficultyCounter >= _numOfWaves/_maxDifficulty)
                {
                    _currentDifficulty++;
                    _difficultyCounter = 0;
                    if (_currentDifficulty >= _maxDifficulty)
                        _currentDifficulty = _maxDifficulty;
                }
            }
            //initialize the asteroids
            for(int i = 0; i < _numOfWaves * 10; i++)
                _asteroids.Add(new Asteroid(Global.AsteroidTexture, new Vector2(1056, Globals.Rand.Next(0, 600))));

        }

        //public so it can do partial initializations (like for the boss)
        public override void ResetLevel (Player target)
 	    {
             _waves.Clear();
             _bosses.Clear();
             _asteroids.Clear();
             // The new Boss3 targets the player passed to the reset, and _bossWave is cleared
             // before Initialize rebuilds the lists.
             _boss = new Boss3(target, Global.BossStartPos);
             _bossWave = null;
             Initialize();
 	    }
        /// <summary>
        /// Queries the appropriate functions and lets the objects update thier positions
        /// </summary>
        public override void Update()
        {
            // Nothing moves until _levelDelay reaches zero; each Update call before that only
            // decrements it.
            if (_levelDelay == 0)
            {
                UpdateAsteroids();
                UpdateWaves();
                UpdateBoss();
            }
            else
            {
                _levelDelay--;
            }
        }

    }
}
