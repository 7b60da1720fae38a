/*
 * Spawns coin prefabs at random points in an area, keeps the live coins in CoinList and shows the
 * shared coin count. Coins are created asynchronously, and each one gets a looping bob tween and a
 * reference back to this tab. Coin.CollectCoin later removes the coin from CoinList. The label is
 * refreshed from GameDataManager whenever the after-change event fires. Every frame, Update hides
 * idle coins while decorating is on.
 */
using System;
using System.Collections.Generic;
using AssetBundleBrowser.AssetBundlePacker;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class CoinTab : MonoBehaviour
{
    public string CoinPrefabPath;
    
    public List<Coin> CoinList = new List<Coin>();
    
    public TextMeshProUGUI CoinValueTxt;
    private void Awake()
    {
        GameDataManager.Instance.OnPreCoinValueChange += OnPreCoinValueChangeCallback;
        GameDataManager.Instance.OnAfterCoinValueChange += OnAfterCoinValueChangeCallback;
        CoinValueTxt.text = GameDataManager.Instance.Coin.ToString();
    }

    private void OnPreCoinValueChangeCallback(int changeValue)
    {
        
    }

    private void OnAfterCoinValueChangeCallback(int changeValue)
    {
        CoinValueTxt.text = GameDataManager.Instance.Coin.ToString();
    }

    public void CreateCoin(Transform parent, int number, Rect randomLocalArea, Action<List<Coin>> onCreatedCallback)
    {
        var createdCoinList = new List<Coin>();
        for (var i = 0; i < number; i++)
        {
            // Each iteration starts its own load, so coins appear in the order their loads finish.
            // The callback fires when the count reaches number, so if number is 0 or any load
            // fails, it is never called. For example, with number 3 the third finished load passes
            // all three coins.
            ResourcesManager.LoadByRelativePathPromise(typeof(GameObject), CoinPrefabPath).Then((resource) =>
            {
                var coin = Instantiate(resource as GameObject, parent, false);
                coin.transform.localPosition = new Vector3(
                    UnityEngine.Random.Range(randomLocalArea.xMin, randomLocalArea.xMax), 
                    UnityEngine.Random.Range(randomLocalArea.yMin, randomLocalArea.yMax),
                    0);
                var coinCpt = coin.GetComponent<Coin>();
                coinCpt.CoinTab = this;

                coinCpt.IsBreathTweenerPlaying = true;
                // Bobs 0.2 units up relative to the start, taking 0.5 s per leg, and loops back
                // and forth forever.
                coinCpt.BreathTweener = coin.transform.DOLocalMoveY(0.2f, 0.5f, false)
                    .SetRelative(true)
                    .SetLoops(-1, LoopType.Yoyo);
                // Jumps to a random time within one full up-and-back cycle so the coins do not bob
                // in step.
                coinCpt.BreathTweener.Goto(UnityEngine.Random.Range(0f,1f), true);
                
                CoinList.Add(coinCpt);
                
                createdCoinList.Add(coinCpt);
                if (createdCoinList.Count == number)
                {
                    onCreatedCallback(createdCoinList);
                }
            }, ex => Debug.LogError($"Load {CoinPrefabPath} failed\r\n{ex}"));
        }
    }

    private void OnDestroy()
    {
        // The null checks guard against the manager already being gone during teardown.
        if (GameDataManager.Instance != null)
        {
            if (GameDataManager.Instance.OnPreCoinValueChange != null)
            {
                GameDataManager.Instance.OnPreCoinValueChange -= OnPreCoinValueChangeCallback;
            }

            if (GameDataManager.Instance.OnAfterCoinValueChange != null)
            {
                GameDataManager.Instance.OnAfterCoinValueChange -= OnAfterCoinValueChangeCallback;
            }
        }
    }

    private void Update()
    {
        foreach (var c in CoinList)
        {
            // Coins in flight are skipped so their fly tween stays visible.
            if (!c.IsFlyTweenerPlaying)
            {
                c.gameObject.SetActive(!GameDataManager.Instance.IsDecorating);
            }
        }
    }
}
