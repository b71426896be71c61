/*
 * Declares an empty Define_Value class plus the enums GAMEPLAY_STATE, TIMER_STATE and RewardType.
 */
using UnityEngine;
 
public class Define_Value
{


}

public enum GAMEPLAY_STATE
{
    PLAY,
    END,
}

public enum TIMER_STATE
{
    STOP,
    CHECKING,
}

public enum RewardType
{
    Bonus,
    Revival,
    Exit,
}
