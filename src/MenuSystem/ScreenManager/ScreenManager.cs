/*
 * Keeps an ordered stack of menu screens and drives their loading, updating, input and drawing.
 * The list runs bottom to top: Draw walks it first to last so later screens paint over earlier
 * ones, while Update walks a copy from the top down, gives input to the first active screen and
 * tells lower screens when they are covered. Screens added before initialization load in
 * LoadContent; later additions load at once in AddScreen. The sprite batch, font and blank texture
 * are shared with screens through properties and FadeBackBufferToBlack.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using System.Diagnostics;

namespace MetalRain.MenuSystem.ScreenManager
{
    public class ScreenManager : DrawableGameComponent
    {
        #region Fields

        List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// Scratch copy of screens for one Update pass, so a screen may add or remove screens while
        /// it is being updated without breaking the walk.
        /// </summary>
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D blankTexture;

        /// <summary>
        /// Set after base.Initialize, which runs LoadContent; from then on AddScreen and
        /// RemoveScreen load and unload content themselves.
        /// </summary>
        bool isInitialized;

        bool traceEnabled;
        #endregion

        #region Properties

        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        public SpriteFont Font
        {
            get { return font; }
        }

        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }
        #endregion

        public ScreenManager(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// initialize.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            isInitialized = true;
        }

        protected override void LoadContent()
        {
            // load existing content.
            ContentManager content = Game.Content;

            // create the sprite batch, font and blank texture shared by all menus.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteBatch.Name = "From Screen Manager";
            font = content.Load<SpriteFont>(@"Resources\Fonts\Menu");
            blankTexture = content.Load<Texture2D>(@"Resources\Textures\Menu_blank");

            // Covers screens added before initialization, such as the first menus; screens added
            // later are loaded by AddScreen instead.
            foreach(GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        /// <summary>
        /// Unload all contents when needed.
        /// </summary>
        protected override void UnloadContent()
        {
            // save scores before exit.
            Globals.HighScoreList.SaveScores();

            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();

            // update screens
            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
                screensToUpdate.Add(screen);

            // When the guide overlay is shown or the window is inactive, this starts true and no
            // screen receives input this frame.
            bool otherGameScreenHasFocus = Guide.IsVisible || !Game.IsActive;
            bool coveredByGameScreen = false;
            // update screens
            while (screensToUpdate.Count > 0)
            {
                // Taking from the end visits the topmost screen first.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherGameScreenHasFocus, coveredByGameScreen);
                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // Only the first transitioning-on or active screen from the top gets input;
                    // setting the flag hides input from every screen below it.
                    if (!otherGameScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherGameScreenHasFocus = true;
                    }
                    // Popups leave lower screens uncovered, while any other visible screen marks
                    // all screens below it as covered. Example: with a popup over the main menu
                    // over the background, the popup gets input, the main menu is told it is not
                    // covered, and the background is told it is.
                    if (!screen.IsPopup)
                        coveredByGameScreen = true;
                }
            }

            // write trace info
            if (traceEnabled)
                TraceScreens();
        }

        /// <summary>
        /// trace screen outputs
        /// </summary>
        private void TraceScreens()
        {
            List<string> screenNames = new List<string>();
            foreach (GameScreen screen in screens)
                screenNames.Add(screen.GetType().Name);

            // Writes the stack bottom to top as one line, for example "BackgroundScreen,
            // MainMenuScreen".
            Trace.WriteLine(string.Join(", ", screenNames.ToArray()));
        }


        /// <summary>
        /// Draw all exisiting game components.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens)
            {
                // Hidden screens are skipped; all others draw bottom to top, so later screens
                // overlap earlier ones.
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;
                screen.Draw(gameTime);
            }
        }

        /// <summary>
        /// Create a new screen
        /// </summary>
        /// <param name="screen"></param>
        /// <param name="controllingPlayer"></param>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // if screen manager is initialized, load the new screen.
            if (isInitialized)
            {
                // Before initialization the shared sprite batch and font don't exist yet, so the
                // screen is loaded later by LoadContent instead.
                screen.LoadContent();
            }

            screens.Add(screen);
        }

        /// <summary>
        /// remove a screen
        /// </summary>
        /// <param name="screen"></param>
        public void RemoveScreen(GameScreen screen)
        {
            // unload the screen's content if the screen manager is initialized
            if (isInitialized)
                screen.UnloadContent();

            screens.Remove(screen);
            // Also dropped from the pending update list, so a screen removed during Update isn't
            // updated later in the same pass.
            screensToUpdate.Remove(screen);
        }


        /// <summary>
        /// Return all screens as an array.
        /// </summary>
        /// <returns></returns>
        public GameScreen[] GetScreens()
        {
            // Returns a copy, so callers may add or remove screens while looping over the result.
            return screens.ToArray();
        }


        /// <summary>
        /// Fades current backbuffer to black
        /// used by screen manager for backbuffer display.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();

            // Covers the whole viewport with the blank texture tinted black at the given alpha;
            // higher values darken more, so 255 hides everything and 0 leaves the frame unchanged.
            spriteBatch.Draw(blankTexture,
                             new Rectangle(0, 0, viewport.Width, viewport.Height),
                             new Color(0, 0, 0, alpha));

            spriteBatch.End();
        }

    }
}
