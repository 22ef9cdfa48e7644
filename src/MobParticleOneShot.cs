using UnityEngine;
using ParticlePlayground;
using Lanvavan;

/// <summary>
/// One-shot particle that is not restored from its flag on continue.
/// </summary>
public class MobParticleOneShot : MobParticle
{

    void Start()
    {


    }

    void Update()
    {

    }


    /// <summary>
    /// Syncs the vsible.
    /// </summary>
    public override void SyncVsible()
    {
        // 抜いとく

    }
}
