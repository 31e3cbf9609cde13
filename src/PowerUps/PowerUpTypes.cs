/*
 * Names the power-up kinds as a plain enum.
 */
namespace MetalRain.PowerUps
{
    public enum PowerUpTypes
    {
        /// <summary>
        /// None is zero, the default value of this enum.
        /// </summary>
        None,
        Score,
        Health,
        FireRate,
        Life
    }
}
