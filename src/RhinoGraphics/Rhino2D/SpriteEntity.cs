/*
 * A textured 2D sprite that draws one source rectangle of its texture centred on Position. It is
 * built either from a string parameter list, read through the adapter's content manager and
 * RhinoLoader, or from explicit values. Update runs the subclass's Animate, and Render draws only
 * when the sprite is visible.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RhinoXNA.RhinoUtilities;

namespace RhinoXNA.RhinoGraphics.Rhino2D
{
    public abstract class SpriteEntity : IRhinoDrawable
    {
        private Texture2D _tex;
        public Rectangle SourceRect { get; set; }
        public Rectangle BoundingBox {
            // The box is centred on Position and does not account for Scale or Rotation. With
            // Position (100, 50) and a 32 by 16 source, it is (84, 42, 32, 16).
            get { return new Rectangle((int)(Position.X - SourceRect.Width / 2), (int)(Position.Y - SourceRect.Height / 2), SourceRect.Width, SourceRect.Height); }
        }
        public Texture2D Texture
        {
            get { return _tex; }
        }

        public SpriteEntity(RhinoXNAAdapter adapter, List<String> parameters) : base(adapter.SpriteBatch)
        {
            bool vis = false;
            // Index 9 is compared case-insensitively, so only "true" in any case makes the sprite
            // visible. Indices up to 13 are read, so the list needs at least 14 entries.
            if (parameters[9].ToLower() == "true")
            {
                vis = true;
            }

            _tex = adapter.ContentManager.Load<Texture2D>(parameters[1]);
            Position = RhinoLoader.GetPosition(adapter, _tex, parameters[3], parameters[4]);
            // Index 5 holds whole degrees, so "90" becomes about 1.5708 radians; a non-integer
            // string makes Convert.ToInt32 throw.
            Rotation = MathHelper.ToRadians(Convert.ToInt32(parameters[5]));
            Scale = new Vector2(float.Parse(parameters[6]), float.Parse(parameters[7]));
            Layer = float.Parse(parameters[8]);
            // Indices 10 and 11 give the source corner, and the X and Y of RhinoLoader's bounding
            // volume give its width and height.
            SourceRect = new Rectangle(Convert.ToInt32(parameters[10]), Convert.ToInt32(parameters[11]), 
                Convert.ToInt32(RhinoLoader.GetBoundingVolume(_tex, parameters[12], parameters[13]).X),
                Convert.ToInt32(RhinoLoader.GetBoundingVolume(_tex, parameters[12], parameters[13]).Y));
            isVisible = vis;
            Handle = parameters[2];
        }

        public SpriteEntity(SpriteBatch sBatch, Texture2D texture, String handle, Rectangle src, Vector2 pos, float rot, Vector2 scale, bool visible, float layer)
            : base(sBatch)
        {
            _tex = texture;
            Position = pos;
            Rotation = rot;
            Scale = scale;
            Layer = layer;
            SourceRect = src;
            isVisible = visible;
            Handle = handle;
        }

        public override void Initialize(string fileToLoad)
        {
        }

        public override void Update(GameTime gameTime)
        {
            Animate(gameTime);
        }

        public override void Render()
        {
            if (isVisible == true)
            {
                _sBatch.Begin();
                // The origin is the source rectangle's centre, matching BoundingBox, so the sprite
                // is drawn centred on Position.
                _sBatch.Draw(_tex, Position, SourceRect, Color.White, Rotation, new Vector2(SourceRect.Width / 2, SourceRect.Height / 2), Scale, SpriteEffects.None, Layer);
                _sBatch.End();
            }
        }

        protected abstract void Animate(GameTime gameTime);
    }
}
