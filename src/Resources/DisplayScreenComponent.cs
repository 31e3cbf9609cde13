/*
 * Draws the in-game HUD: player health, lives and optional boss health along the top bar, and
 * score, level, wave and optional frame rate along the bottom bar. Game code sets the values
 * through properties, Update turns them into display strings and health-bar widths, and Draw
 * renders them at fixed positions laid out for a 960 by 720 screen. It also measures frames per
 * second by counting Draw calls and sampling that count once a second in Update.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Resources
{
    public class DisplayScreenComponent : DrawableGameComponent
    {
        #region Constants

        /// <summary>
        /// Layout size used to right-align the boss health; it is separate from the Globals screen
        /// size.
        /// </summary>
        const int SCREEN_WIDTH = 960;
        const int SCREEN_HEIGHT = 720;
        /// <summary>
        /// Full width in pixels of a health bar at health 1.0.
        /// </summary>
        const int HEALTH_BAR_WIDTH = 200;

        #endregion

        #region Fields

        SpriteBatch _spriteBatch;
        Texture2D _healthBox, _heathBar, _masterBar;
        SpriteFont _screenFont, _healthBarFont;

        float _playerHealth, _bossHealth;
        bool _showBossHealth, _showFrameRate;
        int _score, _currentWave, _maxWaves, _level;
        int _playerLives;

        /// <summary>
        /// These strings are rebuilt on every Update and only read in Draw.
        /// </summary>
        string _levelDisplay, _scoreDisplay;
        string _waveDisplay, _frameRateDisplay;
        string _lifesDiaplay;

        int _playerHealthBarWidth, _bossHealthBarWidth;
        readonly Color _textColor = new Color(50, 50, 50, 255);

        #endregion

        #region Properties

        /// <summary>
        /// set and get player health - input from 0.0 to 1.0
        /// </summary>
        public float PlayerHealth
        {
            // Negative values become 0, but values above 1.0 are kept; Update clamps only the bar
            // width.
            set { _playerHealth = (value < 0) ? 0 : value; }
            get { return _playerHealth; }
        }

        public float BossHealth
        {
            set { _bossHealth = (value < 0) ? 0 : value; }
            get { return _bossHealth; }
        }

        public bool ShowBossHealth
        {
            get { return _showBossHealth; }
            set { _showBossHealth = value; }
        }

        public bool ShowFrameRate
        {
            get { return _showFrameRate; }
            set { _showFrameRate = value; }
        }

        /// <summary>
        /// Negative values clamp to 0, as they do for every integer property below.
        /// </summary>
        public int Score
        {
            set { _score = (value < 0) ? 0 : value; }
            get { return _score; }
        }

        public int CurrentWave
        {
            set { _currentWave = (value < 0) ? 0 : value; }
            get { return _currentWave; }
        }
        public int NumberOfWaves
        {
            set { _maxWaves = (value < 0) ? 0 : value; }
            get { return _maxWaves; }
        }

        public int Level
        {
            set { _level = (value < 0) ? 0 : value; }
            get { return _level; }
        }

        public int Lives
        {
            set { _playerLives = (value < 0) ? 0 : value; }
            get { return _playerLives; }
        }


        #endregion

        #region Frame Rate Counter
        /// <summary>
        /// Draw increments _frameCounter, and Update copies it into _frameRate each time
        /// _elapsedTime passes one second, then resets the count.
        /// </summary>
        int _frameRate = 0;
        int _frameCounter = 0;
        TimeSpan _elapsedTime = TimeSpan.Zero;

        #endregion

        public DisplayScreenComponent(Game game)
            : base(game)
        {
            // Defaults: full health for player and boss, 3 lives, wave 1 of 20, level 1, with both
            // the frame rate and the boss health shown.
            _playerHealth = 1.0f;
            _bossHealth = 1.0f;
            _playerLives = 3;
            _score = 0;
            _currentWave = 1;
            _maxWaves = 20;

            _showFrameRate = true;
            _showBossHealth = true;
            _level = 1;
        }

        protected override void LoadContent()
        {
            _spriteBatch = new SpriteBatch(GraphicsDevice);

            _healthBox = Game.Content.Load<Texture2D>(@"Resources\Textures\HealthBox");
            _heathBar = Game.Content.Load<Texture2D>(@"Resources\Textures\HealthBar");
            _masterBar = Game.Content.Load<Texture2D>(@"Resources\Textures\MasterBar");

            _screenFont = Game.Content.Load<SpriteFont>(@"Resources\Fonts\DisplayScreen");
            _healthBarFont = Game.Content.Load<SpriteFont>(@"Resources\Fonts\HealthBar");

            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {            // elapsed time since last update
            _elapsedTime += gameTime.ElapsedGameTime;
            // More than a full second must pass, and the excess is kept so samples don't drift.
            // Example: 1.02 s accumulated leaves 0.02 s toward the next sample.
            if (_elapsedTime > TimeSpan.FromSeconds(1))
            {
                // a second is gone, so assign framerate
                _elapsedTime -= TimeSpan.FromSeconds(1);
                _frameRate = _frameCounter;
                _frameCounter = 0;
            }

            _levelDisplay = String.Format("Level: {0}", _level);
            _waveDisplay = String.Format("Wave {0} of {1}", _currentWave, _maxWaves);
            _scoreDisplay = String.Format("Score: {0}", _score);
            _lifesDiaplay = String.Format("Lives: {0}", _playerLives);
            // The bar width is health scaled to 200 pixels and held within 0 to 200: health 0.5
            // gives 100, and 1.5 would give 300 but is clamped to 200.
            _playerHealthBarWidth = (int)MathHelper.Clamp((HEALTH_BAR_WIDTH * _playerHealth), 0 , HEALTH_BAR_WIDTH);
            _bossHealthBarWidth = (int)MathHelper.Clamp((HEALTH_BAR_WIDTH * _bossHealth), 0, HEALTH_BAR_WIDTH);

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Counting here measures drawn frames, which can differ from the number of updates.
            _frameCounter++;
            _frameRateDisplay = String.Format("FPS: {0}", _frameRate);

            // The label widths place each health box just to the right of its text.
            Vector2 healthWidth = _screenFont.MeasureString("Health: ");
            Vector2 bossWidth = _screenFont.MeasureString("Boss: ");

            _spriteBatch.Begin();
            _spriteBatch.Draw(_masterBar, Vector2.Zero, Color.White);
            // The second bar at y 656 forms the bottom strip that the text at y 672 sits on.
            _spriteBatch.Draw(_masterBar, new Vector2(0, 656), Color.White);
            // creating parts

            // health on the left
            _spriteBatch.DrawString(_screenFont, "Health: ", new Vector2(15, 13), _textColor);
            _spriteBatch.Draw(_healthBox, new Vector2(healthWidth.X + 15, 18), Color.White);
            // The bar starts 2 pixels right of and below the box corner (x + 17 against x + 15, y
            // 20 against 18), so it sits inside the frame, and its width shows the remaining
            // health.
            _spriteBatch.Draw(_heathBar, new Rectangle((int)healthWidth.X + 17, 20, _playerHealthBarWidth, 17), Color.White);
            // The P format shows health as a percentage, so 0.5 appears as 50 percent with the
            // culture's decimals.
            _spriteBatch.DrawString(_healthBarFont, String.Format("{0:P}", _playerHealth), new Vector2(200, 17), _textColor);
            
            // number of lives
            _spriteBatch.DrawString(_screenFont, _lifesDiaplay, new Vector2(350, 13), _textColor);

            // boss health on the right
            if (_showBossHealth)
            {
                // The boss label is right-aligned so it ends where the box starts, and the box
                // ends 15 pixels in from the right edge of the 960 width.
                _spriteBatch.DrawString(_screenFont, "Boss: ", new Vector2(SCREEN_WIDTH - _healthBox.Width - bossWidth.X - 15, 13), _textColor);
                _spriteBatch.Draw(_healthBox, new Vector2(SCREEN_WIDTH - _healthBox.Width - 15, 18), Color.White);
                // The boss bar starts at 960 - 200 - 17 = 743 and grows to the right by its width.
                _spriteBatch.Draw(_heathBar, new Rectangle(SCREEN_WIDTH - HEALTH_BAR_WIDTH - 17, 20, _bossHealthBarWidth, 17), Color.White);
                _spriteBatch.DrawString(_healthBarFont, String.Format("{0:P}", _bossHealth), new Vector2(800, 17), _textColor);
            }


            // score at bottom
            _spriteBatch.DrawString(_screenFont, _scoreDisplay, new Vector2(15, 672), _textColor);
            // level at bottom
            _spriteBatch.DrawString(_screenFont, _levelDisplay, new Vector2(350, 672), _textColor);
            // wave at bottom
            _spriteBatch.DrawString(_screenFont, _waveDisplay, new Vector2(550, 672), _textColor);
            // framerate at bottom
            if (_showFrameRate)
            {
                _spriteBatch.DrawString(_screenFont, _frameRateDisplay, new Vector2(800, 672), _textColor);
            }

            _spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
