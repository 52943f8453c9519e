/*
 * Plays the named alive or death clip on the assigned Animation component on request.
 */
using UnityEngine;

public class TierVerletzungsController : MonoBehaviour
{
    public string deathAnimation;
    public string aliveAnimation;

    public Animation tier;

    public void live()
    {
        tier.Play(aliveAnimation);
    }
    public void die()
    {
        tier.Play(deathAnimation);
    }
}
