namespace MetalRain
{
    /// <summary>
    /// One is the first member, so an unset value means one bullet.
    /// </summary>
    public enum PlayerBulletState
    {
        One,    // Spits out one bullet
        Three,  // Spits out three bullets
        Five    // Spits out five bullets
    }
}
