// Plain stand-in for the ConsoliAds ad service, which cannot be had here: no ad is shown, each call
// only reports the slot it asks for.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    public void ShowBanner(int slot) => Engine.Report("ConsoliAds banner, slot " + slot);

    public void ShowInterstitial(int slot) => Engine.Report("ConsoliAds interstitial, slot " + slot);
}
