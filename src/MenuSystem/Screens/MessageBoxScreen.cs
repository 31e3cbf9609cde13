#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetalRain.MenuSystem.ScreenManager;
using Microsoft.Xna.Framework.Content;
#endregion

namespace MetalRain.MenuSystem.Screens
{
    /// <summary>
    /// Popup screen displays a message and prompts the
    /// user to confirm or cancel the next course of action.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        #region Events

        /// <summary>
        /// Raised with the index of the player who pressed. The screen exits after either one.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion

        #region Fields

        string message;

        #endregion

        #region Properties
        private Texture2D gradientTexture;

        #endregion 

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageBoxScreen(string message)
            : this(message, true)
        { }


        /// <summary>
        /// Constructor lets the caller choose between the
        /// "A = Yes, B = No" and "A = O.K., B = Cancel" usage text prompt.
        /// </summary>
        public MessageBoxScreen(string message, bool yesNo)
        {
            // The usage lines are part of the message, so they are measured and boxed with it.
            string usageText = yesNo ? "\nA = Yes\nB = No" : "\nA = O.K.\nB = Cancel";

            this.message = message + usageText;

            IsPopup = true;

            // Fades on and off over 0.2 seconds each.
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent MessageBoxScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            // getting the shared manager
            ContentManager content = ScreenManager.Game.Content;

            // Load the gradientTexture drawn behind the message
            gradientTexture = content.Load<Texture2D>(@"Resources\Textures\Menu_gradient");
        }

        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // Select is checked first, so if both are pressed in the same update, only Accepted is
            // raised.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                // Exits after the handler, so the handler runs while this screen is still active.
                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
        }


        #endregion

        #region Draw

        /// <summary>
        /// Draw the message box, it is Message + Usage text.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // fade back buffer to black
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Get the dimensions of the viewport
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            // metrics of the message prompt
            Vector2 textSize = font.MeasureString(message);
            // Centres the text. For example, a 1280x720 viewport with 400x100 text places it at
            // (440, 310). The gradient box extends 32 pixels left and 16 up from there.
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // gradient box dims and position variables, 64 px wider and 32 px taller than the message
            Rectangle gradientRectangle = new Rectangle((int)textPosition.X - 32,
                                              (int)textPosition.Y - 16,
                                              (int)textSize.X + 64,
                                              (int)textSize.Y + 32);

            // Fade the popup alpha during transitions
            Color color = new Color(255, 255, 255, (int)TransitionAlpha);

            // Draw gradient
            spriteBatch.Begin();
            // using the "gradientTexture" spritte will be colorized by the "color" Color. The gradientRectangle defines the dims of the background
            spriteBatch.Draw(gradientTexture, gradientRectangle, color);
            // Drawn after the gradient so it sits on top. Both share the transition alpha, so they
            // fade together.
            spriteBatch.DrawString(font, message, textPosition, color);
            spriteBatch.End();
        }


        #endregion

    }
}
