/*
 * A single resource in an asset bundle. It can be loaded as a prefab, sprite, render texture,
 * audio clip, texture or any UnityEngine.Object type, either directly or through a callback, and
 * it can be initialized or cleared.
 */
using System;
using UnityEngine;

namespace WelvaBex.Managers.Res
{
    /// <summary>
    /// 一个资源包里的资源
    /// </summary>
    public interface IAssetRes
    {
        GameObject LoadPrefab();
        void LoadPrefabAsyn(Action<GameObject> callBack);
        Sprite LoadSprite();
        RenderTexture LoadRenderTexture();
        AudioClip LoadAudio();
        Texture2D LoadTexture2D();
        UnityEngine.Object LoadOther(Type type);
        T LoadAsset<T>() where T : UnityEngine.Object;
        GameObject Initialize();
        void InitializeAysn(Action<GameObject> callBack);
        void InitializeAysn();
        void Clear();
    }
}
