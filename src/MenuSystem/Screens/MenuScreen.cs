/*
 * Base class for menus that keeps a list of entries and the index of the selected one. HandleInput
 * moves that index with up and down input, wrapping at both ends, and sends select and cancel to
 * virtual handlers that subclasses can override. Update tells each entry whether it is
 * highlighted. Draw stacks the entries down from (50, 150), slides them sideways during
 * transitions, and draws the title centred above them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetalRain.MenuSystem.ScreenManager;

namespace MetalRain.MenuSystem.Screens
{
    abstract class MenuScreen : GameScreen
    {
        private string menuTitle;
        private List<MenuEntry> menuEntries = new List<MenuEntry>();
        private int selectedEntry = 0;

        protected IList<MenuEntry> MenuEntries { get { return menuEntries; } }

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;
            TransitionOnTime = TimeSpan.FromSeconds(.5);
            TransitionOffTime = TimeSpan.FromSeconds(.5);
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuUp(ControllingPlayer))
            {
                selectedEntry--;

                // Wrapping: with 3 entries, up from 0 goes to 2, and down from 2 goes back to 0.
                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // Select is checked before cancel, so one input that counts as both only selects;
            // playerIndex reports which controller pressed it.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer,
                out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // This indexes by the field selectedEntry, which is also the value HandleInput passes
            // as entryIndex.
            menuEntries[selectedEntry].OnSelectEntry(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// This signature fits an event handler that can be attached to an entry's event; it
        /// forwards to the virtual overload, so subclass overrides still run.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                // Entries are only highlighted while the screen is active, so a menu covered by
                // another screen shows no selection.
                bool isSelected = IsActive && (i == selectedEntry);

                menuEntries[i].Update(this, isSelected, gameTime);
            }
        }
        
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Vector2 position = new Vector2(50, 150);

            // Squaring gives an eased slide: a TransitionPosition of 0.5 gives 0.25, which moves
            // the entries 64 pixels left while turning on or 128 pixels right otherwise.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            spriteBatch.Begin();

            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, position, isSelected, gameTime);

                // Each entry's own height moves the next one down, so entries of different sizes
                // don't overlap.
                position.Y += menuEntry.GetHeight(this);
            }

            Vector2 titlePosition = new Vector2(426, 80);
            // Half the text size is used as the origin so the title is centred on (426, 80); it
            // rises by up to 100 pixels as the transition offset reaches 1.
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            Color titleColor = new Color(225, 225, 225, (int)TransitionAlpha);
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0, titleOrigin, 1, SpriteEffects.None, 0);

            spriteBatch.End();
        }
    }
}
