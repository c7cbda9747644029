/*
 * Abstract base for 3D objects. It keeps the camera, aspect ratio and sprite batch that derived
 * classes pass in, along with a Vector3 position, rotation and scale, a visibility flag and a
 * layer. Derived classes supply Initialize, Update and Render.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RhinoXNA
{
    public abstract class IRhinoRenderable : IRhinoGraphicsComponent
    {
        protected PlayerCamera _cam;
        protected float _aspectRatio;
        protected SpriteBatch _sBatch;

        public Vector3 Position { get; set; }
        public Vector3 Rotation { get; set; }
        public Vector3 Scale { get; set; }
        public bool isVisible { get; set; }
        public float Layer { get; set; }

        public IRhinoRenderable(SpriteBatch sBatch, PlayerCamera cam, float aspectRatio)
        {
            _cam = cam;
            _aspectRatio = aspectRatio;
            _sBatch = sBatch;
        }

        public abstract void Initialize(string fileToLoad);
        public abstract void Update(GameTime gameTime);
        public abstract void Render();
    }
}
