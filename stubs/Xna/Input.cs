// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework.Input): no device is read; the
// mouse wheel is the value last set on Mouse.ScrollWheelValue by the example or a test.
namespace Microsoft.Xna.Framework.Input
{
    public struct KeyboardState
    {
    }

    public struct MouseState
    {
        public int ScrollWheelValue { get; internal set; }
    }

    public static class Mouse
    {
        public static int ScrollWheelValue { get; set; }

        public static MouseState GetState()
        {
            return new MouseState { ScrollWheelValue = ScrollWheelValue };
        }
    }
}
