using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using MetalRain.MenuSystem.ScreenManager;

namespace MetalRain.MenuSystem.Screens
{
    /// <summary>
    /// Popup over gameplay. It pauses the song while active and resumes it when the menu is left.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        public PauseMenuScreen ()
            : base ("Paused")
        {
            // Flag that there is no need for the game to transition
            // off when the pause menu is on top of it.
            IsPopup = true;

            // Create our menu entries.
            MenuEntry resumeGameMenuEntry = new MenuEntry ("Resume Game");
            MenuEntry quitGameMenuEntry = new MenuEntry ("Quit Game");


            // Hook up menu event handlers.
            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add (resumeGameMenuEntry);
            MenuEntries.Add (quitGameMenuEntry);
        }

        void QuitGameMenuEntrySelected (object sender, PlayerIndexEventArgs e)
        {
            const string message = "Are you sure you want to quit?";

            MessageBoxScreen  confirmQuitMessageBox = new MessageBoxScreen (message);

            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen (confirmQuitMessageBox, ControllingPlayer);
        }

        void ConfirmQuitMessageBoxAccepted (object sender, PlayerIndexEventArgs e)
        {
            // Go back to the main menu screen.
            LoadingScreen.Load (ScreenManager, false, null, new BackgroundScreen (), new MainMenuScreen ());
        }
        protected override void OnCancel (PlayerIndex playerIndex)
        {

            // Resume song if there is a song
            if (MediaPlayer.GameHasControl)
            {
                MediaPlayer.Resume ();
            }

            
            base.OnCancel (playerIndex);
        }
        public override void Update (GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update (gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Checked on every update and only once the screen is fully active, so the song stops
            // after the transition in finishes.
            if (ScreenState == ScreenState.Active && MediaPlayer.GameHasControl &&
                MediaPlayer.State == MediaState.Playing)
            {
                // Pause song
                MediaPlayer.Pause ();
            }
        }

        public override void Draw (GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack (TransitionAlpha * 2 / 3);

            // Draw entries
            base.Draw (gameTime);
        }
    }
}
