/*
 * Drives a chest's Animator. Open plays a shake trigger while the chest is locked; otherwise it
 * sets the isOpened bool and starts the optional particle effect, and Close reverses that. The
 * _isOpened flag makes repeated Open or Close calls do nothing.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class ChestController : MonoBehaviour
{
	[Header("Cache")]
	[SerializeField] ParticleSystem _particleSystem;

	[Header("Settings")] 
	[SerializeField] bool _isLocked = true;

	public bool isLocked
	{
		get => _isLocked;
		set => _isLocked = value;
	}

	Animator _animator;
	bool _isOpened;

	public bool isOpened => _isOpened;

	void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	public void Open()
	{
		if (_isOpened)
			return;

		// A locked chest only shakes; _isOpened stays false, so a later Open after unlocking still
		// works.
		if (_isLocked)
		{
			_animator.SetTrigger("Shake");
			return;
		}

		_animator.SetBool("isOpened", true);
		if(_particleSystem != null)
			_particleSystem.Play();

		_isOpened = true;
	}

	public void PlayParticleSystem()
	{
		if (_particleSystem != null)
			_particleSystem.Play();
	}
	
	public void StopParticleSystem()
	{
		if (_particleSystem != null)
			_particleSystem.Stop();
	}


	public void Close()
	{
		if (!_isOpened)
			return;
		
		_animator.SetBool("isOpened", false);
		if(_particleSystem != null)
			_particleSystem.Stop();

		_isOpened = false;
	}
	
}
