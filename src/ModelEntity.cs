/*
 * Wraps an XNA Model with a position, scale, rotation and a bounding sphere for collisions. Update
 * re-centres the sphere on the current Position. Render draws every mesh by combining the model's
 * bone hierarchy, the entity's transform and the base class's camera.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RhinoXNA.RhinoUtilities;

namespace RhinoXNA
{
    public class ModelEntity : IRhinoRenderable
    {
        private Model _model;
        private BoundingSphere _coll;

        public BoundingSphere CollisionSphere
        {
            get { return _coll; }
        }

        /// <summary>
        /// Returns this same instance rather than the XNA Model; ActualModel exposes the Model
        /// itself.
        /// </summary>
        public ModelEntity Model
        {
            get { return this; }
        }

        public Model ActualModel
        {
            get
            {
                return _model;
            }
        }

        public ModelEntity(SpriteBatch sBatch, PlayerCamera cam, float aspectRatio, Model modelToLoad, Vector3 position, Vector3 scale, float boundingRadius)
            : base(sBatch, cam, aspectRatio)
        {
            _model = modelToLoad;
            Position = position;
            Scale = scale;
            _coll = new BoundingSphere(Position, boundingRadius);
        }

        public override void Initialize(string fileToLoad)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // BoundingSphere is a value type, so it is rebuilt at the current Position and keeps
            // the radius given at construction.
            _coll = new BoundingSphere(Position, _coll.Radius);
        }

        public override void Render()
        {
            // Absolute bone transforms place each mesh relative to the model root and are indexed
            // by the mesh's parent bone.
            Matrix[] transforms = new Matrix[_model.Bones.Count];
            _model.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in _model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.Begin();
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Begin();
                        effect.EnableDefaultLighting();
                        // XNA multiplies row vectors, so the mesh is transformed left to right:
                        // bone, then scale, then rotation about X, Y and Z (radians), then
                        // translation to Position.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(Scale)
                            * Matrix.CreateRotationX(Rotation.X) * Matrix.CreateRotationY(Rotation.Y) * Matrix.CreateRotationZ(Rotation.Z)
                            * Matrix.CreateTranslation(Position);
                        effect.View = Matrix.CreateLookAt(_cam.Position, _cam.LookAt, Vector3.Up);
                        // Uses a 45 degree field of view with near plane 1 and far plane 100000;
                        // geometry outside that depth range is clipped.
                        effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), this._aspectRatio, 1.0f, 100000.0f);
                        pass.End();
                    }
                    effect.End();
                }
                mesh.Draw();
            }
        }
    }
}
