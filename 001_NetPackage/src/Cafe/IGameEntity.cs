/*
 * Declares what a game-side entity exposes to the unit that drives it: read-only position, yaw and
 * speed, plus methods for movement and event callbacks. Callers change position and facing only
 * through the methods.
 */
using Cafe.Assets;
using Cafe.Core;
using Cafe.Model;
using Cafe.World;

namespace Cafe
{
	public interface IGameEntity
	{
		/// <summary>
		/// The only settable property; every other property is get-only.
		/// </summary>
		GameUnit				gameUnit							{ get; set; }

		float					currentX							{ get; }
		float					currentY							{ get; }
		Vector2					currentPos							{ get; }
		/// <summary>
		/// Yaw is a uint, unlike the float coordinates, and SetYaw and RotTo take the same uint
		/// type.
		/// </summary>
		uint					currentYaw							{ get; }
		float					currentSpeed						{ get; }

		///////////////////////////////////////////////////////////////////////////
		// interfaces for Unit to call

		void					EnterSight();
		void					LeaveSight();

		void					SetPos( float x, float y );
		void					SetYaw( uint yaw );

		void					WalkTo( float x, float y, float v );
		void					WalkStop();

		void					RotTo( uint yaw );

		Vector2					WalkPrediction( float seconds );
		void					BreakMove();

		void					OnAttrInserted( AttrID id );
		void					OnAttrChanged( AttrID id );
		/// <summary>
		/// Unlike the AttrID overload, this one receives both the new Attr and the expired one.
		/// </summary>
		void					OnAttrChanged( Attr attr, Attr expired );
		void					OnBuffChanged( BuffID buffId, BuffChangFlag flag );
		void					OnStateEntered( uint stateId );
		void					OnStateLeave( uint stateId );
		void					OnAvatarChanged( uint schemeId );
		void					OnLevelUp( uint level );
		void					OnArenaEnter( float x, float y );

		void					OnSkillCast( SkillCast cast );
		void					OnDamage( Damage da );
		void					OnRevive( float x, float y );

		void                    StartAttack( uint skillId );

		void					OnAffect( UnitID fromId, int[] paraInts );

		void					OnBuffLink( BuffID buffId, UnitID fromId );
		void					OnBuffLinkRemove( BuffID buffId, UnitID fromId );
	}
}
