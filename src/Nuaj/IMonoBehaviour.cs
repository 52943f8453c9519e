/*
 * Declares Unity's lifecycle callbacks as methods that implementing classes must provide.
 */
using UnityEngine;

namespace Nuaj
{


// Declare the interface
public interface IMonoBehaviour
{
	void OnDestroy();
	void Awake();
	void Start();
	void OnEnable();
	void OnDisable();
	void Update();
}

}
