/*
 * NewAdapter builds an adapter on an 800 x 600 back buffer, and Drawn captures what the renderer
 * writes to the console while an action runs. The other classes are the smallest subclasses of the
 * library's sprite, player, menu item, menu, level and HUD types. Each gives Update a visible,
 * countable effect, and TestLevel exposes the level's protected lists. Tests can then check
 * results through positions, scores, rotations, counts and printed draw lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RhinoXNA.RhinoGraphics.Rhino2D;
using RhinoXNA.RhinoGraphics.Rhino2D.RhinoHUD;
using RhinoXNA.RhinoUtilities;

namespace RhinoXNA.Tests
{
    /// <summary>
    /// The test executable's part of a game: the adapter at 800 x 600 and the classes a game hands in.
    /// </summary>
    public static class Game
    {
        public static RhinoXNAAdapter NewAdapter()
        {
            GraphicsDeviceManager graphics = new GraphicsDeviceManager();
            return new RhinoXNAAdapter(new ContentManager("Content"), graphics, new SpriteBatch(graphics.GraphicsDevice), 800, 600);
        }

        /// <summary>
        /// What the stand-in renderer prints while the action runs.
        /// </summary>
        public static string Drawn(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console.Out is process-wide, so the capture is only reliable while no other test
            // writes at the same time, which the assembly-wide setting in AdapterTests ensures.
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // The console is restored in finally so that a throwing action, such as a draw
                // with no level, does not leave it redirected.
                Console.SetOut(console);
            }
            // Callers Trim the text before splitting it on '\n' into one entry per drawn line.
            return output.ToString();
        }
    }

    /// <summary>
    /// Moves one pixel right on each Update.
    /// </summary>
    public class TestSprite : SpriteEntity
    {
        public TestSprite(RhinoXNAAdapter adapter, List<String> fields) : base(adapter, fields) { }

        public TestSprite(SpriteBatch sBatch, Texture2D texture, bool visible)
            : base(sBatch, texture, "direct", new Rectangle(0, 0, 10, 10), new Vector2(5, 5), 0, new Vector2(1, 1), visible, 0) { }

        protected override void Animate(GameTime gameTime)
        {
            // One pixel per Update, so a sprite at (400, 250) is drawn at (401, 250) after it.
            Position = new Vector2(Position.X + 1, Position.Y);
        }
    }

    public class TestPlayer : RhinoPlayer2D
    {
        public TestPlayer(RhinoXNAAdapter adapter, List<String> fields) : base(adapter, fields) { }

        protected override void AnimateImpl(GameTime gameTime)
        {
            // With MovementSpeed 3, one Update gives Score 10 and X + 3.
            Score += 10;
            Position = new Vector2(Position.X + MovementSpeed, Position.Y);
        }
    }

    /// <summary>
    /// Makes its sprite from its fields and turns it one radian on each Update.
    /// </summary>
    public class TestMenuItem : IMenuItem
    {
        public TestMenuItem(RhinoXNAAdapter adapter, List<String> fields) : base(adapter, fields)
        {
            // Uses TestSprite, so the item's drawing also moves one pixel per Update.
            _sprite = new TestSprite(adapter, fields);
        }

        protected override void Animate(GameTime gameTime)
        {
            _sprite.Rotation += 1;
        }
    }

    public class TestMenu : IMenu
    {
        public TestMenu(RhinoXNAAdapter adapter)
        {
            _menuItems = RhinoLoader.GetMenuItems(adapter, "game.properties", "menu.txt");
        }

        /// <summary>
        /// Ignores its argument; the items are loaded in the constructor.
        /// </summary>
        public override void Initialize(string fileToLoad) { }

        public override void Update(GameTime gameTime)
        {
            foreach (IMenuItem item in _menuItems)
            {
                item.Update(gameTime);
            }
        }

        public override void Render()
        {
            foreach (IMenuItem item in _menuItems)
            {
                item.Render();
            }
        }
    }

    public class TestLevel : ILevel
    {
        public TestLevel(RhinoXNAAdapter adapter, string listFile)
        {
            _graphicsComp = RhinoLoader.GetGraphics(adapter, "game.properties", listFile);
        }

        public List<Character> Characters { get { return _characters; } }
        public RhinoHUDManager HUD { get { return _hud; } }
        /// <summary>
        /// Counts removals queued by RequestProjectileRemoval that the next Update has not yet
        /// applied.
        /// </summary>
        public int PendingRemovals { get { return _removableProjectiles.Count; } }
    }

    /// <summary>
    /// Counts the frames it is updated and draws the count.
    /// </summary>
    public class FrameCounter : HUDComponent
    {
        private SpriteFont _font;
        public int Frames { get; set; }

        public FrameCounter(RhinoXNAAdapter adapter) : base(adapter.SpriteBatch)
        {
            _font = adapter.ContentManager.Load<SpriteFont>("font");
        }

        public override void Update(GameTime gameTime)
        {
            // Adds one per Update; before any Update, Render draws "Frames0", with no space before
            // the count.
            Frames++;
        }

        public override void Render()
        {
            new FontEntity(_sBatch, _font, "Frames" + Frames, new Vector2(400, 20), 0, new Vector2(1, 1)).Render();
        }
    }
}
