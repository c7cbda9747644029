/*
 * Defines the character types: Enemy and NPC both derive from Character, and each starts with a
 * MovementSpeed of 1. An Enemy also keeps the level it belongs to and a dead flag. Once Kill sets
 * that flag, the level's Update drops the enemy from its character list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RhinoXNA
{
    public class Character
    {
        public Character(Model modelToLoad, Vector3 position, Vector3 scale, float boundingRadius)
        {
        }
    }

    public class Enemy : Character
    {
        private ILevel _level;
        public float MovementSpeed { get; set; }

        public bool IsDead
        {
            get { return isDead; }
        }

        private bool isDead = false;

        public Enemy(Model modelToLoad, Vector3 position, Vector3 scale, float boundingRadius, ILevel level)
            : base(modelToLoad, position, scale, boundingRadius)
        {
            _level = level;
            MovementSpeed = 1.0f;
        }

        public void Update(GameTime gameTime)
        {
        }

        /// <summary>
        /// Virtual so subclasses can add to it. The flag is never cleared, and ILevel.Update
        /// removes the enemy from _characters the next time it runs.
        /// </summary>
        public virtual void Kill()
        {
            isDead = true;
        }
    }


    public class NPC : Character
    {
        public float MovementSpeed { get; set; }

        public NPC(Model model, Vector3 position, Vector3 scale, float boundingRadius)
            : base(model, position, scale, boundingRadius)
        {
            MovementSpeed = 1.0f;
        }

        public void Update(GameTime gameTime)
        {
        }
    }
}
