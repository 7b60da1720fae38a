/*
 * Base component for placed decorations. It holds the sprite renderer, the type and the data, and
 * loads the main sprite from a path. Subclasses extend Awake through BeginAwake and then
 * LateAwake, which run in that order, and may override the other virtual hooks.
 */
using AssetBundleBrowser.AssetBundlePacker;
using UnityEngine;
using System;
using DG.Tweening;
using static GameDataManager;

public class Decoration : MonoBehaviour
{
    public SpriteRenderer Sprite;
    public EDecorationType Type;
    
    public DecorationData DecorationData;

    protected string mainSpritePath;

    private void Awake()
    {
        BeginAwake();
        LateAwake();
    }

    protected virtual void BeginAwake()
    {
        
    }
    
    protected virtual void LateAwake()
    {
        
    }
    
    public virtual void Initialize() {}

    public virtual void LateInitialize() {}
    
    public string GetMainSpritePath()
    {
        return mainSpritePath;
    }
    
    public virtual void SetSpritePath(string str)
    {
        mainSpritePath = str;
        LoadMainSprite();
    }
    
    public virtual void SetData(DecorationData data)
    {
        this.DecorationData = data;
        // Type comes from the second colon-separated segment of ConfigKey; a key without a colon
        // throws.
        Type = GameDataManager.Instance.GetEDecorationTypeByString(data.ConfigKey.Split(':')[1]);
    }
    
    protected virtual void LoadMainSprite(Action onLoadedCallback = null)
    {
        ResourcesManager.LoadByRelativePathPromise(typeof(Sprite), mainSpritePath).Then(
            (resource) =>
            {
                // The sprite is assigned even if the load yields null, but the callback runs only
                // when an asset was actually loaded.
                Sprite.sprite = resource as Sprite;
                if (resource != null)
                {
                    onLoadedCallback?.Invoke();
                }
            }, ex => Debug.LogError($"Load {mainSpritePath} failed\r\n{ex}"));
    }
}
