/*
 * A menu screen that shows a controls picture over a menu background and closes on any select or
 * cancel input. It loads both textures through its own content manager and releases them in
 * UnloadContent. Draw stretches the background across the whole viewport, puts the controls image
 * at the top-left corner, and tints both by TransitionAlpha so they fade in and out with the
 * screen transition.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetalRain.MenuSystem.ScreenManager;

namespace MetalRain.MenuSystem.Screens
{
    class ControlScreen : MenuScreen
    {
        private ContentManager _content;
        private Texture2D _controls;
        private Texture2D _background;
        public ControlScreen() : base("Controls") { }

        public override void LoadContent()
        {
            // The content manager is created only on the first load and reused on later loads; it
            // reads the game's services through ScreenManager, so the screen must already be added
            // to a screen manager.
            if (_content == null)
                _content = new ContentManager(ScreenManager.Game.Services, "Content");

            _controls = _content.Load<Texture2D>("Resources\\Textures\\controls");
            _background = _content.Load<Texture2D>("Resources\\Textures\\Menu_background");
        }

        public override void UnloadContent()
        {
            // This releases both textures loaded through this manager.
            _content.Unload();
        }

        /* *********
        * * This function updates the help screen.
        * * 
        * * gameTime: the current game time
        * * otherScreenHasFocus: Bool for if the other screen has focus
        * * coveredByOtherScreen: Bool to determine if this screen is covered by another
        * ************/
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /* *********
        * * This function draws the help screen.
        * * 
        * * gameTime: The current game time.
        * ************/
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            var fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            
            // TransitionAlpha is used for all three colour channels with alpha left opaque, so the
            // images darken toward black instead of turning see-through: 255 draws them unchanged
            // and 0 draws them black.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(_background, fullscreen, new Color(fade, fade, fade));
            spriteBatch.Draw(_controls, Vector2.Zero, null, new Color(fade, fade, fade));
            spriteBatch.End();
        }

        /// <summary>
        /// Selecting never reads a menu entry; it goes through OnCancel, which in MenuScreen calls
        /// ExitScreen.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            OnCancel(playerIndex);
        }
    }
}
