/*
 * Abstract 2D player sprite that adds a movement speed and a score to SpriteEntity and is built
 * from the same parameter list.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using RhinoXNA;
using RhinoXNA.RhinoUtilities;

namespace RhinoXNA.RhinoGraphics.Rhino2D
{
    public abstract class RhinoPlayer2D : SpriteEntity
    {
        protected SpriteEntity _avatar;
        protected Texture2D _tex;
        public float MovementSpeed { get; set; }
        public int Score { get; set; }

        public RhinoPlayer2D(RhinoXNAAdapter adapter, List<String> parameters) : base(adapter, parameters)
        {
        }

        protected override void Animate(GameTime gameTime)
        {
            // SpriteEntity.Update calls Animate each frame, and this forwards to AnimateImpl,
            // which concrete players implement.
            AnimateImpl(gameTime);
        }

        protected abstract void AnimateImpl(GameTime gameTime);
    }
}
