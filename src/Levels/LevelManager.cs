/*
 * Runs the five levels of a game and keeps background, parallax and music matched to the current
 * one. The constructor builds index-aligned lists of backgrounds, parallax flags, songs and
 * levels, giving each later level more waves and enemies. Update drives only the current level and
 * picks its music on every call, relying on PlaySong not to restart a track. NextLevel advances
 * the index once the level and all explosions are done.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using MetalRain.Resources;
using System.Diagnostics;

namespace MetalRain.Levels
{
    class LevelManager
    {
        private const int MAX_LEVEL = 5;
        /// <summary>
        /// Typed as Level1 so it can also hold Level2 to Level5, which derive from it; index i
        /// matches the other three lists.
        /// </summary>
        private readonly List<Level1> _levels;
        private readonly List<Texture2D> _levelBackgrounds;
        private readonly List<bool> _levelParallax;
        private readonly List<Song> _levelSongs;
        private int _currentLevel;
        private ScrollingBackground _background;
        private Player _player;

        /// <summary>
        /// Does nothing when the game lacks media control; any exception is traced and then
        /// rethrown to the caller.
        /// </summary>
        private void PlaySong(Song toPlay, bool repeat)
        {
            //Only starts a song when that song is not already playing
            if (MediaPlayer.GameHasControl)
            {
                try
                {
                    // Compares by song name, so calling this every update keeps the current song
                    // playing instead of restarting it.
                    if (!(MediaPlayer.State == MediaState.Playing && MediaPlayer.Queue.ActiveSong.Name == toPlay.Name))
                    {
                        MediaPlayer.Play(toPlay);
                        MediaPlayer.IsRepeating = repeat;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.Write(e);
                    throw;
                }

            }
        }

        public int MaxLevels
        {
            get { return MAX_LEVEL; }
        }

        public int TotalNumberOfWaves
        {
            get { return _levels[_currentLevel].TotalNumberOfWaves; }
        }

        public int CurrentWaveNumber
        {
            get { return _levels[_currentLevel].CurrentWaveNumber; }
        }

        public bool LevelComplete
        {
            // Also waits for the explosion list to empty, so a boss's death explosion finishes
            // before the level counts as done.
            get { return _levels[_currentLevel].LevelComplete && MetalRainGame.Global.Explosions.Count == 0; }
        }

        public void NextLevel()
        {
            // The index only moves once LevelComplete holds; calling this earlier just reapplies
            // the current background.
            if (LevelComplete)
            {
                _currentLevel++;
            }
            // After the fifth level the index equals MAX_LEVEL and the background is left as it
            // was. The other members index _levels with it, so they must not be used after that.
            if (_currentLevel < MAX_LEVEL)
            {
                _background.Background = _levelBackgrounds[_currentLevel];
                _background.DrawParallax = _levelParallax[_currentLevel];
            }
        }

        public bool BossOnScreen
        {
            get { return _levels[_currentLevel].BossOnScreen; }
        }

        public Enemies.Boss Boss
        {
            get { return _levels[_currentLevel].Boss; }
        }

        public LevelManager(ScrollingBackground background, Player player, int numOfWaves, int enemiesPerWave)
        {
            _background = background;
            _currentLevel = 0;
            _player = player;

            // Integer division: with 25 waves the step is 2, giving levels 2 to 5 waves of 29, 31,
            // 33 and 35; a count under 10 adds nothing.
            int waveIncreasePerLevel = numOfWaves / 10;
            int enemiesIncreasePerLevel = enemiesPerWave / 10;

            _levelBackgrounds = new List<Texture2D>(MAX_LEVEL);
            _levelBackgrounds.Add(MetalRainGame.Global.Background1);
            _levelBackgrounds.Add(MetalRainGame.Global.Background2);
            _levelBackgrounds.Add(MetalRainGame.Global.Background3);
            _levelBackgrounds.Add(MetalRainGame.Global.Background4);
            _levelBackgrounds.Add(MetalRainGame.Global.Background5);

            _levelParallax = new List<bool>(MAX_LEVEL);
            _levelSongs = new List<Song>(MAX_LEVEL);
            _levels = new List<Level1>(MAX_LEVEL);

            _levelParallax.Add(false);
            _levelSongs.Add(MetalRainGame.Global.LevelMusic1);
            _levels.Add(new Level1(player, numOfWaves, enemiesPerWave));

            _levelParallax.Add(true);
            _levelSongs.Add(MetalRainGame.Global.LevelMusic2);
            _levels.Add(new Level2(player, numOfWaves + (waveIncreasePerLevel * 2), enemiesPerWave + (enemiesIncreasePerLevel * 2)));

            _levelParallax.Add(true);
            _levelSongs.Add(MetalRainGame.Global.LevelMusic3);
            _levels.Add(new Level3(player, numOfWaves + (waveIncreasePerLevel * 3), enemiesPerWave + (enemiesIncreasePerLevel * 3)));

            _levelParallax.Add(false);
            _levelSongs.Add(MetalRainGame.Global.LevelMusic4);
            _levels.Add(new Level4(player, numOfWaves + (waveIncreasePerLevel * 4), enemiesPerWave + (enemiesIncreasePerLevel * 4)));

            _levelParallax.Add(false);
            _levelSongs.Add(MetalRainGame.Global.LevelMusic5);
            _levels.Add(new Level5(player, numOfWaves + (waveIncreasePerLevel * 5), enemiesPerWave + (enemiesIncreasePerLevel * 5)));
        }

        public void Update()
        {

            if (!_levels[_currentLevel].LevelComplete)
            {
                _levels[_currentLevel].Update();

                if (_levels[_currentLevel].BossOnScreen)
                {
                    // The last level gets the final boss track; the others share the regular boss
                    // track.
                    if (_currentLevel + 1 == MAX_LEVEL)
                    {
                        PlaySong(MetalRainGame.Global.FinalBossMusic, true);
                    }
                    else
                    {
                        PlaySong(MetalRainGame.Global.BossMusic, true);
                    }
                }
                else
                {
                    PlaySong(_levelSongs[_currentLevel], true);
                }
            }

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (!_levels[_currentLevel].LevelComplete)
                _levels[_currentLevel].Draw(spriteBatch);
        }

        public int CurrentLevel
        {
            // One-based for display; _currentLevel starts at 0.
            get { return _currentLevel + 1; }
        }

        public void RestartLevel()
        {
            _levels[_currentLevel].ResetLevel(_player);
        }
    }
}
