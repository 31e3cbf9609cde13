/*
 * Draws the in-game HUD: a top bar with player health, lives and optional boss health, and a
 * bottom bar with score, level, wave and an optional frame rate. Callers push values through the
 * properties, which clamp negatives to 0. Update turns those values into display strings and bar
 * widths and rolls the frame-rate window, while Draw counts frames and renders. LoadContent must
 * run before Draw, and Initialize builds the strings so they exist before the first Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Resources
{
    public class DisplayScreen
    {
        #region Private Fields

        //Screen constants
        private const int SCREEN_WIDTH = 960;
        private const int SCREEN_HEIGHT = 720;
        /// <summary>
        /// Pixel width of a full bar. Update scales health by it, so health 0.5 gives 100 px.
        /// </summary>
        private const int HEALTH_BAR_WIDTH = 200;

        private readonly Color _textColor = new Color(50, 50, 50, 255);

        private Game _game;
        private SpriteBatch _spriteBatch;

        private Texture2D _healthBox;
        private Texture2D _heathBar;
        private Texture2D _masterBar;

        private SpriteFont _screenFont;
        private SpriteFont _healthBarFont;

        //Values to track on the screen
        private float _playerHealth;
        /// <summary>
        /// Health values are fractions where 1.0 is full, despite the 0%-100% wording. Update
        /// multiplies them by 200, and Draw formats them with P, which shows 1.0 as 100 percent.
        /// </summary>
        private float _bossHealth;

        //Flags
        private bool _showBossHealth;
        private bool _showFrameRate;

        //Stat flags on display screen
        private int _score;
        private int _currentWave;
        private int _maxWaves;
        private int _level;
        private int _playerLives;

        //String displays
        private string _levelDisplay;
        private string _scoreDisplay;
        private string _waveDisplay;

        //Frame Rate counters
        private string _frameRateDisplay;
        private int _frameRate = 0;
        private int _frameCounter = 0;
        /// <summary>
        /// Game time collected since the current one-second frame-rate window began.
        /// </summary>
        private TimeSpan _elapsedTime = TimeSpan.Zero;
        private string _lifesDiaplay;

        //Helathbar holders
        private int _playerHealthBarWidth;
        private int _bossHealthBarWidth;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets and sets the player health
        /// (Value range is 0%-100%) 
        /// </summary>
        public float PlayerHealth
        {
            get { return _playerHealth; }
            // Only the lower bound is enforced. A value above 1 is stored and shown as over 100
            // percent, while Update clamps the bar width to HEALTH_BAR_WIDTH.
            set { _playerHealth = (value < 0) ? 0 : value; }
        }

        /// <summary>
        /// Gets and sets the boss health
        /// (Value range is 0%-100%)
        /// </summary>
        public float BossHealth
        {
            get { return _bossHealth; }
            set { _bossHealth = (value < 0) ? 0 : value; }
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
        /// Gets and sets the current score 
        /// (Must be >= 0)
        /// </summary>
        public int Score
        {
            get { return _score; }
            set { _score = (value < 0) ? 0 : value; }
        }

        /// <summary>
        /// Like the other int stats, negatives become 0 and there is no upper limit. The shown text
        /// only changes after the next Update.
        /// </summary>
        public int CurrentWave
        {
            get { return _currentWave; }
            set { _currentWave = (value < 0) ? 0 : value; }
        }

        public int NumberOfWaves
        {
            get { return _maxWaves; }
            set { _maxWaves = (value < 0) ? 0 : value; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = (value < 0) ? 0 : value; }
        }

        public int Lives
        {
            get { return _playerLives; }
            set { _playerLives = (value < 0) ? 0 : value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with full bars (1.0) and both optional displays on. LoadContent must still be
        /// called before the first Draw.
        /// </summary>
        public DisplayScreen(Game game)
        {
            _game = game;
            //Intialize default values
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

        #endregion

        /// <summary>
        /// Creates its own SpriteBatch on the game's device and loads through the game's shared
        /// ContentManager.
        /// </summary>
        public void LoadContent()
        {
            //Load Drawing Device
            _spriteBatch = new SpriteBatch(_game.GraphicsDevice);

            //Load Textures
            _healthBox = _game.Content.Load<Texture2D>(@"Resources\Textures\HealthBox");
            _heathBar = _game.Content.Load<Texture2D>(@"Resources\Textures\HealthBar");
            _masterBar = _game.Content.Load<Texture2D>(@"Resources\Textures\MasterBar");

            //Load Fonts
            _screenFont = _game.Content.Load<SpriteFont>(@"Resources\Fonts\DisplayScreen");
            _healthBarFont = _game.Content.Load<SpriteFont>(@"Resources\Fonts\HealthBar");
        }

        /// <summary>
        /// Builds the display strings from the current values, so Draw has text to measure before
        /// the first Update.
        /// </summary>
        public void Initialize()
        {
            _levelDisplay = String.Format("Level: {0}", _level);
            _waveDisplay = String.Format("Wave {0} of {1}", _currentWave, _maxWaves);
            _scoreDisplay = String.Format("Score: {0}", _score);
            _lifesDiaplay = String.Format("Lives: {0}", _playerLives);
        }

        public void Update(GameTime gameTime)
        {
            //Calculate frame rate
            _elapsedTime += gameTime.ElapsedGameTime;
            // Only more than one second triggers this. Subtracting a second instead of resetting
            // keeps the remainder, so 1.02 s leaves 0.02 s in the next window. The count of Draw
            // calls in the finished window becomes the frame rate.
            if (_elapsedTime > TimeSpan.FromSeconds(1))
            {
                _elapsedTime -= TimeSpan.FromSeconds(1);
                _frameRate = _frameCounter;
                _frameCounter = 0;
            }

            //Update Strings
            _levelDisplay = String.Format("Level: {0}", _level);
            _waveDisplay = String.Format("Wave {0} of {1}", _currentWave, _maxWaves);
            _scoreDisplay = String.Format("Score: {0}", _score);
            _lifesDiaplay = String.Format("Lives: {0}", _playerLives);

            //Update healthbar lengths
            _playerHealthBarWidth = (int)(MathHelper.Clamp(HEALTH_BAR_WIDTH * _playerHealth, 0, HEALTH_BAR_WIDTH));
            _bossHealthBarWidth = (int)(MathHelper.Clamp(HEALTH_BAR_WIDTH * _bossHealth, 0, HEALTH_BAR_WIDTH));
        }

        public void Draw(GameTime gameTime)
        {
            //Update frame counter for FPS
            _frameCounter++;
            // Uses the rate from the last completed window in Update, so it lags by up to one
            // second.
            _frameRateDisplay = String.Format("FPS: {0}", _frameRate);

            ///Measure Strings
            Vector2 healthLength = _screenFont.MeasureString("Health: ");
            Vector2 bossLength = _screenFont.MeasureString("Boss: ");
            Vector2 levelLength = _screenFont.MeasureString(_levelDisplay);
            Vector2 waveLength = _screenFont.MeasureString(_waveDisplay);
            Vector2 frameRateLength = _screenFont.MeasureString(_frameRateDisplay);

            //Calculate base line 
            float frameRateBaseLine = SCREEN_WIDTH - frameRateLength.X - 45;
            float waveBaseLine = frameRateBaseLine - waveLength.X - 45;
            float levelBaseLine = waveBaseLine - levelLength.X - 45;

            //Render Objects
            _spriteBatch.Begin();

            //Render Masterbars
            _spriteBatch.Draw(_masterBar, Vector2.Zero, Color.White);
            _spriteBatch.Draw(_masterBar, new Vector2(0, 656), Color.White);

            //Draw player health bar
            _spriteBatch.DrawString(_screenFont, "Health: ", new Vector2(15, 13), _textColor);
            // The box sits just after the measured "Health: " label. The fill is offset 2 px right
            // and 2 px down from the box and is 17 px tall.
            _spriteBatch.Draw(_healthBox, new Vector2(healthLength.X + 15, 18), Color.White);
            _spriteBatch.Draw(_heathBar, new Rectangle((int)(healthLength.X + 17), 20,
                                    _playerHealthBarWidth, 17), Color.White);
            // The P format multiplies by 100, so 0.5 prints as 50.00 percent, with the exact text
            // following the current culture.
            _spriteBatch.DrawString(_healthBarFont, String.Format("{0:P}", _playerHealth), new Vector2(200, 17), _textColor);

            //Draw lives
            _spriteBatch.DrawString(_screenFont, _lifesDiaplay, new Vector2(350, 13), _textColor);

            //Draw Boss health bar if enabled
            if (_showBossHealth)
            {
                // Right-aligned: the box ends 15 px from SCREEN_WIDTH, and the label is placed
                // just left of it.
                _spriteBatch.DrawString(_screenFont, "Boss: ",
                    new Vector2(SCREEN_WIDTH - _healthBox.Width - bossLength.X - 15, 13), _textColor);
                _spriteBatch.Draw(_healthBox,
                    new Vector2(SCREEN_WIDTH - _healthBox.Width - 15, 18), Color.White);
                // The boss fill uses a fixed x of 743 and its percentage a fixed x of 800, not
                // values derived from the box position. They do not move if the box texture or the
                // screen width changes.
                _spriteBatch.Draw(_heathBar, new Rectangle(743, 20,
                                        _bossHealthBarWidth, 17), Color.White);
                _spriteBatch.DrawString(_healthBarFont, String.Format("{0:P}", _bossHealth), new Vector2(800, 17), _textColor);
            }

            //Draw Stats
            _spriteBatch.DrawString(_screenFont, _scoreDisplay, new Vector2(15, 672), _textColor);
            _spriteBatch.DrawString(_screenFont, _levelDisplay, new Vector2(350, 672), _textColor);
            _spriteBatch.DrawString(_screenFont, _waveDisplay, new Vector2(550, 672), _textColor);

            //Draw frame rate if enabled
            if (_showFrameRate)
            {
                // Fixed position on the bottom bar, at the same y as the other stats.
                _spriteBatch.DrawString(_screenFont, _frameRateDisplay,
                    new Vector2(800, 672), _textColor);
            }

            _spriteBatch.End();
        }


    }
}
