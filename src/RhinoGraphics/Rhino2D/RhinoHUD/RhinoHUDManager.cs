/*
 * A list of HUD components with an added Update that steps each one in list order; the owning
 * level does the rendering.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RhinoXNA.RhinoGraphics.Rhino2D.RhinoHUD
{
    public class RhinoHUDManager : List<HUDComponent>
    {
        public void Update(GameTime gameTime)
        {
            foreach (HUDComponent c in this)
            {
                c.Update(gameTime);
            }
        }
    }
}
