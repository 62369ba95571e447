/*
 * Decides when the local player's position must be reported to the server and sends it. Each
 * frame, Update accumulates elapsed time and asks checkSync whether the motion has diverged enough
 * from the last report. If so, doSyncUpload sends either a walk or a halt request. It also records
 * that report in _upSyncPoint, which the next checks compare against.
 */
using System;

using Cafe.Core;
using Cafe.NetPacket;
using Cafe.GameState;

namespace Cafe {
    public class LocalPlayerSync : GameUnitSync {
        /// <summary>
        /// Seconds since the last upload; it only grows on frames that do not upload.
        /// </summary>
        float    _upSyncSecondsGone = 0f;
        uint     _upSyncCount = 0;

        /// <summary>
        /// The last reported state; Act stays TrackAct_None until the first upload.
        /// </summary>
        Track.Point _upSyncPoint = new Track.Point();

        public LocalPlayerSync(LocalPlayer player) : base(player) {

        }
        
        public override void Update(float deltaSeconds) {
            IGameEntity ent = CurrentUnit.Entity;
            // The base update runs only while the unit is a corpse, and uploads are then blocked
            // by checkSync.
            if (ent != null && Utility.check_bit(ent.gameUnit.Attr.State, (int)UnitState.UnitState__CORPSE)) {
                base.Update(deltaSeconds);
            }
            if (ent != null && Client.Current.InState<StateWorld>()) {
                bool sync = checkSync(ent);
                if (sync) {
                    doSyncUpload(ent);
                    _upSyncSecondsGone = 0f;
                    _upSyncCount++;
                    // The counter restarts at 1, not 0, after passing 60000.
                    if(_upSyncCount > 60000) _upSyncCount = 1;
                }
                else {
                    _upSyncSecondsGone += deltaSeconds;
                }
            }
        }

        private bool checkSync(IGameEntity ent) {
            if (ent != null) {
                // No two uploads are sent less than 0.1 seconds apart, whatever else changed.
                if (_upSyncSecondsGone < 0.1f) {
                    return false;
                }
                if (Utility.check_bit(ent.gameUnit.Attr.State, (int)UnitState.UnitState__CORPSE)) {
                    return false;
                }
                // With no prior report, the first eligible frame always uploads.
                if (_upSyncPoint.Act == Track.TrackAct.TrackAct_None ) {
                    return true;
                }
                // These two checks catch stopping (reported above 0.1, now below) and starting
                // (reported below 1, now above 0.1).
                if (_upSyncPoint.Speed > 0.1f && ent.currentSpeed < 0.1f) {
                    return true;
                }
                if (_upSyncPoint.Speed < 1f && ent.currentSpeed > 0.1f) {
                    return true;
                }
                if (Math.Abs(_upSyncPoint.Speed - ent.currentSpeed) > 1f) {
                    return true;
                }
                float dy = Math.Abs(_upSyncPoint.Yaw - ent.currentYaw);
                if (_upSyncSecondsGone > 0.3f && dy > 1000) {
                    return true;
                }
                // Uploads when Skewness between the predicted path and the actual offset exceeds
                // 3.
                if (3f < Vector2.Skewness(_upSyncPoint.Prediction - _upSyncPoint.Location, CurrentUnit.Pos - _upSyncPoint.Location)) {
                    return true;
                }
                Vector2 dist = new Vector2(ent.currentX, ent.currentY) - _upSyncPoint.Location;
                if (_upSyncSecondsGone > 0.25f && dist.length > 2) {
                    return true;
                }
                // Any check reaching this point uploads once 0.15 seconds have passed.
                if (_upSyncSecondsGone > 0.15f 
                    || _upSyncSecondsGone > _upSyncPoint.TrackSeconds * 0.6f
                    ) {
                    return true;
                }
            }
            return false;
        }

        void doSyncUpload(IGameEntity ent) {
            // Speeds of 1 or less, including slow movement above 0.1, are reported as standing.
            if (ent.currentSpeed > 1.0f) {
                doWalkSyncUpload(ent);
            }
            else {
                doStandSyncUpload(ent);
            }
        }
        void doWalkSyncUpload(IGameEntity ent) {
            _upSyncPoint.Act = Track.TrackAct.TrackAct_Walk;
            _upSyncPoint.TimeFlg = DateTime.Now.Ticks;
            _upSyncPoint.Speed = ent.currentSpeed;
            _upSyncPoint.Yaw = ent.currentYaw;
            _upSyncPoint.TrackSeconds = 2f;
            _upSyncPoint.Location = new Vector2(ent.currentX, ent.currentY);
            _upSyncPoint.Prediction = ent.WalkPrediction(_upSyncPoint.TrackSeconds); 
            // The prediction uses 2 seconds, but 1.6 seconds is stored for the 0.6 ratio in
            // checkSync.
            _upSyncPoint.TrackSeconds *= 0.8f;

            // Speed is truncated to a whole number, so 3.7 is sent as 3.
            Net.Send(new move_req(ent.currentYaw, (uint)ent.currentSpeed, ent.currentX, ent.currentY));
        }
        void doStandSyncUpload(IGameEntity ent) {
            _upSyncPoint.Act = Track.TrackAct.TrackAct_Stand;
            _upSyncPoint.TimeFlg = DateTime.Now.Ticks;
            _upSyncPoint.Speed = 0;
            _upSyncPoint.Yaw = ent.currentYaw;
            _upSyncPoint.TrackSeconds = 200f;
            _upSyncPoint.Location = new Vector2(ent.currentX, ent.currentY);
            // A standing point predicts no motion, so Prediction equals Location.
            _upSyncPoint.Prediction = _upSyncPoint.Location;

            Net.Send(new move_to_halt_req(ent.currentX, ent.currentY, ent.currentYaw));
        }
    }
    
}
