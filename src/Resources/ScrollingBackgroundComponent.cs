/*
 * Draws a repeating background and a star layer on top that scroll left at different speeds. Each
 * layer's offset wraps within its texture width in the property setter. Draw adds a second copy of
 * a texture where the first ends before the right edge of the draw area. Initialize creates the
 * component's own ContentManager and reads the viewport size. It must run before LoadContent,
 * which loads both textures, and UnloadContent later disposes the batch and releases those
 * textures.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MetalRain.Resources
{
    public class ScrollingBackgroundComponent : DrawableGameComponent
    {
        private ContentManager _content;

        private SpriteBatch _spriteBatch;
        private Texture2D _background;
        private string _backgroundTexture;
        private int _backgroundHeight;
        private int _backgroundWidth;
        /// <summary>
        /// Offsets are how far in pixels each texture has scrolled left. The setters keep them
        /// between 0 and the texture width.
        /// </summary>
        private int _backgroundOffest;

        private Texture2D _parallax;
        private string _parallaxTexture;
        private int _parallaxHeight;
        private int _parallaxWidth;
        private int _parallaxOffset;
        private bool _drawParallax;

        private int _drawHeight;
        private int _drawWidth;
        private Point _topLeft;

        private bool _automaticScroll;

        #region properties

        public int BackgroundOffset
        {
            get { return _backgroundOffest; }
            set
            {
                _backgroundOffest = value;

                if (_backgroundOffest < 0)
                {
                    // Wraps only once per assignment: with a 1024-wide texture, 1023 + 2 = 1025
                    // becomes 1, and -3 becomes 1021. A change larger than the width stays out of
                    // range.
                    _backgroundOffest += _backgroundWidth;
                }

                if (_backgroundOffest > _backgroundWidth)
                {
                    _backgroundOffest -= _backgroundWidth;
                }
            }
        }

        public int ParallaxOffset
        {
            get { return _parallaxOffset; }
            set
            {
                _parallaxOffset = value;

                if (_parallaxOffset < 0)
                {
                    _parallaxOffset += _parallaxWidth;
                }

                if (_parallaxOffset > _parallaxWidth)
                {
                    _parallaxOffset -= _parallaxWidth;
                }
            }
        }

        public Boolean DrawParallax
        {
            get { return _drawParallax; }
            set { _drawParallax = value; }
        }

        public Boolean AutomaticScroll
        {
            get { return _automaticScroll; }
            set { _automaticScroll = value; }
        }

        public int Height
        {
            get { return _drawHeight; }
            set { _drawHeight = value; }
        }

        public int Width
        {
            get { return _drawWidth; }
            set { _drawWidth = value; }
        }

        public Point TopLeft
        {
            get { return _topLeft; }
            set { _topLeft = value; }
        }

        #endregion

        //Constructor
        public ScrollingBackgroundComponent(Game game) : base(game)
        {
            // Asset paths are relative to the content root set in Initialize.
            _parallaxTexture = "Resources\\Textures\\Stars";
            _backgroundTexture = "Resources\\Textures\\Background";

            _drawParallax = true;
            _automaticScroll = true;

            _topLeft = new Point(0, 0);
        }

        //called when component gets initialized, before LoadContent
        public override void Initialize()
        {
            // A private ContentManager means UnloadGraphics frees only the textures this component
            // loaded.
            _content = new ContentManager(Game.Services);
            _content.RootDirectory = "Content";

            // Defaults the draw area to the viewport; Height and Width can change it afterwards.
            _drawHeight = Game.GraphicsDevice.Viewport.Height;
            _drawWidth = Game.GraphicsDevice.Viewport.Width;

            base.Initialize();
        }

        //load the background graphics
        protected override void LoadContent()
        {
            LoadGraphics();

            base.LoadContent();
        }

        //called when game is exiting, un-load any content
        protected override void UnloadContent()
        {
            UnloadGraphics();

            base.UnloadContent();
        }

        //allows to update the background scrolling
        public override void Update(GameTime gameTime)
        {
            if (_automaticScroll)
            {
                // The stars move twice as fast as the background, which gives the parallax depth.
                // Growing offsets shift both textures left.
                BackgroundOffset += 2;
                ParallaxOffset += 4;
            }

            base.Update(gameTime);
        }

        //drawing background
        public override void Draw(GameTime gameTime)
        {
            int backOffsetNeg = _backgroundOffest * -1;
            int paraOffsetNeg = _parallaxOffset * -1;

            _spriteBatch.Begin();

            // Stretched vertically to the draw height. The texture's own height is stored but not
            // used for drawing.
            _spriteBatch.Draw(_background,
                new Rectangle(_topLeft.X + backOffsetNeg, _topLeft.Y, _backgroundWidth, _drawHeight),
                Color.White);

            // A second copy fills the gap when the first ends before the right edge. With a
            // 1024-wide texture, a 960-wide area and offset 100, 100 exceeds 64, so a copy at x =
            // 924 covers 924 to 960.
            if (_backgroundOffest > (_backgroundWidth - _drawWidth))
            {
                _spriteBatch.Draw(_background,
                    new Rectangle(_topLeft.X + backOffsetNeg + _backgroundWidth, _topLeft.Y, _backgroundWidth, _drawHeight),
                    Color.White);
            }

            if (_drawParallax)
            {
                _spriteBatch.Draw(_parallax,
                new Rectangle(_topLeft.X + paraOffsetNeg, _topLeft.Y, _parallaxWidth, _drawHeight),
                Color.White);

                // Same seam test as the background, using the star texture's width.
                if (_parallaxOffset > (_parallaxWidth - _drawWidth))
                {
                    _spriteBatch.Draw(_parallax,
                        new Rectangle(_topLeft.X + paraOffsetNeg + _parallaxWidth, _topLeft.Y, _parallaxWidth, _drawHeight),
                        Color.White);
                }
            }

            _spriteBatch.End();

            base.Draw(gameTime);
        }

        private void LoadGraphics()
        {
             // Releases any earlier batch and textures so a reload does not keep duplicates. It
             // needs _content, so Initialize must have run first.
             UnloadGraphics();

            _spriteBatch = new SpriteBatch(GraphicsDevice);

            _background = _content.Load<Texture2D>(_backgroundTexture);
            _backgroundHeight = _background.Height;
            _backgroundWidth = _background.Width;

            _parallax = _content.Load<Texture2D>(_parallaxTexture);
            _parallaxHeight = _parallax.Height;
            _parallaxWidth = _parallax.Width;
        }

        private void UnloadGraphics()
        {
            if (_spriteBatch != null)
                _spriteBatch.Dispose();
            // Unload releases every asset this manager has loaded.
            _content.Unload();
        }
    }
}
