// Stand-ins for the ParticlePlayground and AsPerSpec packages: renderer-side components that draw
// nothing here.
using UnityEngine;

namespace ParticlePlayground
{
	public class PlaygroundParticlesC : MonoBehaviour
	{
		public bool emit = true;
	}
}

namespace AsPerSpec
{
	/// <summary>Scrolls a carousel to its toggled page; with nothing drawn there is nothing to move.</summary>
	public class CarouselToggler : MonoBehaviour
	{
		public void CenterOnToggled() { }
	}
}
