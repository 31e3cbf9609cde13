/*
 * Draws a horizontally scrolling background texture with an optional parallax layer over it,
 * drawing a second copy of each layer so the wrap point leaves no gap. Calls must run in order:
 * Initialize creates the content manager and takes the draw size from the viewport, LoadContent
 * creates the sprite batch and loads both textures, and only then can Draw run. Update advances
 * both offsets by fixed steps, the parallax twice as fast, and the offset setters wrap them into
 * each texture's width.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Resources
{
    public class ScrollingBackground
    {
        private Game _game;
        private ContentManager _content;
        private SpriteBatch _spriteBatch;

        private Texture2D _background;
        private string _backgroundTexture;
        private int _backgroundHeight;
        private int _backgroundWidth;
        /// <summary>
        /// Pixel offset into the background texture, kept by the BackgroundOffset setter between 0
        /// and the texture width.
        /// </summary>
        private int _backgroundOffest;

        private Texture2D _parallax;
        private string _parallaxTexture;
        private int _parallaxHeight;
        private int _parallaxWidth;
        private int _parallaxOffset;
        private bool _drawParallax;

        /// <summary>
        /// Every layer is stretched to this height; the width only decides when a second copy is
        /// needed.
        /// </summary>
        private int _drawHeight;
        private int _drawWidth;

        private Point _topLeft;
        private bool _automaticScroll;

        /// <summary>
        /// Wraps by one texture width: with width 1024, setting 1026 stores 2 and setting -3 stores
        /// 1021, so changes are expected to stay below one width per step.
        /// </summary>
        public int BackgroundOffset
        {
            get { return _backgroundOffest; }
            set
            {
                _backgroundOffest = value;
                if (_backgroundOffest < 0)
                {
                    _backgroundOffest += _backgroundWidth;
                }
                if (_backgroundOffest > _backgroundWidth)
                {
                    _backgroundOffest -= _backgroundWidth;
                }
            }
        }

        /// <summary>
        /// Wraps the same way as BackgroundOffset, using the parallax texture's own width.
        /// </summary>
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

        public bool DrawParallax { get { return _drawParallax; } set { _drawParallax = value; } }
        public bool AutomaticScroll { get { return _automaticScroll; } set { _automaticScroll = value; } }
        public int Height { get { return _drawHeight; } set { _drawHeight = value; } }
        public int Width { get { return _drawWidth; } set { _drawWidth = value; } }
        public Point TopLeft { get { return _topLeft; } set { _topLeft = value; } }
        public Texture2D Background { get { return _background; } set { _background = value; } }
        public Texture2D Parallax { get { return _parallax; } set { _parallax = value; } }

        public ScrollingBackground(Game game)
        {
            // Asset names resolved against the "Content" root in LoadGraphics; changing them has
            // effect only before LoadContent.
            _parallaxTexture = "Resources\\Textures\\Clear";
            _backgroundTexture = "Resources\\Textures\\BackgroundLevel1";
            _game = game;
            _drawParallax = true;
            _automaticScroll = true;
            _topLeft = new Point(0, 0);
        }


        public void Initialize()
        {
            _content = new ContentManager(_game.Services);
            _content.RootDirectory = "Content";
            // The draw size starts as the viewport size; Height and Width can override it
            // afterwards.
            _drawHeight = _game.GraphicsDevice.Viewport.Height;
            _drawWidth = _game.GraphicsDevice.Viewport.Width;
        }

        public void LoadContent()
        {
            LoadGraphics();
        }

        public void UnloadContent()
        {
            UnloadGraphics();
        }

        public void Update(GameTime gameTime)
        {
            if (_automaticScroll)
            {
                // Steps are per call and not scaled by gameTime, so scrolling speed follows the
                // update rate.
                BackgroundOffset += 2;
                ParallaxOffset += 4;
            }
        }

        public void Draw(GameTime gameTime)
        {
            // Negating the offset slides the textures left as the offset grows.
            int drawOffset = -1 * _backgroundOffest;
            int parallaxDrawOffset = -1 * _parallaxOffset;
            _spriteBatch.Begin();
            // The layer keeps its native width but is stretched to the draw height.
            _spriteBatch.Draw(_background,
                        new Rectangle(_topLeft.X + drawOffset, _topLeft.Y, _backgroundWidth, _drawHeight),
                        Color.White);
            // Once the texture's right edge enters the draw area a copy follows it: with width
            // 1024 and draw width 800, an offset of 300 puts the first copy at x -300 and the
            // second at 724.
            if (_backgroundOffest > (_backgroundWidth - _drawWidth))
            {
                //Draw a second copy
                _spriteBatch.Draw(_background,
                               new Rectangle(_topLeft.X + drawOffset + _backgroundWidth, _topLeft.Y, _backgroundWidth, _drawHeight),
                               Color.White);
            }
            if (_drawParallax)
            {
                _spriteBatch.Draw(_parallax,
                               new Rectangle(_topLeft.X + parallaxDrawOffset, _topLeft.Y, _parallaxWidth, _drawHeight),
                               Color.White);
                // Same rule as for the background, using the parallax width and offset.
                if (_parallaxOffset > (_parallaxWidth - _drawWidth))
                {
                    //Draw a second copy
                    _spriteBatch.Draw(_parallax,
                                   new Rectangle(_topLeft.X + parallaxDrawOffset + _parallaxWidth, _topLeft.Y, _parallaxWidth, _drawHeight),
                                   Color.White);
                }
            }
            _spriteBatch.End();
        }

        private void LoadGraphics()
        {
            // The sprite batch exists only after this runs, so Draw before LoadContent has nothing
            // to draw with.
            _spriteBatch = new SpriteBatch(_game.GraphicsDevice);
            _background = _content.Load<Texture2D>(_backgroundTexture);
            _backgroundHeight = _background.Height;
            _backgroundWidth = _background.Width;
            _parallax = _content.Load<Texture2D>(_parallaxTexture);
            _parallaxHeight = _parallax.Height;
            _parallaxWidth = _parallax.Width;
        }

        private void UnloadGraphics()
        {
            // Releases every asset this content manager loaded, so the textures cannot be drawn
            // again until LoadContent runs.
            _content.Unload();
        }
    }
}
