/*
 * Finds a particle system by its object's name among particleSystems; First throws when no name
 * matches.
 */
using System.Linq;
using UnityEngine;

public class ParticlesManager : SingletonMonoBehaviour<ParticlesManager>
{
	public ParticleSystem[] particleSystems;

	public ParticleSystem GetParticleSystem (string name)
	{
		return particleSystems.First(system => system.name == name);
	}
}
