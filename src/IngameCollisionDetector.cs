/*
 * Tests axis-aligned rectangles from CollisionRect: two overlap checks, one against another
 * collidable and one against a plain Rect, plus two functions that measure how deep two boxes
 * overlap on each axis. They read only CollisionRect, so any ICollidable can be passed, and none
 * keeps state between calls.
 */
using UnityEngine;

public static class IngameCollisionDetector
{
    public static bool CheckCollision(ICollidable firstObj, ICollidable secondObj)
    {    
        // Reports a hit unless one box lies wholly to one side of the other. The comparisons are
        // strict, so boxes that only share an edge count as colliding, e.g. one ending at x 10 and
        // the other starting at 10.
        if (firstObj.CollisionRect.x > secondObj.CollisionRect.x + secondObj.CollisionRect.width ||
            firstObj.CollisionRect.x + firstObj.CollisionRect.width < secondObj.CollisionRect.x ||
            firstObj.CollisionRect.y > secondObj.CollisionRect.y + secondObj.CollisionRect.height ||
            firstObj.CollisionRect.y + firstObj.CollisionRect.height < secondObj.CollisionRect.y)
        {
            // No intersection
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Same test with the second box given directly as a Rect, so edge contact also counts here.
    /// </summary>
    public static bool CheckCollision(ICollidable firstObj, Rect secondObj)
    {
        if (firstObj.CollisionRect.x > secondObj.x + secondObj.width ||
            firstObj.CollisionRect.x + firstObj.CollisionRect.width < secondObj.x ||
            firstObj.CollisionRect.y > secondObj.y + secondObj.height ||
            firstObj.CollisionRect.y + firstObj.CollisionRect.height < secondObj.y)
        {
            // No intersection
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Returns how far the two boxes overlap vertically, or 0 if they don't: the lower of the two
    /// tops less the higher of the two bottoms; e.g. spans 0–10 and 5–20 give 10 − 5 = 5, and a
    /// span 5–10 inside 0–20 gives 5.
    /// </summary>
    public static float GetAbsoluteIntersectionAmountOnYAxis(ICollidable firstObj, ICollidable secondObj)
    {
        float upperTop = 0, upperBottom = 0, lowerTop = 0, lowerBottom = 0;
        // Whichever box has the higher top is treated as the upper one; when the tops are equal
        // the second box is chosen, which gives the same result.
        if (firstObj.CollisionRect.y + firstObj.CollisionRect.height > secondObj.CollisionRect.y + secondObj.CollisionRect.height)
        {
            upperTop = firstObj.CollisionRect.y + firstObj.CollisionRect.height;
            upperBottom = firstObj.CollisionRect.y;
            lowerTop = secondObj.CollisionRect.y + secondObj.CollisionRect.height;
            lowerBottom = secondObj.CollisionRect.y;
        }
        else
        {
            upperTop = secondObj.CollisionRect.y + secondObj.CollisionRect.height;
            upperBottom = secondObj.CollisionRect.y;
            lowerTop = firstObj.CollisionRect.y + firstObj.CollisionRect.height;
            lowerBottom = firstObj.CollisionRect.y;
        }

        // lowerTop is below upperBottom only when the spans are apart; spans that just touch fall
        // through and give 0 from the formula.
        if (lowerTop < upperBottom)
            return 0;

        return lowerTop - Mathf.Max(upperBottom, lowerBottom);
    }


    /// <summary>
    /// Horizontal counterpart of the Y version: the box whose right edge is farther right is the
    /// right box, and the result is the nearer right edge minus the larger left edge; e.g. spans
    /// 0–10 and 8–30 give 10 − 8 = 2, and 12–20 inside 0–30 gives 20 − 12 = 8.
    /// </summary>
    public static float GetAbsoluteIntersectionAmountOnXAxis(ICollidable firstObj, ICollidable secondObj)
    {
        float rightBoxRight = 0, rightBoxLeft = 0, leftBoxRight = 0, leftBoxLeft = 0;
        if (firstObj.CollisionRect.x + firstObj.CollisionRect.width > secondObj.CollisionRect.x + secondObj.CollisionRect.width)
        {
            rightBoxRight = firstObj.CollisionRect.x + firstObj.CollisionRect.width;
            rightBoxLeft = firstObj.CollisionRect.x;
            leftBoxRight = secondObj.CollisionRect.x + secondObj.CollisionRect.width;
            leftBoxLeft = secondObj.CollisionRect.x;
        }
        else
        {
            rightBoxRight = secondObj.CollisionRect.x + secondObj.CollisionRect.width;
            rightBoxLeft = secondObj.CollisionRect.x;
            leftBoxRight = firstObj.CollisionRect.x + firstObj.CollisionRect.width;
            leftBoxLeft = firstObj.CollisionRect.x;
        }

        // Spans that are apart return 0 here; spans that only touch also come out as 0 below.
        if (leftBoxRight < rightBoxLeft)
            return 0;

        return leftBoxRight - Mathf.Max(rightBoxLeft, leftBoxLeft);
    }
}
