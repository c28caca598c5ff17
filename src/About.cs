/*
 * Declares a Unity component whose lifecycle and display methods all do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class About : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Dislpay()
	{
	}

	public virtual void Main()
	{
	}
}
