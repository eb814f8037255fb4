/*
 * Declares shared callback delegates, a settings interface and a size enum for an ad bridge. The
 * public callbacks for banner views, interstitials and native ads take no argument or an error
 * string. Their internal counterparts add an int uniqueId in front of the same data. The settings
 * bridge adds test devices and sets a URL prefix.
 */
using System;
using AOT;
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    
    internal interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
    }

    /// <summary>
    /// The explicit values 0 to 2 keep each size's integer fixed even if the members are reordered.
    /// </summary>
    public enum AdSize
    {
        BANNER_HEIGHT_50 = 0,
        BANNER_HEIGHT_90 = 1,
        RECTANGLE_HEIGHT_250 = 2
    }
    
    public delegate void FBAdViewBridgeCallback();
    
    public delegate void FBInterstitialAdBridgeCallback();
    
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    
    public delegate void FBNativeAdBridgeCallback();
    
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    
    public delegate void FBAdViewBridgeErrorCallback(string error);
    
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, String error);
    
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
    
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, String error);
    
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    /// <summary>
    /// Unlike its neighbours, this callback reports a boolean result instead of an error string.
    /// </summary>
    public delegate void FBNativeAdHandlerValidationCallback(bool success);
    
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, String error);

}
