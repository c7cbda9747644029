/*
 * xUnit tests for RhinoXNAAdapter cover what it reads from the applied viewport, which level and
 * menu it draws, its errors when none is set, and the range of RandomInt. Parallel test runs are
 * switched off for the whole assembly because Game.Drawn swaps the process-wide Console.Out and
 * Mouse.ScrollWheelValue is static, so concurrent tests would mix their output and wheel values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RhinoXNA.Tests
{
    public class AdapterTests
    {
        [Fact]
        public void ScreenSetupReadsTheAppliedViewport()
        {
            GraphicsDeviceManager graphics = new GraphicsDeviceManager();
            ContentManager content = new ContentManager("Content");
            SpriteBatch sBatch = new SpriteBatch(graphics.GraphicsDevice);
            RhinoXNAAdapter adapter = new RhinoXNAAdapter(content, graphics, sBatch, 800, 600);

            // 800 / 600 gives 4/3.
            Assert.Equal(4f / 3f, adapter.AspectRatio);
            Assert.Equal(new Rectangle(0, 0, 800, 600), adapter.SCREEN_SAFE);
            Assert.Same(content, adapter.ContentManager);
            Assert.Same(sBatch, adapter.SpriteBatch);
        }

        [Fact]
        public void DrawLevelAndDrawMenuRenderTheLatestOnes()
        {
            RhinoXNAAdapter adapter = Game.NewAdapter();
            adapter.AddNewLevel(new TestLevel(adapter, "level.txt"));
            // A level built from menu.txt draws one texture at (400, 250), while level.txt draws
            // two, so a single line at (400, 250) shows the later level replaced the first.
            adapter.AddNewLevel(new TestLevel(adapter, "menu.txt"));
            adapter.AddNewMenu(new TestMenu(adapter));

            Assert.StartsWith("Draw texture blank at (400, 250) ", Game.Drawn(adapter.DrawLevel));
            Assert.Single(Game.Drawn(adapter.DrawLevel).Trim().Split('\n'));
            Assert.StartsWith("Draw texture blank at (400, 250) ", Game.Drawn(adapter.DrawMenu));
        }

        [Fact]
        public void DrawingWithNothingSetThrowsTheAdaptersMessage()
        {
            RhinoXNAAdapter adapter = Game.NewAdapter();

            Assert.Equal("RhinoXNAAdapter ERROR: Current Level is null; cannot draw", Assert.Throws<NullReferenceException>(adapter.DrawLevel).Message);
            Assert.Equal("RhinoXNAAdapter ERROR: Current Menu is null; cannot draw", Assert.Throws<NullReferenceException>(adapter.DrawMenu).Message);
        }

        [Fact]
        public void RandomIntStaysWithinMinAndBelowMax()
        {
            RhinoXNAAdapter adapter = Game.NewAdapter();
            HashSet<int> seen = new HashSet<int>();
            // A thousand draws make it all but certain that each of 0, 1 and 2 appears, and no
            // other value may appear.
            for (int i = 0; i < 1000; i++)
            {
                seen.Add(adapter.RandomInt(0, 3));
            }

            Assert.Equal(new[] { 0, 1, 2 }, seen.OrderBy(v => v));
        }
    }
}
