/*
 * Holds the products of equipment decomposition and sends decompose requests. Callers fill the
 * product list with ClearProducts followed by AddProduct and read it back through GetProducts.
 * SendEquipDecompose posts a decompose_wl_equip_req with the chosen instance ids through
 * NetSystem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.Core;
using Cafe.GameEvents;

namespace Cafe
{
    public class EquipDecomposeSystem : GameSystem.Singleton<EquipDecomposeSystem>
    {
        /// <summary>
        /// Instance field that the static helpers reach through Current, so they need the singleton
        /// instance to exist.
        /// </summary>
        private List<EquipDecompose.Product> _products = new List<EquipDecompose.Product>();

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        /// <summary>
        /// 散件消息通知
        /// </summary>
        public static event System.Action<ChatInfo> OnEventChatMessage;

        public static void ClearProducts()
        {
            Current._products.Clear();
        }

        public static void AddProduct(EquipDecompose.Product value)
        {
            Current._products.Add(value);
        }

        public static EquipDecompose.Product[] GetProducts()
        {
            // Returns a copy, so callers cannot alter the stored list through it.
            return Current._products.ToArray();
        }

        private static List<EquipDecompose> _decomposes = new List<EquipDecompose>();


        public static List<EquipDecompose> GetEquipDecomposeInfo()
        {
            // Returns the shared list itself, not a copy.
            return _decomposes;
        }

        public static void SendEquipDecompose(UInt64[] instance_ids)
        {
            Singleton<NetSystem>.Current.Send(new decompose_wl_equip_req(instance_ids));
        }

        public static void ReceiveEquipDecompose(UInt64 instance_id)
        {
        }

        /// <summary>
        /// 拆解数据调取
        /// </summary>
        /// <param name="protoId">道具的Id</param>
        /// <returns></returns>
        public static EquipDecompose GetEquipDecomposeInfo(ItemPrototype.ID protoId)
        {
            // Returns the first entry whose EquipId matches, or the type's default when none does.
            return _decomposes.Find(x => x.EquipId == protoId);
        }

       

        
    }
}
