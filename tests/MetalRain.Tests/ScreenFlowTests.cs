/*
 * Drives the menu screen stack through its end-of-game paths and checks which screens remain. Each
 * test runs inside the shared GameFixture: it seeds the stack with Reset, feeds key presses to the
 * top screen and advances with Step, then compares the screen types. Private game state such as
 * the current level or the game-over flag is set through the fixture's reflection helpers. The
 * tests that touch the global high-score table clear it in a finally block.
 */
using System;
using System.Collections;
using System.Linq;
using MetalRain.MenuSystem.Screens;
using MetalRain.Resources;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MetalRain.Tests
{
    /// <summary>
    /// The xUnit collection runs these tests one at a time, which matters because they share the
    /// fixture and Globals.HighScoreList.
    /// </summary>
    [Collection("Game")]
    public class ScreenFlowTests
    {
        readonly GameFixture _game;

        public ScreenFlowTests(GameFixture game)
        {
            _game = game;
        }

        Type[] ScreenTypes()
        {
            // The types come in the order GetScreens yields them, and the assertions compare that
            // order exactly.
            return _game.Screens.GetScreens().Select(s => s.GetType()).ToArray();
        }

        [Fact]
        public void LeavingTheCreditsAfterTheLastEndingLandsOnTheMainMenu()
        {
            _game.Run(() =>
            {
                _game.Reset(new GameplayScreen(), new EndingScreen(1), new EndingScreen(2));

                _game.Top.HandleInput(GameFixture.Press(Keys.Enter));
                _game.Step();
                Assert.IsType<CreditsScreen>(_game.Top);

                _game.Top.HandleInput(GameFixture.Press(Keys.Escape));
                _game.Step();
                // Escaping the credits after the last ending removes both endings and the gameplay
                // screen together, leaving only the background and the main menu.
                Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) }, ScreenTypes());
            });
        }

        [Fact]
        public void CancelOnTheLevelCardEndsOnTheMainMenu()
        {
            _game.Run(() =>
            {
                _game.Reset(new GameplayScreen(), new TransitionScreen(2, "Might of the Stars"));

                _game.Top.HandleInput(GameFixture.Press(Keys.Escape));
                _game.Step();
                _game.Step();
                Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) }, ScreenTypes());
            });
        }

        [Fact]
        public void TheLastLevelLeadsToTheEndingAndATopTenScoreToTheNameEntry()
        {
            _game.Run(() =>
            {
                try
                {
                    // Ten better scores: no entry, but the ending all the same.
                    for (int i = 0; i < 10; i++)
                        Globals.HighScoreList.Add(new HighScore("Ace", 1000000, 0));
                    FinishTheLastLevel();
                    Assert.IsType<EndingScreen>(_game.Top);
                    Assert.DoesNotContain(Globals.HighScoreList.Scores, s => s.Name == "Anonymous");

                    // An empty table: the name entry, whose default name is kept, and the ending.
                    Globals.HighScoreList._scores.Clear();
                    FinishTheLastLevel();
                    Assert.IsType<EndingScreen>(_game.Top);
                    Assert.Equal("Anonymous", Globals.HighScoreList.Scores.Single().Name);
                }
                finally
                {
                    Globals.HighScoreList._scores.Clear();
                }
            });
        }

        [Fact]
        public void NoOnTheGameOverPromptEndsOnTheMainMenuWhateverTheScore()
        {
            _game.Run(() =>
            {
                try
                {
                    for (int i = 0; i < 10; i++)
                        Globals.HighScoreList.Add(new HighScore("Ace", 1000000, 0));
                    var gameplay = new GameplayScreen();
                    _game.Reset(gameplay);
                    // Setting the private game-over flag makes the next update take the game-over
                    // path without any play.
                    GameFixture.Set(GameFixture.Get<MetalRainGame>(gameplay, "_playableGame"), "_gameOver", true);
                    // One update with 0.02 seconds elapsed lets the gameplay screen react to the
                    // flag and push its prompt.
                    gameplay.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.02)), false, false);
                    Assert.IsType<MessageBoxScreen>(_game.Top);

                    // Escape answers the prompt with no.
                    _game.Top.HandleInput(GameFixture.Press(Keys.Escape));
                    _game.Step();
                    _game.Step();
                    Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) }, ScreenTypes());
                    // With ten better scores in the table, no default-named entry may appear.
                    Assert.DoesNotContain(Globals.HighScoreList.Scores, s => s.Name == "Anonymous");
                }
                finally
                {
                    // Clearing here resets the shared table even when an assertion above fails.
                    Globals.HighScoreList._scores.Clear();
                }
            });
        }

        void FinishTheLastLevel()
        {
            var gameplay = new GameplayScreen();
            _game.Reset(gameplay);
            var levels = GameFixture.Get<object>(GameFixture.Get<MetalRainGame>(gameplay, "_playableGame"), "_levelManager");
            // Index 4 is treated as the last level, so its completion should lead to the ending
            // rather than another level card.
            GameFixture.Set(levels, "_currentLevel", 4);
            GameFixture.Set(GameFixture.Get<IList>(levels, "_levels")[4], "_levelComplete", true);

            // A single update is enough for the completed level to push the next screen that the
            // callers assert on.
            gameplay.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.02)), false, false);
        }
    }
}
