/*
 * Abstract base for menus. It starts an empty list of menu items for subclasses to fill and leaves
 * Initialize, Update and Render to them.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace RhinoXNA.RhinoGraphics.Rhino2D
{
    public abstract class IMenu : IRhinoGraphicsComponent
    {
        protected List<IMenuItem> _menuItems;

        public abstract void Initialize(string fileToLoad);
        public abstract void Update(GameTime gameTime);
        public abstract void Render();

        public IMenu()
        {
            _menuItems = new List<IMenuItem>();
        }
    }
}
