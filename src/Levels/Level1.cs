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
    /// Plays a list of waves one at a time, then a boss fight with a small extra wave every few
    /// hundred updates. The level is complete when the boss dies.
    /// </summary>
    class Level1
    {
        protected List<Wave> _waves;
        protected List<Boss> _bosses;
        protected Wave _bossWave;
        protected int _bossWaveDelay;
        protected int _numOfWaves;
        protected int _sizeOfWaves;
        protected int _currentWave;
        protected bool _levelComplete;
        protected Boss _boss;
        protected Player _player;
        protected List<Asteroid> _asteroids;
        protected int _asteroidCounter;
        protected int _asteroidNumber;
        protected bool _asteroidCollided;
        protected int _asteroidDeathDelay;
        protected int i;
        protected int _currentDifficulty;
        protected int _difficultyCounter;
        protected int _maxDifficulty;
        protected int _levelDelay;

        /* ********
        * * This constructor initializes a Level1 object, a starter level to beat the first boss without difficulty
        * * mounting.
        * * 
        * * target: The player object the level will be offered to.
        * * numOfWaves: The number of waves to randomly generate. This number will be a size of a list
        * * enmiesPerWave: The number of enemies each wave will have.
        * **********/
        public Level1(Player target, int numOfWaves, int enemiesPerWave)
        {
            _player = target;
            _numOfWaves = numOfWaves;
            _sizeOfWaves = enemiesPerWave;

            // The boss must exist before Initialize, which puts it in the boss list.
            _boss = new MetalRain.Enemies.Boss(MetalRain.MetalRainGame.Global.BossStartPos);

            _waves = new List<Wave>();
            _asteroids = new List<Asteroid>();
            _bosses = new List<Boss>();
            // Initialize is virtual, so a derived override runs here, before the derived
            // constructor's own body.
            Initialize();

        }

        /* ******
        * * This method initializes all of the lists that a level uses for gameplay
        * * It uses to variables _difficultRate and numOfWaves to determine the makup of which
        * * enemies spawn in in the wave.
        * ***********/
        protected virtual void Initialize()
        {
            // All counters are reset here, so ResetLevel restarts the timers as well as the lists.
            // The counters count Update calls.
            _bossWaveDelay = 500;
            _levelDelay = 200;
            _currentDifficulty = 1;
            _maxDifficulty = 7;
            _difficultyCounter = 0;
            _asteroidCounter = 0;
            _asteroidNumber = 0;
            _asteroidCollided = false;
            _asteroidDeathDelay = 200;
            _currentWave = 1;
            _levelComplete = false;

            // The boss list holds only this boss; the boss phase always works on index 0.
            _bosses.Insert(0, _boss);

            for (i = 0; i < _numOfWaves; ++i)
            {
                // Inserting at the front leaves the first-built wave at the end. UpdateWaves plays
                // from the end, so waves run in build order, easiest first.
                _waves.Insert(0, new Wave(_player, _sizeOfWaves, _currentDifficulty));
                _difficultyCounter++;
                // Integer division: 14 waves over a max of 7 gives 2, so difficulty goes 1, 1, 2,
                // 2 and so on up to 7. Under 7 waves the threshold is 0 and difficulty rises every
                // wave, so 3 waves run at 1, 2, 3. Difficulty never exceeds the max.
                if (_difficultyCounter >= _numOfWaves / _maxDifficulty)
                {
                    _currentDifficulty++;
                    _difficultyCounter = 0;
                    if (_currentDifficulty >= _maxDifficulty)
                        _currentDifficulty = _maxDifficulty;
                }
            }

            //Sets how many asteroids there can be throughout a level.
            for (i = 0; i < _numOfWaves * 10; ++i)
                _asteroids.Add(new Asteroid(MetalRain.MetalRainGame.Global.AsteroidTexture,
                    new Vector2(1056, Globals.Rand.Next(0, 600))));
        }
        /* ************
        * * This method is identical to the constructor.
        * * 
        * * target: the player object the level is to be offered to.
        * **************/
        public virtual void ResetLevel(Player target)
        {
            // A fresh boss is made after clearing, because Initialize reinserts _boss.
            _waves.Clear();
            _bosses.Clear();
            _asteroids.Clear();

            _boss = new MetalRain.Enemies.Boss(MetalRain.MetalRainGame.Global.BossStartPos);
            _bossWave = null;
            Initialize();
        }
        /* ****
         * *** This method updates the elements of a level. 
         * *****/
        public virtual void Update()
        {
            // Nothing moves until _levelDelay calls have passed after construction or reset, which
            // is 200 here.
            if (_levelDelay == 0)
            {
                UpdateWaves();
                UpdateBoss();
            }
            else
                _levelDelay--;
        }

        /* ********
        * * This method updates the waves in a level object to clear them after being killed.
        * ***********/
        protected virtual void UpdateWaves()
        {
            int temp;
            if (WavesAlive)
            {
                // Only the last wave in the list is active; the rest wait their turn.
                temp = _waves.Count - 1;

                if (_waves[temp].IsAlive)
                {
                    _waves[temp].Update();
                }

                // Checked again after Update, so a wave killed this frame is removed at once and
                // the next one starts on the following call.
                if (!_waves[temp].IsAlive)
                {
                    _waves.Remove(_waves[temp]);
                    temp--;
                    // Counts past the total after the last wave; CurrentWaveNumber clamps it.
                    _currentWave++;
                }
            }
        }

        /* *******
         * *** This method updates the boss so when he dies player can move on to the next level through the 
         * ** use of a bool arguement passed to the isClear statement.
         * ******/
        protected virtual void UpdateBoss()
        {
            // Boss contact costs the boss a fifth of the player's health and then kills the
            // player. The order matters, since zeroing health first would deal no damage. At 100
            // health the boss loses 20.
            if (!(WavesAlive) && BossesAlive)
            {
                //Check player collision with boss
                if (!(_player.Invincible) && CollisionHelper.CheckForCollision(_bosses[0], _player))
                {
                    _bosses[0].Health -= _player.Health / 5;
                    _player.Health = 0;
                }
            }
            if (!(WavesAlive) && BossesAlive)
            {
                // A one-enemy wave at difficulty 2 spawns only when the delay is exactly 0 and no
                // boss wave exists. When it dies the delay goes back to 500.
                if (_bossWave == null && _bossWaveDelay == 0)
                {
                    _bossWave = new Wave(_player, 1, 2);
                }
                if (_bossWave != null)
                {
                    _bossWave.Update();
                    if (!(_bossWave.IsAlive))
                    {
                        _bossWave = null;
                        _bossWaveDelay = 500;
                    }
                }
                _bosses[0].Update();
                // The delay keeps falling while a boss wave is alive; only the reset above brings
                // it back.
                _bossWaveDelay--;

                // Removing the boss empties the list, which ends the boss phase and marks the
                // level complete.
                if (!(_bosses[0].IsAlive))
                {
                    _bosses.Remove(_bosses[0]);
                    _levelComplete = true;
                }
            }
        }

        /* ******
        * *** This method updates the asteroids on the level screen to deal damage and to die at the proper spawn
        * ** time.
        * *******/
        protected virtual void UpdateAsteroids()
        {
            if (WavesAlive && AsteroidsAlive)
            {
                // Only the last asteroid in the list is active; it is removed after more than 500
                // of its updates.
                _asteroidNumber = _asteroids.Count - 1;
                if (_asteroidCounter > 500)
                {
                    _asteroids.Remove(_asteroids[_asteroidNumber]);
                    _asteroidNumber--;
                    _asteroidCounter = 0;
                }
                if (_asteroidDeathDelay > 200)
                {
                    _asteroids[_asteroidNumber].Update();
                    _asteroidCounter++;
                    _asteroidDeathDelay = 201;
                }
                if (!(_player.isInvincible()))
                    _asteroidCollided = CollisionHelper.CheckForCollision(_asteroids[_asteroidNumber], _player);
                else
                    _asteroidCollided = false;
                _asteroidDeathDelay++;
            }

            if (!WavesAlive && AsteroidsAlive)
                _asteroids[_asteroidNumber].Update();

            // An asteroid hit removes the asteroid, kills the player, restarts both asteroid
            // counters and clears the hit, with the index on the asteroid now last.
            if (_asteroidCollided)
            {
                _asteroids.Remove(_asteroids[_asteroidNumber]);
                _asteroidNumber--;
                _asteroidCollided = false;
                _player.Health = 0;
                _asteroidCounter = 0;
                _asteroidDeathDelay = 0;
            }
        }

        public bool AsteroidsAlive { get { return _asteroids.Count > 0; } }
        public bool WavesAlive { get { return _waves.Count > 0; } }
        public bool BossesAlive { get { return _bosses.Count > 0; } }
        public bool LevelComplete { get { return _levelComplete; } }
        public int CurrentWaveNumber 
        { 
            get 
            {
                // Clamps the stored field itself, so the display never shows more than the total.
                if (_currentWave > _numOfWaves)
                    _currentWave = _numOfWaves;
                return _currentWave; 
            }
        }
        public int TotalNumberOfWaves { get { return _numOfWaves; } }
        /// <summary>
        /// The boss appears as soon as every wave is cleared.
        /// </summary>
        public bool BossOnScreen { get { return !WavesAlive; } }
        public Boss Boss { get { return _boss; } }

        /* ********
        * * This method draws the level. If it's in the wave state then we draw the waves otherwise if we are in the boss
        * * state then we draw the boss. It also draws the boss' wave if needed.
        * * 
        * * spriteBatch: The spritbatch to draw from, default screen manager's spritebatch
        * ***********/
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            // Drawn in this order so the boss lands on top of the waves and asteroids.
            foreach (Wave wave in _waves)
            {
                wave.Draw(spriteBatch);
            }
            if (_bossWave != null)
            {
                _bossWave.Draw(spriteBatch);
            }
            foreach (Asteroid asteroid in _asteroids)
            {
                asteroid.Draw(spriteBatch);
            }

            foreach (Boss boss in _bosses)
            {
                boss.Draw(spriteBatch);
            }
        }
    }
}
