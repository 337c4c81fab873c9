// Stand-in for the CocosSharp engine (nothing is drawn): points, sizes, rectangles, colours and enums.
namespace CocosSharp
{
    /// <summary>
    /// This stub keeps only the fields, two constructors, Zero and ToString. CocosSharp's CCPoint
    /// also has arithmetic operators such as + and -, which code built against this stub cannot
    /// use.
    /// </summary>
    public struct CCPoint
    {
        public float X;
        public float Y;

        public CCPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        public CCPoint(CCPoint other)
        {
            X = other.X;
            Y = other.Y;
        }

        public static readonly CCPoint Zero = new CCPoint(0f, 0f);

        public override string ToString() => "(" + X + ", " + Y + ")";
    }

    public struct CCSize
    {
        public float Width;
        public float Height;

        public CCSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public override string ToString() => Width + " x " + Height;
    }

    public struct CCSizeI
    {
        public int Width;
        public int Height;

        public CCSizeI(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public override string ToString() => Width + " x " + Height;
    }

    public struct CCRect
    {
        public CCPoint Origin;
        public CCSize Size;

        public CCRect(float x, float y, float width, float height)
        {
            Origin = new CCPoint(x, y);
            Size = new CCSize(width, height);
        }

        public float MinX => Origin.X;
        public float MinY => Origin.Y;
        public float MaxX => Origin.X + Size.Width;
        public float MaxY => Origin.Y + Size.Height;

        public bool ContainsPoint(CCPoint point)
        {
            return point.X >= MinX && point.X <= MaxX && point.Y >= MinY && point.Y <= MaxY;
        }

        public static bool ContainsPoint(ref CCRect rect, ref CCPoint point)
        {
            return rect.ContainsPoint(point);
        }

        // The name keeps the engine's spelling, which the game uses.
        public static bool IntersetsRect(ref CCRect a, ref CCRect b)
        {
            return !(a.MaxX < b.MinX || b.MaxX < a.MinX || a.MaxY < b.MinY || b.MaxY < a.MinY);
        }

        public override string ToString() => "[" + Origin + " " + Size + "]";
    }

    public struct CCColor3B
    {
        public byte R;
        public byte G;
        public byte B;

        public CCColor3B(byte red, byte green, byte blue)
        {
            R = red;
            G = green;
            B = blue;
        }

        public static readonly CCColor3B White = new CCColor3B(255, 255, 255);
        public static readonly CCColor3B Yellow = new CCColor3B(255, 255, 0);
        public static readonly CCColor3B DarkGray = new CCColor3B(169, 169, 169);

        public override string ToString() => "(" + R + ", " + G + ", " + B + ")";
    }

    public struct CCColor4B
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public CCColor4B(byte red, byte green, byte blue, byte alpha)
        {
            R = red;
            G = green;
            B = blue;
            A = alpha;
        }

        public static readonly CCColor4B White = new CCColor4B(255, 255, 255, 255);
        public static readonly CCColor4B LightGray = new CCColor4B(211, 211, 211, 255);
    }

    public struct CCColor4F
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public CCColor4F(CCColor4B color)
        {
            R = color.R / 255f;
            G = color.G / 255f;
            B = color.B / 255f;
            A = color.A / 255f;
        }

        public CCColor4F(CCColor3B color)
        {
            R = color.R / 255f;
            G = color.G / 255f;
            B = color.B / 255f;
            A = 1f;
        }
    }

    public enum CCTextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum CCLabelFormat
    {
        SystemFont
    }

    public enum CCEmitterMode
    {
        Gravity,
        Radius
    }

    public enum CCViewResolutionPolicy
    {
        ShowAll,
        ExactFit,
        NoBorder
    }
}
