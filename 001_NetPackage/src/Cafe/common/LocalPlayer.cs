/*
 * The single locally controlled player, held in a static Current that the constructor sets. Spawn
 * replaces any earlier instance and moves its display entity over to the new one. A server stand
 * patch clears the LocalPlayerSync state before it applies position and yaw.
 */
using Cafe.Model;


namespace Cafe
{
    public class LocalPlayer : GamePlayer
	{
        #region 

        public static LocalPlayer Current
        {
            get;
            protected set;
        }

        public static LocalPlayer Spawn(Role role)
        {
            IGameEntity entity = null;
            if (Current != null)
            {
                // The entity is detached before Kill so the visual object survives and can be
                // attached to the new player.
                entity = Current.DetachEntity();
				
				Current.Kill();
				Current = null;
            }
            LocalPlayer p = new LocalPlayer(role);
            if (p != null && entity != null)
            {
                p.AttachEntity(entity);
            }

            return p;
        }

        private LocalPlayer(Role role)
            : base(role)
        {
			Current = this;
			_sightEntry = null;
            _synchro = new LocalPlayerSync(this);

            EnterSight();
        }

		/// <summary>
		/// Update
		/// </summary>
		public override void Update(float deltaSeconds)
		{
			base.Update(deltaSeconds);
		}

		public override void PatchStand(float x, float y, uint yaw)
		{
			if (_synchro != null)
			{
				_synchro.Clear();
			}
			SetPos(x, y);
			SetYaw(yaw);
		}
		#endregion

		#region
		protected override void OnTargetChanged()
		{
			base.OnTargetChanged();

			GameEvent.Notify(EventID.MyTargetChanged);
		}

		protected override void OnAttrChanged(Cafe.Model.Attr attr, Cafe.Model.Attr expired)
		{
			base.OnAttrChanged(attr, expired);

			// Fires only on the change from no team (0) to a team, for example TeamId 0 to 7, and
			// then clears the team invites.
			if (attr.Id == AttrID.TeamId && attr.ToUInt() > 0 && expired.ToUInt() == 0)
			{
				GameSystem.Singleton<TeamSystem>.Current.ClearInvite();
			}
		}
		#endregion
    }
}
