/*
 * Abstract base for 2D screen objects. It keeps the shared sprite batch along with a 2D position,
 * rotation, scale, visibility flag, draw layer and a string Handle, and leaves Initialize, Update
 * and Render to subclasses.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RhinoXNA.RhinoGraphics.Rhino2D
{
    public abstract class IRhinoDrawable : IRhinoGraphicsComponent
    {
        protected SpriteBatch _sBatch;
        public Vector2 Position { get; set; }
        public float Rotation { get; set; }
        public Vector2 Scale { get; set; }
        public bool isVisible { get; set; }
        public float Layer { get; set; }
        public String Handle { get; set; }

        public IRhinoDrawable(SpriteBatch sBatch)
        {
            _sBatch = sBatch;
        }

        public abstract void Initialize(string fileToLoad);
        public abstract void Update(GameTime gameTime);
        public abstract void Render();
    }
}
