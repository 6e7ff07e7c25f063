/*
 * Moves a thrown bullet or grenade across a 2D field one frame at a time, and gives the box used
 * to test it for hits. The constructor places the object at the given point, turns it toward its
 * direction and records the throw time. Each Update call then shifts the transform along one of
 * eight directions. Every move, including Push, sets depth from height through GetZPosition, so z
 * stays in step with y. Grenades slow down and report completion after 0.9 seconds, while other
 * bullets move at a constant speed and never report completion.
 */
using UnityEngine;

public class IngameBullet : ICollidable
{
    public GameObject m_GameObject;
    int m_BulletType;
    int m_OwnerPlayer;
    /// <summary>
    /// Transform position as it was before the constructor moves the object to its start point.
    /// </summary>
    Vector3 m_SavedPosition;
    /// <summary>
    /// Expected to be one of the GameDefines INPUT_DIR values; any other value leaves the object
    /// standing still in Update.
    /// </summary>
    int m_Direction;
    /// <summary>
    /// Time.time at construction; the grenade's flight time is measured from this value.
    /// </summary>
    float m_StartedThrowingTime;

    public IngameBullet(GameObject correspondingGameObject, int bulletType, int ownerPlayer, int direction, Vector2 pos)
    {
        m_GameObject = correspondingGameObject;
        m_BulletType = bulletType;
        m_OwnerPlayer = ownerPlayer;
        m_SavedPosition = m_GameObject.transform.position;
        m_Direction = direction;

        // Set the starting position
        m_GameObject.transform.position = new Vector3(pos.x, pos.y, GetZPosition(pos.y));
        // Transform.Rotate adds to the current rotation, so the direction angle is applied on top
        // of whatever rotation the object already had.
        m_GameObject.transform.Rotate(0f, 0f, GlobalDefines.GetDirectionAngle(direction));

        m_StartedThrowingTime = Time.time;
    }

    // Returns true if it finished
    public bool Update(float timeDelta)
    {
        if (m_BulletType == IngameWeapon.WEAPON_GRENADE)
        {
            // timeLeft falls linearly from 1 at the throw to 0 at 0.9 s; e.g. 0.45 s after the
            // throw it is 1 − 0.45 / 0.9 = 0.5.
            float timeLeft = 1f - (Time.time - m_StartedThrowingTime) / 0.9f;

            float xPos = 0;
            float yPos = 0;

            // It goes negative only past 0.9 s, so the grenade ends, with its explosion sound, on
            // the first frame after that; at exactly 0.9 s it moves by zero and carries on.
            if(timeLeft < 0)
            {
                timeLeft = 0;
                SoundManager.Instance.FireSound("stun grenade explosion extra");
                return true;
            }

            // The grenade slows down the longer it is in the air
            timeLeft *= timeDelta;
            // Each grenade speed is 0.625 of the matching bullet speed, scaled by timeLeft; e.g.
            // heading east at timeLeft 0.5 with a 0.016 s frame it moves 400 × 0.5 × 0.016 = 3.2
            // units.
            switch (m_Direction)
            {
                case GameDefines.INPUT_DIR_NORTH: // North
                    yPos = m_GameObject.transform.position.y + 325f * timeLeft;
                    m_GameObject.transform.position = new Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_NORTH_EAST: // North east
                    xPos = m_GameObject.transform.position.x + 320f * timeLeft;
                    yPos = m_GameObject.transform.position.y + 260f * timeLeft;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_EAST: // East
                    xPos = m_GameObject.transform.position.x + 400f * timeLeft;
                    m_GameObject.transform.position = new Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                    break;
                case GameDefines.INPUT_DIR_SOUTH_EAST: // South east
                    xPos = m_GameObject.transform.position.x + 320f * timeLeft;
                    yPos = m_GameObject.transform.position.y - 260f * timeLeft;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_SOUTH: // South
                    yPos = m_GameObject.transform.position.y - 325f * timeLeft;
                    m_GameObject.transform.position = new Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_SOUTH_WEST: // South west
                    xPos = m_GameObject.transform.position.x - 320f * timeLeft;
                    yPos = m_GameObject.transform.position.y - 260f * timeLeft;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_WEST: // West
                    xPos = m_GameObject.transform.position.x - 400f * timeLeft;
                    m_GameObject.transform.position = new Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                    break;
                case GameDefines.INPUT_DIR_NORTH_WEST: // North west
                    xPos = m_GameObject.transform.position.x - 320f * timeLeft;
                    yPos = m_GameObject.transform.position.y + 260f * timeLeft;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
            }
        }
        else
        {
            float xPos = 0;
            float yPos = 0;
            // Bullets move at a fixed rate scaled by timeDelta: 640 units per second horizontally,
            // 520 vertically, and 512 across by 416 up or down on diagonals.
            switch (m_Direction)
            {
                case GameDefines.INPUT_DIR_NORTH: // North
                    yPos = m_GameObject.transform.position.y + 520f * timeDelta;
                    m_GameObject.transform.position = new Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_NORTH_EAST: // North east
                    xPos = m_GameObject.transform.position.x + 512f * timeDelta;
                    yPos = m_GameObject.transform.position.y + 416f * timeDelta;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_EAST: // East
                    xPos = m_GameObject.transform.position.x + 640f * timeDelta;
                    m_GameObject.transform.position = new Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                    break;
                case GameDefines.INPUT_DIR_SOUTH_EAST: // South east
                    xPos = m_GameObject.transform.position.x + 512f * timeDelta;
                    yPos = m_GameObject.transform.position.y - 416f * timeDelta;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_SOUTH: // South
                    yPos = m_GameObject.transform.position.y - 520f * timeDelta;
                    m_GameObject.transform.position = new Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_SOUTH_WEST: // South west
                    xPos = m_GameObject.transform.position.x - 512f * timeDelta;
                    yPos = m_GameObject.transform.position.y - 416f * timeDelta;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
                case GameDefines.INPUT_DIR_WEST: // West
                    xPos = m_GameObject.transform.position.x - 640f * timeDelta;
                    m_GameObject.transform.position = new Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                    break;
                case GameDefines.INPUT_DIR_NORTH_WEST: // North west
                    xPos = m_GameObject.transform.position.x - 512f * timeDelta;
                    yPos = m_GameObject.transform.position.y + 416f * timeDelta;
                    m_GameObject.transform.position = new Vector3(xPos, yPos, GetZPosition(yPos));
                    break;
            }
        }

        // Only an expired grenade returns true; every other call ends here.
        return false;
    }

    /// <summary>
    /// Offsets the object by pushVector and recomputes depth from the new height, keeping the same
    /// depth rule as Update.
    /// </summary>
    public void Push(Vector2 pushVector)
    {
        float yPos = m_GameObject.transform.position.y + pushVector.y;
        m_GameObject.transform.position = new Vector3(m_GameObject.transform.position.x + pushVector.x, yPos, GetZPosition(yPos));
    }

    /// <summary>
    /// Maps height to depth linearly: a y of 360 gives 5 and 720 gives 10. Heights at or below zero
    /// all get 0, and nothing caps values above 720, so a y of 1440 gives 20.
    /// </summary>
    float GetZPosition(float yPos)
    {
        if (yPos <= 0)
            return 0f;

        // Map it to 0-10
        return yPos / 720f * 10f;
    }

    public int GetBulletType()
    {
        return m_BulletType;
    }

    public int GetOwnerPlayerId()
    {
        return m_OwnerPlayer;
    }

    public GameObject GetGameObject()
    {
        return m_GameObject;
    }
    /// <summary>
    /// The box is rebuilt from the current transform position on every read.
    /// </summary>
    public Rect CollisionRect
    {
        get
        {
            if(GetBulletType() == IngameWeapon.WEAPON_GRENADE)
            {
                // The grenade box is 44 wide, centred on x, and 12 tall, sitting 46 to 58 units
                // below the position; at (100, 200) it spans x 78–122 and y 142–154.
                return new Rect(m_GameObject.transform.position.x - 22f, m_GameObject.transform.position.y - 6f - 52f, 44f, 12f);
            }
            else
            {
                // Other bullets get a 54 by 64 box centred on x whose top edge is the position's
                // y; at (100, 200) it spans x 73–127 and y 136–200.
                return new Rect(m_GameObject.transform.position.x - 27f, m_GameObject.transform.position.y - 32f - 32f, 54f, 64f);
            }
        }
    }
}
