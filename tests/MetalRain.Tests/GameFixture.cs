/*
 * Test fixture shared by every class in the Game collection: it makes one MenuGame on a worker
 * thread and runs all test work on that thread through a queue. Run blocks until its action
 * finishes and rethrows any exception on the caller's thread with its stack trace kept. The
 * helpers empty and refill the screen stack, step the ScreenManager with a chosen elapsed time,
 * fake keyboard input, and read or write fields by name through reflection. Since the game is
 * shared, each test sets up the screens it needs with Reset.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using MetalRain.MenuSystem.ScreenManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MetalRain.Tests
{
    /// <summary>
    /// The program's own MenuGame, made once and stepped on one thread of its own, since its
    /// graphics context belongs to the thread that made it.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        readonly BlockingCollection<Action> _work = new BlockingCollection<Action>();
        readonly Thread _thread;

        public MenuGame Game { get; private set; }
        internal MetalRain.MenuSystem.ScreenManager.ScreenManager Screens { get; private set; }
        internal GameScreen[] StartScreens { get; private set; }

        public GameFixture()
        {
            // Takes actions in order until CompleteAdding in Dispose ends the enumeration.
            _thread = new Thread(() => { foreach (Action action in _work.GetConsumingEnumerable()) action(); });
            _thread.Start();
            Run(() =>
            {
                Game = new MenuGame();
                Game.RunOneFrame();
                Screens = Game.Components.OfType<MetalRain.MenuSystem.ScreenManager.ScreenManager>().Single();
                // StartScreens keeps the stack as it was after the first frame, before any test
                // changes it.
                StartScreens = Screens.GetScreens();
            });
        }

        public void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                _work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    done.Set();
                });
                // Blocks the caller; calling Run from inside an action would wait on the busy
                // worker forever.
                done.Wait();
            }
            error?.Throw();
        }

        /// <summary>Empties the screen stack and adds the given screens.</summary>
        internal void Reset(params GameScreen[] screens)
        {
            foreach (GameScreen screen in Screens.GetScreens())
                Screens.RemoveScreen(screen);
            foreach (GameScreen screen in screens)
                Screens.AddScreen(screen, PlayerIndex.One);
        }

        /// <summary>One ScreenManager update that lasts the given time.</summary>
        internal void Step(double seconds = 1)
        {
            // Total time is zero and only the elapsed time drives screen transitions; the default
            // one second is longer than, for example, LoadingScreen's 0.5 second on time.
            Screens.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));
        }

        internal GameScreen Top
        {
            get { return Screens.GetScreens().Last(); }
        }

        internal static InputState Press(Keys key)
        {
            var input = new InputState();
            // Only slot 0's current state is set; the last states stay empty, so the key reads as
            // a new press for index 0.
            input.CurrentKeyboardStates[0] = new KeyboardState(key);
            return input;
        }

        /// <summary>Holds the keys down for Keyboard.GetState, as the window's key events would.</summary>
        internal static void Hold(params Keys[] keys)
        {
            // Hold with no keys releases them all.
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { keys.ToList() });
        }

        internal static T Get<T>(object owner, string field)
        {
            return (T)FieldOf(owner, field).GetValue(owner);
        }

        internal static void Set(object owner, string field, object value)
        {
            FieldOf(owner, field).SetValue(owner, value);
        }

        static FieldInfo FieldOf(object owner, string field)
        {
            // Walks up the base types because GetField does not return private fields declared in
            // a base class.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return info;
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        public void Dispose()
        {
            Run(() => Game.Dispose());
            _work.CompleteAdding();
            _thread.Join();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
