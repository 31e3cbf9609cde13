/*
 * Chain of full-screen story images numbered 1 to MAX_STORY, each shown by its own screen that
 * loads the texture named after its number. Selecting on one screen stacks the next story screen
 * on top. Selecting on the last one closes every other story screen and then cancels itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MetalRain.MenuSystem.Screens
{
    class StoryScreen: MenuScreen
    {
        const int MAX_STORY = 4;
        ContentManager _content;
        Texture2D _screen;
        int _storyNumber;

        public StoryScreen(int number)
            : base("Story " + number)
        {
            _storyNumber = number;
        }

        public override void LoadContent()
        {
            // Each screen creates its own ContentManager on first load, so UnloadContent frees
            // only this screen's image.
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");

            _screen = _content.Load<Texture2D>("Resources\\Textures\\story\\" + "Story" + _storyNumber);
        }

        public override void UnloadContent()
        {
            _content.Unload();
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            var spriteBatch = ScreenManager.SpriteBatch;
            var viewport = ScreenManager.GraphicsDevice.Viewport;
            var rect = new Rectangle(0, 0, viewport.Width, viewport.Height);

            var fade = TransitionAlpha;

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            // Opaque blending ignores alpha, so TransitionAlpha is applied to the colour channels
            // instead, which darkens the image toward black during transitions.
            spriteBatch.Draw(_screen, rect, new Color(fade, fade, fade));
            spriteBatch.End();
        }

        override protected void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            if (_storyNumber == MAX_STORY)
            {
                ScreenManager.GameScreen[] screens = ScreenManager.GetScreens();
                for (int i = 0; i < screens.Length; ++i)
                {
                    ScreenManager.GameScreen screen = screens[i];
                    // The exact type match skips subclasses, and this screen is left out so that
                    // OnCancel can close it after the loop.
                    if (screen.GetType() == typeof(StoryScreen) && screen != this)
                    {
                        screen.ExitScreen();
                    }
                }

                OnCancel(playerIndex);
            }
            else
                ScreenManager.AddScreen(new StoryScreen(_storyNumber + 1), playerIndex);
        }
    }
}
