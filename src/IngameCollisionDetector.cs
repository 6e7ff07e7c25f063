using UnityEngine;

public static class IngameCollisionDetector
{
    /// <summary>
    /// Axis-aligned overlap test; touching edges count as a hit because the comparisons are strict.
    /// </summary>
    public static bool CheckCollision(ICollidable firstObj, ICollidable secondObj)
    {    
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
        float a = 0, b = 0, c = 0, d = 0, e = 0;
        if (firstObj.CollisionRect.y + firstObj.CollisionRect.height > secondObj.CollisionRect.y + secondObj.CollisionRect.height)
        {
            b = firstObj.CollisionRect.y + firstObj.CollisionRect.height;
            c = firstObj.CollisionRect.y;
            d = secondObj.CollisionRect.y + secondObj.CollisionRect.height;
            e = secondObj.CollisionRect.y;
        }
        else
        {
            b = secondObj.CollisionRect.y + secondObj.CollisionRect.height;
            c = secondObj.CollisionRect.y;
            d = firstObj.CollisionRect.y + firstObj.CollisionRect.height;
            e = firstObj.CollisionRect.y;
        }

        // A gap between the boxes would give a negative overlap, so it is clamped to 0.
        if (d < c)
            return 0;

        a = d - Mathf.Max(c, e);

        return a;
    }


    /// <summary>
    /// Same as the Y version on the horizontal axis; e.g. spans 0–10 and 5–20 overlap by 5.
    /// </summary>
    public static float GetAbsoluteIntersectionAmountOnXAxis(ICollidable firstObj, ICollidable secondObj)
    {
        float a = 0, b = 0, c = 0, d = 0, e = 0;
        if (firstObj.CollisionRect.x + firstObj.CollisionRect.width > secondObj.CollisionRect.x + secondObj.CollisionRect.width)
        {
            b = firstObj.CollisionRect.x + firstObj.CollisionRect.width;
            c = firstObj.CollisionRect.x;
            d = secondObj.CollisionRect.x + secondObj.CollisionRect.width;
            e = secondObj.CollisionRect.x;
        }
        else
        {
            b = secondObj.CollisionRect.x + secondObj.CollisionRect.width;
            c = secondObj.CollisionRect.x;
            d = firstObj.CollisionRect.x + firstObj.CollisionRect.width;
            e = firstObj.CollisionRect.x;
        }

        if (d < c)
            return 0;

        a = d - Mathf.Max(c, e);

        return a;
    }
}
