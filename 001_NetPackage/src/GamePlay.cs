/*
 * Base game-play object that starts in the None state, writes a debug line with its type and name
 * on initialize and uninitialize, and otherwise defers to the core object.
 */
using System;
using Cafe.Core;

namespace Cafe
{
	public class GamePlay : Cafe.Core.Object, IGamePlay
	{
		public GamePlayStae State { get; set; }

		public GamePlay()
		{
			State = GamePlayStae.None;
		}

		public override void Initialize()
		{
			base.Initialize();
			Log.Debug("{0} ({1}) initialize ", this.GetType().ToString(), this.Name);
		}

		public override void Uninitialize()
		{
			base.Uninitialize();

			Log.Debug("{0} ({1}) uninitialize ", this.GetType().ToString(), this.Name);
		}

		public override void Update(float delta)
		{
			base.Update(delta);
		}
	};
}
