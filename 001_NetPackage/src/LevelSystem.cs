/*
 * Client-side level state. Static level, level-type and piece-set tables are loaded from DB rows,
 * and live doodad, piece, piece-location and settlement data is rebuilt from server packets.
 * Initialize loads the tables and binds one handler per packet ID through Net; Uninitialize
 * unbinds them before the base teardown. Full-list handlers replace a whole dictionary, while
 * notification, carrier and submit handlers patch entries in place; several then raise a GameEvent
 * so listeners re-read through the getters. Getters return null for unknown ids and new arrays for
 * collections, except PieceLocations, which hands out the live dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PacketSharp;
using nona3D;

namespace Cafe
{
    /// <summary>
    /// One shared instance through GameSystem.Singleton; SceneController reaches it as
    /// GameSystem.Singleton&lt;LevelSystem&gt;.Current to resolve level ids.
    /// </summary>
    public class LevelSystem : GameSystem.Singleton<LevelSystem>
    {
        public static int CurLevelId;

        public LevelSystem()
        {
        }

        public override void Initialize ()
        {
            base.Initialize ();
            // The static tables load before any listener is bound, so GetLevel and GetPieceSet
            // already answer when Initialize returns.
            LoadTable ();

            // Each packet ID is bound to the handler of the same name. Every handler casts the
            // event to its packet type and skips its packet-reading work when the cast fails.
            Net.Listen (this, NetPacket.ID.S2C_LEVEL_LIST, S2C_LEVEL_LIST);
            Net.Listen (this, NetPacket.ID.S2C_LEVEL_MATCH, S2C_LEVEL_MATCH);
            Net.Listen (this, NetPacket.ID.S2C_LEVEL_PREPARE, S2C_LEVEL_PREPARE);
            Net.Listen (this, NetPacket.ID.S2C_DOODAD_LIST, S2C_DOODAD_LIST);
            Net.Listen (this, NetPacket.ID.S2C_DOODAD_TOUCH, S2C_DOODAD_TOUCH);
            Net.Listen (this, NetPacket.ID.S2C_PIECE_LOCATION_LIST, S2C_PIECE_LOCATION_LIST);
            Net.Listen (this, NetPacket.ID.S2C_PIECE_CARRIER_LIST, S2C_PIECE_CARRIER_LIST);
            Net.Listen (this, NetPacket.ID.S2C_PIECE_STATE_LIST, S2C_PIECE_STATE_LIST);
            Net.Listen (this, NetPacket.ID.S2C_PIECE_STATE_LIST_NTF, S2C_PIECE_STATE_LIST_NTF);
            Net.Listen (this, NetPacket.ID.S2C_PIECE_SUBMIT, S2C_PIECE_SUBMIT);
            Net.Listen (this, NetPacket.ID.S2C_LEVEL_SETTLE, S2C_LEVEL_SETTLE);
        }

        public override void Uninitialize ()
        {
            // Listeners were bound with this as owner and are removed by owner before the base
            // class tears down.
            Net.Unlisten (this);
            base.Uninitialize ();
        }

        /// <summary>
        /// Rebuilds the three static tables from DB query rows. Each dictionary is cleared before
        /// its loop, so a second call reloads rather than merges, and when two rows share an id the
        /// later row wins because the indexer overwrites.
        /// </summary>
        public void LoadTable()
        {
            _levels.Clear ();
            foreach (var info in DB.QueryHelper<DB.w_level>.QueryAll()) {
                var item = new Model.Level ();
                item.Id = (Model.LevelID)info.id;
                item.Name = info.name;
                item.Type = info.type;
                item.SceneId = info.scene_id;
                item.BirthX = info.birth_x;
                item.BirthY = info.birth_y;
                item.NpcCfg = info.npc_cfg;
                item.TargetCfg = info.target_cfg;
                item.OpenTime = info.open_time;
                item.LifeTime = info.life_time;
                item.Desc = info.desc;
                item.ReviveIds = info.revive_ids;
                item.LevelTarget1 = info.level_target_1;
                item.LevelTarget2 = info.level_target_2;
                item.LevelTarget3 = info.level_target_3;
                item.LevelTarget4 = info.level_target_4;
                item.BirthPoint = info.birth_point;
                item.JumpPoint = info.jump_point;
                item.RevivePoint = info.revive_point;
                item.CameraRot = info.camera_rot;
                // Camera height and length are divided by 100.0f into floats, so a stored 350
                // becomes 3.5 and a stored 75 becomes 0.75.
                item.CameraHeight = info.camera_height / 100.0f;
                item.CameraLength = info.camera_length / 100.0f;
                item.Bgms = info.bgms;
                item.BgmPlay = info.bgm_play;
                item.DragDead = info.drag_dead;
                item.Plot = info.plot;
                item.PlaceStone = info.place_stone;
                item.CharacterLevel = info.character_level;
                item.LoadingCate = info.loading_cate;
                item.weather = info.weather;
                _levels[item.Id] = item;
            }
            _levelTypes.Clear ();
            foreach (var info in DB.QueryHelper<DB.w_level_type>.QueryAll()) {
                var item = new Model.LevelType ();
                item.Id = (Model.LevelTypeID)info.id;
                item.Tag = info.tag;
                item.Name = info.name;
                item.Keyname = info.keyname;
                item.Duration = info.duration;
                item.Badgenum = info.badgenum;
                item.NeedGold = info.need_gold;
                item.Desc = info.desc;
                _levelTypes[item.Id] = item;
            }
            _pieceSets.Clear();
            foreach (var info in DB.QueryHelper<DB.w_piece_set>.QueryAll()) {
                var item = new Model.PieceSet ();
                item.Id = (Model.PieceSetID)info.id;
                item.Name = info.name;
                // The pieces column is ';'-separated text that Utility.SplitText turns into item
                // prototype IDs, the same type used as piece keys.
                item.Pieces = Utility.SplitText<Model.ItemPrototype.ID>(info.pieces, ';');
                item.Icon = info.icon;
                item.Cover = info.cover;
                item.Cg = info.cg;
                _pieceSets[item.Id] = item;
            }
        }

        public Model.Level GetLevel(Model.LevelID id)
        {
            return _levels.ContainsKey (id) ? _levels [id] : null;
        }

        /// <summary>
        /// Maps the resource name to a scene id, then filters every loaded level on SceneId. The
        /// result is a new array in dictionary order, and it is empty when nothing matches.
        /// </summary>
        public Model.Level[] GetLevels(string sceneName)
        {
            var sceneId = Model.Scene.GetIdByResourceName (sceneName);
            return
            (from item in _levels.Values
             where item.SceneId == (uint)sceneId
             select item).ToArray();
        }

        /// <summary>
        /// Two lookups in a row: the level by id, then its numeric Type used as a LevelTypeID key.
        /// A missing level or a Type with no loaded row both give null.
        /// </summary>
        public Model.LevelType GetLevelType (Model.LevelID levelId)
        {
            var level = GetLevel (levelId);
            return level != null ? _levelTypes.ContainsKey((Model.LevelTypeID)level.Type) ? _levelTypes[(Model.LevelTypeID)level.Type] : null : null;
        }

        public Model.LevelType GetLevelTypeprototype(Model.LevelTypeID levelTypeID)
        {
            return _levelTypes.ContainsKey (levelTypeID) ? _levelTypes [levelTypeID] : null;
        }

        /// <summary>
        /// LoadTable never fills doodad prototypes; this table holds only what SetDoodadPrototype
        /// stored since the last ClearDoodadPrototypes.
        /// </summary>
        public Model.DoodadPrototype GetDoodadPrototype (Model.DoodadProtoID doodadProtoId)
        {
            return _doodadProtos.ContainsKey (doodadProtoId) ? _doodadProtos [doodadProtoId] : null;
        }

        /// <summary>
        /// A repeated Id replaces the earlier prototype; a null value throws when its Id is read.
        /// </summary>
        public void SetDoodadPrototype (Model.DoodadPrototype value)
        {
            _doodadProtos [value.Id] = value;
        }

        public void ClearDoodadPrototypes ()
        {
            _doodadProtos.Clear ();
        }

        /// <summary>
        /// Returns a new array on each call, so later packets do not change its length, but its
        /// elements are the same Doodad objects the handlers store.
        /// </summary>
        public Model.Doodad[] GetDoodads ()
        {
            return _doodads.Values.ToArray ();
        }

        public Model.Piece[] GetPieces ()
        {
            return _pieces.Values.ToArray ();
        }

        /// <summary>
        /// Hands out the live dictionary, not a copy: S2C_PIECE_LOCATION_LIST clears and refills
        /// this same object, and callers can modify it.
        /// </summary>
        public Dictionary<Model.ItemPrototype.ID, List<Model.DoodadID>> PieceLocations
        {
            get { return _pieceLocations; }
        }

        public Model.PieceSet GetPieceSet(Model.PieceSetID id)
        {
            return _pieceSets.ContainsKey (id) ? _pieceSets [id] : null;
        }

        /// <summary>
        /// Looks for one piece that the local role owns and is carrying, sends a single
        /// C2S_PIECE_SUBMIT for it and returns its id; the break stops at the first match in
        /// dictionary order. No local state changes here, because the piece becomes Submitted only
        /// when S2C_PIECE_SUBMIT arrives.
        /// </summary>
        public Model.ItemPrototype.ID SubmitOnePiece ()
        {
            // 0 is the not-found result; the piece handlers skip pieceId 0, so no stored piece has
            // that id.
            var id = (Model.ItemPrototype.ID)0;
            foreach (var kvp in _pieces) {
                // The piece's force must equal the local role's force, or both must lie in 2 to 5,
                // which count as one group. Piece force 3 with role force 5 qualifies; piece force
                // 1 with role force 2 does not.
                if (kvp.Value.OwnerId == RoleSystem.MyId && 
                    kvp.Value.State == Model.Piece.StateID.Carrying &&
                    (kvp.Value.Force == RoleSystem.Myself().Force ||
                     kvp.Value.Force >= 2 && kvp.Value.Force <= 5 && RoleSystem.Myself().Force >= 2 && RoleSystem.Myself().Force <= 5)) {
                    Net.Send(new NetPacket.C2S_PIECE_SUBMIT((uint)kvp.Key));
                    id = kvp.Key;
                    break;
                }
            }
            return id;
        }

        public Model.Settle GetSettle (Model.RoleID roleId)
        {
            return _settles.ContainsKey (roleId) ? _settles [roleId] : null;
        }

        public Model.Settle[] GetSettleList ()
        {
            return _settles.Values.ToArray ();
        }

        private void S2C_LEVEL_LIST (GameEvent e)
        {
            var pak = e as NetPacket.S2C_LEVEL_LIST;
            if (pak != null) {
            }
        }

        /// <summary>
        /// Copies the matched hero, skin and camp to the role record and to the local player, each
        /// only when it exists, and patches the carry bag from the packet items. The backpack list
        /// request at the end is sent for every event this handler receives.
        /// </summary>
        private void S2C_LEVEL_MATCH (GameEvent e)
        {
            var pak = e as NetPacket.S2C_LEVEL_MATCH;
            if (pak != null) {
                var role = RoleSystem.Myself ();
                if (role != null) {
                    role.Hero = pak.heroId;
                    role.Skin = pak.skinId;
                    role.Camp = pak.campId;
                    var bag = InventorySystem.GetCarryBag ();
                    // An item's array index is used as its slot number, so items[2] patches slot
                    // 2; entries with id 0 leave their slot untouched.
                    for (var i = 0; i < pak.items.Length; ++i) {
                        var item = pak.items [i];
                        if (item.id != 0) {
                            // Packs the count into the high 32 bits and the id into the low 32
                            // bits of one ItemID: count 3 and id 7 give 3 << 32 | 7 = 12884901895.
                            bag.PatchSlot ((Model.Inventory.Container.Slot)i, (Model.ItemID)((ulong)item.count << 32 | item.id));
                        }
                    }
                }
                var player = LocalPlayer.Current;
                if (player != null) {
                    player.Attr.Hero = pak.heroId;
                    player.Attr.Skin = pak.skinId;
                    player.Attr.Camp = pak.campId;
                }
            }
            Net.Send(new NetPacket.C2S_BACKPACK_ITEM_LIST_FET());
        }

        /// <summary>
        /// Same hero and skin copy as S2C_LEVEL_MATCH, but without camp, bag patching or the
        /// backpack request.
        /// </summary>
        private void S2C_LEVEL_PREPARE (GameEvent e)
        {
            var pak = e as NetPacket.S2C_LEVEL_PREPARE;
            if (pak != null) {
                var role = RoleSystem.Myself ();
                if (role != null) {
                    role.Hero = pak.heroId;
                    role.Skin = pak.skinId;
                }
                var player = LocalPlayer.Current;
                if (player != null) {
                    player.Attr.Hero = pak.heroId;
                    player.Attr.Skin = pak.skinId;
                }
            }
        }

        /// <summary>
        /// Replaces the whole doodad set. Each id in the packet becomes a Doodad whose ProtoId is
        /// cast from that same number, a repeated id keeps one entry, and GetDoodad fires after the
        /// rebuild.
        /// </summary>
        private void S2C_DOODAD_LIST (GameEvent e)
        {
            var pak = e as NetPacket.S2C_DOODAD_LIST;
            if (pak != null) {
                _doodads.Clear ();
                foreach (var id in pak.doodadIds) {
                    _doodads [(Model.DoodadID)id] = new Model.Doodad { Id = (Model.DoodadID)id, ProtoId = (Model.DoodadProtoID)id };
                }
                GameEvent.Notify (EventID.GetDoodad);
            }
        }

        private void S2C_DOODAD_TOUCH (GameEvent e)
        {
            var pak = e as NetPacket.S2C_DOODAD_TOUCH;
            if (pak != null) {
                // Only an isEmpty of exactly 1 raises DoodadTouch; nothing is stored either way.
                if (pak.isEmpty == 1) {
                    GameEvent.Notify (EventID.DoodadTouch);
                }
            }
        }

        /// <summary>
        /// Rebuilds the piece-to-doodad map from scratch, skipping pieceId 0. No event is raised,
        /// so the new map is seen only through PieceLocations.
        /// </summary>
        private void S2C_PIECE_LOCATION_LIST (GameEvent e)
        {
            var pak = e as NetPacket.S2C_PIECE_LOCATION_LIST;
            if (pak != null) {
                _pieceLocations.Clear ();
                foreach (var location in pak.locations) {
                    if (location.pieceId != 0) {
                        // A pieceId repeated within one packet replaces its earlier list rather
                        // than adding to it.
                        _pieceLocations [(Model.ItemPrototype.ID)location.pieceId] = new List<Model.DoodadID> ();
                        var doodadIds = _pieceLocations [(Model.ItemPrototype.ID)location.pieceId];
                        foreach (var doodadId in location.doodadIds) {
                            doodadIds.Add ((Model.DoodadID)doodadId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Patches carriers without clearing. Unknown pieces are created and the owner is
        /// overwritten. Unless the piece is Submitted, its state follows ownership: Carrying when
        /// the owner id is above 0, Undetected at 0. Force is not touched, and no event is raised.
        /// </summary>
        private void S2C_PIECE_CARRIER_LIST (GameEvent e)
        {
            var pak = e as NetPacket.S2C_PIECE_CARRIER_LIST;
            if (pak != null) {
                foreach (var carrier in pak.carriers) {
                    if (carrier.pieceId != 0) {
                        if (!_pieces.ContainsKey ((Model.ItemPrototype.ID)carrier.pieceId)) {
                            _pieces [(Model.ItemPrototype.ID)carrier.pieceId] = new Model.Piece ();
                        }
                        var piece = _pieces [(Model.ItemPrototype.ID)carrier.pieceId];
                        piece.Id = (Model.ItemPrototype.ID)carrier.pieceId;
                        piece.OwnerId = (Model.RoleID)carrier.unitId;
                        // Keeps a submitted piece from going back to Carrying or Undetected
                        // through this packet.
                        if (piece.State != Model.Piece.StateID.Submitted) {
                            piece.State = piece.OwnerId > 0 ? Model.Piece.StateID.Carrying : Model.Piece.StateID.Undetected;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full snapshot: all pieces are cleared first, so any piece missing from the packet
        /// disappears, Submitted ones included. Then owner, state and force are copied as sent, and
        /// PieceState fires.
        /// </summary>
        private void S2C_PIECE_STATE_LIST (GameEvent e)
        {
            var pak = e as NetPacket.S2C_PIECE_STATE_LIST;
            if (pak != null) {
                _pieces.Clear ();
                foreach (var state in pak.states) {
                    if (state.pieceId != 0) {
                        // After the clear, this check matters only for a pieceId repeated in the
                        // packet, and the later entry's fields win.
                        if (!_pieces.ContainsKey ((Model.ItemPrototype.ID)state.pieceId)) {
                            _pieces [(Model.ItemPrototype.ID)state.pieceId] = new Model.Piece ();
                        }
                        var piece = _pieces [(Model.ItemPrototype.ID)state.pieceId];
                        piece.Id = (Model.ItemPrototype.ID)state.pieceId;
                        piece.OwnerId = (Model.RoleID)state.ownerId;
                        piece.State = (Model.Piece.StateID)state.state;
                        piece.Force = state.force;
                    }
                }
                GameEvent.Notify (EventID.PieceState);
            }
        }

        /// <summary>
        /// Same per-entry update as S2C_PIECE_STATE_LIST but without the clear, so unmentioned
        /// pieces keep their data. Unlike the carrier list, the state is copied as sent even over
        /// Submitted.
        /// </summary>
        private void S2C_PIECE_STATE_LIST_NTF (GameEvent e)
        {
            var pak = e as NetPacket.S2C_PIECE_STATE_LIST_NTF;
            if (pak != null) {
                foreach (var state in pak.states) {
                    if (state.pieceId != 0) {
                        if (!_pieces.ContainsKey ((Model.ItemPrototype.ID)state.pieceId)) {
                            _pieces [(Model.ItemPrototype.ID)state.pieceId] = new Model.Piece ();
                        }
                        var piece = _pieces [(Model.ItemPrototype.ID)state.pieceId];
                        piece.Id = (Model.ItemPrototype.ID)state.pieceId;
                        piece.OwnerId = (Model.RoleID)state.ownerId;
                        piece.State = (Model.Piece.StateID)state.state;
                        piece.Force = state.force;
                    }
                }
                GameEvent.Notify (EventID.PieceState);
            }
        }

        /// <summary>
        /// Marks one piece Submitted, creating it if unknown; owner and force stay as they were,
        /// and no event is raised.
        /// </summary>
        private void S2C_PIECE_SUBMIT (GameEvent e)
        {
            var pak = e as NetPacket.S2C_PIECE_SUBMIT;
            if (pak != null) {
                if (pak.pieceId != 0) {
                    if (!_pieces.ContainsKey ((Model.ItemPrototype.ID)pak.pieceId)) {
                        _pieces [(Model.ItemPrototype.ID)pak.pieceId] = new Model.Piece ();
                    }
                    var piece = _pieces [(Model.ItemPrototype.ID)pak.pieceId];
                    piece.Id = (Model.ItemPrototype.ID)pak.pieceId;
                    piece.State = Model.Piece.StateID.Submitted;
                }
            }
        }

        /// <summary>
        /// Replaces the settlement table with one Settle per role in the packet, keyed by role id,
        /// so a repeated id keeps its last entry. Result and Honor come from packet-level fields
        /// and are set only on the local role's entry; the others keep Settle's defaults.
        /// LevelSettle fires afterwards.
        /// </summary>
        private void S2C_LEVEL_SETTLE (GameEvent e)
        {
            var pak = e as NetPacket.S2C_LEVEL_SETTLE;
            if (pak != null) {
                _settles.Clear ();
                foreach (var info in pak.roles) {
                    var settle = new Model.Settle ();
                    if (info.roleId == (uint)RoleSystem.MyId) {
                        // isWin is cast straight to ResultID, so its numbers must line up with
                        // that enum.
                        settle.Result = (Model.Settle.ResultID)pak.isWin;
                        settle.Honor = pak.honor;
                    }
                    settle.RoleId = (Model.RoleID)info.roleId;
                    // Any mvp value above 0 counts as MVP.
                    settle.Mvp = info.mvp > 0;
                    settle.Kill = info.kill;
                    settle.Carry = info.carry;
                    settle.Submit = info.submit;
                    settle.Force = info.force;
                    settle.HeroId = info.heroId;
                    settle.SkinId = info.skinId;
                    settle.BadgeId = info.badgeId;
                    settle.Gold = info.gold;
                    _settles [settle.RoleId] = settle;
                }
                GameEvent.Notify (EventID.LevelSettle);
            }
        }

        /// <summary>
        /// Static tables from LoadTable: levels, level types, and piece sets further down.
        /// </summary>
        private Dictionary<Model.LevelID, Model.Level> _levels = new Dictionary<Model.LevelID, Model.Level> ();
        private Dictionary<Model.LevelTypeID, Model.LevelType> _levelTypes = new Dictionary<Model.LevelTypeID, Model.LevelType>();
        private Dictionary<Model.DoodadProtoID, Model.DoodadPrototype> _doodadProtos = new Dictionary<Model.DoodadProtoID, Model.DoodadPrototype> ();
        /// <summary>
        /// Live state that the packet handlers rebuild or patch: doodads, pieces, piece locations
        /// and settlements.
        /// </summary>
        private Dictionary<Model.DoodadID, Model.Doodad> _doodads = new Dictionary<Model.DoodadID, Model.Doodad> ();
        private Dictionary<Model.ItemPrototype.ID, Model.Piece> _pieces = new Dictionary<Model.ItemPrototype.ID, Model.Piece> ();
        private Dictionary<Model.ItemPrototype.ID, List<Model.DoodadID>> _pieceLocations = new Dictionary<Model.ItemPrototype.ID, List<Model.DoodadID>> ();
        private Dictionary<Model.PieceSetID, Model.PieceSet> _pieceSets = new Dictionary<Model.PieceSetID, Model.PieceSet> ();
        private Dictionary<Model.RoleID, Model.Settle> _settles = new Dictionary<Model.RoleID, Model.Settle> ();
    }
}
