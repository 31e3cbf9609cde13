using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.MenuSystem.Screens
{
    /// <summary>
    /// One line of text in a MenuScreen. Selecting it raises Selected; the selected entry is drawn
    /// in yellow, and the colour eases between the two as the selection moves.
    /// </summary>
    class MenuEntry
    {
        string text;

        // 0 = not selected, 1 = selected
        float selectionFade;

        public event EventHandler<PlayerIndexEventArgs> Selected;

        public MenuEntry(string text)
        {
            this.text = text;
        }

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // A quarter of a second from one colour to the other.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }

        /// <summary>
        /// Draws inside the Begin/End that MenuScreen.Draw has opened.
        /// </summary>
        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            Color color = Color.Lerp(Color.White, Color.Yellow, selectionFade);

            // Fade with the screen's transition.
            color *= screen.TransitionAlpha / 255f;

            screen.ScreenManager.SpriteBatch.DrawString(screen.ScreenManager.Font, text, position, color);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            return screen.ScreenManager.Font.LineSpacing;
        }
    }
}
