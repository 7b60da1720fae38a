/*
 * A floating Confirm/Delete/Enter toolbar for a MovableDecoration. SetDecorationTool moves it to
 * the target's sprite, swaps in the caller's three callbacks and shows it. ResetDecorationTool
 * clears the target, withdraws those callbacks and hides it. While IsLock is set, both calls do
 * nothing, so the current target and callbacks stay. A button click plays a sound and raises its
 * event only when that event has a handler.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DecorationTool : MonoBehaviour
{
    public Action OnConfirm = null;
    public Action OnDelete = null;
    public Action OnEnter = null;
    
    public CanvasGroup CanvasGroup;
    public Button ConfirmBtn;
    public Button EnterBtn;
    public Button DeleteBtn;

    public MovableDecoration Target;

    /// <summary>
    /// When true, SetDecorationTool and ResetDecorationTool return at once.
    /// </summary>
    public bool IsLock = false;
    
    /// <summary>
    /// The callbacks this tool last added to the public events. They are kept so that exactly those
    /// can be removed later while other subscribers stay.
    /// </summary>
    private Action onConfirmCallback;
    private Action onDeleteCallback;
    private Action onEnterCallback;

    private void Awake()
    {
        AddTouchEvents();
    }
    
    public void Show()
    {
        CanvasGroup.alpha = 1f;
        CanvasGroup.interactable = true;
        CanvasGroup.blocksRaycasts = true;
    }

    public void Hide()
    {
        // Visibility is handled through the CanvasGroup so the object stays active; turning off
        // blocksRaycasts also stops hidden buttons from receiving clicks.
        CanvasGroup.alpha = 0;
        CanvasGroup.interactable = false;
        CanvasGroup.blocksRaycasts = false;
    }

    public void Lock()
    {
        IsLock = true;
    }

    public void Unlock()
    {
        IsLock = false;
    }
    
    /// <summary>
    /// 设置装饰工具
    /// </summary>
    public void SetDecorationTool(MovableDecoration target, Action onConfirmCallback, Action onDeleteCallback, Action onEnterCallback)
    {
        if(IsLock) return;

        // Only the previously stored callback is dropped. Checking the invocation list first makes
        // this a no-op when that callback is absent.
        if (OnConfirm != null && OnConfirm.GetInvocationList().Contains(this.onConfirmCallback))
        {
            OnConfirm -= this.onConfirmCallback;
        }

        if (OnDelete != null && OnDelete.GetInvocationList().Contains(this.onDeleteCallback))
        {
            OnDelete -= this.onDeleteCallback;
        }

        if (OnEnter != null && OnEnter.GetInvocationList().Contains(this.onEnterCallback))
        {
            OnEnter -= this.onEnterCallback;
        }

        Target = target;
        transform.position = target.Sprite.transform.position;
        // The Enter button is offered only for mannequins.
        EnterBtn.gameObject.SetActive(Target.Type == GameDataManager.EDecorationType.Mannequin);

        this.onConfirmCallback = onConfirmCallback;
        this.onDeleteCallback = onDeleteCallback;
        this.onEnterCallback = onEnterCallback;
        
        // Adding a null callback leaves the event unchanged, so a null argument means that button
        // raises nothing from this caller.
        OnConfirm += this.onConfirmCallback;
        OnDelete += this.onDeleteCallback;
        OnEnter += this.onEnterCallback;
        
        Show();
    }
    
    /// <summary>
    /// 重置装饰工具
    /// </summary>
    public void ResetDecorationTool()
    {
        if(IsLock) return;
        
        Target = null;
        if (OnConfirm != null && OnConfirm.GetInvocationList().Contains(onConfirmCallback))
        {
            OnConfirm -= onConfirmCallback;
        }

        if (OnDelete != null && OnDelete.GetInvocationList().Contains(onDeleteCallback))
        {
            OnDelete -= onDeleteCallback;
        }

        if (OnEnter != null && OnEnter.GetInvocationList().Contains(onEnterCallback))
        {
            OnEnter -= onEnterCallback;
        }

        Hide();
    }

    private void AddTouchEvents()
    {
        ConfirmBtn.onClick.AddListener(() =>
        {
            if (OnConfirm != null)
            {
                GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:button");
                OnConfirm();
            }
        });
        
        DeleteBtn.onClick.AddListener(() =>
        {
            if (OnDelete != null)
            {
                GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:button");
                OnDelete();
            }
        });
        
        EnterBtn.onClick.AddListener(() =>
        {
            if (OnEnter != null)
            {
                GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:button");
                OnEnter();
            }
        });
    }
}
