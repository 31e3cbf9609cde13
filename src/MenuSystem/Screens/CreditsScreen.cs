/*
 * Credits screen: loads one picture through its own ContentManager, draws it stretched over the
 * whole viewport, and closes on select as on cancel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.MenuSystem.Screens
{
    /// <summary>
    /// Shows the credits picture full screen. Select or cancel closes it.
    /// </summary>
    class CreditsScreen : MenuScreen
    {
        ContentManager _content;
        Texture2D _screen;

        public CreditsScreen()
            : base("Credits")
        {
        }

        public override void LoadContent()
        {
            // Made only once, so a repeated LoadContent reuses the same manager.
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");

            _screen = _content.Load<Texture2D>(@"Resources\Textures\credits");
        }

        public override void UnloadContent()
        {
            _content.Unload();
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            byte fade = TransitionAlpha;

            // Opaque drawing ignores alpha, so the fade tints the picture toward black.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            // fade runs from 0 to 255 as the screen comes on; at 128 the picture is drawn at about
            // half brightness.
            spriteBatch.Draw(_screen, new Rectangle(0, 0, viewport.Width, viewport.Height), new Color(fade, fade, fade));
            spriteBatch.End();
        }

        /// <summary>
        /// Every entry index is handled the same way.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            OnCancel(playerIndex);
        }
    }
}
