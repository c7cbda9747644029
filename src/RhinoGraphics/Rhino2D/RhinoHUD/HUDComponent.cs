/*
 * A HUD element whose Initialize, Update and Render do nothing. RhinoHUDManager updates it, and
 * the level renders it with the rest of the HUD.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace RhinoXNA.RhinoGraphics.Rhino2D.RhinoHUD
{
    public class HUDComponent : IRhinoDrawable
    {
        public HUDComponent(SpriteBatch sBatch) : base(sBatch) { }

        public override void Initialize(string fileToLoad)
        {
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Render()
        {
        }
    }
}
