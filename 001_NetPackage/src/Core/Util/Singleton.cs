using System;

namespace Cafe.Core
{
	/// <summary>
	/// A basic generic class for managing instances of Singletons.
	/// </summary>
	/// <remarks>
    /// CreateSingleton the first time you use this instance.
	/// </remarks>
	/// <typeparam name="T">The class of the Singleton object to manage.</typeparam>
	public abstract class Singleton<T> where T: new()
	{
		protected Singleton() 
		{}
		
		private static T _singleton = default(T);
		private static object _safelock = new object();
		
		public static T CreateSingleton()
		{
			lock (_safelock)
			{
                if (_singleton == null)
    			{
    				_singleton = new T(); 
    			}
			}
			return _singleton;
		}
		
		/// <summary>
		/// Access the single instance of this class.
		/// </summary>
		public static T Current 
		{
			get { 
				return _singleton; 
			}
		}
	}
    
	/// <summary>
	/// A safer Singleton. (Don't need to check null.)
	/// </summary>
	/// <typeparam name="T">The class of the Singleton object to manage.</typeparam>
	public abstract class SafeSingleton<T> where T: new()
	{
		protected SafeSingleton() 
		{}
		
		private static T _singleton = default(T);
		private static object _safelock = new object();
		
		public static T CreateSingleton()
		{
			lock (_safelock)
			{
				if (_singleton == null)
				{
					_singleton = new T(); 
				}
			}
			return _singleton;
		}
		
		/// <summary>
		/// Access the single instance of this class.
		/// </summary>
		public static T Current 
		{
			get { 
                return _singleton != null ? _singleton : CreateSingleton();
			}
		}
	}

	/// <summary>
	/// A actual singleton mode.
	/// </summary>
	public abstract class SampleSingleton<T> where T: SampleSingleton<T>
	{
        protected SampleSingleton()
        {
			lock (_safelock)
			{
				if (_singleton != null)
				{
					throw new Exception("Singleton repeated, " + typeof(T).ToString());
				}
				else
				{
					_singleton = this as T; 
				}
			}
        }
		
		private static T _singleton = default(T);
		private static object _safelock = new object();
		
		public static T Current 
		{
			get { 
				return _singleton; 
			}
		}
	}
}
