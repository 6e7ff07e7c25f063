/*
 * Drives a laser that, for 4.5 seconds after Awake, slides across the XY plane toward a randomly
 * chosen living, not-burned-to-ashes player other than its owner, or toward a free position when
 * no such player is picked. After that it plays a hit sound once, and 3.2 seconds later it marks
 * itself ended and asks Unity to destroy its object one second on. SetOwner should run before
 * ChooseTarget so the owner is skipped, because m_OwnerId starts at -1. IsShooting reports the
 * span between impact and end.
 */
using UnityEngine;

public class IngameLaser : MonoBehaviour
{
    private float m_ZoomStartTime;
    private float m_BoomStartTime;
    private bool m_Started;
    private bool m_Ended;

    private int m_OwnerId;
    private int m_CurrentTarget;
    private Vector2 m_AltTarget;

    void Awake()
    {
        m_ZoomStartTime = Time.time;
        m_BoomStartTime = 0.0f;
        m_Started = false;
        m_Ended = false;
        m_OwnerId = -1;
    }

    public void SetOwner(int owner)
    {
        m_OwnerId = owner;
    }

    public void ChooseTarget()
    {
        bool foundTarget = false;
        int tryCount = 0;
        int newTarget = -1;

        // Checks all four player slots first, so the random loop below only runs when at least one
        // candidate exists.
        bool foundAnyPlayer = false;
        for (int playerId = 0; playerId < 4; ++playerId)
        {
            if (playerId == m_OwnerId)
                continue;
            if (IngameLogic.Instance.GetPlayer(playerId).IsAlive() && !IngameLogic.Instance.GetPlayer(playerId).IsBurnedToAshes())
                foundAnyPlayer = true;
        }

        if (!foundAnyPlayer)
        {
            m_CurrentTarget = -1;
            m_AltTarget = IngameLogic.Instance.GetFreePosition();
            return;
        }

        // Random sampling is capped at 100 draws. If every draw misses, the target becomes -1 and
        // the laser heads for a free position even though a candidate exists.
        while (!foundTarget)
        {
            if (tryCount < 100)
            {
                tryCount++;
                newTarget = UnityEngine.Random.Range(0, 4);
                if ((newTarget != m_OwnerId) && IngameLogic.Instance.GetPlayer(newTarget).IsAlive() &&
                    !IngameLogic.Instance.GetPlayer(newTarget).IsBurnedToAshes())
                {
                    foundTarget = true;
                }
            }
            else
            {
                foundTarget = true;
                newTarget = -1;
            }
        }

        m_CurrentTarget = newTarget;

        if (m_CurrentTarget == -1)
        {
            m_AltTarget = IngameLogic.Instance.GetFreePosition();
        }
              
    }

    void Update()
    {
        // Zoom phase: while under 4.5 seconds old, the laser keeps following its target.
        if ((Time.time - m_ZoomStartTime) < 4.5f)
        {
            if (m_CurrentTarget >= 0)
            {
                if (IngameLogic.Instance.GetPlayer(m_CurrentTarget).IsAlive() && !IngameLogic.Instance.GetPlayer(m_CurrentTarget).IsBurnedToAshes())
                {
                    Vector2 currentLaserPosition = new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.y);
                    Vector2 targetPosition = new Vector2(IngameLogic.Instance.GetPlayer(m_CurrentTarget).GetAccordingGameObject().transform.position.x, IngameLogic.Instance.GetPlayer(m_CurrentTarget).GetAccordingGameObject().transform.position.y);

                    // Moves at most 150 units per second toward the target, so it stops on the
                    // target rather than overshooting it.
                    Vector2 shiftedToTarget = Vector2.MoveTowards(currentLaserPosition, targetPosition, Time.deltaTime * 150.0f);

                    this.gameObject.transform.position = new Vector3(shiftedToTarget.x, shiftedToTarget.y, GetZPosition(shiftedToTarget.y));
                }
                else
                {
                    // The target died during the flight, so a new one is picked. The laser does
                    // not move this frame.
                    ChooseTarget();
                }
            }
            else
            {
                Vector2 currentLaserPosition = new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.y);
                Vector2 targetPosition = new Vector2(m_AltTarget.x, m_AltTarget.y);

                Vector2 shiftedToTarget = Vector2.MoveTowards(currentLaserPosition, targetPosition, Time.deltaTime * 150.0f);

                this.gameObject.transform.position = new Vector3(shiftedToTarget.x, shiftedToTarget.y, GetZPosition(shiftedToTarget.y));

            }

        }
        else
        {
            // The first frame past 4.5 seconds starts the impact and records its start time.
            if (!m_Started)
            {
                m_Started = true;

                m_BoomStartTime = Time.time;
                SoundManager.Instance.FireSound("the laser hit");
                m_Ended = false;
            }
            else
            {
                // Once 3.2 seconds have passed, this branch runs on every later frame, each time
                // setting ended and scheduling Destroy one second out.
                if ((Time.time - m_BoomStartTime) >= 3.2f)
                {
                    m_Ended = true;
                    GameObject.Destroy(this.gameObject, 1.0f);
                }
            }
        }
    }

    public bool IsFinished()
    {
        return m_Ended;
    }

    public bool IsShooting()
    {
        return m_Started && !m_Ended;
    }

    /// <summary>
    /// Maps screen height to depth. For example, y = 360 gives 360 / 720 * 10 = 5. Any y at or
    /// below 0 gives 0.
    /// </summary>
    private float GetZPosition(float yPos)
    {
        if (yPos <= 0.0f)
        {
            return 0.0f;
        }

        return yPos /720.0f * 10.0f;
    }
}
