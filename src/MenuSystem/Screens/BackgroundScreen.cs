/*
 * Draws a full-screen menu background image beneath other screens. It loads one texture through
 * its own ContentManager, stretches it over the whole viewport each frame, and scales its
 * brightness by the transition alpha, so it fades in and out over half a second.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetalRain.MenuSystem.ScreenManager;

namespace MetalRain.MenuSystem.Screens
{
    class BackgroundScreen : GameScreen
    {

        ContentManager content;
        Texture2D backgroundTexture;


        /// <summary>
        /// Constructor.
        /// </summary>
        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            // The content manager is created only once and reused if content is loaded again.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>(@"Resources\Textures\Menu_background");
        }


        /// <summary>
        /// Unload graphics content used by the screen.
        /// </summary>
        public override void UnloadContent()
        {
            // Unloading this screen's content manager releases the background texture it loaded.
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen makes the base update treat this screen as
            // uncovered, even while menus sit on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha becomes the value of every colour channel: 255 draws the image
            // unchanged, 128 at about half brightness, and 0 as black.
            byte fade = TransitionAlpha;

            // BlendState.Opaque draws the opaque background without blending against what is
            // already on screen.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);

            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));

            spriteBatch.End();
        }

    }
}
