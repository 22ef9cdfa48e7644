/*
 * A MobSimple whose visibility is a Particle Playground emit switch plus the object's active
 * state, kept in step with the visible flag. Awake records whether the system was emitting as the
 * starting visibility, then turns emission off and hides the object until the flag is synced.
 */
using UnityEngine;
using ParticlePlayground;
using Lanvavan;


public class MobParticle : MobSimple
{
    PlaygroundParticlesC particle;
    private PlaygroundParticlesC Particle
    {
        // The component is looked up on first use and cached, since Awake reads it before anything
        // else does.
        get { return particle ?? (particle = GetComponent<PlaygroundParticlesC>()); }
    }

    void Awake()
    {
        Debug.Log("<color=red>MobParticle::Awake</color>" + name);


        if (Particle.emit)
        {
            visibleStatusOnAwake = true;
        }
        else
        {
            visibleStatusOnAwake = false;
        }
        // EmitOff changes only the particles and the object, not the visible flag.
        EmitOff();
    }


    public override void VisibleOn()
    {
        Debug.Log("VisibleOn::" + name);
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);
        Particle.emit = true;
        gameObject.SetActive(true);
    }

    public override void VisibleOff()
    {
        Debug.Log("VisibleOff::" + name);
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);
        Particle.emit = false;
        gameObject.SetActive(false);
    }

    public void EmitOff()
    {
        Debug.Log(name + " EmitOff");
        Particle.emit = false;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Syncs the vsible.
    /// </summary>
    public override void SyncVsible()
    {
        Debug.Log("<color=red>MoParticle::SyncVsible</color>" + keyVisible + "::" + SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible));
        if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
        {
            Particle.emit = true;
            gameObject.SetActive(true);

        }
        else
        {
            Particle.emit = false;
            gameObject.SetActive(false);
        }

    }
}
