/*
 * Sets up the game window and its components: the back buffer takes its size from Globals, a
 * screen manager and a gamer-services component are registered, and a background screen plus the
 * main menu become the first screens. Each frame the screen is cleared to black before the
 * components draw over it.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using MetalRain.MenuSystem.ScreenManager;
using MetalRain.MenuSystem.Screens;
#endregion

namespace MetalRain
{
    public class MenuGame : Game
    {
        GraphicsDeviceManager _graphics;
        ScreenManager _screenManager;

        public MenuGame()
        {
            // Get the device manager.
            _graphics = new GraphicsDeviceManager(this);
            _graphics.PreferredBackBufferHeight = (int)Globals.SCREEN_HEIGHT;
            _graphics.PreferredBackBufferWidth = (int)Globals.SCREEN_WIDTH;

            Content.RootDirectory = "Content";

            // Create the screen manager component.
            _screenManager = new ScreenManager(this);
            _screenManager.TraceEnabled = false;

            // Create a new GamerServices component.
            GamerServicesComponent gsc = new GamerServicesComponent(this);

            // Registering the manager in Components lets the game call its Initialize, Update and
            // Draw each frame.
            Components.Add(_screenManager);
            Components.Add(gsc);

            // Activate the first screens.
            _screenManager.AddScreen(new BackgroundScreen(), null);
            // Added after the background, so it is drawn on top and, as the last screen in the
            // list, gets input first.
            _screenManager.AddScreen(new MainMenuScreen(), null);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Clearing comes before base.Draw, which draws the components, so the screens paint
            // over black.
            _graphics.GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }

    }
}
