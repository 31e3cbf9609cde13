/*
 * Menu screen that lists the high-score table over a background that fades with the screen
 * transition. It loads that background through its own content manager, so unloading drops only
 * this screen's assets, and it treats selecting any entry as leaving the screen.
 */
using System;
using MetalRain.MenuSystem.ScreenManager;
using MetalRain.Resources;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace MetalRain.MenuSystem.Screens
{
    class HighScoresScreen : MenuScreen
    {

        #region Constants and Fields

        Texture2D _background;
        ContentManager _content;
        Color _drawColor;

        #endregion

        public HighScoresScreen()
            : base("High Scores")
        {

            _drawColor = new Color(255, 255, 255);
        }

        public override void LoadContent()
        {
            // The content manager is created once and reused if the screen's content loads again.
            if (_content == null)
            {
                _content = new ContentManager(
                                              ScreenManager.Game.Services,
                                              "Content");
            }

            _background = _content.Load<Texture2D>(@"Resources\Textures\DarkMenuBackground");
        }

        public override void UnloadContent()
        {
            _content.Unload();
        }

        public override void Draw(GameTime gameTime)
        {
            var dimensions = new Vector2(0, 0);
            var position = new Vector2(50, 50);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            var fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // The background brightness follows the transition, so it fades in and out together
            // with the screen.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            spriteBatch.Draw(_background, fullscreen, new Color(fade, fade, fade));

            foreach(var score in Globals.HighScoreList.Scores)
            {
                // The argument order gives position, then score with digit grouping, then name:
                // position 1, name Ace and score 12345 print as "1 - 12,345 - Ace" where the
                // grouping separator is a comma.
                var line = String.Format("{0} - {2:#,##0} - {1}", score.Position, score.Name, score.Score);
                spriteBatch.DrawString(ScreenManager.Font,
                                       line, position + dimensions, _drawColor);
                // Each line is placed 1.1 times the measured text height below the one before it.
                dimensions.Y += ScreenManager.Font.MeasureString(line).Y * 1.1f;
            }

            spriteBatch.End();

            // Base drawing runs after this batch has ended, so it appears over the score list.
            base.Draw(gameTime);
        }

        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            OnCancel(playerIndex);
        }

    }
}
