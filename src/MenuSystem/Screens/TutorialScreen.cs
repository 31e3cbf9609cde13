/*
 * Shows one numbered tutorial image full-screen as a menu screen. Selecting an entry stacks the
 * next numbered tutorial on top. At tutorial 12 it instead exits the other tutorial screens and
 * cancels this one. Each screen loads its image through its own content manager, so unloading
 * releases only what that manager loaded.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MetalRain.MenuSystem.Screens
{
    class TutorialScreen : MenuScreen
    {
        const int MAX_TUTORIAL = 12;
        ContentManager _content;
        Texture2D _screen;
        int _tutorialNumber;

        public TutorialScreen(int number)
            : base(String.Format("Tutorial {0}", number))
        {
            _tutorialNumber = number;
        }

        public override void LoadContent()
        {
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");
            // The asset name is built from the number; tutorial 3 loads
            // "Resources\Textures\tutorial\tutorial3". A number with no matching asset makes Load
            // throw.
            _screen = _content.Load<Texture2D>("Resources\\Textures\\tutorial\\tutorial" + _tutorialNumber);
        }

        public override void UnloadContent()
        {
            _content.Unload();
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle screenRectangle = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // With BlendState.Opaque, alpha is ignored, so the fade scales the RGB channels toward
            // black instead.
            byte alpha = TransitionAlpha;
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            spriteBatch.Draw(_screen, screenRectangle,
                                new Color(alpha, alpha, alpha));
            spriteBatch.End();
        }


        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // Until the last tutorial, each selection adds a screen, so earlier tutorials stay
            // stacked below.
            if (_tutorialNumber == MAX_TUTORIAL)
            {
                MetalRain.MenuSystem.ScreenManager.GameScreen[] screens = ScreenManager.GetScreens();

                for (int i = 0; i < screens.Length; i++)
                {

                    MenuSystem.ScreenManager.GameScreen screen = screens[i];

                    // The exact type match leaves subclasses open, and this screen is left to
                    // OnCancel below.
                    if (screen.GetType() == typeof(TutorialScreen) && screen != this)
                    {
                        screen.ExitScreen();
                    }
                }
                OnCancel(playerIndex);
            }
            else
                this.ScreenManager.AddScreen(new TutorialScreen(_tutorialNumber + 1), playerIndex);
        }
    }
}
