/// <summary>
/// 2D sound player; OnMuteDelegate is told when sound is muted or unmuted.
/// </summary>
public class WJSound2D
{
    public delegate void OnMuteDelegate(bool mute);
}
