#region File Description
//-----------------------------------------------------------------------------
// TransitionScreen.cs
//
// Screen to display as loading next level begins
// 
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using MetalRain.MenuSystem.ScreenManager;
#endregion

namespace MetalRain.MenuSystem.Screens
{
    /// <summary>
    /// Screen to display as the next level begins
    /// </summary>
    class TransitionScreen : MenuScreen
    {
        #region Fields

        // Level's number and description
        int _levelNumber;
        /// <summary>
        /// The description is shown under the level number as a second line of text.
        /// </summary>
        string _description;


        // Content manager
        ContentManager _content;

        // Screen background texture
        Texture2D _backgroundTexture;

        // Song to play
        Song _levelClearSong;

        #endregion

        #region Constructor
        /// <summary>
        /// Helper method to play a song
        /// </summary>
        /// <param name="toPlay">Song to play</param>
        /// <param name="repeat">Whether or not song should repeat</param>
        private void PlaySong(Song toPlay, bool repeat)
        {
            // Check for Zune, Windows Media Player, Zune Social
            if (MediaPlayer.GameHasControl)
            {
                // Make sure it's not already playing
                if (MediaPlayer.State != MediaState.Playing ||
                    MediaPlayer.Queue.ActiveSong.Name != toPlay.Name)
                {
                    // Play the audio
                    MediaPlayer.Play(toPlay);
                    // Songs stop at the end when repeat is false, as with the level clear song
                    // below.
                    MediaPlayer.IsRepeating = repeat;
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TransitionScreen(int levelNumber, string description) 
            : base( string.Format("Level {0}", levelNumber) )
        {
            _levelNumber = levelNumber;
            _description = description;
        }
        #endregion

        #region Load / Update / Draw
        /// <summary>
        /// Load graphics content for this screen.
        /// </summary>
        public override void LoadContent()
        {
            // If we don't have a content manager, create a new one
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Load background texture
            _backgroundTexture = _content.Load<Texture2D>(@"Resources\Textures\Menu_background");

            // The content manager is created once and reused, so loading this screen again does
            // not make another one.
            _levelClearSong = _content.Load<Song>(@"Resources\Audio\levelclear");

        }

        /// <summary>
        /// Unload graphics content used by the screen.
        /// </summary>
        public override void UnloadContent()
        {
            _content.Unload();
        }

        /// <summary>
        /// Updates the screen and starts the level clear song
        /// </summary>
        /// <param name="gameTime">snapshot of game's timing values</param>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Base code
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // If this screen is transitioning on, play the audio
            if (ScreenState == ScreenState.TransitionOn)
            {
                // Play the audio
                PlaySong(_levelClearSong, false);
            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws the screen
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Call base draw function
            base.Draw(gameTime);

            // Get handles to manager components
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            
            // Create the background rectangle from viewport
            Rectangle backgroundRectangle = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // Fade the popup alpha during transitions
            byte maskAlpha = TransitionAlpha;

            // Draws the background image
            spriteBatch.Begin();
            // The transition alpha is used as a grey level, so the background fades in from black
            // rather than through transparency.
            spriteBatch.Draw(_backgroundTexture, backgroundRectangle, new Color(maskAlpha, maskAlpha, maskAlpha));

            // Draw level description text
            spriteBatch.DrawString(ScreenManager.Font,
                string.Format("Level {0}\n{1}", _levelNumber, _description),
                new Vector2(50, 50), Color.White);

            // End drawing
            spriteBatch.End();

        }
        #endregion

        #region Handle Input
        /// <summary>
        /// Event handler for when the cancel entry is selected.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Get all screens being managed
            GameScreen[] screens = ScreenManager.GetScreens();

            // For each screen in our collection
            for (int i = 0; i < screens.Length; ++i)
            {
                // The screens array is a snapshot, so calling ExitScreen while iterating does not
                // affect the loop.
                var current = screens[i];

                // If this screen is neither the main menu nor this one
                if (current.GetType() != typeof(MainMenuScreen) && current != this)
                {
                    // Remove it
                    current.ExitScreen();
                }
            }
            // During play there is no main menu left to keep, so one is put back.
            ScreenManager.AddScreen(new BackgroundScreen(), null);
            ScreenManager.AddScreen(new MainMenuScreen(), null);
            // End this screen
            ExitScreen();
        }

        /// <summary>
        /// Event handler for when a menu entry is selected.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // Just exit this screen
            ExitScreen();
        }

        #endregion
    }
}
