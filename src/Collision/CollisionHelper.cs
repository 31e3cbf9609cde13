using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace MetalRain.Collision
{
    /// <summary>
    /// Per-pixel collision for sprites that are translated, rotated and scaled, plus drawing of
    /// their boxes as outlines.
    /// </summary>
    public static class CollisionHelper
    {
        #region Matrix Creations
        /// <summary>
        /// Creates a combined transformation matrix for world
        /// </summary>
        /// <param name="collidableObject"></param>
        /// <returns></returns>
        private static Matrix CreateTransformationMatrix(ICollidable collidableObject)
        {
            Matrix translationMatrix = Matrix.CreateTranslation(new Vector3(collidableObject.DrawPosition, 0.0f));
            Matrix scaleMatrix = Matrix.CreateScale(collidableObject.Scale);
            // RotationAngle is in degrees.
            Matrix rotationMatrix = Matrix.CreateRotationZ(MathHelper.ToRadians(collidableObject.RotationAngle));
            //Create transaltion matrix to make axix of rotaton center of the sprite
            Matrix matrix1 = Matrix.CreateTranslation(new Vector3(-collidableObject.Origin, 0.0f));
                      
            // Row-vector order, so the leftmost matrix applies first. Shifting by -Origin first
            // makes rotation and scale pivot on the sprite origin before it is moved to
            // DrawPosition.
            return matrix1 * rotationMatrix * scaleMatrix * translationMatrix;
        }

        #endregion

        #region Drawing bounding box
        /// <summary>
        /// Draws the bounding box for an object
        /// </summary>
        /// <param name="collidableObject"></param>
        /// <param name="batch"></param>
        /// <param name="color"></param>
        public static void DrawBoundingBox(ICollidable collidableObject, SpriteBatch batch, Color color)
        {
            Rectangle rectangle = CalculateBoundingRectangle(collidableObject.BoundingBox, CreateTransformationMatrix(collidableObject));
            Texture2D texture = GenerateBoundingBoxTexture(batch.GraphicsDevice, rectangle, color, 1);
            batch.Draw(texture, new Vector2(rectangle.Left, rectangle.Top), Color.White);
        }

        /// <summary>
        /// Computes the slighly-larger-than-needed rectangle, that will fit the texture 
        /// (its `bounding box`, if bounding box has 0 angle rotation)
        /// </summary>
        /// <param name="rectangle">Where are we in space</param>
        /// <param name="transform">How are we transformed</param>
        /// <returns></returns>
        public static Rectangle CalculateBoundingRectangle(Rectangle rectangle, Matrix transform)
        {
            //Transform each corners of bounding box with the given matrix (translate, scale & rotation)

            Vector2 leftTop = new Vector2(rectangle.Left, rectangle.Top);
            Vector2 rightTop = new Vector2(rectangle.Right, rectangle.Top);
            Vector2 leftBottom = new Vector2(rectangle.Left, rectangle.Bottom);
            Vector2 rightBottom = new Vector2(rectangle.Right, rectangle.Bottom);

            Vector2.Transform(ref leftTop, ref transform, out leftTop);
            Vector2.Transform(ref rightTop, ref transform, out rightTop);
            Vector2.Transform(ref leftBottom, ref transform, out leftBottom);
            Vector2.Transform(ref rightBottom, ref transform, out rightBottom);

            //find max, min borders and find the most outer corners, to compose a box containing the object texture
            Vector2 min = Vector2.Min(Vector2.Min(leftTop, rightTop), Vector2.Min(leftBottom, rightBottom));
            Vector2 max = Vector2.Max(Vector2.Max(leftTop, rightTop), Vector2.Max(leftBottom, rightBottom));

            return new Rectangle((int)min.X, (int)min.Y, (int)(max.X - min.X), (int)(max.Y - min.Y));
        }

        /// <summary>
        /// Generates hollow rectangle (lines) texture
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="boundingBox">Rectangle size and pos (where to place on screen)</param>
        /// <param name="color"></param>
        /// <param name="border">Line thinkness</param>
        /// <returns></returns>
        private static Texture2D GenerateBoundingBoxTexture(GraphicsDevice graphics, Rectangle boundingBox, Color color, int border)
        {
            Texture2D texture = new Texture2D(graphics, boundingBox.Width, boundingBox.Height);
            Color[] data = new Color[boundingBox.Width * boundingBox.Height];

            texture.GetData<Color>(data);

            for (int x = 0; x < boundingBox.Width; ++x)
            {
                for (int y = 0; y < boundingBox.Height; ++y)
                {
                    // A pixel is outline if it lies within border pixels of any edge. For width 10
                    // and border 1, only x 0 and 9 are coloured across each row.
                    if (x < border 
                        || x > boundingBox.Width - 1 - border 
                        || y < border 
                        || y > boundingBox.Height - 1 - border)             //this inside line will be hollow
                    {
                        data[x + y * boundingBox.Width] = color;
                    }
                    else
                    {
                        data[x + y * boundingBox.Width] = Color.Transparent;
                    }
                }
            }

            texture.SetData<Color>(data);
            return texture;
        }
        #endregion

        #region Colliding Objects
        /// <summary>
        /// Checks if two objects collide
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="object2"></param>
        /// <returns></returns>
        public static bool CheckForCollision(ICollidable object1, ICollidable object2)
        {
            //First we put texture data into 2D arrays
            Color[,] texture1 = object1.TextureColor;
            Color[,] texture2 = object2.TextureColor;

            //Create tranformations matricies
            Matrix matrix1 = CreateTransformationMatrix(object1);
            Matrix matrixInverted1 = Matrix.Invert(matrix1);

            Matrix matrix2 = CreateTransformationMatrix(object2);
            Matrix matrixInverted2 = Matrix.Invert(matrix2);

            // Takes a point from object1's texture space to world space and then into object2's
            // texture space.
            Matrix matrix1Tomatrix2 = matrix1 * matrixInverted2;

            //Try to find bounding box of each collidable object
            Rectangle rectangle1 = CalculateBoundingRectangle(object1.BoundingBox, matrix1);
            Rectangle rectangle2 = CalculateBoundingRectangle(object2.BoundingBox, matrix2);

            if (rectangle1.Intersects(rectangle2)) //if they are, check them on a pixel level
            {
                // TextureColor is indexed [x, y], so dimension 0 is width and dimension 1 is
                // height.
                for (int x = 0; x < texture1.GetLength(0); x++)
                {
                    for (int y = 0; y < texture1.GetLength(1); y++)
                    {
                        if (texture1[x, y].A > 0)   //Only check visible pixels of the 1st object
                        {
                            // pixel position in the 1st object's texture space
                            Vector2 object1Position = new Vector2(x, y);
                            // transform into the 2nd object's texture space
                            Vector2 object2Position =  Vector2.Transform(object1Position, matrix1Tomatrix2);
                            // Casting truncates toward zero, so a position like -0.5 becomes 0 and
                            // still passes the bounds check below.
                            int x2 = (int)object2Position.X;
                            int y2 = (int)object2Position.Y;
                            //check that the transformed pixel lies inside the 2nd texture
                            if ((x2 >= 0) && (x2 < texture2.GetLength(0)))
                                if ((y2 >= 0) && (y2 < texture2.GetLength(1)))
                                    if (texture2[x2, y2].A > 0) //if we hit a visible pixel
                                    {
                                        // Stops at the first overlapping opaque pixel. No contact
                                        // point is reported.
                                        return true; //we found an intersection
                                    }
                        }
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
