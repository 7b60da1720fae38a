namespace PRIDEVO
{
    /// <summary>
    /// The stat helper kind the game creates; DoInit reports its start with the ids given to InitMT.
    /// </summary>
    public class HCGStatHelper : LBStatHelper
    {
        public void DoInit()
        {
            Send("doInit", appId, gameId);
        }
    }
}
