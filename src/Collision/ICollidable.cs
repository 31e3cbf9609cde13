using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Collision
{
    /// <summary>
    /// TextureColor is a per-pixel mask, and BoundingBox is its extent in the mask's own unscaled
    /// space. Origin, DrawPosition, Scale and RotationAngle place that mask in the world, so every
    /// implementer must report them consistently with how it is drawn.
    /// </summary>
    public interface ICollidable
    {
        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <value>
        /// The bounding box.
        /// </value>
        Rectangle BoundingBox { get; }
        
        /// <summary>
        /// Gets the texture color.
        /// </summary>
        /// <value>
        /// The texture color.
        /// </value>
        Color[,] TextureColor { get; }
        
        /// <summary>
        /// Gets the origin.
        /// </summary>
        /// <value>
        /// The origin.
        /// </value>
        Vector2 Origin { get; }
        
        /// <summary>
        /// Gets the draw position.
        /// </summary>
        /// <value>
        /// The draw position.
        /// </value>
        Vector2 DrawPosition { get; }
        
        /// <summary>
        /// Gets the scale.
        /// </summary>
        /// <value>
        /// The scale.
        /// </value>
        float Scale { get; }
        
        /// <summary>
        /// Gets the rotation angle.
        /// </summary>
        /// <value>
        /// The rotation angle.
        /// </value>
        float RotationAngle { get; }
    }
}
