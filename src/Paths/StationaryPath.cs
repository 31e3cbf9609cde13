/*
 * Keeps a sprite in place: CalculatePath returns the sprite's current center, so following this
 * path never moves it, and the optional target is stored but not read here.
 */
using Microsoft.Xna.Framework;

namespace MetalRain.Paths
{
    class StationaryPath : Path
    {
        #region Constructor(s)
        
        public StationaryPath()
        {}

        public StationaryPath(Primitive _target)
        {
            target = _target;
        }

        #endregion

        #region Method(s)
        public override Vector2 CalculatePath(Primitive theSprite)
        {
            return theSprite.Center;

        }

        #endregion

    }
}
