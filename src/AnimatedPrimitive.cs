/*
 * Draws one frame at a time from a sprite sheet by extending Primitive. The texture is cut into
 * frames of the given width and height. Animate moves the horizontal frame index forward once
 * every few calls. SourceRectangle turns the current indices into the sub-rectangle that
 * Primitive.Draw passes to SpriteBatch. Update advances the animation and then moves the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace MetalRain
{
    public class AnimatedPrimitive : Primitive
    {
        /// <summary>
        /// Frame size in pixels. SourceRectangle steps across the sheet in these units, and the
        /// frame counts are the texture size divided by them.
        /// </summary>
        internal int _frameHeight;
        internal int _frameWidth;
        internal int _horizontalFrameNumber;
        internal int _verticalFrameNumber;
        internal int _animationDelay;
        /// <summary>
        /// Counts the calls since the last frame change. Animate compares it against
        /// _animationDelay.
        /// </summary>
        internal int _animationPergression;

        protected int NumberOfHorizontalFrames
        {
            // Integer division drops any partial column, so a 200-pixel-wide sheet with 64-pixel
            // frames gives 3 frames.
            get { return BitmapWidth / _frameWidth; }
        }

        protected int NumberOfVerticalFrames
        {
            get { return BitmapHeight / _frameHeight; }
        }

        protected override Rectangle? SourceRectangle
        {
            // Without looping the index stops at the frame count, one past the last frame, which
            // still shows the last frame.
            get { return new Rectangle(_frameWidth * Math.Min(_horizontalFrameNumber, NumberOfHorizontalFrames - 1), _frameHeight * _verticalFrameNumber, _frameWidth, _frameHeight); }
        }

        public AnimatedPrimitive(int frameWidth, int frameHeight, Texture2D texture) : base(texture) { Initialize(frameWidth, frameHeight); }

        public AnimatedPrimitive(int frameWidth, int frameHeight, Texture2D texture, Vector2 center) : base(texture, center) { Initialize(frameWidth, frameHeight); }

        public AnimatedPrimitive(int frameWidth, int frameHeight, Texture2D texture, Vector2 center, Vector2 velocity) : base(texture, center, velocity) { Initialize(frameWidth, frameHeight); }

        public AnimatedPrimitive(int frameWidth, int frameHeight, Texture2D texture, Vector2 center, Vector2 velocity, float scale, float rotation)
            : base(texture, center, velocity, scale, rotation) { Initialize(frameWidth, frameHeight); }

        public AnimatedPrimitive(int frameWidth, int frameHeight, Texture2D texture, Vector2 center, Vector2 direction, float speed)
            : base(texture, center, direction, speed) { Initialize(frameWidth, frameHeight); }

        public AnimatedPrimitive(int frameWidth, int frameHeight, Texture2D texture, Vector2 center, Vector2 direction, float speed, float scale, float rotation)
            : base(texture, center, direction, speed, scale, rotation) { Initialize(frameWidth, frameHeight); }

        private void Initialize(int frameWidth, int frameHeight)
        {
            _frameWidth = frameWidth;
            _frameHeight = frameHeight;
            _horizontalFrameNumber = 0;
            _verticalFrameNumber = 0;

            // Replaces the whole-texture origin set by Primitive, so rotation and scaling pivot on
            // the centre of one frame rather than of the whole sheet.
            _origin = new Vector2(frameWidth / 2f, frameHeight / 2f);

            // With a delay of 2 the frame advances on every third call: the progression goes 0, 1,
            // 2, and the call that finds 2 advances the frame and resets the count.
            _animationDelay = 2;
            _animationPergression = 0;
        }


        internal void Animate()
        {
            Animate(true);
        }

        internal void Animate(Boolean loop)
        {
            // Without looping the index stops at the frame count, one past the last frame.
            if (_animationPergression >= _animationDelay && _horizontalFrameNumber < NumberOfHorizontalFrames)
            {
                _horizontalFrameNumber++;
                if (loop)
                {
                    // Wraps back to the first frame: with 4 frames, index 3 becomes 4 and then 0.
                    _horizontalFrameNumber %= NumberOfHorizontalFrames;   
                }
                _animationPergression = 0;
            }
            else _animationPergression++;
        }

        /// <summary>
        /// Advances the animation before moving, once per Update.
        /// </summary>
        public override void Update() { Animate(); base.Update(); }
    }
}
