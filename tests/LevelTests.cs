/*
 * Tests levels, 3D models, projectiles and the player camera. Each test gets a fresh adapter and a
 * camera at (0, 0, 50) looking at the origin. Its ship model is loaded from "ship", so mesh draws
 * print as "Draw mesh ship at" the translation of the world matrix. Level tests check what one
 * Update does to HUD parts, characters, enemies, projectiles and graphics components, and the
 * order of drawing; the camera test drives the static mouse wheel value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace RhinoXNA.Tests
{
    public class LevelTests
    {
        private readonly RhinoXNAAdapter _adapter = Game.NewAdapter();
        private readonly PlayerCamera _camera = new PlayerCamera(new Vector3(0, 0, 50), new Vector3(0, 0, 0));

        private Model Ship()
        {
            return _adapter.ContentManager.Load<Model>("ship");
        }

        private Projectile Shot()
        {
            // A shot at the origin with unit scale and collision radius 1.
            return new Projectile(_adapter.SpriteBatch, _camera, _adapter.AspectRatio, Ship(), new Vector3(0, 0, 0), new Vector3(1, 1, 1), 1);
        }

        [Fact]
        public void HUDPartsUpdateWithTheLevel()
        {
            TestLevel level = new TestLevel(_adapter, "level.txt");
            FrameCounter counter = new FrameCounter(_adapter);
            level.HUD.Add(counter);
            level.Update(new GameTime());

            // One level Update gives one HUD Update.
            Assert.Equal(1, counter.Frames);
        }

        [Fact]
        public void LevelUpdateMovesProjectilesAndComponentsAndDropsKilledEnemies()
        {
            TestLevel level = new TestLevel(_adapter, "level.txt");
            Enemy killed = new Enemy(Ship(), new Vector3(), new Vector3(1, 1, 1), 1, level);
            Enemy alive = new Enemy(Ship(), new Vector3(), new Vector3(1, 1, 1), 1, level);
            level.Characters.AddRange(new Character[] { killed, new NPC(Ship(), new Vector3(), new Vector3(1, 1, 1), 1), alive });
            // Enemies is emptied here, so finding exactly the live enemy in it after Update shows
            // that Update refills it from Characters without killed ones.
            level.Enemies.Clear();
            Projectile shot = Shot();
            level.Projectiles.Add(shot);
            killed.Kill();
            level.Update(new GameTime());

            Assert.Equal(new[] { alive }, level.Enemies);
            // The killed enemy is gone from Characters, leaving the NPC and the live enemy.
            Assert.Equal(2, level.Characters.Count);
            // One Update moved the shot from Z 0 to −5.
            Assert.Equal("Draw mesh ship at (0, 0, -5)", Game.Drawn(shot.Render).Trim());
            // The level.txt sprite at (10, 20) moved one pixel, so the level also updated its
            // graphics components.
            Assert.StartsWith("Draw texture blank at (11, 20) ", Game.Drawn(level.Render));
        }

        [Fact]
        public void RequestedRemovalAppliesBeforeProjectilesMove()
        {
            TestLevel level = new TestLevel(_adapter, "level.txt");
            Projectile shot = Shot();
            level.Projectiles.Add(shot);
            level.RequestProjectileRemoval(shot);
            // This shot was never added, so no removal is queued for it and only one is pending.
            level.RequestProjectileRemoval(Shot());

            Assert.Equal(1, level.PendingRemovals);
            level.Update(new GameTime());
            Assert.Empty(level.Projectiles);
            // The shot is still at Z 0 because it was taken out before the projectiles moved.
            Assert.Equal("Draw mesh ship at (0, 0, 0)", Game.Drawn(shot.Render).Trim());
        }

        [Fact]
        public void LevelRenderDrawsGraphicsComponentsThenHUDParts()
        {
            TestLevel level = new TestLevel(_adapter, "level.txt");
            level.HUD.Add(new FrameCounter(_adapter));
            string[] drawn = Game.Drawn(level.Render).Trim().Split('\n');

            // Two sprites from level.txt and then the HUD text, in that order.
            Assert.Equal(3, drawn.Length);
            Assert.StartsWith("Draw texture blank at (10, 20) ", drawn[0]);
            Assert.StartsWith("Draw texture blank at (400, 300) ", drawn[1]);
            Assert.StartsWith("DrawString \"Frames0\" ", drawn[2]);
        }

        [Fact]
        public void ModelRenderSetsTheEffectsMatricesAndDrawsTheMesh()
        {
            Model ship = Ship();
            ModelEntity entity = new ModelEntity(_adapter.SpriteBatch, _camera, _adapter.AspectRatio, ship, new Vector3(10, 0, 0), new Vector3(1, 2, 3), 5);
            entity.Rotation = new Vector3(0.5f, 1, 1.5f);
            BasicEffect effect = ship.Meshes[0].Effects[0];

            Assert.Equal("Draw mesh ship at (10, 0, 0)", Game.Drawn(entity.Render).Trim());
            // Row-vector order applies scale first, then the X, Y and Z rotations, then
            // translation, so the world matrix's translation is (10, 0, 0) whatever the scale and
            // rotation.
            Assert.Equal(Matrix.CreateScale(new Vector3(1, 2, 3)) * Matrix.CreateRotationX(0.5f) * Matrix.CreateRotationY(1)
                * Matrix.CreateRotationZ(1.5f) * Matrix.CreateTranslation(new Vector3(10, 0, 0)), effect.World);
            Assert.Equal(Matrix.CreateLookAt(new Vector3(0, 0, 50), new Vector3(0, 0, 0), Vector3.Up), effect.View);
            // A 45 degree field of view, the adapter's 4/3 aspect, near plane 1 and far plane
            // 100000.
            Assert.Equal(Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), 4f / 3f, 1, 100000), effect.Projection);
        }

        [Fact]
        public void ModelUpdateMovesTheCollisionSphereToPosition()
        {
            ModelEntity entity = new ModelEntity(_adapter.SpriteBatch, _camera, _adapter.AspectRatio, Ship(), new Vector3(), new Vector3(1, 1, 1), 5);
            entity.Position = new Vector3(1, 2, 3);
            entity.Update(new GameTime());

            // After Update the sphere's centre is the Position set before it, and its radius is
            // the constructor's last argument.
            Assert.Equal(new BoundingSphere(new Vector3(1, 2, 3), 5), entity.CollisionSphere);
        }

        [Fact]
        public void ProjectileMovesTowardNegativeZAndIsDrawnThere()
        {
            Projectile shot = Shot();
            shot.Update(new GameTime());
            shot.Update(new GameTime());

            // Two Updates at 5 units each along negative Z.
            Assert.Equal("Draw mesh ship at (0, 0, -10)", Game.Drawn(shot.Render).Trim());
        }

        [Fact]
        public void CameraFollowsTheWheelSinceTheLastReadAndMovesWithItsLookAt()
        {
            // The camera reads the wheel at construction, so 240 is its starting point, not a
            // movement.
            Mouse.ScrollWheelValue = 240;
            PlayerCamera camera = new PlayerCamera(new Vector3(0, 10, 100), new Vector3(0, 0, 0));
            Mouse.ScrollWheelValue = 360;
            camera.Update();
            camera.Update();

            // The wheel rose by 120 and Z fell from 100 to 88 while Y stayed at 10; the second
            // Update saw no change and did nothing more.
            Assert.Equal(new Vector3(0, 10, 88), camera.Position);
            Assert.Equal(new Vector3(0, 0, 0), camera.LookAt);
            camera.MoveCamera(new Vector3(1, 2, 3));
            // MoveCamera adds the offset to both points: (0, 10, 88) + (1, 2, 3) = (1, 12, 91).
            Assert.Equal(new Vector3(1, 12, 91), camera.Position);
            Assert.Equal(new Vector3(1, 2, 3), camera.LookAt);
        }
    }
}
