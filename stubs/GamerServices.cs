// Stand-in for XNA 3.1's gamer services (Microsoft.Xna.Framework.GamerServices), the sign-in and
// system-guide service that neither MonoGame nor any served package has. It holds only what the
// game calls: a component that does nothing, a guide that is never open, and a keyboard prompt
// that, having no guide to type into, completes at once with the default text it was given.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description,
                                                          string defaultText, AsyncCallback callback, object state)
        {
            KeyboardInputResult result = new KeyboardInputResult(defaultText, state);
            if (callback != null)
                callback(result);
            return result;
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((KeyboardInputResult)result).Text;
        }

        class KeyboardInputResult : IAsyncResult
        {
            public readonly string Text;
            readonly object _state;

            public KeyboardInputResult(string text, object state)
            {
                Text = text;
                _state = state;
            }

            public object AsyncState { get { return _state; } }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}
