/*
 * Decides which game units are shown around the local player and caps how many each unit category
 * may hold at once. Each unit gets a SightEntry from CreateSightEntry. The entry's Update polls
 * CheckSight a few times a second, and when the answer changes it takes a key from, or returns one
 * to, that category's SightAllocator and calls the unit's EnterSight or LeaveSight. CheckSight
 * weighs the distance to LocalPlayer against whether the category's allocator is full, so a
 * crowded category sheds its farthest units first. Each key carries its category, so SightRelease
 * can route it back from the key alone.
 */
using System;
using Cafe.Core;
using Cafe.Model;

namespace Cafe
{
	public class SightSystem : GameSystem.Singleton<SightSystem>
	{
		private class SightAlpha
		{
			/// <summary>
			/// Scales alpha by 50 and clamps the index into 0..50, which are the table's 51 slots,
			/// so any input is in range; e.g. 0.5 gives index 25 and 1.5 is clamped to 50.
			/// </summary>
			public static float Alpha2distance(float alpha)
			{
				int index = (int)((alpha) * 50.0f );
				index = ( index < 0 ) ? 0 : (( index > 50 ) ? 50 : index );
				return _alpha_distance[ index ];
			}

			public static float[] _alpha_distance = new float[]{ 
				30, 30.01f, 30.06f, 30.15f, 30.3f, 30.5f, 30.76f, 31.08f, 31.47f, 31.93f, 32.46f, 33.06f,
				33.74f, 34.49f, 35.33f, 36.24f, 37.24f, 38.32f, 39.49f, 40.75f, 42.1f, 43.53f, 45.06f,
				46.68f, 48.4f, 50.21f, 52.12f, 54.12f, 56.23f, 58.43f, 60.74f, 63.15f, 65.66f, 68.27f,
				70.99f, 73.82f, 76.75f, 79.79f, 82.94f, 86.2f, 89.57f, 93.05f, 96.65f, 100.35f,
				104.17f, 108.11f, 112.16f, 116.32f, 120.61f, 125.01f, 129.53f
			};
		}

		public class SightConfigure
		{
			public int SightAlpha
			{
				get;
				set;
			}

			public int SightDistance
			{
				get;
				set;
			}

			/// <summary>
			/// Derived from SightDistance so callers can compare squared distances without a square
			/// root; the default distance of 100 gives 10000.
			/// </summary>
			public int SightDistanceSquare
			{
				get
				{
					return SightDistance * SightDistance;
				}
			}

			public int MaxUnit
			{
				get;
				set;
			}

			public int MaxNPC
			{
				get;
				set;
			}

			public int MaxMonster
			{
				get;
				set;
			}

			public int MaxPlayer
			{
				get;
				set;
			}

			/// <summary>
			/// Defaults are alpha 35 and distance 100, while the Max limits start at zero.
			/// </summary>
			public SightConfigure()
			{
				SightAlpha = 35;
				SightDistance = 100;
			}
		}

		public interface ISightEntry
		{
			bool InSight { get; }
			void Update( float deltaSeconds );
		}

		/// <summary>
		/// Per-unit visibility state driven by its Update; it holds at most one allocator key at a
		/// time, and -1 means it holds none.
		/// </summary>
		private class SightEntry : ISightEntry
		{
			private GameUnit _gameUnit;
			private int _sightKey;
			private double _enterTime;
			/// <summary>
			/// _checkSightSeconds throttles how often sight is checked, and _bankSightSeconds is a
			/// cooldown that only matters when deciding whether to enter sight.
			/// </summary>
			private double _checkSightSeconds;
			private double _bankSightSeconds;

			public SightEntry( GameUnit unit )
			{
				_gameUnit = unit;
				_sightKey = -1;
			}

			public int GetSightKey()
			{
				return _sightKey;
			}

			/// <summary>
			/// Visibility is read from whether the unit currently has an Entity, not from whether a
			/// key is held.
			/// </summary>
			public bool InSight
			{
				get
				{
					return ( _gameUnit != null && _gameUnit.Entity != null );
				}
			}

			private void EnterSight()
			{
				// Acts only for a unit that has no Entity yet, and releases any key still held
				// first so the unit never owns two keys.
				if ( _gameUnit != null && _gameUnit.Entity == null && SightSystem.Current != null )
				{
					if ( _sightKey > 0 )
					{
						SightSystem.Current.SightRelease( _sightKey );
						_sightKey = -1;
					}
					int key = SightSystem.Current.SightAllocate( _gameUnit.Cate );
					// A non-positive key means the category has no free key, so the unit stays
					// hidden and retries on a later check.
					if ( key > 0 )
					{
						_sightKey = key;
						_enterTime = DateTime.Now.Ticks;
						_gameUnit.EnterSight();
					}
				}
			}

			private void LeaveSight()
			{
				if ( _gameUnit != null )
				{
					_gameUnit.LeaveSight();
				}

				// A key is returned only when it is positive, and the field is reset either way so
				// a second call releases nothing.
				if ( _sightKey > 0 && SightSystem.Current != null )
				{
					SightSystem.Current.SightRelease( _sightKey );
				}
				_sightKey = -1;
			}

			public void Update( float deltaSeconds )
			{
				// Timers do not run outside the World state, so the cooldowns pause there.
				if ( Client.Current == null || Client.Current.InState( "World" ) == false )
				{
					return;
				}
				_bankSightSeconds -= deltaSeconds;
				_checkSightSeconds -= deltaSeconds;
				// Sight is re-evaluated about every 0.33 seconds rather than on every frame.
				if ( _checkSightSeconds < 0.001 )
				{
					_checkSightSeconds = 0.33;
					if ( InSight )
					{
						bool bCheckSight = CheckSight();
						if ( bCheckSight == false )
						{
							LeaveSight();
							// After leaving, the unit waits 3 seconds before it can enter again,
							// which stops it flickering at the edge of sight.
							_bankSightSeconds = 3;
						}
					}
					else
					{
						if ( CheckSight() )
						{
							if ( _bankSightSeconds < 0.001 )
							{
								EnterSight();
								_bankSightSeconds = 2;
							}
						}
					}
				}
			}

			public bool CheckSight()
			{
				if ( SightSystem.Current != null && _gameUnit != null )
				{
					return SightSystem.Current.CheckSight( _gameUnit.Cate, _gameUnit.Pos, InSight );
				}
				return false;
			}
		}

		/// <summary>
		/// Hands out per-category keys from a stack of free numbers 1..2000: the slots from _cursor
		/// onward are free, Allocate takes the one at _cursor, and Release pushes a key back just
		/// below it.
		/// </summary>
		private class SightAllocator
		{
			private int _cursor;
			private int _size;
			private int _cate;
			private static int _sightKeyMaxNum = 2000;
			private int[] _keys = new int[_sightKeyMaxNum];
			/// <summary>
			/// _usedKeys[k-1] equals k while key k is handed out, so a key released twice, or one
			/// that was never issued, is ignored.
			/// </summary>
			private int[] _usedKeys = new int[_sightKeyMaxNum];

			public SightAllocator( int unitCategory )
			{
				for ( int index = 0; index < _sightKeyMaxNum; index++ )
				{
					_keys[ index ] = index + 1;
					_usedKeys[ index ] = 0;
				}
				_cursor = 0;
				_size = _sightKeyMaxNum;
				_cate = unitCategory;
			}

			public int Allocate()
			{
				int key = -1;
				if ( _cursor >= 0 && _cursor < _sightKeyMaxNum )
				{
					key = _keys[ _cursor ];
					_usedKeys[ key - 1 ] = key;
					_cursor++;
					// The category is folded into the returned key; e.g. category 3 with local key
					// 5 returns 6005.
					key += _cate * _sightKeyMaxNum;
				}
				return key;
			}

			public void Release( int key )
			{
				// Removes the category offset again; with category 3, key 6005 becomes local key
				// 5.
				key -= _cate * _sightKeyMaxNum;
				if ( key > 0 && key <= _sightKeyMaxNum )
				{
					if ( _usedKeys[ key - 1 ] == key )
					{
						if ( _cursor >= 0 )
						{
							_cursor --;
							_keys[ _cursor ] = key;
							_usedKeys[ key - 1 ] = 0;
						}
					}
				}
			}

			public int SetSize( int size )
			{
				return _size;
			}

			public int Size
			{
				get
				{
					return _size;
				}
			}

			public int Count
			{
				get
				{
					return _cursor;
				}
			}

			/// <summary>
			/// Compares the number of keys handed out with the size, which the constructor sets to
			/// 2000.
			/// </summary>
			public bool Full
			{
				get
				{
					return _cursor >= _size;
				}
			}

			/// <summary>
			/// Recovers the category by integer division; e.g. 6005 / 2000 gives 3.
			/// </summary>
			public static UnitCategory Key2Cate( int key )
			{
				return (UnitCategory)( key / _sightKeyMaxNum );
			}
		}

		private static int _cateCount = 70;

		private SightSystem.SightConfigure _sightConfigure = new SightSystem.SightConfigure();
		/// <summary>
		/// Holds one allocator per category index 0..69, so any UnitCategory cast to int must be
		/// below 70.
		/// </summary>
		private SightAllocator[] _sightAllocator = new SightAllocator[ _cateCount ];

		public SightSystem()
		{
			for ( int index = 0; index < _sightAllocator.Length; index++ )
			{
				_sightAllocator[ index ] = new SightAllocator( index );
			}
		}

		/// <summary>
		/// 获取视野设置
		/// </summary>
		/// <returns></returns>
		public SightSystem.SightConfigure GetSightConfigure()
		{
			return _sightConfigure;
		}

		/// <summary>
		/// 应用视野设置
		/// </summary>
		public void ApplyConfigure()
		{
			_sightAllocator[ (int)UnitCategory.Player ].SetSize( _sightConfigure.MaxPlayer );
			_sightAllocator[ (int)UnitCategory.Npc ].SetSize( _sightConfigure.MaxNPC );
			_sightAllocator[ (int)UnitCategory.Minion ].SetSize( _sightConfigure.MaxMonster );
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public override void Uninitialize()
		{
			base.Uninitialize();
		}

		public override void Update( float delta )
		{
			base.Update( delta );
		}

		/// <summary>
		/// 创建视野实体
		/// </summary>
		/// <param name="gameUnit">GameUnit</param>
		/// <returns>ISightEntry</returns>
		public ISightEntry CreateSightEntry( GameUnit gameUnit )
		{
			if ( gameUnit != null )
			{
				return new SightEntry( gameUnit );
			}
			return null;
		}

		/// <summary>
		/// 分配视野Key
		/// </summary>
		/// <param name="cate"></param>UnitCategory
		/// <returns>Key id</returns>
		public int SightAllocate( UnitCategory cate )
		{
			// The category selects the allocator directly, and -1 is returned if that slot holds
			// none.
			SightAllocator allocator = _sightAllocator[ (int)cate ];
			return allocator != null ? allocator.Allocate() : -1;
		}

		/// <summary>
		/// 释放视野Key
		/// </summary>
		/// <param name="key"></param>Key id
		public void SightRelease( int key )
		{
			// The category comes from the key itself, so callers pass only the key; keys that map
			// to Unknown are dropped.
			UnitCategory cate = SightAllocator.Key2Cate( key );
			if ( cate != UnitCategory.Unknown )
			{
				SightAllocator allocator = _sightAllocator[ (int)cate ];
				if ( allocator != null )
				{
					allocator.Release( key );
				}
			}
		}

		/// <summary>
		/// 检查视野
		/// </summary>
		/// <param name="cate"></param>UnitCategory
		/// <param name="pos"></param>位置
		/// <param name="alreadyInSight"></param>当前是否在视野中
		/// <returns>true：在视野中</returns>
		public bool CheckSight( UnitCategory cate, Vector2 pos, bool alreadyInSight )
		{
			// Outside the World state every unit counts as visible, and with no local player the
			// method also falls through to true.
			if ( Client.Current.InState( "World" ) == false )
			{
				return true;
			}
			if ( LocalPlayer.Current != null )
			{
				Vector2 myPos = LocalPlayer.Current.Pos;
				if ( LocalPlayer.Current != null )
				{
					float distanceSquare = ( pos - myPos ).square;
					// 视野外，必定不在视野
					if ( distanceSquare > _sightConfigure.SightDistanceSquare )
					{
						return false;
					}
					// 近处一定在视野中
					if ( distanceSquare < 3000 )
					{
						// 3000 is a squared distance, about 54.8 units, and this rule holds even
						// when the category is full.
						return true;
					}
					// 视野已满，且不在视野中，不放入视野
					SightAllocator allocator = _sightAllocator[ (int)cate ];
					if ( allocator != null && allocator.Full && alreadyInSight == false )
					{
						return false;
					}
					// 视野已满
					float distance = _sightConfigure.SightDistance * 0.75f;
					// The keep radius is three quarters of SightDistance, clamped to 10..100; the
					// default of 100 gives 75, so in a full category a unit already shown stays
					// until its squared distance passes 5625.
					distance = ( distance > 100 ) ? 100 : (( distance < 10 ) ? 10 : distance );
					if ( allocator != null && allocator.Full && alreadyInSight && distanceSquare > distance * distance )
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
