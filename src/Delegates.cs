/*
 * Declares a component contract with update and render calls, and a struct pairing keyboard and
 * mouse state.
 */
namespace RhinoXNA
{
    public interface IRhinoGraphicsComponent
    {
        void Update(Microsoft.Xna.Framework.GameTime gameTime);
        void Render();
    }

    public struct KeyBinding
    {
        public Microsoft.Xna.Framework.Input.KeyboardState boardState;
        public Microsoft.Xna.Framework.Input.MouseState mouseState;
    }
}
