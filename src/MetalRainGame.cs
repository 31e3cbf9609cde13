/*
 * Runs one game session on top of an XNA Game: it owns the player, scrolling background, HUD
 * display and LevelManager, and shares resources through the static Global. The constructor must
 * run first to create Global; LoadContent then builds the player and level manager that Update and
 * Draw rely on. Each Update applies power-up pickups and spawns, copies player, boss and wave
 * figures into the HUD, detects game over, and advances the player, levels and enemy projectiles.
 * NextLevel and RestartLevel put the player back at the start point between levels and after a
 * loss.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetalRain.Projectiles;
using Microsoft.Xna.Framework.Content;
using MetalRain.Levels;
using MetalRain.Resources;
using MetalRain.Waves;
using MetalRain.Collision;
using MetalRain.Enemies;
using MetalRain.PowerUps;

namespace MetalRain
{
    public class MetalRainGame
    {
        Game _game;

        GamePadState _previous;

        SpriteBatch _spriteBatch;


        TimeSpan _powerUpSpawnTimer;

        /// <summary>
        /// Number of Update calls a spawned power-up stays available before it is removed.
        /// </summary>
        const int POWER_UP_LENGHT = 240;

        #region Data To Persist

        SpriteFont _font;

        //Sprites
        ScrollingBackground _background;
        DisplayScreen _display;
        Player _player;

        bool _gameOver = false;
        /// <summary>
        /// Lives granted; the HUD shows this minus the player's death count.
        /// </summary>
        int _playerLives = 3;

        #endregion

        #region Object Pools, LevelManager, and Globals

        LevelManager _levelManager;

        /// <summary>
        /// Static so other code can reach the shared resources; it is replaced each time a
        /// MetalRainGame is constructed.
        /// </summary>
        public static Globals Global;

        
        #endregion

        #region Programs Initial Inputs + World bound properties
        
        public int Score
        {
            get
            {
                return _player.Score;
            }
        }

        public bool GameOver
        {
            get
            {
                return _gameOver;
            }
        }

        #endregion

        #region Power Up Stuff
        private PowerUp _currentPowerUp = null;
        private int _powerUpTimer;
        #endregion
        #region Level Stuff

        public int MaxLevels
        {
            get { return _levelManager.MaxLevels; }
        }
        public bool LevelComplete
        {
            get { return _levelManager.LevelComplete; }
        }

        /// <summary>
        /// Moves the player back to the start point and clears both projectile pools, so no shots
        /// from the previous level carry over.
        /// </summary>
        public void NextLevel()
        {
            _levelManager.NextLevel();
            _display.Level = CurrentLevel;
            _player.Center = new Vector2(65, _background.Height / 2f);
            _player.Rotation = 0;
            Global.PlayerProjectiles.Clear();
            Global.EnemyProjectiles.Clear();
        }

        #endregion

        public int CurrentLevel
        {
            get { return _levelManager.CurrentLevel; }
        }


        public MetalRainGame(Game game)
        {
            _game = game;

            //initialize
            _playerLives = 3;
            _previous = GamePad.GetState(PlayerIndex.One);

            // Global has to exist before LoadContent, which calls Global.LoadContent and reads its
            // hitbox and player texture.
            Global = new Globals(game.Content);

            _background = new ScrollingBackground(game);
            _background.Initialize();

            _display = new DisplayScreen(game);
            _display.Initialize();
            _display.Level = 1;

            _background.Background = Global.Background1;
            _background.DrawParallax = false;
        }

        public void LoadContent()
        {
            _display.LoadContent();
            _background.LoadContent();

            // The playfield is a band 592 pixels high starting 64 pixels down; Draw narrows the
            // viewport to match by moving it down 64 and taking 128 off its height.
            _background.Height = 592; //(720 - 64 - 64);
            _background.TopLeft = new Microsoft.Xna.Framework.Point(0, 64);

            //Creating world bounds
            Global.WorldBound = new Rectangle(0, 64, _background.Width, _background.Height);            

            // Create a new SpriteBatch, which can be used to draw textures.
            _spriteBatch = new SpriteBatch(_game.GraphicsDevice);           
            
            Global.LoadContent();

            // The player starts 65 pixels from the left edge, halfway down the playfield;
            // NextLevel and RestartLevel reuse the same point.
            _player = new Player(Global.PlayerHitbox, Global.PlayerTexture, new Vector2(65, _background.Height / 2f));
            
            Global.EnemyProjectiles.Player = _player;
            Global.EnemyProjectiles.IsPlayers = false;
            
            _levelManager = new LevelManager(_background, _player, 10, 10);

            _font = _game.Content.Load<SpriteFont>(@"Resources\Fonts\DisplayScreen");

        }

        public void UnloadContent()
        {
        }

        public void Update(GameTime gameTime)
        {
            // Once the game is over nothing updates until RestartLevel clears the flag.
            if (_gameOver)
                return;

            Global.Explosions.Update();

            int roll = Globals.Rand.Next(1, 50);

            if (_currentPowerUp != null)
            {
                bool collided = CollisionHelper.CheckForCollision(_currentPowerUp, _player);

                if (collided)
                {
                    Global.PowerUpSound.Play();

                    switch (_currentPowerUp.Type)
                    {
                        case PowerUpTypes.FireRate:
                            _player.IncreaseBulletFireRate();
                            break;
                        case PowerUpTypes.Health:
                            // Heals a fifth of the maximum, e.g. 20 with a maximum of 100; no cap
                            // is applied here.
                            _player.Health += _player.MaxHealth * 0.2f;
                            break;
                        case PowerUpTypes.Life:
                            // Extra lives stop at 10.
                            if (_playerLives < 10)
                            {
                                _playerLives++;
                            }
                            break;
                        case PowerUpTypes.Score:
                            _player.Score += 2500;
                            break;
                    }
                }
                _powerUpTimer--;
                // The power-up is dropped either when picked up or after POWER_UP_LENGHT updates,
                // whichever comes first.
                if(_powerUpTimer <= 0 || collided)
                {
                   _currentPowerUp.ShouldDraw = false;
                   _currentPowerUp = null;
                }
            }
            else
            {
                // The spawn clock only runs while no power-up exists. Seconds is the whole-seconds
                // component, so it first exceeds 10 at 11 seconds; subtracting 10 leaves about 1
                // second, giving roughly 10 seconds between the end of one power-up and the next
                // spawn.
                _powerUpSpawnTimer += gameTime.ElapsedGameTime;

                if (_powerUpSpawnTimer.Seconds > 10)
                {
                    _currentPowerUp = PowerUpFactory.GeneratePowerUp();
                    _powerUpTimer = POWER_UP_LENGHT;
                    _powerUpSpawnTimer -= new TimeSpan(0, 0, 0, 10);
                }
            }

            GamePadState current = GamePad.GetState(PlayerIndex.One);
            _previous = current;

            // Game over triggers when the remaining lives are exactly 0.
            _display.Lives = _playerLives - _player.NumberOfDeaths;
            if (_display.Lives == 0)
            {
                _gameOver = true;
            }

            _display.PlayerHealth = _player.Health / _player.MaxHealth;
            _display.Score = _player.Score;

            // Fractions for the HUD bars, e.g. health 30 of 120 gives 0.25.
            _display.BossHealth = _levelManager.Boss.Health / _levelManager.Boss.MaxHealth;
            _display.ShowBossHealth = _levelManager.BossOnScreen;

            _display.NumberOfWaves = _levelManager.TotalNumberOfWaves;
            _display.CurrentWave = _levelManager.CurrentWaveNumber;

            // The player's missiles get a target only while the boss is on screen; otherwise they
            // are given null.
            if (_levelManager.BossOnScreen)
            {
                _player.MissleTarget = _levelManager.Boss;
            }
            else
            {
                _player.MissleTarget = null;
            }

            _player.Update();
            _levelManager.Update();
            Global.EnemyProjectiles.Update();

            _display.Update(gameTime);

            _background.Update(gameTime);           

        }

        public void Draw(GameTime gameTime)
        {
            _game.GraphicsDevice.Clear(Color.CornflowerBlue);

            _display.Draw(gameTime);
            
            _background.Draw(gameTime);

            // The text origin is half its measured size, so at scale 2 the string is centred on
            // the screen centre.
            if (_gameOver)
            {
                string text = "GAME OVER";
                Vector2 fontSize = _font.MeasureString(text);
                _spriteBatch.Begin();
                _spriteBatch.DrawString(_font, text, new Vector2(Globals.SCREEN_WIDTH, Globals.SCREEN_HEIGHT) / 2,
                    Color.White, 0, fontSize / 2, 2, SpriteEffects.None, 0);
                _spriteBatch.End();
            }
            else
            {
                // The viewport is narrowed to the playfield band for gameplay sprites and restored
                // afterwards, so the HUD and background use the full screen on the next frame.
                Viewport oldView = _game.GraphicsDevice.Viewport;

                Viewport newView = _game.GraphicsDevice.Viewport;
                newView.Y = 64;
                newView.Height -= 128;
                _game.GraphicsDevice.Viewport = newView;

                _spriteBatch.Begin();
                Global.Explosions.Draw(_spriteBatch);
                _player.Draw(_spriteBatch);
                                
                _levelManager.Draw(_spriteBatch);
                Global.EnemyProjectiles.Draw(_spriteBatch);

                if (_currentPowerUp != null)
                {
                    _currentPowerUp.Draw(_spriteBatch);
                }

                _spriteBatch.End();

                _game.GraphicsDevice.Viewport = oldView;
            }
        }

        public void RestartLevel()
        {
            _levelManager.RestartLevel();
            _player.Center = new Vector2(65, _background.Height / 2f);
            _playerLives = 3;
            _player.NumberOfDeaths = 0;
            _player.Reset();
            _gameOver = false;
            // Restarting costs half the score, truncated by the cast: 5001 becomes 2500.
            _player.Score = (int)(_player.Score * 0.5f);
            
        }
    }
}
