// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework.Graphics): nothing is rendered.
// Each SpriteBatch.Draw, SpriteBatch.DrawString and ModelMesh.Draw writes one line to standard
// output saying what is drawn, where and how.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteEffects
    {
        None
    }

    public struct Viewport
    {
        public int Width;
        public int Height;

        public float AspectRatio
        {
            get { return (float)Width / Height; }
        }

        /// <summary>
        /// The whole viewport, as on a PC screen.
        /// </summary>
        public Rectangle TitleSafeArea
        {
            get { return new Rectangle(0, 0, Width, Height); }
        }
    }

    public class GraphicsDevice
    {
        public Viewport Viewport { get; set; }
    }

    public class Texture2D
    {
        public string Name { get; set; }
        public int Width { get; private set; }
        public int Height { get; private set; }

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    /// <summary>
    /// Measures text in a fixed 8 x 16 cell a character.
    /// </summary>
    public class SpriteFont
    {
        public Vector2 MeasureString(string text)
        {
            return new Vector2(8 * text.Length, 16);
        }
    }

    public class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
        }

        public void Begin()
        {
        }

        public void End()
        {
        }

        /// <summary>
        /// Draws without a prior Begin here, whereas XNA's SpriteBatch throws
        /// InvalidOperationException when Draw comes before Begin.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            Console.WriteLine("Draw texture " + texture.Name + " at " + position + " source " + sourceRectangle + " origin " + origin
                + " rotation " + rotation + " scale " + scale + " layer " + layerDepth + " colour " + color);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            Console.WriteLine("DrawString \"" + text + "\" at " + position + " origin " + origin
                + " rotation " + rotation + " scale " + scale + " layer " + layerDepth + " colour " + color);
        }
    }

    public class EffectPass
    {
        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    public class EffectTechnique
    {
        public List<EffectPass> Passes = new List<EffectPass> { new EffectPass() };
    }

    public class BasicEffect
    {
        public EffectTechnique CurrentTechnique = new EffectTechnique();
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }

        public void Begin()
        {
        }

        public void End()
        {
        }

        public void EnableDefaultLighting()
        {
        }
    }

    public class ModelBone
    {
        public int Index { get; internal set; }
        public Matrix Transform = Matrix.Identity;
    }

    public class ModelMesh
    {
        public string Name { get; internal set; }
        public ModelBone ParentBone { get; internal set; }
        public List<BasicEffect> Effects = new List<BasicEffect> { new BasicEffect() };

        public void Draw()
        {
            Console.WriteLine("Draw mesh " + Name + " at " + Effects[0].World.Translation);
        }
    }

    /// <summary>
    /// A blank placeholder: one root bone and one mesh named after the asset.
    /// </summary>
    public class Model
    {
        public List<ModelBone> Bones = new List<ModelBone> { new ModelBone() };
        public List<ModelMesh> Meshes = new List<ModelMesh>();

        public Model(string name)
        {
            Meshes.Add(new ModelMesh { Name = name, ParentBone = Bones[0] });
        }

        /// <summary>
        /// Copies each bone's own Transform, where XNA combines it with the parent bones'
        /// transforms; for this single root bone both give the same result.
        /// </summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            for (int i = 0; i < Bones.Count; i++)
            {
                destinationBoneTransforms[i] = Bones[i].Transform;
            }
        }
    }
}
