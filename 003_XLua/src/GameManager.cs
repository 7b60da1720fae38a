using UnityEngine;

/// <summary>
/// Holds the callbacks run when a game starts.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    public delegate void OnStartGameCallback();

    public OnStartGameCallback onStartGameCallback;
}
