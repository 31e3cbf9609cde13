namespace MetalRain.MenuSystem.ScreenManager
{
    // Helper enum describes the screen transition state.
    public enum ScreenState
    {
        /// <summary>
        /// TransitionOn is the first member, so an unset state reads as TransitionOn.
        /// </summary>
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }
}
