/*
 * Names the scene layer numbers used for terrain, receivers, characters, HUD, effects and
 * render-texture objects, and assigns a layer to an object and its whole hierarchy. The Mask
 * constants are the matching single-bit values for APIs that take a layer bitmask.
 */
using UnityEngine;

namespace Cafe.Common
{
    public sealed class LayerDefine
    {
        // 只是用来描述指定层的，没有实际意义
        // For Terrain block
        public const int Terrain = 8;
        /// <summary>
        /// Bit for layer 8, value 256.
        /// </summary>
        public const int TerrainMask = (1 << Terrain);
        public const int Block = 9;
        /// <summary>
        /// Bit for layer 9, value 512.
        /// </summary>
        public const int BlockMask = (1 << Block);

        // 可以和场景裁剪的对象
        public const int TerrainReceive = 12;
        public const int MeshReceive = 11;

        // Character Layer
        public const int Avatar = 13;
        public const int Character = 14;
        public const int Monster = 15;
        public const int Npc = 16;
        public const int Hud = 19;

        public const int Effect = 20;
        public const int RenderTexture = 22;

        /// <summary>
        /// Sets the layer on obj, then recurses depth-first into every child, so all descendants
        /// end with the same layer.
        /// </summary>
        public static void SetLayer(GameObject obj, int layerType)
        {
            obj.layer = layerType;
            for (int i = 0, length = obj.transform.childCount; i < length; i++)
            {
                SetLayer(obj.transform.GetChild(i).gameObject, layerType);
            }
        }

        /// <summary>
        /// Same as the GameObject overload, starting from the component's GameObject.
        /// </summary>
        public static void SetLayer(Component obj, int layerType)
        {
            obj.gameObject.layer = layerType;
            for (int i = 0, length = obj.transform.childCount; i < length; i++)
            {
                SetLayer(obj.transform.GetChild(i).gameObject, layerType);
            }
        }
    }
}
