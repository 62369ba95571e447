/*
 * A mutable 2D float vector; it is a class, so assignment shares one instance and Clone gives an
 * independent copy.
 */
using System;

namespace Cafe.Core
{
	public class Vector2
	{
		public float x;
		public float y;

		public Vector2()
		{
		}

		public Vector2( float x, float y )
		{
			this.x = x;
			this.y = y;
		}

		public Vector2 Clone()
		{
			return new Vector2( x, y );
		}

		public float square { get { return x * x + y * y; } }

		public float length { get { return (float)Math.Sqrt( square ); } }

		public static Vector2 operator -( Vector2 a, Vector2 b )
		{
			return new Vector2( a.x - b.x, a.y - b.y );
		}

		/// <summary>
		/// b 偏离 a 方向的距离
		/// </summary>
		public static float Skewness( Vector2 a, Vector2 b )
		{
			var len = a.length;
			if ( len <= 0f )
			{
				return b.length;
			}
			// |a×b|/|a| is the distance of b from the line along a: a=(2,0), b=(1,3) gives 6/2 =
			// 3.
			return Math.Abs( a.x * b.y - a.y * b.x ) / len;
		}
	}
}
