/*
 * A 3D projectile that owns a ModelEntity for drawing. Update pushes that model toward negative Z,
 * and Render forwards to it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RhinoXNA
{
    public class Projectile : IRhinoRenderable
    {
        private ModelEntity _projModel;
        public float MovementSpeed { get; set; }

        public Projectile(SpriteBatch sBatch, PlayerCamera cam, float aspectRatio, Model modelToLoad, Vector3 position, Vector3 scale, float boundingRadius) : base(sBatch, cam, aspectRatio)
        {
            _projModel = new ModelEntity(sBatch, cam, aspectRatio, modelToLoad, position, scale, boundingRadius);
            MovementSpeed = 5.0f;
        }

        public override void Initialize(string fileToLoad)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // The step is MovementSpeed per call and is not scaled by gameTime. With the default
            // of 5, the model moves 300 units over 60 updates.
            _projModel.Position = new Vector3(_projModel.Position.X, _projModel.Position.Y, _projModel.Position.Z - MovementSpeed);
        }

        public override void Render()
        {
            _projModel.Render();
        }
    }
}
