// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework): only the members that RhinoXNA,
// its example and its tests call. Matrix math is handed on to System.Numerics.Matrix4x4.
using System.Numerics;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public static Vector2 Zero
        {
            get { return new Vector2(0, 0); }
        }

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 operator /(Vector2 value, float divider)
        {
            return new Vector2(value.X / divider, value.Y / divider);
        }

        public override string ToString()
        {
            // Prints "(x, y)", unlike XNA's Vector2, whose ToString gives "{X:x Y:y}"; the draw
            // lines the tests expect rely on this form.
            return "(" + X + ", " + Y + ")";
        }
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public static Vector3 Up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        internal System.Numerics.Vector3 ToNumerics()
        {
            return new System.Numerics.Vector3(X, Y, Z);
        }

        public override string ToString()
        {
            // Prints "(x, y, z)" where XNA prints "{X:x Y:y Z:z}".
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }

    /// <summary>
    /// Row-vector matrix, as in XNA; System.Numerics uses the same convention.
    /// </summary>
    public struct Matrix
    {
        internal Matrix4x4 _m;

        internal Matrix(Matrix4x4 m)
        {
            _m = m;
        }

        public static Matrix Identity
        {
            get { return new Matrix(Matrix4x4.Identity); }
        }

        public Vector3 Translation
        {
            get { return new Vector3(_m.M41, _m.M42, _m.M43); }
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            return new Matrix(a._m * b._m);
        }

        public static Matrix CreateScale(Vector3 scales)
        {
            return new Matrix(Matrix4x4.CreateScale(scales.ToNumerics()));
        }

        public static Matrix CreateRotationX(float radians)
        {
            return new Matrix(Matrix4x4.CreateRotationX(radians));
        }

        public static Matrix CreateRotationY(float radians)
        {
            return new Matrix(Matrix4x4.CreateRotationY(radians));
        }

        public static Matrix CreateRotationZ(float radians)
        {
            return new Matrix(Matrix4x4.CreateRotationZ(radians));
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return new Matrix(Matrix4x4.CreateTranslation(position.ToNumerics()));
        }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return new Matrix(Matrix4x4.CreateLookAt(cameraPosition.ToNumerics(), cameraTarget.ToNumerics(), cameraUpVector.ToNumerics()));
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return new Matrix(Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }
    }

    public static class MathHelper
    {
        public static float ToRadians(float degrees)
        {
            return (float)(degrees * System.Math.PI / 180.0);
        }
    }

    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public int Left { get { return X; } }
        public int Right { get { return X + Width; } }
        public int Top { get { return Y; } }
        public int Bottom { get { return Y + Height; } }
        public Point Center { get { return new Point(X + Width / 2, Y + Height / 2); } }

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Width + ", " + Height + ")";
        }
    }

    public struct BoundingSphere
    {
        public Vector3 Center;
        public float Radius;

        public BoundingSphere(Vector3 center, float radius)
        {
            Center = center;
            Radius = radius;
        }
    }

    /// <summary>
    /// Only the two named colours that the library draws with.
    /// </summary>
    public struct Color
    {
        /// <summary>
        /// Holds only a name, unlike XNA's Color, which stores red, green, blue and alpha; ToString
        /// gives that name, such as "White".
        /// </summary>
        private string _name;

        public static Color White { get { return new Color { _name = "White" }; } }
        public static Color Black { get { return new Color { _name = "Black" }; } }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>
    /// No window is opened: ApplyChanges sizes the device's viewport to the preferred back buffer.
    /// </summary>
    public class GraphicsDeviceManager
    {
        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }
        public Graphics.GraphicsDevice GraphicsDevice { get; private set; }

        public GraphicsDeviceManager()
        {
            GraphicsDevice = new Graphics.GraphicsDevice();
        }

        public void ApplyChanges()
        {
            GraphicsDevice.Viewport = new Graphics.Viewport { Width = PreferredBackBufferWidth, Height = PreferredBackBufferHeight };
        }
    }
}
