/*
 * Keeps the skin table loaded from the database and tracks which skins the player owns, stored as
 * one 64-bit mask per hero that server packets fill in. Table data and ownership are kept apart:
 * the GetSkin methods read the table, while HasSkin reads the masks updated by S2C_SKIN_LIST and
 * S2C_SKIN_GAIN.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.Core;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
	public class SkinSystem : GameSystem.Singleton<SkinSystem>
	{
		private Dictionary<HeroSkinID, HeroSkin> _skins = new Dictionary<HeroSkinID, HeroSkin>();
		/// <summary>
		/// Bit n-1 of a hero's mask is set when that hero's skin with slot n is owned.
		/// </summary>
		private Dictionary<HeroID, ulong> _skinChunks = new Dictionary<HeroID, ulong>();

		public override void Initialize()
		{
			base.Initialize();
			// The table is loaded before the packet listeners are registered.
			LoadTable();
			Net.Listen( this, ID.S2C_SKIN_LIST, S2C_SKIN_LIST );
			Net.Listen( this, ID.S2C_SKIN_GAIN, S2C_SKIN_GAIN );
		}

		public override void Uninitialize()
		{
			Net.Unlisten( this );
			base.Uninitialize();
		}

		public override void Update( float delta )
		{
			base.Update( delta );
		}

		public HeroSkin[] GetSkinInfos()
		{
			return _skins.Values.ToArray();
		}

		public HeroSkin GetSkinPrototype( HeroSkinID id )
		{
			// Reads the singleton's table rather than this instance's, and an unknown id gives
			// null.
			return Current._skins.ContainsKey( id ) ? Current._skins[ id ] : null;
		}

		public HeroSkin[] GetSkinByHero( int heroId )
		{
			List<HeroSkin> skins = new List<HeroSkin>();
			foreach( KeyValuePair<HeroSkinID, HeroSkin> p in _skins )
			{
				HeroSkin skin = GetSkinPrototype( p.Key );
				if ( skin != null && skin.Hero == heroId )
				{
					skins.Add( p.Value );
				}
			}
			return skins.ToArray();
		}

		public bool HasSkin( HeroSkinID id )
		{
			HeroID hero = (HeroID)( (int)id / 100 );
			// A skin id is the hero times 100 plus the slot; e.g. id 10103 checks bit 2 of hero
			// 101's mask, and a hero with no mask owns nothing.
			return _skinChunks.ContainsKey( hero ) && ( _skinChunks[ hero ] & ( 1UL << ( (int)id % 100 - 1 ) ) ) != 0;
		}

		public void LoadTable()
		{
			_skins.Clear();
			// The table is re-read in full, and a repeated id keeps the last row.
			foreach ( var tableData in QueryHelper<w_hero_skin>.QueryAll() )
			{
				var data = new HeroSkin();
				data.Id = (HeroSkinID)tableData.id;
				data.Tag = tableData.tag;
				data.Name = tableData.name;
				data.Hero = tableData.hero;
				data.Icon = tableData.icon;
				data.Model = tableData.model;
				data.Anime = tableData.anime;
				data.quality = tableData.quality;
				_skins[ data.Id ] = data;
			}
		}

		private void S2C_SKIN_LIST( GameEvent e )
		{
			var p = e as S2C_SKIN_LIST;
			if ( p != null )
			{
				foreach ( S2C_SKIN_LIST.SkinChunk chunk in p.skins )
				{
					// Each listed hero's mask replaces the stored one, while heroes missing from
					// the packet keep their old masks.
					_skinChunks[ (HeroID)chunk.heroId ] = chunk.chunk;
				}
			}
		}

		private void S2C_SKIN_GAIN( GameEvent e )
		{
			var p = e as S2C_SKIN_GAIN;
			if ( p != null )
			{
				HeroID hero = (HeroID)( p.skinId / 100 );
				// Sets a single bit, starting from zero for a hero seen for the first time; e.g.
				// skin 10103 sets bit 2 for hero 101.
				_skinChunks[ hero ] = ( _skinChunks.ContainsKey( hero ) ? _skinChunks[ hero ] : 0 ) | ( 1UL << (int)( p.skinId % 100 - 1 ) );
			}
		}
	}
}
