using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Enemies;
using MetalRain.Waves;
using MetalRain.Collision;
using MetalRain.Projectiles;

namespace MetalRain.Levels
{
    /// <summary>
    /// Same flow as Level1, but with Boss4, wave difficulty from 12 to 18 and no asteroids.
    /// </summary>
    class Level4 : Level1
    {
        /* ********
        * * This constructor initializes a Level4 object, a level to beat the fourth boss.
        * * 
        * * target: The player object the level will be offered to.
        * * numOfWaves: The number of waves to randomly generate. This number will be a size of a list
        * * enmiesPerWave: The number of enemies each wave will have.
        * **********/
        public Level4(Player target, int numOfWaves, int enemiesPerWave) : base(target, numOfWaves, enemiesPerWave)
        {
            // The Level1 constructor has already run this override with a plain Boss. Replacing
            // the boss and lists and running Initialize again leaves only Boss4 and one set of
            // waves.
            _boss = new Boss4(target, MetalRain.MetalRainGame.Global.BossStartPos);
            _waves = new List<Wave>();
            _asteroids = new List<Asteroid>();
            _bosses = new List<Boss>();
            Initialize();
        }

        /* ******
        * * This method initializes all of the lists that a level uses for gameplay
        * * It uses to variables _difficultRate and numOfWaves to determine the makup of which
        * * enemies spawn in in the wave.
        * ***********/
        protected override void Initialize()
        {
            // Unlike Level1, this creates no asteroids, so the asteroid list stays empty.
            _bossWaveDelay = 500;
            _levelDelay = 200;
            // Difficulty starts at 12 and is capped at 18. Since the threshold is _numOfWaves /
            // 18, fewer than 18 waves raise difficulty every wave: 10 waves run 12 through 18 and
            // then stay at 18.
            _currentDifficulty = 12;
            _maxDifficulty = 18;
            _difficultyCounter = 0;
            _asteroidCounter = 0;
            _asteroidNumber = 0;
            _asteroidCollided = false;
            _asteroidDeathDelay = 200;
            _currentWave = 1;
            _levelComplete = false;

            _bosses.Insert(0, _boss);

            for (i = 0; i < _numOfWaves; ++i)
            {
                _waves.Insert(0, new Wave(_player, _sizeOfWaves, _currentDifficulty));
                _difficultyCounter++;
                if (_difficultyCounter >= _numOfWaves / _maxDifficulty)
                {
                    _currentDifficulty++;
                    _difficultyCounter = 0;
                    if (_currentDifficulty >= _maxDifficulty)
                        _currentDifficulty = _maxDifficulty;
                }
            }
        }
        /* ************
        * * This method is identical to the constructor.
        * * 
        * * target: the player object the level is to be offered to.
        * **************/
        public override void ResetLevel(Player target)
        {
            _waves.Clear();
            _bosses.Clear();
            _asteroids.Clear();

            // Boss4 takes the player, so a reset builds it with the given target.
            _boss = new Boss4(target, MetalRain.MetalRainGame.Global.BossStartPos);
            _bossWave = null;
            Initialize();
        }

        /* ****
         * *** This method updates the elements of a level. 
         * *****/
        public override void Update()
        {
            // Same timing as Level1.Update: waves and boss wait out _levelDelay first.
            if (_levelDelay == 0)
            {
                UpdateWaves();
                UpdateBoss();
            }
            else
                _levelDelay--;
        }
    }
}
