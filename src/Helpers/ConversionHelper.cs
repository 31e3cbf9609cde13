/*
 * Static helpers for sprite maths: turning texture pixels into an [x, y] colour grid, rotating a
 * point about another by degrees, and taking the angle between two vectors.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Helpers
{
    public static class ConversionHelper
    {
        public static Color[,] GetCollorArray(Texture2D texture2D)
        {
            // GetData fills the flat array row by row, so pixel (x, y) sits at index x + y *
            // Width. For example, with width 4, pixel (1, 2) is index 9.
            var colorArray = new Color[texture2D.Width, texture2D.Height];
            Color[] singleDimensionColorArray = new Color[texture2D.Width * texture2D.Height];
            texture2D.GetData(singleDimensionColorArray);

            for (int x = 0; x < texture2D.Width; x++)
                for (int y = 0; y < texture2D.Height; y++)
                    colorArray[x, y] = singleDimensionColorArray[x + y * texture2D.Width];

            return colorArray;
        }
        public static Vector2 RotatePoint(Vector2 pointToRotate, Vector2 origin, float rotationDegrees)
        {
            // The point is translated so origin is at zero, rotated, then translated back. For
            // example, (1, 0) rotated about (0, 0) by 90 comes out at about (0, 1).
            float sinTheta = (float)Math.Sin(MathHelper.ToRadians(rotationDegrees));
            float cosTheta = (float)Math.Cos(MathHelper.ToRadians(rotationDegrees));

            Vector2 returnPoint = Vector2.Zero;
            returnPoint.X =
                (pointToRotate.X - origin.X) * cosTheta -
                (pointToRotate.Y - origin.Y) * sinTheta;

            returnPoint.Y =
                (pointToRotate.X - origin.X) * sinTheta +
                (pointToRotate.Y - origin.Y) * cosTheta;

            returnPoint += origin;

            return returnPoint;
        }
        public static float CalculateRotationAngle(Vector2 start, Vector2 finish) 
        {
            // Each angle is measured from the coordinate origin, not from the other point, and the
            // difference is not wrapped, so it lies between -360 and 360. For example, start (1,
            // 0) and finish (0, 1) give 90.
            float finishAngle = (float)Math.Atan2(finish.Y, finish.X);
            float startAngle = (float)Math.Atan2(start.Y, start.X);


            return MathHelper.ToDegrees(finishAngle - startAngle);
        }
    }
}
