/*
 * A marker block whose only behaviour is destroying itself when it is sent OnDelete.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Block7edit : MonoBehaviour
{
	public virtual void OnDelete()
	{
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
