/*
 * Menu tests on the shared game: the start screens, moving and selecting in the main menu, the end
 * of an exit transition, LoadingScreen's swap of screens and the message box events. Input comes
 * from GameFixture.Press, which fills only index 0's current keyboard, so every HandleInput call
 * sees a fresh press.
 */
using System.Linq;
using MetalRain.MenuSystem.ScreenManager;
using MetalRain.MenuSystem.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MetalRain.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        readonly GameFixture _game;

        public MenuTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void TheGameStartsOnTheTitledMainMenuOverItsBackground()
        {
            _game.Run(() =>
            {
                GameScreen[] screens = _game.StartScreens;
                Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) }, screens.Select(s => s.GetType()));

                // Puts back the start screens in case an earlier test replaced them, then runs
                // three whole frames.
                _game.Reset(screens);
                for (int i = 0; i < 3; i++)
                    _game.Game.RunOneFrame();
                Assert.Equal(ScreenState.Active, screens[1].ScreenState);
                Assert.Same(screens[1], _game.Top);

                // The menu's title is drawn above its entries.
                GraphicsDevice device = _game.Game.GraphicsDevice;
                using (var target = new RenderTarget2D(device, 960, 720))
                {
                    device.SetRenderTarget(target);
                    device.Clear(Color.Black);
                    screens[1].Draw(new GameTime());
                    device.SetRenderTarget(null);
                    var title = new Color[300 * 60];
                    // A 300 by 60 area at (276, 50) on the black target must hold some pixel with
                    // red above 150.
                    target.GetData(0, new Rectangle(276, 50, 300, 60), title, 0, title.Length);
                    Assert.Contains(title, c => c.R > 150);
                }
            });
        }

        [Fact]
        public void DownFromTheLastEntryWrapsToTheFirstAndSelectOpensTheEntrysScreen()
        {
            _game.Run(() =>
            {
                var menu = new MainMenuScreen();
                _game.Reset(new BackgroundScreen(), menu);

                // Seven entries: six downs reach Exit, the next wraps to Play Game, one more is Controls.
                for (int i = 0; i < 8; i++)
                    menu.HandleInput(GameFixture.Press(Keys.Down));
                menu.HandleInput(GameFixture.Press(Keys.Enter));
                Assert.IsType<ControlScreen>(_game.Top);

                // Each of the other entries opens its own screen over the menu.
                var expected = new[] { typeof(TutorialScreen), typeof(StoryScreen), typeof(CreditsScreen), typeof(HighScoresScreen), typeof(MessageBoxScreen) };
                foreach (var type in expected)
                {
                    // Removes the opened screen so the menu is on top again before the next Down
                    // and Enter.
                    _game.Screens.RemoveScreen(_game.Top);
                    menu.HandleInput(GameFixture.Press(Keys.Down));
                    menu.HandleInput(GameFixture.Press(Keys.Enter));
                    Assert.IsType(type, _game.Top);
                }
            });
        }

        [Fact]
        public void AnExitingScreenIsRemovedOnceItsTransitionIsOver()
        {
            _game.Run(() =>
            {
                var box = new MessageBoxScreen("?");
                _game.Reset(new BackgroundScreen(), box);
                _game.Step();

                box.ExitScreen();
                // Starting from fully on with off time T, the position is 0.1/T after this step
                // and 0.25/T after the next, so the test needs T above 0.1 s and at most 0.25 s.
                _game.Step(0.1);
                Assert.Contains(box, _game.Screens.GetScreens());
                Assert.Equal(ScreenState.TransitionOff, box.ScreenState);

                _game.Step(0.15);
                Assert.DoesNotContain(box, _game.Screens.GetScreens());
            });
        }

        [Fact]
        public void LoadingScreenLeavesExactlyTheScreensItWasGiven()
        {
            _game.Run(() =>
            {
                _game.Reset(new BackgroundScreen(), new MainMenuScreen(), new MessageBoxScreen("?"));
                var background = new BackgroundScreen();
                var menu = new MainMenuScreen();

                // Load makes all three old screens exit and adds the loading screen for player
                // Two; the two one-second steps must end with only the new screens.
                LoadingScreen.Load(_game.Screens, true, PlayerIndex.Two, background, menu);
                _game.Step();
                _game.Step();

                Assert.Equal(new GameScreen[] { background, menu }, _game.Screens.GetScreens());
                // The loading screen passes its controlling player on to each screen it adds.
                Assert.Equal(PlayerIndex.Two, menu.ControllingPlayer);
            });
        }

        [Fact]
        public void MessageBoxSelectRaisesAcceptedAndCancelRaisesCancelled()
        {
            _game.Run(() =>
            {
                string raised = "";
                var yes = new MessageBoxScreen("?");
                var no = new MessageBoxScreen("?");
                foreach (var box in new[] { yes, no })
                {
                    box.Accepted += (s, e) => raised += "accepted ";
                    box.Cancelled += (s, e) => raised += "cancelled ";
                }
                _game.Reset(yes, no);

                yes.HandleInput(GameFixture.Press(Keys.Enter));
                no.HandleInput(GameFixture.Press(Keys.Escape));

                // Order and count show each box raised its own event once.
                Assert.Equal("accepted cancelled ", raised);
                Assert.True(yes.IsExiting && no.IsExiting);
            });
        }
    }
}
