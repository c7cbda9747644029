/*
 * Tracks a camera position and its target. MoveCamera pans both together, and Update zooms along Z
 * from scroll-wheel changes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RhinoXNA
{
    public class PlayerCamera
    {
        private Vector3 _pos;
        private Vector3 _lookAt;
        private float scrollValue;

        public Vector3 Position
        {
            get { return _pos; }
            set { _pos = value; }
        }

        public Vector3 LookAt
        {
            get { return _lookAt; }
        }

        public PlayerCamera(Vector3 position, Vector3 lookAt)
        {
            _lookAt = lookAt;
            _pos = position;

            // Records the wheel's starting value, so Update only reacts to scrolling done after
            // construction.
            scrollValue = Mouse.GetState().ScrollWheelValue;
        }

        public void MoveCamera(Vector3 movement)
        {
            _pos += movement;
            _lookAt += movement;
        }

        public void Update()
        {
            float ws = Mouse.GetState().ScrollWheelValue;
            // ScrollWheelValue is cumulative, so subtracting the stored value gives the change
            // since the last call. Scrolling up by 120 moves the camera 12 units toward negative
            // Z, while LookAt stays put.
            _pos.Z -= (ws - scrollValue) * 0.1f;
            scrollValue = ws;
        }
    }




}
