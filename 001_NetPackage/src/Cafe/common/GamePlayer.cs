/*
 * Game-side player units, covering lookup by unit or role id, create-or-patch from a Role model,
 * and sight tracking. Each non-local player that enters sight is added once to the shared
 * sightPlayList, which SightPlay exposes, and LeaveSight removes it. The avatar display mode is
 * recomputed on sight entry, on avatar patches and on ShowFlag changes. Team access reads the
 * TeamId attribute.
 */
using System;
using System.Collections.Generic;
using Cafe.Model;

namespace Cafe
{
    public partial class GamePlayer : GameRole
    {
        #region
        public static GamePlayer GetPlayer(UnitID id)
        {
            return GameUnit.GetGameUnit<GamePlayer>(id);
        }

        public static GamePlayer GetPlayer(RoleID id)
        {
            return GameUnit.GetGameUnit<GamePlayer>((UnitID)id);
        }


        public static GamePlayer SpawnOrPatch(Role role)
        {

            // A null role skips the lookup, so the constructor receives null in that case.
            GamePlayer player = role != null ? GetPlayer(role.Id) : null;
            if (player == null)
            {
                player = new GamePlayer(role);
            }
            else
            {
                player.Patch(role);
            }

            return player;
        }
        #endregion

        #region
        public static List<UnitID> SightPlay
        {
            get
            {
                return GameUnit.sightPlayList;
            }
        }

        public static GamePlayer LocalPlayer
        {
            get
            {
                return Cafe.LocalPlayer.Current;
            }
        }
        #endregion

        #region 
        public GamePlayer(Role role)
            : base(role)
        {
            // Runs after the base constructor, so every GamePlayer starts with prototype id 1.
            this.SetAttribute(AttrID.PrototypeId, 1);
        }
        #endregion
    }

    public partial class GamePlayer
    {
        #region

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }
        #endregion

        #region
        public override void EnterSight()
        {
            base.EnterSight();

            // The local player is kept out of the list, so it holds only other players in sight.
            // The Contains check stops duplicates when a player enters sight again.
            if (UnitId != LocalPlayer.UnitId)
            {
                if (!GameUnit.sightPlayList.Contains(UnitId)) GameUnit.sightPlayList.Add(UnitId);
            }

            NotifyAvatarChanged();
        }

        public virtual void LeaveSight()
        {
            base.LeaveSight();

            GameUnit.sightPlayList.Remove(UnitId);
        }
        #endregion

        #region
        protected override void OnAttrChanged(AttrID id)
        {
            base.OnAttrChanged(id);

            if (id == AttrID.ShowFlag)
            {
                NotifyAvatarChanged();
            }
        }

        public void OnAvatarPatched()
        {
            NotifyAvatarChanged();
        }

        public uint AvartarType { get; set; }
        /// <summary>
        /// Chooses the avatar mode by priority. It is 2 when the FashionBody flag is shown and
        /// AvatarFashionBody is non-zero, otherwise 1 for a shown, non-zero head fashion, otherwise
        /// 0. Example: with both flags set, AvatarFashionBody 0 and AvatarFashionHead 5, the result
        /// is 1. With no entity attached it does nothing, and AvartarType keeps its old value.
        /// </summary>
        public void NotifyAvatarChanged()
        {
            if (Entity != null)
            {
                if (Cafe.Model.RoleShowFlag.HasFlag(Attr.ShowFlag, Cafe.Model.RoleShowFlag.ID.FashionBody) && Attr.AvatarFashionBody != 0)
                {
                    Entity.OnAvatarChanged(2);
                    AvartarType = 2;
                }
                else if (Cafe.Model.RoleShowFlag.HasFlag(Attr.ShowFlag, Cafe.Model.RoleShowFlag.ID.FashionHead) && Attr.AvatarFashionHead != 0)
                {
                    Entity.OnAvatarChanged(1);
                    AvartarType = 1;
                }
                else
                {
                    Entity.OnAvatarChanged(0);
                    AvartarType = 0;
                }
            }
        }
        #endregion

        #region
        public Team GetTeam()
        {
            return GameSystem.Singleton<TeamSystem>.Current.GetTeam(Attr.TeamId);
        }

        public TeamID TeamId
        {
            get
            {
                return Attr.TeamId;
            }
        }

        public bool WithTeam
        {
            get
            {
                // Any team id that is zero or below after the int cast counts as having no team.
                return (int)Attr.TeamId > 0;
            }
        }
        #endregion
    }

}
