/*
 * Reuses the random lock-on path unchanged, except that targetStartsLeft starts false, overriding
 * the true value the base constructor sets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;


namespace MetalRain.Paths
{
    class RandomPathLeftLockOn : RandomPathLockOn
    {
        public RandomPathLeftLockOn(Primitive _target, float _rate)
            : base(_target, _rate)
        {
            targetStartsLeft = false;
        }
    }
}
