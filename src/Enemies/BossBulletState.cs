namespace MetalRain.Enemies
{
    /// <summary>
    /// One is the first member, so an unset value means one bullet.
    /// </summary>
    public enum BossBulletState
    {
        One,    // Spits out one bullet
        Three,  // Spits out three bullets
        Five,   // Spits out five bullets
        Seven   // Spits out seven bullets
    }
}
