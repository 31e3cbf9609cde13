/*
 * Defines a level that reuses Level1's behaviour but swaps in Boss2, harder starting waves and its
 * own asteroid field. The constructor and ResetLevel both build fresh collections and then call
 * Initialize, which fills them. Update holds everything still for a countdown of frames, then
 * advances asteroids, waves and the boss in that order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Enemies;
using MetalRain.Paths;

namespace MetalRain.Levels
{
    class Level2 : Level1
    {

        public Level2(Player target, int numOfWaves, int enemiesPerWave)
            : base(target, numOfWaves, enemiesPerWave)
        {
            // The base constructor runs first, so these assignments replace whatever boss and
            // lists it set up before Initialize fills them for this level.
            _boss = new Boss2(target, MetalRain.MetalRainGame.Global.BossStartPos);
            _waves = new System.Collections.Generic.List<Waves.Wave>();
            _asteroids = new System.Collections.Generic.List<MetalRain.Projectiles.Asteroid>();
            _bosses = new System.Collections.Generic.List<Boss>();

            Initialize();
        }

        protected override void Initialize()
        {
            _bossWaveDelay = 500;
            _levelDelay = 200;
            _currentDifficulty = 5;
            _maxDifficulty = 11;
            _difficultyCounter = 0;
            _asteroidCounter = 0;
            _asteroidNumber = 0; 
            _asteroidCollided = false;
            _asteroidDeathDelay = 200;
            _currentWave = 1;
            _levelComplete = false;
            _bosses.Insert(0, _boss);

            for (int i = 0; i < _numOfWaves; i++)
            {
                // Each wave is inserted at the front, so the list ends up reversed: the last and
                // hardest wave built sits at index 0.
                _waves.Insert(0, new Waves.Wave(_player, _sizeOfWaves, _currentDifficulty));
                _difficultyCounter++;
                // The threshold uses integer division. With 10 waves and a maximum of 11 it is 0,
                // so difficulty rises after every wave (5, 6, and so on up to 11) and then stays
                // capped; with 22 waves it rises every second wave.
                if (_difficultyCounter >= (_numOfWaves / _maxDifficulty))
                {
                    _currentDifficulty++;
                    _difficultyCounter = 0;
                    if (_currentDifficulty >= _maxDifficulty)
                        _currentDifficulty = _maxDifficulty;
                }
            }
            // Ten asteroids per wave, all starting at x 1056 with a random y from Rand.Next(0,
            // 600).
            for (int i = 0; i < _numOfWaves * 10; i++)
                _asteroids.Add(new MetalRain.Projectiles.Asteroid(MetalRainGame.Global.AsteroidTexture,
                    new Vector2(1056, Globals.Rand.Next(0, 600))));

        }

        public override void ResetLevel(Player target)
        {
            // Clearing first matters because Initialize appends to these lists; without it the old
            // waves, asteroids and boss would sit alongside the new ones.
            _waves.Clear();
            _bosses.Clear();
            _asteroids.Clear();
            _boss = new Boss2(target, MetalRainGame.Global.BossStartPos);

            _bossWave = null;
            Initialize();
        }

        public override void Update()
        {
            // _levelDelay counts down once per Update, so with the 200 set in Initialize nothing
            // moves for the first 200 updates.
            if (_levelDelay == 0)
            {
                UpdateAsteroids();
                UpdateWaves();
                UpdateBoss();
            }
            else
                _levelDelay--;
        }

               
    }
}
