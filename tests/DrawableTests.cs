/*
 * Tests the 2D drawables, built from the loader's field lists or directly, by checking positions
 * and what they print, captured by Game.Drawn.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RhinoXNA.RhinoGraphics.Rhino2D;
using Xunit;

namespace RhinoXNA.Tests
{
    public class DrawableTests
    {
        private static List<String> Fields(string x, string y)
        {
            // Fields 4 and 5 are the position: at 800 x 600, "R100" gives X 700 and "B50" gives Y
            // 550, while "L100" and "T50" give 100 and 50; "90" becomes a rotation of π/2, and the
            // draw line shows scale (2, 1) and layer 0.5.
            return new List<String> { "sprite", "blank", "hero", x, y, "90", "2", "1", "0.5", "TRUE", "0", "0", "width", "20" };
        }

        [Fact]
        public void SpriteFromFieldsUpdatesAndIsDrawnCentredOnPosition()
        {
            TestSprite sprite = new TestSprite(Game.NewAdapter(), Fields("R100", "B50"));
            sprite.Update(new GameTime());

            Assert.Equal(Math.PI / 2, sprite.Rotation, 5);
            // The box is unscaled and placed by its centre after the one-pixel move in Update: 701
            // − 32 = 669 and 550 − 10 = 540.
            Assert.Equal(new Rectangle(669, 540, 64, 20), sprite.BoundingBox);
            Assert.Equal("Draw texture blank at (701, 550) source (0, 0, 64, 20) origin (32, 10) rotation 1.570796 scale (2, 1) layer 0.5 colour White",
                Game.Drawn(sprite.Render).Trim());
        }

        [Fact]
        public void InvisibleSpriteDrawsNothing()
        {
            TestSprite sprite = new TestSprite(Game.NewAdapter().SpriteBatch, new Texture2D(null, 10, 10), false);

            Assert.Equal("", Game.Drawn(sprite.Render));
        }

        [Fact]
        public void PlayerUpdateRunsAnimateImpl()
        {
            TestPlayer player = new TestPlayer(Game.NewAdapter(), Fields("L100", "T50"));
            player.MovementSpeed = 3;
            player.Update(new GameTime());

            Assert.Equal(10, player.Score);
            // L100 plus MovementSpeed 3 gives X 103.
            Assert.Equal(new Vector2(103, 50), player.Position);
        }

        [Fact]
        public void MenuItemAnimatesUpdatesAndDrawsItsSprite()
        {
            TestMenu menu = new TestMenu(Game.NewAdapter());
            menu.Update(new GameTime());

            // The menu.txt item's sprite moved from 400 to 401 and turned by 1 radian, so the
            // item's Update runs both its own Animate and its sprite's.
            Assert.StartsWith("Draw texture blank at (401, 250) source (0, 0, 64, 32) origin (32, 16) rotation 1 ", Game.Drawn(menu.Render));
        }

        [Fact]
        public void FontEntityDrawsBlackTextCentredOnPosition()
        {
            RhinoXNAAdapter adapter = Game.NewAdapter();
            FontEntity text = new FontEntity(adapter.SpriteBatch, adapter.ContentManager.Load<SpriteFont>("font"), "Score", new Vector2(100, 50), 0, new Vector2(1, 1));

            // Five characters at 8 x 16 each measure 40 x 16, so the origin is (20, 8).
            Assert.Equal("DrawString \"Score\" at (100, 50) origin (20, 8) rotation 0 scale (1, 1) layer 0 colour Black", Game.Drawn(text.Render).Trim());
        }
    }
}
