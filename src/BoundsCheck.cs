/*
 * Returns a bit mask of the rectangle edges a point lies exactly on, using exact float equality.
 */
using UnityEngine;

static class BoundsCheck
{
    public static readonly int
        TOP  = 1 << 0,
        BOTTOM = 1 << 1,
        LEFT  = 1 << 2,
        RIGHT  = 1 << 3;


    public static int Check(Vector2 point, Rect bounds) {
        int    code = 0;
        if (point.x == bounds.xMin) { code |= LEFT;      }
        if (point.x == bounds.xMax) { code |= RIGHT;     }

        // yMin maps to TOP, so the corner (xMin, yMin) gives LEFT|TOP = 5.
        if (point.y == bounds.yMin) { code |= TOP;       }
        if (point.y == bounds.yMax) { code |= BOTTOM;    }

        return code;
    }

}
