/*
 * Plays a one-off explosion animation at a point: the constructors chain down to one that sets the
 * center, scale and loop count. Update plays the sound once, steps the frames and hides the
 * explosion after its final loop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static MetalRain.MetalRainGame;

namespace MetalRain.Explosions
{
    public class Explosion : AnimatedPrimitive
    {
        /// <summary>
        /// Defaults to scale 1 and, through the next overload, to one loop.
        /// </summary>
        public Explosion(Vector2 center) : this(center, 1f){}
        public Explosion(Vector2 center, float scale) : this(center, scale, 1){}
        public Explosion(Vector2 center, float scale, int numberOfLoops) :
            base(64, 64, Global.ExplosionTexture)
        {
            _center = center;
            _numberOfLoops = numberOfLoops;
            _verticalFrameNumber = 7;
            Scale = scale;
            _soundEffectPlayed = false;           
        }

        public override void Update()
        {
            if (!_soundEffectPlayed)
            {
                // The sound plays on the first Update rather than in the constructor, at volume
                // 0.8 with no pitch change and centred pan.
                Global.ExplosionSoundEffect.Play(.8f, 0, 0);
                _soundEffectPlayed = true;
            }
            // At the last frame the animation restarts while more than one loop is left, counting
            // one down. The last loop, as with the default 1, hides it.
            if (_horizontalFrameNumber == NumberOfHorizontalFrames)
                if (_numberOfLoops > 1)
                {
                    // For example, with 3 loops the animation restarts twice (3 to 2, then 2 to 1)
                    // and is hidden the third time it reaches the last frame.
                    _horizontalFrameNumber = 0;
                    _numberOfLoops--;
                }
                else
                {
                    ShouldDraw = false;
                    // Returning here skips Animate, so the frame index stays at the last frame
                    // once the explosion is hidden.
                    return;
                }
                
            Animate(false);
        }

        private int _numberOfLoops;
        private bool _soundEffectPlayed;
    }
}
