/*
 * Serializable guest record holding the mannequin it targets and whether it will buy.
 */
using System;

[Serializable]
public class NormalGuestData
{
    public MannequinData Target;
    public bool WillBuyGoods;
}
