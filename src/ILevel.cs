/*
 * Holds one level's scene and steps it each frame: graphics components, characters, projectiles
 * and a HUD. Update first purges projectiles queued by RequestProjectileRemoval, then updates
 * projectiles, enemies, graphics components and the HUD in that order. Render draws graphics
 * components first and HUD items after them, so the HUD lands on top.
 */
using System.Collections.Generic;
using RhinoXNA.RhinoGraphics.Rhino2D;
using RhinoXNA.RhinoGraphics.Rhino2D.RhinoHUD;

using Microsoft.Xna.Framework;

namespace RhinoXNA
{
    public abstract class ILevel
    {
        protected List<IRhinoGraphicsComponent> _graphicsComp;
        protected List<Character> _characters;
        protected RhinoHUDManager _hud;
        protected List<Projectile> _projectiles;
        protected List<Projectile> _removableProjectiles;
        protected KeyBinding _keyBinding;
        
        public List<Projectile> Projectiles
        {
            get { return _projectiles; }
        }

        /// <summary>
        /// Builds a new list on every read by filtering _characters for Enemy instances, so callers
        /// get a snapshot that leaves out NPCs and other characters.
        /// </summary>
        public List<Enemy> Enemies
        {
            get
            {
                List<Enemy> enemyList = new List<Enemy>();
                foreach (Character c in _characters)
                {
                    if (c is Enemy) { enemyList.Add((Enemy)c); }
                }
                return enemyList;
            }
        }

        public ILevel()
        {
            _graphicsComp = new List<IRhinoGraphicsComponent>();
            _characters = new List<Character>();
            _projectiles = new List<Projectile>();
            _removableProjectiles = new List<Projectile>();
            _hud = new RhinoHUDManager();
        }

        public virtual void Update(GameTime gameTime)
        {
            List<Enemy> enemiesToRemove = new List<Enemy>();
            // Projectiles queued since the last frame are taken out before any projectile updates,
            // so a removed projectile is not moved again.
            foreach (Projectile p in _removableProjectiles)
            {
                _projectiles.Remove(p);
            }
            _removableProjectiles.Clear();
            foreach (Projectile p in _projectiles)
            {
                p.Update(gameTime);
            }
            // Only enemies are stepped here; other Character entries get no update from the level.
            // Dead enemies are gathered first and removed from _characters after the loop.
            foreach (Enemy e in Enemies)
            {
                e.Update(gameTime);
                if (e.IsDead == true)
                {
                    enemiesToRemove.Add(e);
                }
            }
            foreach (Enemy e in enemiesToRemove)
            {
                _characters.Remove(e);
            }
            foreach (IRhinoGraphicsComponent c in _graphicsComp)
            {
                c.Update(gameTime);
            }
            _hud.Update(gameTime);
        }

        /// <summary>
        /// Queues instead of removing, so it can be called while Update is looping over
        /// _projectiles. FindAll matches by reference, so a projectile not in the list queues
        /// nothing.
        /// </summary>
        public void RequestProjectileRemoval(Projectile p)
        {
            _removableProjectiles.AddRange(_projectiles.FindAll(delegate(Projectile dp) { return dp == p; })); 
        }

        public virtual void Render()
        {
            foreach (IRhinoGraphicsComponent c in _graphicsComp)
            {
                c.Render();
            }
            foreach (IRhinoDrawable d in _hud)
            {
                d.Render();
            }
        }
    }
}
