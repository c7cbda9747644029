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
            RhinoXNAAdapter adapter = new RhinoXNAAdapter(new ContentManager("Content"), graphics, new SpriteBatch(graphics.GraphicsDevice), 800, 600);

            Assert.Equal(4f / 3f, adapter.AspectRatio);
            Assert.Equal(new Rectangle(0, 0, 800, 600), adapter.SCREEN_SAFE);
        }
    }
}
