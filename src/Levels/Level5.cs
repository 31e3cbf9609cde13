/*
 * Runs the fifth level as a Level1 variant with its own boss and a higher starting difficulty. The
 * constructor and ResetLevel both build a new Boss5 and then call Initialize, which resets
 * counters and fills the wave list. Update waits out a start delay before driving waves and the
 * boss.
 */
using System.Collections.Generic;
using MetalRain.Enemies;
using MetalRain.Projectiles;
using MetalRain.Waves;
using static MetalRain.MetalRainGame;

namespace MetalRain.Levels {

    ///<summary>
    /// Represents the 5th level of the game
    /// </summary>
    internal class Level5 : Level1 {
        public Level5(Player target, int numOfWaves, int enemiesPerWave) :base (target, numOfWaves, enemiesPerWave) {
            _boss = new Boss5(target, Global.BossStartPos);
            // These lists must exist before Initialize, which inserts into them.
            _waves = new List<Wave>();
            _asteroids = new List<Asteroid>();
            _bosses = new List<Boss>();
            Initialize();
        }

        protected override void Initialize() {         
            _bossWaveDelay = 500;
            _levelDelay = 200;
            _currentDifficulty = 16;
            _maxDifficulty = 21;
            _difficultyCounter = 0;
            _asteroidCounter = 0;
            _asteroidNumber = 0;
            _asteroidCollided = false;
            _asteroidDeathDelay = 200;
            _currentWave = 1;
            _levelComplete = false;
            _bosses.Insert(0, _boss);

            for (int i = 0; i < _numOfWaves; ++i) {
                _waves.Insert(0, new Wave(_player, _sizeOfWaves, _currentDifficulty));

                _difficultyCounter++;
                // Integer division sets the step: 42 waves gives 42/21 = 2, so difficulty rises
                // every second wave up to 21; under 21 waves gives 0, so it rises every wave.
                if (_difficultyCounter >= (_numOfWaves / _maxDifficulty)) {
                    _currentDifficulty++;
                    _difficultyCounter = 0;
                    if (_currentDifficulty >= _maxDifficulty) _currentDifficulty = _maxDifficulty;
                }
            }
        }

        public override void ResetLevel(Player target) {
            // Initialize only inserts, so skipping these clears would stack old waves and bosses
            // onto new ones.
            _waves.Clear();
            _bosses.Clear();
            _asteroids.Clear();

            _boss = new Boss5(target, Global.BossStartPos);

            _bossWave = null;
            Initialize();
        }

        public override void Update() {
            // Waves and the boss stay idle until _levelDelay counts down to zero, one step per
            // call.
            if (_levelDelay == 0) {
                UpdateWaves();
                UpdateBoss();
            }
            else
                _levelDelay--;
        }
    }
}
