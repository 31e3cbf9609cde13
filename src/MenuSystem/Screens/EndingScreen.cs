using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MetalRain.MenuSystem.ScreenManager;


namespace MetalRain.MenuSystem.Screens
{

    /// <summary>
    /// Full-screen ending image, numbered 1 to MAX_ENDING. Selecting opens the next ending; after
    /// the last one, the other screens are closed and the credits are shown.
    /// </summary>
    class EndingScreen : MenuScreen
    {
        /// <summary>
        /// Endings are loaded by number from the texture path, so this must match the count of
        /// Ending textures.
        /// </summary>
        const int MAX_ENDING = 2;

        ContentManager _content;
        Texture2D _screen;
        int _endingNumber;

        Song _backgroundAudio; //sound

        public EndingScreen(int number)
            : base(String.Format("Ending {0}",number))
        {
            _endingNumber = number;
        }

        void PlaySong(Song toPlay, bool repeat)
        {
            if (MediaPlayer.GameHasControl)
            {
                //continue play when its same song as was (toPlay stores new ref)
                if (MediaPlayer.State == MediaState.Playing
                    && MediaPlayer.Queue.ActiveSong.Name == toPlay.Name)
                    return;

                MediaPlayer.Play(toPlay);
                MediaPlayer.IsRepeating = repeat;
            }
        }

        // Populating curren ending
        public override void LoadContent()
        {
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");
            _screen = _content.Load<Texture2D>(@"Resources\Textures\Ending\Ending"+_endingNumber);
            _backgroundAudio = _content.Load<Song>(@"Resources\Audio\Ending Music");
        }

        //Update screen focus
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // This runs on every frame of the transition. The same-song check in PlaySong makes
            // the repeated calls do nothing.
            if (ScreenState == ScreenState.TransitionOn) //start playing theme on transition
            {
                PlaySong(_backgroundAudio, true);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            //Get neccessary data
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullScreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            //Draw fading Ending
            byte fade = TransitionAlpha;
            base.Draw(gameTime);
            // With blending off, alpha is ignored, so the fade is applied as a grey tint on the
            // colour channels instead.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            spriteBatch.Draw(_screen, fullScreen, new Color(fade, fade, fade));
            spriteBatch.End();
        }


        /// <summary>
        /// Event handler for when the Ok button is selected on any ending
        /// </summary>
        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            if (_endingNumber == MAX_ENDING)
            {                
                // Every other screen is closed so that leaving the credits doesn't return to the
                // finished game but to the main menu beneath them. This screen then exits itself
                // through OnCancel.
                foreach (GameScreen screen in ScreenManager.GetScreens())
                {
                    if (screen != this)
                        screen.ExitScreen();
                }                
                ScreenManager.AddScreen(new BackgroundScreen(), ControllingPlayer);
                ScreenManager.AddScreen(new MainMenuScreen(), ControllingPlayer);
                ScreenManager.AddScreen(new CreditsScreen(), ControllingPlayer);
                OnCancel(playerIndex);
            }
            else
                ScreenManager.AddScreen(new EndingScreen(_endingNumber + 1), playerIndex);
        }

        /// <summary>
        /// Cancel exits this ending without opening the next one.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }
    }

}
