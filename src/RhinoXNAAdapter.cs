/*
 * Central holder for game-wide services: the content manager, sprite batch, screen aspect ratio,
 * title-safe area and a random generator, plus one current level and one current menu. Callers set
 * the level or menu with the AddNew methods and draw them with DrawLevel and DrawMenu. Those draw
 * methods throw if nothing has been set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using RhinoXNA.RhinoGraphics.Rhino2D;
using RhinoXNA;

namespace RhinoXNA
{
    public class RhinoXNAAdapter
    {
        private Rectangle _screenSafe;
        private float _aspect;
        private ContentManager _content;
        ILevel _level;
        IMenu _menu;
        SpriteBatch _sBatch;
        Random _rand;

        public Rectangle SCREEN_SAFE
        {
            get { return _screenSafe; }
        }

        public float AspectRatio
        {
            get { return _aspect; }
        }

        public ILevel Level
        {
            get { return _level; }
        }

        public IMenu Menu
        {
            get { return _menu; }
        }

        public ContentManager ContentManager
        {
            get { return _content; }
        }

        public SpriteBatch SpriteBatch
        {
            get { return _sBatch; }
        }

        public RhinoXNAAdapter(ContentManager content, GraphicsDeviceManager graphics, SpriteBatch sBatch, int screenWidth, int screenHeight)
        {
            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;
            // The back-buffer size is applied before the viewport is read, so the aspect ratio and
            // title-safe area reflect it; for example, 1280 by 720 gives an aspect ratio of about
            // 1.78.
            graphics.ApplyChanges();

            _aspect = graphics.GraphicsDevice.Viewport.AspectRatio;
            _screenSafe = graphics.GraphicsDevice.Viewport.TitleSafeArea;
            _content = content;
            _sBatch = sBatch;

            _rand = new Random();
        }

        /// <summary>
        /// Replaces whatever level was held before, since only one level is kept at a time.
        /// </summary>
        public void AddNewLevel(ILevel level)
        {
            _level = level;
        }

        public void AddNewMenu(IMenu menu)
        {
            _menu = menu;
        }

        public void DrawLevel()
        {
            if (_level != null)
            {
                _level.Render();
            }
            else
            {
                throw new NullReferenceException("RhinoXNAAdapter ERROR: Current Level is null; cannot draw");
            }
        }

        public void DrawMenu()
        {
            if (_menu != null)
            {
                _menu.Render();
            }
            else
            {
                throw new NullReferenceException("RhinoXNAAdapter ERROR: Current Menu is null; cannot draw");
            }
        }

        public int RandomInt(int min, int max)
        {
            // The upper bound is exclusive, so RandomInt(1, 6) returns 1 to 5. A min greater than
            // max throws ArgumentOutOfRangeException.
            return _rand.Next(min, max);
        }
    }
}
