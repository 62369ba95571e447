/*
 * Two lazily created singleton bases. SingletonMono adds T to a new GameObject that survives scene
 * loads on first access to Current; Singleton creates a plain T with its parameterless
 * constructor. Both use a double-checked lock, so concurrent first calls build only one instance.
 */
using UnityEngine;
using System;

// Mono单件基类
public abstract class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	private static readonly System.Object m_lock = new System.Object();
	private static T m_instance;

	protected SingletonMono() { }

	public static T Current
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed instance as null, so a
			// replacement object is created if the old one was destroyed.
			if (m_instance == null)
			{
				lock (m_lock)
				{
					if (m_instance == null)
					{
						var go = new GameObject();

						m_instance = go.AddComponent<T>();

						GameObject.DontDestroyOnLoad(go);

						go.name = "Singleton_" + m_instance.GetType().Name;
					}
				}
			}

			return m_instance;
		}
	}
}

// C#singleton Base
public abstract class Singleton<T> where T : new()
{
	protected Singleton() { }

	private static T _singleton = default(T);
	private static object _safelock = new object();

	public static T Current
	{
		get
		{
			if (_singleton == null)
			{
				lock (_safelock)
				{
					if (_singleton == null)
					{
						_singleton = Activator.CreateInstance<T>();
					}
				}
			}
			return _singleton;
		}
	}
}
