/*
 * Stores a line segment as two XNA Vector2 endpoints; the parameterless constructor puts both at
 * the origin, giving a zero-length segment.
 */
using Microsoft.Xna.Framework;

namespace Jeepers.Model
{
    public class Segment
    {
        public Vector2 startPoint;
        public Vector2 endPoint;

        public Segment()
        {
            startPoint = new Vector2(0, 0);
            endPoint   = new Vector2(0, 0);
        }

        public Segment(Vector2 startPoint_In,Vector2 endPoint_In)
        {
            startPoint = startPoint_In;
            endPoint   = endPoint_In;
        }
    }
}
