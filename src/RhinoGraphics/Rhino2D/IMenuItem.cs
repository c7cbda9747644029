/*
 * Abstract menu entry that hands drawing and updating to the SpriteEntity held in _sprite.
 * Subclasses must set _sprite before Update or Render is called.
 */
using System;
using System.Collections.Generic;
using RhinoXNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace RhinoXNA.RhinoGraphics.Rhino2D
{
    public abstract class IMenuItem : IRhinoDrawable
    {
        protected SpriteEntity _sprite;
        public SpriteEntity Sprite
        {
            get { return _sprite; }
        }

        public IMenuItem(RhinoXNAAdapter adapter, List<String> parameters)
            : base(adapter.SpriteBatch)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // The item's own Animate runs first, then the sprite's Update, which in turn runs the
            // sprite's Animate.
            Animate(gameTime);
            _sprite.Update(gameTime);
        }

        public override void Render()
        {
            _sprite.Render();
        }

        public override void Initialize(string fileToLoad)
        {
            throw new NotImplementedException();
        }

        protected abstract void Animate(GameTime gameTime);
    }
}
