using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetalRain.MenuSystem.ScreenManager;

namespace MetalRain.MenuSystem.Screens
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        ContentManager _content;

        MetalRainGame _playableGame;

        bool _transitionOn;
        string _highScoreName;
        int _highScoreScore, _highScorePlace;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {

        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Kept if already created, so LoadContent can run again without making a second
            // content manager.
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");

            // A new game instance is made each time content loads, so score and level start over.
            _playableGame = new MetalRainGame(ScreenManager.Game);
            _playableGame.LoadContent();
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            _playableGame.UnloadContent();
            _content.Unload();
        }


        #endregion

        #region Update and Draw
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (IsActive)      //the following code will not run unless this game screen is both active
            {
                // Updates the game only while this screen is active, so a pause or message box
                // above it freezes play.
                _playableGame.Update(gameTime);

                if (_playableGame.LevelComplete)
                {
                    // The final level completes without adding a transition; the ending screen
                    // follows, and a top-10 score first gets the name entry.
                    if (_playableGame.CurrentLevel == _playableGame.MaxLevels)   //if this is the last level
                    {
                        _highScoreScore = _playableGame.Score;
                        _highScorePlace = Globals.HighScoreList.GetPlace(_highScoreScore);
                        // GetPlace returns a rank; only ranks 1 to 10 earn an entry in the list.
                        if (_highScorePlace <= 10)   //only allow the call over live if a high score is beat
                        {
                            Guide.BeginShowKeyboardInput(PlayerIndex.One, "New High Score", string.Format("Your score of {0:#,##0} puts you as number {1} on the High Score List", _highScoreScore, _highScorePlace), "Anonymous", new AsyncCallback(GetText), "GetHighScore");
                        }
                        ScreenManager.AddScreen(new EndingScreen(1), ControllingPlayer);
                    }
                    else
                    {
                        // Takes two passes: the first completed update adds the transition screen,
                        // and the next active update, after that screen closes, advances the
                        // level.
                        if (!_transitionOn)     //if the win transition is not already on
                        {
                            string title;
                            // Titles are chosen for the upcoming level, so CurrentLevel + 1 is
                            // what the lookup uses.
                            switch (_playableGame.CurrentLevel + 1)
                            {
                                case 1:
                                    title = "Unfriendly Skies";
                                    break;
                                case 2:
                                    title = "Might of the Stars";
                                    break;
                                case 3:
                                    title = "Uncharted Unfriendly Territory";
                                    break;
                                case 4:
                                    title = "The Mothership";
                                    break;
                                case 5:
                                    title = "The Central Reactor";
                                    break;
                                case 6:
                                    title = "The End";
                                    break;
                                default:
                                    title = "Unknown Area";
                                    break;
                            }
                            ScreenManager.AddScreen(new TransitionScreen(_playableGame.CurrentLevel + 1, title), ControllingPlayer);
                            _transitionOn = true;
                        }
                        else
                        {
                            _transitionOn = false;
                            _playableGame.NextLevel();       //next command for the game object  
                        }
                    }
                }

                // A new message box is added on every active update while GameOver holds; the box
                // takes focus, which stops these updates from adding more.
                if (_playableGame.GameOver)
                {
                    string quesion = String.Format("Game Over!\nWould you like to retry Level {0}", _playableGame.CurrentLevel);
                    MessageBoxScreen messageBox = new MessageBoxScreen(quesion, true);
                    messageBox.Accepted += RestartMessageBoxAccepted;
                    messageBox.Cancelled += RestartMessageBoxCancelled;

                    ScreenManager.AddScreen(messageBox, ControllingPlayer);
                }
            }
        }
        void RestartMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Retrying resets the current level without changing the screen stack.
            _playableGame.RestartLevel();
        }
        /// <summary>
        /// Declining leaves for the main menu whatever the score; a top-10 score first gets the
        /// name entry.
        /// </summary>
        void RestartMessageBoxCancelled(object sender, PlayerIndexEventArgs e)
        {
            _highScoreScore = _playableGame.Score;
            _highScorePlace = Globals.HighScoreList.GetPlace(_highScoreScore);
            if (_highScorePlace <= 10)   //only allow the call over live if a high score is beat
            {
                // Keyboard input runs asynchronously; GetText stores the score when the player
                // finishes typing, using the fields set just above.
                Guide.BeginShowKeyboardInput(e.PlayerIndex, "New High Score", string.Format("Your score of {0:#,##0} puts you as number {1} on the High Score List", _highScoreScore, _highScorePlace), "Anonymous", new AsyncCallback(GetText), "GetHighScore");
            }
            ((MessageBoxScreen)sender).ExitScreen();
            ScreenManager.AddScreen(new BackgroundScreen(), e.PlayerIndex);
            ScreenManager.AddScreen(new MainMenuScreen(), e.PlayerIndex);
            // The background and menu screens are added before this screen exits, so the stack
            // is never left empty.
            ExitScreen();
        }


        /// <summary>
        /// Gets the input for the _highScoreName variable
        /// </summary>
        /// <param name="result"></param>
        void GetText(IAsyncResult result)
        {
            // Runs on the Guide's callback after typing ends; the default name shown is
            // "Anonymous".
            _highScoreName = Guide.EndShowKeyboardInput(result);
            Globals.HighScoreList.Add(new MetalRain.Resources.HighScore(_highScoreName, _highScoreScore, _highScorePlace));
        }
        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active or on TOP
        /// of the game screen stack.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // Pauses only when a pad that was connected has just disconnected, not when no pad was
            // ever used.
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
        }


        public override void Draw(GameTime gameTime)
        {
            //draws all the objects
            _playableGame.Draw(gameTime);

            // If the screen is in a transition state, darken it.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.End();
            // TransitionAlpha goes up as the screen becomes visible, so 255 minus it darkens the
            // screen more the further it is from fully shown.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }


        #endregion

    }
}
