/*
 * Tracks the client's matchmaking state: the current match info, the players in the match and the
 * invites received. Network handlers registered in Initialize update this state from server
 * packets and then raise game events for other code to react to. S2C_MATCH_INFO rebuilds the
 * player list from scratch, while S2C_MATCH_TAKE updates only match fields. The exit, ready,
 * give-up and success packets are forwarded as events without touching stored state. Public Patch
 * and Remove methods let other code edit the same state directly.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.GameEvents;

namespace Cafe
{
	public class MatchSystem : GameSystem.Singleton<MatchSystem>
	{
		private Dictionary<RoleID, MatchPlayer> _players = new Dictionary<RoleID, MatchPlayer>();
		/// <summary>
		/// Starts as an empty MatchInfo, so the handlers can assign fields before any PatchInfo
		/// call.
		/// </summary>
		private MatchInfo _info = new MatchInfo();
		/// <summary>
		/// Invites keyed by ticket; a second invite with the same ticket replaces the first.
		/// </summary>
		private Dictionary<uint, MatchInvite> _invites = new Dictionary<uint, MatchInvite>();

		public MatchSystem()
		{
		}

		public override void Initialize()
		{
			base.Initialize();
      Net.Listen(this, ID.S2C_MATCH_INFO, S2C_MATCH_INFO);
      Net.Listen(this, ID.S2C_MATCH_TAKE, S2C_MATCH_TAKE);
      Net.Listen(this, ID.S2C_MATCH_EXIT, S2C_MATCH_EXIT);
      Net.Listen(this, ID.S2C_MATCH_INVITE, S2C_MATCH_INVITE);
      Net.Listen(this, ID.S2C_MATCH_INVITE_ACK, S2C_MATCH_INVITE_ACK);
      Net.Listen(this, ID.S2C_MATCH_KICK, S2C_MATCH_KICK);
      Net.Listen(this, ID.S2C_MATCH_READYGO, S2C_MATCH_READYGO);
      Net.Listen(this, ID.S2C_MATCH_GIVEUP, S2C_MATCH_GIVEUP);
      Net.Listen(this, ID.S2C_MATCH_SUCCESS, S2C_MATCH_SUCCESS);
		}

		public override void Uninitialize()
		{
			Net.Unlisten(this);
			base.Uninitialize();
		}

		public override void Update(float delta)
		{
			base.Update(delta);
		}


		//------------------------------------------
		// player
		//------------------------------------------
		public void PatchPlayer(MatchPlayer info)
		{
			// Adds a new entry or replaces the existing one for this role id.
			_players[info.RoleId] = info;
		}

		public void RemovePlayer(RoleID roleId)
		{
			_players.Remove(roleId);
		}

		public void RemoveAllPlayers()
		{
			_players.Clear();
		}

		public MatchPlayer[] GetPlayers()
		{
			return _players.Values.ToArray();
		}

		public MatchPlayer GetPlayer(RoleID roleId)
		{
			return _players.ContainsKey(roleId) ? _players[roleId] : null;
		}


		//------------------------------------------
		// match info
		//------------------------------------------
		public void PatchInfo(MatchInfo info)
		{
			// Stores the given reference, so later handler updates write straight into the object
			// the caller passed.
			_info = info;
		}

		public MatchInfo GetInfo()
		{
			return _info;
		}


		//------------------------------------------
		// invites
		//------------------------------------------
		public MatchInvite[] GetInvites()
		{
			return _invites.Values.ToArray();
		}


    private void S2C_MATCH_INFO(GameEvent e)
    {
      var ack = e as S2C_MATCH_INFO;
      if (ack != null)
      {
				_info.Ticket = ack.ticket;
				_info.Target = ack.target;
				_info.Mode = ack.match_mode;
				_info.State = (MatchInfo.STATE)ack.match_state;

				// The player list is rebuilt rather than merged, so players missing from this
				// packet are dropped.
				RemoveAllPlayers();
				// player and player_state are parallel arrays read at the same index, so
				// player_state must be at least as long as player. Zero role ids are skipped; for
				// example, player [5,0,9] yields entries for roles 5 and 9 only.
				for (int i = 0; i < ack.player.Length; i++)
				{
					uint roleId = ack.player[i];
					if (roleId > 0)
					{
						MatchPlayer player = new MatchPlayer((RoleID)roleId);
						player.State = (MatchPlayer.STATE)ack.player_state[i];
						_players[(RoleID)roleId] = player;
					}
				}

				GameEvent.Notify(EventID.MatchInfo);
      }
    }

    private void S2C_MATCH_TAKE(GameEvent e)
    {
      var ack = e as S2C_MATCH_TAKE;
      if (ack != null)
      {
				_info.Ticket = ack.ticket;
				_info.Target = ack.target;
				_info.Mode = ack.match_mode;
				// TAKE sets SeatCount but not State, whereas INFO sets State but not SeatCount.
				_info.SeatCount = ack.seat_count;

				GameEvent.Notify(new EventMatchTake(ack.ticket, ack.target, ack.match_mode, ack.seat_count));
      }
    }

    private void S2C_MATCH_EXIT(GameEvent e)
    {
      var ack = e as S2C_MATCH_EXIT;
      if (ack != null)
      {
				GameEvent.Notify(new EventMatchExit(ack.role));
      }
    }

    private void S2C_MATCH_INVITE(GameEvent e)
    {
      var ack = e as S2C_MATCH_INVITE;
      if (ack != null)
      {
				MatchInvite invite = new MatchInvite
				{
					Invitor = ack.invitor,
					Ticket = ack.ticket,
					Target = ack.target,
					Mode = ack.mode,
					SeatCount = ack.count,
				};
				// The event is raised after the invite is stored, so listeners can already see it
				// in GetInvites.
				_invites[invite.Ticket] = invite;

				GameEvent.Notify(new EventMatchInvite(ack.invitor, ack.ticket, ack.target, ack.mode, ack.count));
      }
    }

    private void S2C_MATCH_INVITE_ACK(GameEvent e)
    {
      var ack = e as S2C_MATCH_INVITE_ACK;
      if (ack != null)
      {
      }
    }

    private void S2C_MATCH_KICK(GameEvent e)
    {
      var ack = e as S2C_MATCH_KICK;
      if (ack != null)
      {
      }
    }

    private void S2C_MATCH_READYGO(GameEvent e)
    {
      var ack = e as S2C_MATCH_READYGO;
      if (ack != null)
      {
				GameEvent.Notify(new EventMatchReadyGo(ack.role_ready));
      }
    }

    private void S2C_MATCH_GIVEUP(GameEvent e)
    {
      var ack = e as S2C_MATCH_GIVEUP;
      if (ack != null)
      {
				GameEvent.Notify(new EventMatchGiveUp(ack.role));
      }
    }

    private void S2C_MATCH_SUCCESS(GameEvent e)
    {
      var ack = e as S2C_MATCH_SUCCESS;
      if (ack != null)
      {
				GameEvent.Notify(new EventMatchSuccess(ack.mode, ack.target, ack.level, ack.role));
      }
    }
  }

} // namespace Cafe
