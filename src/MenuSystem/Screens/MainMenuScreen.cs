#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using MetalRain.MenuSystem.ScreenManager;
#endregion

namespace MetalRain.MenuSystem.Screens
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Fields

        // Background audio to play
        private Song _backgroundAudio;

        // Content manager
        private ContentManager _content;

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
                    // IsRepeating is set after Play and only when a new song starts, so a song
                    // that is already playing keeps its repeat setting.
                    MediaPlayer.IsRepeating = repeat;
                }
            }
        }

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen()
            : base("Main Menu")
        {
            // Create our menu entries.
            MenuEntry playGameMenuEntry = new MenuEntry("Play Game");
            // Entries appear on screen in the order they are added below.
            MenuEntry controlsMenuEntry = new MenuEntry("Controls");
            MenuEntry tutorialMenuEntry = new MenuEntry("Tutorial");
            MenuEntry storyMenuEntry = new MenuEntry("Story");
            MenuEntry creditsMenuEntry = new MenuEntry("Credits");
            MenuEntry highScoreMenuEntry = new MenuEntry("High Scores");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            tutorialMenuEntry.Selected += TutorialMenuEntrySelected;
            storyMenuEntry.Selected += StoryMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            highScoreMenuEntry.Selected += HighScoreMenuEntrySelected;
            // Exit reuses the cancel handler, so it shows the same quit confirmation as pressing
            // back.
            exitMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(tutorialMenuEntry);
            MenuEntries.Add(storyMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(highScoreMenuEntry);
            MenuEntries.Add(exitMenuEntry);
        }
        #endregion

        #region Load Content
        /// <summary>
        /// Loads all necessary data
        /// </summary>
        public override void LoadContent()
        {
            // Call base onLoad
            base.LoadContent();

            // If our content manager is null, create a new one
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Load the background audio file
            _backgroundAudio = _content.Load<Song>(@"Resources\Audio\Menu Music");
        }
        #endregion

        #region Update
        /// <summary>
        /// Updates the main menu screen
        /// </summary>
        /// <param name="gameTime">snapshot of game's timing values</param>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Forward call to base update method
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // If this screen is transitioning on, load the audio
            if (ScreenState == ScreenState.TransitionOn)
            {
                // Play the audio
                PlaySong(_backgroundAudio, true);
            }
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Play Game goes through the loading screen, while the other entries stack their
            // screen on top of this menu.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());
        }

        /// <summary>
        /// Event handler for when the Controls menu entry is selected.
        /// </summary>
        void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new ControlScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Tutorial menu entry is selected.
        /// </summary>
        void TutorialMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new TutorialScreen (1), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Story menu entry is selected.
        /// </summary>
        void StoryMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new StoryScreen(1), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Ending menu entry is selected.
        /// </summary>
        void EndingMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new EndingScreen(1), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Credits menu entry is selected.
        /// </summary>
        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new CreditsScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the High Score menu entry is selected.
        /// </summary>
        void HighScoreMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new HighScoresScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the game.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Only accepting the message box quits; declining just closes it and leaves the menu
            // as it was.
            MessageBoxScreen confirmExitMessageBox =
                new MessageBoxScreen("Are you sure you want to quit?");

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // This exits the whole XNA Game, not just this screen.
            ScreenManager.Game.Exit();
        }

        #endregion
    }
}
