/*
 * Tests RhinoLoader's file loaders against fixture files and its layout parsing against fixed
 * numbers. The expected values imply an 800 by 600 screen from the adapter.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RhinoXNA.RhinoGraphics.Rhino2D;
using RhinoXNA.RhinoUtilities;
using Xunit;

namespace RhinoXNA.Tests
{
    public class LoaderTests
    {
        [Fact]
        public void GetGraphicsCreatesEachListedComponentAndSkipsTheRest()
        {
            var loaded = RhinoLoader.GetGraphics(Game.NewAdapter(), "game.properties", "level.txt");

            // Components must come back in this order, read through their IRhinoDrawable Handle.
            Assert.Equal(new[] { "first", "second" }, loaded.Select(c => ((IRhinoDrawable)c).Handle));
            Assert.Equal("RhinoXNA.Tests.TestSprite", loaded[0].GetType().FullName);
        }

        [Fact]
        public void GetMenuItemsCreatesEachListedItem()
        {
            IMenuItem item = Assert.Single(RhinoLoader.GetMenuItems(Game.NewAdapter(), "game.properties", "menu.txt"));

            Assert.Equal("play", item.Sprite.Handle);
        }

        [Fact]
        public void BadFilesGiveTheLoadersMessages()
        {
            RhinoXNAAdapter adapter = Game.NewAdapter();

            // A bad file surfaces as a plain Exception whose message names the file that failed:
            // the load file or the properties file.
            Assert.Equal("Error Parsing Load File - Shutting Down", Assert.Throws<Exception>(() => RhinoLoader.GetGraphics(adapter, "game.properties", "missing.txt")).Message);
            Assert.Equal("Error Parsing Properties File - Shutting Down", Assert.Throws<Exception>(() => RhinoLoader.GetMenuItems(adapter, "bad.properties", "menu.txt")).Message);
        }

        [Fact]
        public void GetPositionReadsTheLayoutCodes()
        {
            RhinoXNAAdapter adapter = Game.NewAdapter();
            Texture2D texture = new Texture2D(null, 64, 200);
            // Both overloads must agree on every case below, so one loop runs them through each.
            Func<string, string, Vector2>[] overloads =
            {
                (x, y) => RhinoLoader.GetPosition(adapter, x, y),
                (x, y) => RhinoLoader.GetPosition(adapter, texture, x, y)
            };
            foreach (Func<string, string, Vector2> position in overloads)
            {
                Assert.Equal(new Vector2(400, 300), position("Center", "center"));
                // C offsets from the centre: C10 gives 400 + 10, and C-10 gives 300 - 10.
                Assert.Equal(new Vector2(410, 290), position("C10", "C-10"));
                // L and T count from the left and top, while R and B count back from 800 and 600,
                // so B5 gives 595.
                Assert.Equal(new Vector2(5, 595), position("L5", "B5"));
                Assert.Equal(new Vector2(795, 7), position("R5", "T7"));
                Assert.Equal(new Vector2(12.5f, 30), position("12.5", "30"));
            }
            // With the 200-high texture, TBG10 gives 110, which is 10 plus half of 200.
            Assert.Equal(new Vector2(5, 110), RhinoLoader.GetPosition(adapter, texture, "L5", "TBG10"));
        }

        [Fact]
        public void GetBoundingVolumeTakesTheTextureSizeForItsWords()
        {
            Texture2D texture = new Texture2D(null, 64, 200);

            // The words take the texture's own size, and plain numbers pass through.
            Assert.Equal(new Vector2(64, 200), RhinoLoader.GetBoundingVolume(texture, "Width", "height"));
            Assert.Equal(new Vector2(16, 8.5f), RhinoLoader.GetBoundingVolume(texture, "16", "8.5"));
        }
    }
}
