/*
 * Draws a fixed text string in black with a SpriteFont, as a 2D drawable that can be rotated,
 * scaled and layered.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RhinoXNA.RhinoGraphics.Rhino2D
{
    public class FontEntity : IRhinoDrawable
    {
        protected SpriteFont _font;
        protected String _text;

        public FontEntity(SpriteBatch sBatch, SpriteFont font, String text, Vector2 pos, float rot, Vector2 scale)
            : base(sBatch)
        {
            _font = font;
            _text = text;
            Position = pos;
            Rotation = rot;
            Scale = scale;
        }

        public override void Initialize(string fileToLoad)
        {
        }

        public override void Update(GameTime gameTime)
        {
        }

        public override void Render()
        {
            _sBatch.Begin();
            // Half the measured string size is used as the origin, so Position marks the text's
            // centre and rotation and scaling happen about it. Each Render opens and closes its
            // own batch.
            Vector2 origin = _font.MeasureString(_text) / 2;
            _sBatch.DrawString(_font, _text, Position, Color.Black, Rotation, origin, Scale, SpriteEffects.None, Layer);
            _sBatch.End();
        }
    }
}
