/*
 * Pulses the emission colour of the first child Renderer's material between _brightnessMin and
 * _brightnessMax, rising and then falling over _pulsingTime each way. OnEnable starts the
 * coroutine and OnDisable stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class EmissionPulse : MonoBehaviour
{
	public Color _color;
	public float _pulsingTime = 1f;
	public float _brightnessMin = 1f;
	public float _brightnessMax = 2f;

	int _emissionId;

	Material _material;

	Coroutine _emissionPulsing;

	void Awake()
	{
		_emissionId = Shader.PropertyToID("_EmissionColor");
	}
	
	void OnEnable()
	{
		var render = GetComponentInChildren<Renderer>();
		// Renderer.material gives this renderer its own material instance, so other objects
		// sharing the material are not pulsed.
		_material = render.material;

		if (_material != null)
		{
			_emissionPulsing = StartCoroutine(EmissionPulsing());
		}
	}

	void OnDisable()
	{
		if (_emissionPulsing != null)
		{
			StopCoroutine(_emissionPulsing);
			_emissionPulsing = null;
		}
	}

	IEnumerator EmissionPulsing()
	{
		float time = 0;
		while (true)
		{
			while (time < _pulsingTime)
			{
				_material.SetColor(_emissionId, _color * Mathf.Lerp(_brightnessMin, _brightnessMax, time / _pulsingTime));
				time += Time.deltaTime;
				yield return null;
			}

			while (time > 0)
			{
				// Mathf.Lerp clamps time / _pulsingTime to 0..1, so when time overshoots either
				// end by a frame the brightness holds at min or max.
				_material.SetColor(_emissionId, _color * Mathf.Lerp(_brightnessMin, _brightnessMax, time / _pulsingTime));
				time -= Time.deltaTime;
				yield return null;
			}
		}
	}
}
